using System;
using System.Drawing;
using System.IO;


namespace PhotoLocker
{
	public static class BitmapHelper
	{
		/// <summary>
		/// Returns the picture that the stored bytes hold. The stream is left open, because the
		/// image reads from it for as long as it lives.
		/// </summary>
		public static Image ByteArrayToImage(byte[] arrByte)
		{
			MemoryStream ms=new MemoryStream(arrByte);
			return Image.FromStream(ms);
		}
	}
}
