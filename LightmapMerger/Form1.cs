using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DeleDCE.Core.SceneObjects;

namespace LightmapMerger
{
	public partial class Form1 : Form
	{
		public Form1()
		{
			InitializeComponent();
		}

		private void cmdLightmapFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog f = new OpenFileDialog())
			{
				f.Filter = "DXS Files (*.DXS)|*.dxs";
				if (f.ShowDialog() == DialogResult.OK)
				{
					txtLightmapFile.Text = f.FileName;
				}
			}
		}

		private void cmdDestinationFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog f = new OpenFileDialog())
			{
				f.Filter = "DXS Files (*.DXS)|*.dxs";
				if (f.ShowDialog() == DialogResult.OK)
				{
					txtDestinationFile.Text = f.FileName;
				}
			}
		}

		private void cmdGo_Click(object sender, EventArgs e)
		{
			List<MatTracker> matList = new List<MatTracker>();
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// Only the first scene of each file is read and changed.
			DXSFile lightmapDXS = new DXSFile();
			lightmapDXS.Open(txtLightmapFile.Text);
			DXSFile destDXS = new DXSFile();
			destDXS.Open(txtDestinationFile.Text);

			//Update UVs on destination DXS with lightmap UVs
			foreach (Primitive lightmapPrim in lightmapDXS.Scenes[0].Primitives)
			{
				foreach (Polygon lightmapPoly in lightmapPrim.PolygonList)
				{
					foreach (Primitive destPrim in destDXS.Scenes[0].Primitives)
					{
						foreach (Polygon destPoly in destPrim.PolygonList)
						{
							if (PolygonsIdentical(lightmapPrim, lightmapPoly, destPrim, destPoly))
							{
								foreach (PolyVertex lightmapPV in lightmapPoly.Vertices)
								{
									// Only lightmap vertices without UV1 are copied; their U0/V0
									// become the destination's U1/V1.
									if (!lightmapPV.HasUV1)
									{
										Vertex sourceVertex = lightmapPrim.VertexList.GetVertexFromID(lightmapPV.VID);
										double sourceX = Math.Round(sourceVertex.X, 3);
										double sourceY = Math.Round(sourceVertex.Y, 3);
										double sourceZ = Math.Round(sourceVertex.Z, 3);
										foreach (PolyVertex destPV in destPoly.Vertices)
										{
											// A destination vertex that already has UV1 is left
											// alone, so the first matching lightmap vertex wins.
											if (!destPV.HasUV1)
											{
												Vertex destVertex = destPrim.VertexList.GetVertexFromID(destPV.VID);
												double destX = Math.Round(destVertex.X, 3);
												double destY = Math.Round(destVertex.Y, 3);
												double destZ = Math.Round(destVertex.Z, 3);
												// Positions are compared after rounding to three
												// decimals, so 1.0004 and 0.9996 both become 1.000
												// and count as the same point.
												if ((destX == sourceX) && (destY == sourceY) && (destZ == sourceZ))
												{
													destPV.U1 = lightmapPV.U0;
													destPV.V1 = lightmapPV.V0;
													destPV.HasUV1 = true;
													// Called once per matched vertex, so the same
													// polygon can arrive several times; duplicates are
													// dropped there.
													AddToMaterialInfo(matList, destPoly);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Add the new materials to the destination DXS
			foreach (MatTracker track in matList)
			{
				Material origMaterial = GetMaterialFromID(destDXS, track.ID);

				//Build and add new Material node
				Material newMaterial = new Material();
				// One past the highest ID, so it clashes with no existing material.
				newMaterial.ID = destDXS.Scenes[0].Materials.HighestID + 1;
				destDXS.Scenes[0].Materials.Categories[0].Materials.Add(newMaterial);
				newMaterial.Name = origMaterial.Name;
				newMaterial.Used = origMaterial.Used;
				newMaterial.Lightmap = origMaterial.Lightmap;
				newMaterial.ReceiveShadows = origMaterial.ReceiveShadows;
				newMaterial.CastShadows = origMaterial.CastShadows;

				//Build and add new Layer node for original material copy
				newMaterial.Layers.Add(origMaterial.Layers[0]);

				//Build and add new Layer node for lightmap
				Layer newLayer = new Layer();
				newLayer.Blend = "modulate";
				newLayer.Type = "lightmap";

				Texture destLightmap = new Texture();
				// Trimmed so stray spaces in the typed path don't end up in the texture file name.
				destLightmap.File = txtLightmapPath.Text.Trim();
				newLayer.Textures.Add(destLightmap);

				newMaterial.Layers.Add(newLayer);


				//Update associated polygons to use the new material
				foreach (Polygon poly in track.polygons)
				{
					// All polygons that shared an original material now share its one lightmapped
					// copy.
					poly.MID = newMaterial.ID;
				}
			}

			destDXS.Save();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			System.Windows.Forms.MessageBox.Show("Done!");
		}
		
		/// <summary>
		/// Keeps one tracker per material ID, each listing its polygons once.
		/// </summary>
		private void AddToMaterialInfo(List<MatTracker> list, Polygon polygon)
		{
			MatTracker track = null;
			foreach (MatTracker mat in list)
			{
				if (mat.ID == polygon.MID)
				{
					track = mat;
				}
			}
			if (track == null)
			{
				track = new MatTracker();
			}
			track.ID = polygon.MID;
			if (!track.polygons.Contains(polygon))
			{
				track.polygons.Add(polygon);
			}
			if (!list.Contains(track))
			{
				list.Add(track);
			}
		}


		/// <summary>
		/// Vertex order is ignored and only rounded positions are compared, so polygons with the
		/// same corners listed in a different order still match.
		/// </summary>
		private bool PolygonsIdentical(Primitive prim1, Polygon p1, Primitive prim2, Polygon p2)
		{
			//This code determines if the polygons are identical by confirming that the vertex count is the same and that all
			//vertices have valid matches in the other polygon.  It doesn't verify that polygon2 doesn't have any other
			//vertices attached that polygon1 doesn't have at all.


			//Confirm that there are an equal number of vertices in both polygon objects
			if (p1.Vertices.Count != p2.Vertices.Count)
			{
				return false;
			}

			//Iterate through the vertices in polygon #1
			bool match = false;

			Vertex v1;
			double v1x, v1y, v1z;
			Vertex v2;
			foreach (PolyVertex polyVert1 in p1.Vertices)
			{
				match = false;
				//Get position from original vertex array from p1
				v1 = prim1.VertexList.GetVertexFromID(polyVert1.VID);
				v1x = Math.Round(v1.X, 3);
				v1y = Math.Round(v1.Y, 3);
				v1z = Math.Round(v1.Z, 3);

				//Try to find/match the xyz of this vertex in p2
				foreach (PolyVertex polyVert2 in p2.Vertices)
				{
					//Get position from original vertex array from p2
					v2 = prim2.VertexList.GetVertexFromID(polyVert2.VID);
					if ((Math.Round(v2.X, 3) == v1x) &&
						(Math.Round(v2.Y, 3) == v1y) &&
						(Math.Round(v2.Z, 3) == v1z))
					{
						match = true;
					}
				}

				if (match == false)
				{
					//One of the vertices of polygon 1 didn't have a match in polygon 2, so it's safe to assume
					//that these two polygons aren't identical.
					return false;
				}
			}

			//If all vertices were matched, then the polygons are identical.
			return true;
		}


		/// <summary>
		/// Searches every category and returns the first material with the ID, or null when none
		/// has it.
		/// </summary>
		private Material GetMaterialFromID(DXSFile file, int id)
		{
			foreach (MaterialsCategory cat in file.Scenes[0].Materials.Categories)
			{
				foreach (Material mat in cat.Materials)
				{
					if (mat.ID == id)
					{
						return mat;
					}
				}
			}
			return null;
		}

	}
}
