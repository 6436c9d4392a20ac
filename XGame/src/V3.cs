using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The signature a downloaded bundle must carry before it is saved or trusted. Layout:
/// "XGV3" (4 bytes), version (int32 little-endian), HMAC-SHA256 (32 bytes) over the version's
/// 4 bytes followed by the content, then the content. The HMAC key is the setting
/// XGAME_BUNDLE_KEY (UTF-8), default "XGame.Bundle.V3". Anything else is refused and error says why.
/// </summary>
public static class V3
{
    public struct Signature
    {
        public int version;
    }

    public const int HeaderSize = 40;
    static readonly byte[] Magic = Encoding.ASCII.GetBytes("XGV3");

    public static string error { get; private set; }

    public static bool DecodeSignature(string path, out Signature signature)
    {
        signature = default(Signature);
        if (!File.Exists(path))
        {
            error = "no such file: " + path;
            return false;
        }
        byte[] data;
        try { data = File.ReadAllBytes(path); }
        catch (Exception e) { error = e.Message; return false; }
        return DecodeSignature(data, out signature);
    }

    public static bool DecodeSignature(byte[] data, out Signature signature)
    {
        signature = default(Signature);
        if (data == null || data.Length < HeaderSize)
        {
            error = "too short for a signature";
            return false;
        }
        for (int i = 0; i < Magic.Length; i++)
        {
            if (data[i] != Magic[i]) { error = "no V3 signature"; return false; }
        }
        byte[] mac;
        using (var hmac = new HMACSHA256(Key()))
        {
            hmac.TransformBlock(data, 4, 4, null, 0);
            hmac.TransformFinalBlock(data, HeaderSize, data.Length - HeaderSize);
            mac = hmac.Hash;
        }
        int diff = 0;
        for (int i = 0; i < mac.Length; i++) diff |= mac[i] ^ data[8 + i];
        if (diff != 0)
        {
            error = "signature does not match the content";
            return false;
        }
        signature.version = data[4] | (data[5] << 8) | (data[6] << 16) | (data[7] << 24);
        error = null;
        return true;
    }

    static byte[] Key()
    {
        string key = Environment.GetEnvironmentVariable("XGAME_BUNDLE_KEY");
        return Encoding.UTF8.GetBytes(string.IsNullOrEmpty(key) ? "XGame.Bundle.V3" : key);
    }
}
