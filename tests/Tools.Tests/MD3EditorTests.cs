/*
 * Drives the MD3 editor's main form through one session on a generated host model with frames f0
 * to f3. The session loads host.md3, deletes a frame from the tree and reduces frames from a list
 * file. It then merges gun.md3 at a host tag, recalculates normals, saves, and rereads the saved
 * file. Every step works on the same MD3File the form exposes as OpenMD3, so the asserts read that
 * object directly between clicks. The steps build on each other: the merge and the normals are
 * checked on the two frames the earlier steps leave.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MD3Editor;
using Model.MD3;
using Xunit;

namespace Tools.Tests
{
	public class MD3EditorTests
	{
		[Fact]
		public void LoadSelectDeleteReduceMergeRecalculateAndSave()
		{
			string dir = Ui.TempDir();
			string host = Path.Combine(dir, "host.md3"), gun = Path.Combine(dir, "gun.md3");
			string keep = Path.Combine(dir, "keep.txt"), saved = Path.Combine(dir, "saved.md3");
			System.IO.File.WriteAllBytes(host, ModelTests.MD3("host", 4, "tag_weapon", 2));
			System.IO.File.WriteAllBytes(gun, ModelTests.MD3("gun", 1, "tag_flash", 1));
			// Indices of the frames to keep, read up to the first line that is not a number.
			System.IO.File.WriteAllLines(keep, new[] { "0", "2", "end", "1" });
			// Answers the tag picker that the merge opens: choose the host's first tag, then OK.
			Action<Form> pickTag = f =>
			{
				Ui.Field<ListBox>(f, "lstTags").SelectedIndex = 0;
				Ui.Click(f, "cmdOK");
			};

			using (var form = new Form1())
			{
				form.Show();
				using (new Dialogs(Dialogs.File(host)))
					Ui.Click(form, "cmdLoadMD3");
				Assert.Equal("MD3 Editor - host.md3", form.Text);
				MD3File md3 = form.OpenMD3;

				TreeView tree = Ui.Field<TreeView>(form, "tvModel");
				// Node 1 holds the frames, so its second child is frame f1, as the property grid
				// confirms.
				tree.SelectedNode = tree.Nodes[1].Nodes[1];
				Assert.Same(md3.frames[1], Ui.Field<PropertyGrid>(form, "pgModel").SelectedObject);
				Ui.Key(tree, Keys.Delete);
				Assert.Equal(new[] { "f0", "f2", "f3" }, md3.frames.Select(f => f.Name).ToArray());

				using (new Dialogs(Dialogs.File(keep)))
					Ui.Click(form, "cmdReduceFrames");
				// The list keeps indices 0 and 2 of f0, f2, f3, so f2 is dropped and f3 stays. The
				// 1 after "end" is never read.
				Assert.Equal(new[] { "f0", "f3" }, md3.frames.Select(f => f.Name).ToArray());
				// The first vertex's z values, 0 and 3, match f0 and f3, so the surface's vertex
				// frames were cut in step with the frame list.
				Assert.Equal(new short[] { 0, 3 }, md3.surfaces[0].frameVertices.Select(fv => fv.vertices[0].z).ToArray());
				Assert.Equal(2, md3.tagFrames.Count);

				// The answers in order: a first message, the gun file, the tag pick, and the
				// closing message.
				var merge = new Dialogs(Dialogs.Ok, Dialogs.File(gun), pickTag, Dialogs.Ok);
				using (merge)
					Ui.Click(form, "cmdMerge");
				Assert.Equal("Merge complete, but it is up to you to save it.", merge.Messages.Last());
				// The gun's vertices move by the host tag's origin (2, 0, 0), in 1/64 units, in every host frame.
				MD3Vertex moved = md3.surfaces[1].frameVertices[1].vertices[1];
				// Two units at 64 per unit is 128, so this gun vertex went from 64 to 192 in x.
				Assert.Equal(new short[] { 192, 0, 0 }, new[] { moved.x, moved.y, moved.z });
				// The gun's tag_flash is added to both remaining host tag frames, shifted by the
				// host tag like the vertices.
				Assert.Equal(new[] { 3f, 0, 0 }, md3.tagFrames[0].GetTagByName("tag_flash").origin);
				Assert.Equal(new[] { 3f, 0, 0 }, md3.tagFrames[1].GetTagByName("tag_flash").origin);

				using (new Dialogs(Dialogs.Ok))
					Ui.Click(form, "cmdRecalcNormals");
				// Every triangle lies in the xy plane and its flipped normal points down -z, packed as 128.
				Assert.All(md3.surfaces.SelectMany(s => s.frameVertices).SelectMany(fv => fv.vertices), v => Assert.Equal(128, v.n));

				using (new Dialogs(Dialogs.File(saved)))
					Ui.Click(form, "cmdSaveMD3");
			}
			var back = new MD3File(saved);
			// Two frames remain after the delete and the reduction; there are two tags and two
			// surfaces after the merge.
			Assert.Equal(new[] { 2, 2, 2 }, new[] { back.header.numFrames, back.header.numTags, back.header.numSurfaces });
			MD3Vertex w = back.surfaces[1].frameVertices[1].vertices[1];
			Assert.Equal(new short[] { 192, 0, 0, 128 }, new[] { w.x, w.y, w.z, w.n });
		}
	}
}
