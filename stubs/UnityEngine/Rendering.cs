// Stand-in for the Unity engine (UnityEngine): a plain engine that runs the scripts without drawing. Not the real engine.
// This file: renderers, materials, textures, sprites and text meshes as plain state (nothing is drawn).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Materials = { new Material() };

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		/// <summary>Enabled and on an active object (there is no camera to leave).</summary>
		public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

		/// <summary>This renderer's own material (copies of the object get copies of it).</summary>
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0)
					m_Materials = new[] { new Material() };
				return m_Materials[0];
			}
			set
			{
				if (m_Materials.Length == 0)
					m_Materials = new Material[1];
				m_Materials[0] = value;
			}
		}

		public Material[] materials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class LineRenderer : Renderer { }

	public sealed class Material
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
	}

	public sealed class Sprite : Object { }

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public enum TextureFormat { ARGB32 = 5 }

	/// <summary>Only the size is real: EncodeToPNG writes a blank PNG of that size, LoadImage reads the size of a PNG.</summary>
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;  // bits per channel
			header[9] = 6;  // RGBA
			Chunk(png, "IHDR", header);
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 4];  // filter byte 0, transparent black
				for (int y = 0; y < height; y++)
					z.Write(row, 0, row.Length);
			}
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>Takes the size of a PNG; false (size kept) for anything else.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71)
				return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4], crc = new byte[4];
			BigEndian(len, 0, data.Length);
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++)
				body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			BigEndian(crc, 0, (int)Crc32(body));
			s.Write(len, 0, 4);
			s.Write(body, 0, body.Length);
			s.Write(crc, 0, 4);
		}

		static uint Crc32(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return ~c;
		}
	}

	/// <summary>Text shown in the scene; adding one also adds its MeshRenderer, as in Unity.</summary>
	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";

		internal override void OnAdded()
		{
			if (gameObject.GetComponent<MeshRenderer>() == null)
				gameObject.AddComponent<MeshRenderer>();
		}
	}
}
