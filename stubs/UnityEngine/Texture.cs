// Part of the Unity engine stand-in: textures. Pixels are not decoded or kept: LoadImage takes the
// image's size from its PNG or JPEG header, and EncodeToPNG writes a blank PNG of the texture's size.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		// Takes the size of the PNG or JPEG image in data; false when data is neither.
		public bool LoadImage(byte[] data)
		{
			int w;
			int h;
			if (!ReadImageSize(data, out w, out h))
			{
				return false;
			}
			width = w;
			height = h;
			return true;
		}

		public void Compress(bool highQuality)
		{
		}

		// A fully transparent RGBA image of width x height.
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++)
				{
					zlib.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			byte[] header = new byte[13];
			PutInt(header, 0, width);
			PutInt(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void PutInt(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}

		static void WriteChunk(MemoryStream png, string type, byte[] data)
		{
			byte[] chunk = new byte[12 + data.Length];
			PutInt(chunk, 0, data.Length);
			for (int i = 0; i < 4; i++)
			{
				chunk[4 + i] = (byte)type[i];
			}
			data.CopyTo(chunk, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
				}
			}
			PutInt(chunk, 8 + data.Length, (int)~crc);
			png.Write(chunk, 0, chunk.Length);
		}

		static bool ReadImageSize(byte[] data, out int w, out int h)
		{
			w = 0;
			h = 0;
			if (data == null)
			{
				return false;
			}
			// PNG: signature, then the IHDR chunk holding width and height (big-endian).
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				return true;
			}
			// JPEG: walk the segments up to a start-of-frame marker.
			if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length)
				{
					if (data[i] != 0xFF)
					{
						return false;
					}
					byte marker = data[i + 1];
					int length = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (data[i + 5] << 8) | data[i + 6];
						w = (data[i + 7] << 8) | data[i + 8];
						return true;
					}
					i += 2 + length;
				}
			}
			return false;
		}
	}
}
