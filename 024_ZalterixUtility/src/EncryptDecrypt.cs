using System;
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
	}
}
