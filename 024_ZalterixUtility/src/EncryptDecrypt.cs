using System;
using System.Security.Cryptography;
using System.Text;

namespace Zalterix.Utility
{
	public static class EncryptDecrypt
	{
		public static byte[] StringToByteArr(String str)
		{
			return Encoding.UTF8.GetBytes(str);
		}

		public static String ByteArrToString(byte[] arr)
		{
			return Encoding.UTF8.GetString(arr);
		}

		/// <summary>
		/// The text encrypted with AES under a key bound to this machine's name; the random IV
		/// leads the result.
		/// </summary>
		public static byte[] AES_Encrypt(String str)
		{
			using (Aes aes = Aes.Create())
			using (SHA256 sha = SHA256.Create())
			{
				aes.Key = sha.ComputeHash(StringToByteArr(Environment.MachineName));
				aes.GenerateIV();
				using (ICryptoTransform encryptor = aes.CreateEncryptor())
				{
					byte[] plain = StringToByteArr(str ?? string.Empty);
					byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
					byte[] result = new byte[aes.IV.Length + cipher.Length];
					Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
					Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
					return result;
				}
			}
		}
	}
}
