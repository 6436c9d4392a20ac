/*
 * Decrypts a URL-safe Base64 token with AES-CBC and no padding. The token's first 16 bytes are the
 * IV, and an optional "$NN" prefix gives how many trailing decrypted bytes to drop. The UTF-8
 * password is truncated or left short within a 16-byte key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES加解密工具类
/// </summary>
class SymmetricEncryptionUtil
{

    #region AES解密


    public static string Decode(string password, string tokenSource)
    {
        // AES encyption key
        byte[] keyBytes = Encoding.UTF8.GetBytes(password);
        byte[] key = new byte[16];
        Buffer.BlockCopy(keyBytes, 0, key, 0, Math.Min(key.Length, keyBytes.Length));

        RijndaelManaged aesAlg = new RijndaelManaged();
        aesAlg.Key = key;//密钥
        aesAlg.Mode = CipherMode.CBC;
        aesAlg.Padding = PaddingMode.None;

        // 是否存在被截断的最后字符
        int supplementNum = 0;
        if (tokenSource.StartsWith("$"))
        {
            // "$03..." gives supplementNum 3, and the Base64 text starts after those three
            // characters.
            supplementNum = int.Parse(tokenSource.Substring(1, 2));
            tokenSource = tokenSource.Substring(3);
        }

        // Maps the URL-safe alphabet back to standard Base64: '-' to '+', '_' to '/', '.' to '='.
        string token = tokenSource.Replace('-', '+').Replace('_', '/').Replace('.', '=');
        byte[] bytevalue = Convert.FromBase64String(token);
        byte[] IV = new byte[16];
        // Fewer than 16 decoded bytes make this size negative and throw; with PaddingMode.None the
        // rest must be a multiple of 16, or decryption throws.
        byte[] content = new byte[bytevalue.Length - IV.Length];
        Buffer.BlockCopy(bytevalue, 0, IV, 0, IV.Length);
        aesAlg.IV = IV;//初始向量

        Buffer.BlockCopy(bytevalue, IV.Length, content, 0, content.Length);
        ICryptoTransform encryptor = aesAlg.CreateDecryptor();
        byte[] mainContent = encryptor.TransformFinalBlock(content, 0, content.Length);
        int contentLength = mainContent.Length;

        // 补充了最后一个字符，修正一下长度
        if (supplementNum > 0)
        {
            // For example, 32 decrypted bytes with supplementNum 3 leave 29 bytes to decode as
            // UTF-8.
            contentLength = mainContent.Length - supplementNum;
            byte[] realContent = new byte[contentLength];
            Buffer.BlockCopy(mainContent, 0, realContent, 0, realContent.Length);
            return Encoding.UTF8.GetString(realContent);
        }
        else
        {
            return Encoding.UTF8.GetString(mainContent);
        }

    }
    #endregion
}
