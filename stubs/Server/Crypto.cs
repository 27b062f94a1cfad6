// Stand-in for the game's server: the body encryption the client uses (AES-256-CBC, zero IV, zero
// padding on the client's side, Base64 text).
using System;
using System.Security.Cryptography;
using System.Text;

namespace GameServerStandIn
{
	public static class Crypto
	{
		/// <summary>The client's key (RF2Facebook_Json.key); both sides must hold the same string.</summary>
		public const string DefaultKey = "REPLACE_WITH_32_CHAR_AES_KEY_000";

		static Aes Create(string key)
		{
			Aes aes = Aes.Create();
			aes.KeySize = 256;
			aes.BlockSize = 128;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.None;
			aes.Key = Encoding.UTF8.GetBytes(key);
			aes.IV = new byte[16];
			return aes;
		}

		/// <summary>Base64 text from the client to JSON; the client's zero padding is dropped.</summary>
		public static string Decrypt(string base64, string key)
		{
			byte[] data = Convert.FromBase64String(base64.Trim());
			using (Aes aes = Create(key))
			using (ICryptoTransform t = aes.CreateDecryptor())
				return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length)).TrimEnd('\0');
		}

		/// <summary>JSON to Base64 text; padded with spaces, which the client's JSON reader skips.</summary>
		public static string Encrypt(string json, string key)
		{
			byte[] plain = Encoding.UTF8.GetBytes(json);
			int size = (plain.Length + 15) / 16 * 16;
			if (size == 0) size = 16;
			byte[] padded = new byte[size];
			for (int i = 0; i < size; i++) padded[i] = i < plain.Length ? plain[i] : (byte)' ';
			using (Aes aes = Create(key))
			using (ICryptoTransform t = aes.CreateEncryptor())
				return Convert.ToBase64String(t.TransformFinalBlock(padded, 0, padded.Length));
		}
	}
}
