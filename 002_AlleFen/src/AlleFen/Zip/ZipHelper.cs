/*
 * CompressString and DecompressString are inverses: text to UTF-8 to gzip to Base64, and back.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;

namespace AlleFen.Zip
{
	/// <summary>
	/// Text packed as UTF-8, gzip, then Base64.
	/// </summary>
	public static class ZipHelper
	{
		public static string CompressString (string text)
		{
			byte[] data = Encoding.UTF8.GetBytes (text ?? string.Empty);
			using (MemoryStream output = new MemoryStream ()) {
				using (GZipOutputStream gzip = new GZipOutputStream (output)) {
					// Keeps the MemoryStream open when the gzip stream is disposed, which must
					// happen before ToArray so the gzip trailer is written.
					gzip.IsStreamOwner = false;
					gzip.Write (data, 0, data.Length);
				}
				return Convert.ToBase64String (output.ToArray ());
			}
		}

		public static string DecompressString (string packed)
		{
			// Null or empty input gives an empty string instead of a Base64 error.
			if (string.IsNullOrEmpty (packed)) {
				return string.Empty;
			}
			byte[] data = Convert.FromBase64String (packed);
			using (GZipInputStream gzip = new GZipInputStream (new MemoryStream (data)))
			using (StreamReader reader = new StreamReader (gzip, Encoding.UTF8)) {
				return reader.ReadToEnd ();
			}
		}
	}
}
