using System;
using System.IO;
using System.Linq;
using System.Text;
using Model.MD2;
using Model.MD3;
using Model.MS3D;
using Xunit;

namespace Tools.Tests
{
	/// <summary>Builds small model files byte by byte and checks the Model.* libraries against them.</summary>
	public class ModelTests
	{
		static byte[] Bytes(Action<BinaryWriter> write)
		{
			var ms = new MemoryStream();
			using (var bw = new BinaryWriter(ms))
				write(bw);
			return ms.ToArray();
		}

		/// <summary>A NUL-padded name of n bytes, each char taken as one byte.</summary>
		static void Name(BinaryWriter bw, string s, int n) => bw.Write(s.PadRight(n, '\0').Select(c => (byte)c).ToArray());

		static void Floats(BinaryWriter bw, params float[] f) { foreach (float x in f) bw.Write(x); }

		static string Save(byte[] data, string name)
		{
			string path = Path.Combine(Ui.TempDir(), name);
			System.IO.File.WriteAllBytes(path, data);
			return path;
		}

		/// <summary>
		/// An MD3 in the layout MD3File.Save writes: frames "f0".."fN", one tag per frame at (tagX, 0, 0) with identity
		/// axes, one surface (one shader, triangle 0-1-2, vertices (0,0,z) (64,0,z) (0,64,z) with z = the frame index).
		/// </summary>
		internal static byte[] MD3(string name, int frames, string tag, float tagX) => Bytes(bw =>
		{
			int surface = 108 + 56 * frames + 112 * frames, surfaceSize = 212 + 24 * frames;
			bw.Write(0x33504449); bw.Write(15); Name(bw, name, 64);
			foreach (int v in new[] { 0, frames, 1, 1, 0, 108, 108 + 56 * frames, surface, surface + surfaceSize })
				bw.Write(v);
			for (int i = 0; i < frames; i++)
			{
				Floats(bw, 0, 0, 0, 64, 64, i, 0, 0, 0, 90);
				Name(bw, "f" + i, 16);
			}
			for (int i = 0; i < frames; i++)
			{
				Name(bw, tag, 64);
				Floats(bw, tagX, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1);
			}
			bw.Write(0x33504449); Name(bw, name + "_surf", 64);
			foreach (int v in new[] { 0, frames, 1, 3, 1, 176, 108, 188, 212, surfaceSize })
				bw.Write(v);
			Name(bw, "skin.tga", 64); bw.Write(0);
			bw.Write(0); bw.Write(1); bw.Write(2);
			Floats(bw, 0, 0, 1, 0, 0, 1);
			for (int i = 0; i < frames; i++)
				foreach (short v in new short[] { 0, 0, (short)i, 0, 64, 0, (short)i, 0, 0, 64, (short)i, 0 })
					bw.Write(v);
		});

		[Fact]
		public void MD3LoadAndSaveGiveTheSameBytes()
		{
			// A byte above 0x7F in a name's padding, as some exporters leave, must come back as it was.
			byte[] data = MD3("head\0\u00e9", 2, "tag_head", 1);
			string path = Save(data, "head.md3"), copy = path + ".out.md3";
			new MD3File(path).Save(copy);
			Assert.Equal(data, System.IO.File.ReadAllBytes(copy));

			// Read from a stream, as the editors read a package's models; a name ends at its NUL.
			var md3 = new MD3File(new MemoryStream(data));
			Assert.Equal("head", md3.header.Name);
			md3.Save(copy);
			Assert.Equal(data, System.IO.File.ReadAllBytes(copy));
		}

		/// <summary>68-byte header, texcoords at 68, triangles at 80, one frame of three vertices at 92, end at 144.</summary>
		static byte[] MD2() => Bytes(bw =>
		{
			foreach (int v in new[] { 0x32504449, 8, 64, 64, 52, 0, 3, 3, 1, 0, 1, 68, 68, 80, 92, 144, 144 })
				bw.Write(v);
			foreach (short v in new short[] { 0, 0, 63, 0, 0, 63, 0, 1, 2, 0, 1, 2 })
				bw.Write(v);
			Floats(bw, 1, 1, 1, -8, 0, 0);
			Name(bw, "stand01", 16);
			bw.Write(new byte[] { 0, 0, 0, 5, 255, 0, 0, 7, 0, 255, 0, 161 });
		});

		[Fact]
		public void MD2LoadAndSaveGiveTheSameBytes()
		{
			byte[] data = MD2();
			string path = Save(data, "m.md2"), copy = path + ".out.md2";
			var md2 = new MD2File(path);
			Assert.Equal(7, md2.frames[0].vertices[1].n);
			md2.Save(copy);
			Assert.Equal(data, System.IO.File.ReadAllBytes(copy));
		}

		[Fact]
		public void BlocksRunningPastTheEndAreRefused()
		{
			byte[] md3 = MD3("m", 2, "t", 0), md2 = MD2();
			// Cut inside the tags (file offsets), inside the last surface's vertices (surface offsets), inside the MD2 frame.
			Assert.Throws<InvalidDataException>(() => new MD3File(new MemoryStream(md3, 0, 300)));
			Assert.Throws<InvalidDataException>(() => new MD3File(new MemoryStream(md3, 0, md3.Length - 8)));
			Assert.Throws<InvalidDataException>(() => new MD2File(new MemoryStream(md2, 0, md2.Length - 4)));
		}

		[Fact]
		public void MS3DLoadsVerticesTrianglesGroupsAndMaterials()
		{
			byte[] data = Bytes(bw =>
			{
				Name(bw, "MS3D000000", 10); bw.Write(4);
				bw.Write((short)3);
				for (int i = 0; i < 3; i++)
				{
					bw.Write((byte)0); Floats(bw, i, 2 * i, 3 * i); bw.Write((byte)0xFF); bw.Write((byte)1);
				}
				bw.Write((short)1);
				bw.Write((short)0); bw.Write((short)0); bw.Write((short)1); bw.Write((short)2);
				Floats(bw, 0, 0, 1, 0, 0, 1, 0, 0, 1, 0, 1, 0, 0, 0, 1);
				bw.Write((byte)1); bw.Write((byte)0);
				bw.Write((short)1);
				bw.Write((byte)0); Name(bw, "body", 32); bw.Write((short)1); bw.Write((short)0); bw.Write((byte)0);
				bw.Write((short)1);
				Name(bw, "skin\0\u00c3\u00a9", 32); Floats(bw, Enumerable.Repeat(0.5f, 18).ToArray()); bw.Write((byte)0);
				Name(bw, "skin.png", 128); Name(bw, "", 128);
			});
			var ms3d = new MS3DFile(Save(data, "m.ms3d"));
			// Bone -1 (no bone) is one byte; the material name's padding holds two bytes that UTF-8 would take as one char.
			Assert.Equal(255, ms3d.vertices[1].boneID);
			Assert.Equal(new float[] { 2, 4, 6 }, ms3d.vertices[2].vertex);
			Assert.Equal(new short[] { 0, 1, 2 }, ms3d.triangles.Single().vertexIndices);
			Assert.Equal(new short[] { 0 }, ms3d.groups.Single().indices);
			Assert.Equal("skin.png", new string(ms3d.materials[ms3d.groups[0].matIndex].texture).TrimEnd('\0'));
		}
	}
}
