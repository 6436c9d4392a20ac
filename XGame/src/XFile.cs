using System.IO;

/// <summary>
/// File helpers.
/// </summary>
public static class XFile
{
    /// <summary>
    /// Writes count bytes from offset to the file, creating its folder, replacing the file.
    /// </summary>
    public static void WriteBytesFile(string path, byte[] data, int offset, int count)
    {
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            fs.Write(data, offset, count);
    }
}
