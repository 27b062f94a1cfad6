// Stand-in for the Unity engine: Texture and Texture2D. Pixels are not kept: a texture knows its
// size (read from the PNG or JPEG header when it comes from downloaded bytes), and EncodeToPNG
// writes a real PNG of that size with every pixel clear.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int widthValue;
		internal int heightValue;

		public int width { get { return widthValue; } }
		public int height { get { return heightValue; } }
	}

	public class Texture2D : Texture
	{
		/// <summary>Size of the texture Unity gives for bytes it cannot decode (its red "?" image).</summary>
		const int ErrorSize = 8;

		Texture2D() { }

		public Texture2D(int width, int height)
		{
			widthValue = width;
			heightValue = height;
		}

		/// <summary>What WWW.texture gives: a texture of the size the image's header says.</summary>
		internal static Texture2D FromBytes(byte[] data)
		{
			int w, h;
			if (!PngSize(data, out w, out h) && !JpegSize(data, out w, out h))
			{
				w = ErrorSize;
				h = ErrorSize;
			}
			return new Texture2D(w, h);
		}

		static bool PngSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (d == null || d.Length < 24) return false;
			for (int i = 0; i < signature.Length; i++)
				if (d[i] != signature[i]) return false;
			w = BigEndian(d, 16);
			h = BigEndian(d, 20);
			return w > 0 && h > 0;
		}

		static bool JpegSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int p = 2;
			while (p + 9 < d.Length)
			{
				if (d[p] != 0xFF) return false;
				byte marker = d[p + 1];
				if (marker == 0xFF) { p++; continue; }
				int segment = (d[p + 2] << 8) | d[p + 3];
				bool startOfFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
				if (startOfFrame)
				{
					h = (d[p + 5] << 8) | d[p + 6];
					w = (d[p + 7] << 8) | d[p + 8];
					return w > 0 && h > 0;
				}
				p += 2 + segment;
			}
			return false;
		}

		static int BigEndian(byte[] d, int at)
		{
			return (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3];
		}

		/// <summary>A PNG (8-bit RGBA) of the texture's size, every pixel transparent black.</summary>
		public byte[] EncodeToPNG()
		{
			int w = Math.Max(1, widthValue), h = Math.Max(1, heightValue);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);

			byte[] header = new byte[13];
			PutBigEndian(header, 0, w);
			PutBigEndian(header, 4, h);
			header[8] = 8;   // bits per channel
			header[9] = 6;   // RGBA
			WriteChunk(png, "IHDR", header);

			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + 4 * w];   // filter byte 0 (none), then the pixels
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			WriteChunk(png, "IDAT", pixels.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void PutBigEndian(byte[] d, int at, int v)
		{
			d[at] = (byte)(v >> 24);
			d[at + 1] = (byte)(v >> 16);
			d[at + 2] = (byte)(v >> 8);
			d[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] length = new byte[4];
			PutBigEndian(length, 0, data.Length);
			s.Write(length, 0, 4);
			byte[] typeAndData = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) typeAndData[i] = (byte)type[i];
			Buffer.BlockCopy(data, 0, typeAndData, 4, data.Length);
			s.Write(typeAndData, 0, typeAndData.Length);
			byte[] crc = new byte[4];
			PutBigEndian(crc, 0, (int)Crc32(typeAndData));
			s.Write(crc, 0, 4);
		}

		static uint[] crcTable;

		static uint Crc32(byte[] data)
		{
			if (crcTable == null)
			{
				uint[] table = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					table[n] = c;
				}
				crcTable = table;
			}
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFFu;
		}
	}
}
