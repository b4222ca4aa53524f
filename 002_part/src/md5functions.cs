using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Hash for the score posts: the server checks it against its own.
/// </summary>
public class md5functions {

	public static string Md5Sum(string strToEncrypt) {
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		return Convert.ToHexString(hashBytes).ToLowerInvariant();
	}
}
