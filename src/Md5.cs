using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 for signing requests and checking answers, in the server's form (lower-case hex).
/// </summary>
public static class Md5
{
    public static string Md5Sum(string input)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }
}
