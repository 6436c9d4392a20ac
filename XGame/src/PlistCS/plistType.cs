/*
 * Declares three plist format choices, valued 0, 1 and 2.
 */
namespace PlistCS {
	public enum plistType { Auto, Binary, Xml } 
}
