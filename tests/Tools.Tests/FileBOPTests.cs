/*
 * Round-trips a BOPFile through a MemoryStream. One spawn sets every field, and a second spawn is
 * left at its defaults, so the test checks both written values and the values that come back when
 * a field was never set.
 */
using System.IO;
using File.BOP;
using Xunit;

namespace Tools.Tests
{
	public class FileBOPTests
	{
		[Fact]
		public void WrittenBopReadsBackTheSameSpawns()
		{
			var bop = new BOPFile();
			// 128/255 is not exact in binary, yet the test still expects exact float equality
			// after reading it back.
			var spawn = new ObjSpawn { MapNum = 12, Filename = "models/barrel.md3", Radius = 16.5f, Alpha = 128 / 255f, AddFlags = 3 };
			spawn.Position = new[] { 128f, 0.1f, -64.5f };
			spawn.Up = new[] { 0f, 0f, 1f };
			spawn.Angle = new[] { 1f, 0f, 0f };
			spawn.Vars.Add(new ObjSpawnVar("SCRIPT", "door.lua"));
			spawn.Tags.Add(7);
			spawn.Tags.Add(9);
			bop.objSpawns.Add(spawn);
			bop.objSpawns.Add(new ObjSpawn { MapNum = 3 });

			var stream = new MemoryStream();
			bop.Write(stream);
			// The stream must be rewound, or the reader would start at the end of what was
			// written.
			stream.Position = 0;
			var read = new BOPFile(stream);

			Assert.Equal(2, read.objSpawns.Count);
			var a = read.objSpawns[0];
			Assert.Equal(12, a.MapNum);
			Assert.Equal(spawn.Position, a.Position);
			Assert.Equal(spawn.Up, a.Up);
			Assert.Equal(spawn.Angle, a.Angle);
			Assert.Equal("models/barrel.md3", a.Filename);
			Assert.Equal(16.5f, a.Radius);
			Assert.Equal(128 / 255f, a.Alpha);
			Assert.Equal(3, a.AddFlags);
			Assert.Equal("SCRIPT=door.lua", Assert.Single(a.Vars).Name + "=" + a.Vars[0].Value);
			Assert.Equal(new[] { 7, 9 }, a.Tags);
			var b = read.objSpawns[1];
			Assert.Equal(3, b.MapNum);
			Assert.Null(b.Filename);
			// The default spawn never set Up, yet it reads back as (0,1,0). Filename comes back
			// null and Vars empty.
			Assert.Equal(new[] { 0f, 1f, 0f }, b.Up);
			Assert.Empty(b.Vars);
		}
	}
}
