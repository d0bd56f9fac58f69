// Stand-in for the framework's string encryption: AES with a key derived from a pass phrase, text in Base64.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class FwkCryptography
	{
		private static readonly byte[] _salt = Encoding.UTF8.GetBytes("ZalleRo.FwkCryptography");
		private readonly byte[] _key;

		/// <summary>Uses a pass phrase bound to this user on this machine.</summary>
		public FwkCryptography()
			: this(Environment.MachineName + "\\" + Environment.UserName)
		{
		}

		public FwkCryptography(string passPhrase)
		{
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(passPhrase ?? string.Empty, _salt, 1000))
				_key = derive.GetBytes(32);
		}

		/// <summary>Encrypts the text; the result is Base64 (random IV first). Empty stays empty.</summary>
		public string Encrypt(string plainText)
		{
			if (string.IsNullOrEmpty(plainText))
				return string.Empty;
			using (Aes aes = Aes.Create())
			{
				aes.Key = _key;
				aes.GenerateIV();
				using (MemoryStream ms = new MemoryStream())
				{
					ms.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] data = Encoding.UTF8.GetBytes(plainText);
						cs.Write(data, 0, data.Length);
					}
					return Convert.ToBase64String(ms.ToArray());
				}
			}
		}

		/// <summary>Decrypts what Encrypt gave with the same pass phrase. Empty stays empty.</summary>
		public string Decrypt(string cipherText)
		{
			if (string.IsNullOrEmpty(cipherText))
				return string.Empty;
			byte[] all = Convert.FromBase64String(cipherText);
			using (Aes aes = Aes.Create())
			{
				int ivLength = aes.BlockSize / 8;
				if (all.Length < ivLength)
					throw new CryptographicException("Invalid cipher text");
				byte[] iv = new byte[ivLength];
				Array.Copy(all, iv, ivLength);
				aes.Key = _key;
				aes.IV = iv;
				using (MemoryStream ms = new MemoryStream(all, ivLength, all.Length - ivLength))
				using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
				using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
					return reader.ReadToEnd();
			}
		}
	}
}
