/*
 * Six Xcode source-tree kinds, valued 0 through 5 by order.
 */
using UnityEngine;

namespace UnityEditor.XCodeEditor
{
	public enum TreeEnum {
		ABSOLUTE,
		GROUP,
		BUILT_PRODUCTS_DIR,
		DEVELOPER_DIR,
		SDKROOT,
		SOURCE_ROOT
		
	}
}
