// Makes the game's data: each XGame/Data/tables/<Table>[.<language>].json (an array of rows with the D_* class's
// field names) becomes a binary table (type name, then rows by the class's own Serialize) in Data/AssetBundles:
// config/<table> or, for D_Lan.<language>.json, lan.<language>/d_lan. Then the example server's signed config bundle.
// --sign FOLDER VERSION OUT: zips a bundle folder and signs it (V3) into OUT.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

static class MakeData
{
    static void Main(string[] args)
    {
        if (args.Length == 4 && args[0] == "--sign") { Sign(args[1], int.Parse(args[2]), args[3]); return; }
        string root = args.Length > 0 ? args[0] : FindRoot();
        string data = Path.Combine(root, "XGame", "Data"), bundles = Path.Combine(data, "AssetBundles");
        foreach (var src in Directory.GetFiles(Path.Combine(data, "tables"), "*.json").OrderBy(f => f, StringComparer.Ordinal))
        {
            string[] name = Path.GetFileNameWithoutExtension(src).Split('.');
            Type type = typeof(D_Global).Assembly.GetType(name[0]) ?? throw new Exception("no table class " + name[0]);
            var rows = (System.Collections.IList)JsonConvert.DeserializeObject(File.ReadAllText(src), typeof(System.Collections.Generic.List<>).MakeGenericType(type));
            var ms = new MemoryStream();
            var w = new XDatagramWriter(ms);
            w.Write(type.Name);
            foreach (XDatagramBean row in rows) row.Serialize(w);
            w.Flush();
            string outFile = name.Length > 1 ? Path.Combine(bundles, "lan." + name[1].ToLowerInvariant(), name[0].ToLowerInvariant())
                                             : Path.Combine(bundles, "config", name[0].ToLowerInvariant());
            Directory.CreateDirectory(Path.GetDirectoryName(outFile));
            File.WriteAllBytes(outFile, ms.ToArray());
            Console.WriteLine($"{outFile}: {rows.Count} rows");
        }
        // The example resource server's config bundle: the same tables, signed; its version goes up when they change.
        string res = Path.Combine(root, "stubs", "GameServer", "examples", "res", "linux");
        string signed = Path.Combine(res, "config"), manifest = Path.Combine(res, "resVersions.properties");
        byte[] old = File.Exists(signed) ? File.ReadAllBytes(signed) : null, zip = Zip(Path.Combine(bundles, "config"));
        int version = old == null ? 1 : BitConverter.ToInt32(old, 4);
        if (old != null && !old.Skip(40).SequenceEqual(zip)) version++;
        Sign(Path.Combine(bundles, "config"), version, signed);
        File.WriteAllText(manifest, $"# bundle=version,size\nconfig={version},{new FileInfo(signed).Length}\n");
        Console.WriteLine($"{signed}: version {version}");
    }

    // The bundle's content: its files in a zip (fixed times, name order), as the AssetBundleManager stand-in reads it.
    static byte[] Zip(string folder)
    {
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var f in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                var e = zip.CreateEntry(Path.GetFileName(f));
                e.LastWriteTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using (var s = e.Open()) s.Write(File.ReadAllBytes(f));
            }
        return ms.ToArray();
    }

    // V3: "XGV3", version (int32 little-endian), HMAC-SHA256 (key XGAME_BUNDLE_KEY) over the version bytes and the content, the content.
    static void Sign(string folder, int version, string outFile)
    {
        byte[] content = Zip(folder), v = BitConverter.GetBytes(version);
        string key = Environment.GetEnvironmentVariable("XGAME_BUNDLE_KEY");
        byte[] mac = new HMACSHA256(Encoding.UTF8.GetBytes(string.IsNullOrEmpty(key) ? "XGame.Bundle.V3" : key)).ComputeHash(v.Concat(content).ToArray());
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outFile)));
        File.WriteAllBytes(outFile, Encoding.ASCII.GetBytes("XGV3").Concat(v).Concat(mac).Concat(content).ToArray());
    }

    static string FindRoot()
    {
        string dir = Directory.GetCurrentDirectory();
        while (!File.Exists(Path.Combine(dir, "XGame.sln"))) dir = Path.GetDirectoryName(dir) ?? throw new Exception("run inside the repository");
        return dir;
    }
}
