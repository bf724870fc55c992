using System;
using System.Security.Cryptography;

namespace Valrirex.Library.Shared
{
	/// <summary>
	/// Holds the MiscHelpers class.
	/// </summary>
	public class MiscHelpers
	{
		/// <summary>
		/// Creates an API key.
		/// </summary>
		public static string CreateApiKey()
		{
			// The default key is the base64 form.
			return CreateApiKeyBase64();
		}

		/// <summary>
		/// Creates an API key using base64.
		/// </summary>
		public static string CreateApiKeyBase64()
		{
			// 32 random bytes give a 44-character base64 string, with one '=' of padding.
			return Convert.ToBase64String(Get32RandomBytes());
		}

		/// <summary>
		/// Creates an API key using base62.
		/// </summary>
		public static string CreateApiKeyBase62()
		{
			return Functions.ToBase62String(Get32RandomBytes());
		}

		/// <summary>
		/// Gets a 32 byte array of random bytes.
		/// </summary>
		private static byte[] Get32RandomBytes()
		{
			// The bytes come from a cryptographic generator, not from System.Random.
			byte[] data = new byte[32];

			using (var rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(data);
			}

			return data;
		}
	}
}
