/*
 * Builds and parses tokens holding a UTC timestamp, a token type and a new GUID, joined by '|',
 * passed through EncryptDecrypt and Base64-encoded. ConvertToken reverses those steps and throws
 * an Exception naming whichever stage failed; the string constructor copies its result.
 */
using System;
using System.Linq;

namespace Zalterix.Utility
{
	public class SecurityToken
	{
		public DateTime TimeStamp { get; set; }
		public Guid Guid { get; set; }
		public SecurityTokenType SecurityTokenType { get; set; }
		public String Token { get; set; }

		public SecurityToken(int tokenType)
		{
			GenerateToken(tokenType);
		}

		public SecurityToken(String token)
		{
			SecurityToken parsed = ConvertToken(token);
			TimeStamp = parsed.TimeStamp;
			Guid = parsed.Guid;
			SecurityTokenType = parsed.SecurityTokenType;
			Token = parsed.Token;
		}

		public void GenerateToken(int tokenType)
		{
			TimeStamp = DateTime.UtcNow;
			SecurityTokenType = (SecurityTokenType)tokenType;
			// ToBinary keeps the DateTimeKind, so DateTime.FromBinary in ConvertToken restores a
			// UTC value.
			String ms = TimeStamp.ToBinary().ToString();
			String tt = tokenType.ToString();
			Guid = Guid.NewGuid();
			String g = Guid.ToString();
			byte[] arr = EncryptDecrypt.StringToByteArr(ms + "|" + tokenType.ToString() + "|" + g);
			Token = Convert.ToBase64String(arr.ToArray());
		}

		public static SecurityToken ConvertToken(String token)
		{
			try 
			{
				byte[] arr = null;
				try
				{
					arr = Convert.FromBase64String(token);
				}
				catch
				{
					throw new Exception("Bad token.  Could not convert to byte array.");
				}

				String str = "";

				try
				{
					str = EncryptDecrypt.ByteArrToString(arr);
				}
				catch
				{
					throw new Exception("Bad token.  Could not convert to string.");
				}

				String[] split = str.Split(new char[]{'|'});
				// Exactly three fields are required; any extra '|' changes the count and rejects
				// the token.
				if(split == null || split.Count() != 3)
				{
					throw new Exception("Bad token.  Token data missing fields.");
				}
				SecurityTokenType tokenType = SecurityTokenType.None;
				try
				{
					// Any integer casts, even one with no named SecurityTokenType member; only
					// non-numeric text fails.
					tokenType = (SecurityTokenType)int.Parse(split[1]);
				}
				catch
				{
					throw new Exception("Bad Security Token Type.");
				}
				// The int constructor generates fresh values that the lines below overwrite,
				// keeping the caller's token string.
				SecurityToken token_out = new SecurityToken((int)tokenType);
				token_out.Token = token;
				token_out.SecurityTokenType = tokenType;

				try
				{
					token_out.TimeStamp = DateTime.FromBinary(long.Parse(split[0]));
				}
				catch
				{
					throw new Exception("Bad TimeStamp.");
				}

				try
				{
					token_out.Guid = new Guid(split[2]);
				}
				catch
				{
					throw new Exception("Bad guid.");
				}
				return token_out;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
