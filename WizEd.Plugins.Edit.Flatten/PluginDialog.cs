/*
 * Offers a button that moves the vertices of the selected polygons onto a common plane. The click
 * handler averages the vertex positions and polygon normals of every selected polygon that belongs
 * to a selected primitive. It then pushes undo, shifts each distinct vertex along the averaged
 * normal and asks the owning plugin to refresh the render windows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using WizEd.Core;

using Primitive = DeleDCE.Core.SceneObjects.Primitive;
using Polygon = DeleDCE.Core.SceneObjects.Polygon;
using PolyVertex = DeleDCE.Core.SceneObjects.PolyVertex;
using Vertex = DeleDCE.Core.SceneObjects.Vertex;

namespace WizEd.Plugins.Edit.Flatten
{
	public partial class PluginDialog : UserControl
    {
        /// <summary>
        /// Kept so the click handler can call UpdateRenderWindows after the vertices change.
        /// </summary>
        private Plugin myPlugin;

        public PluginDialog(Plugin plugin)
		{
			myPlugin = plugin;
			InitializeComponent();
		}

		private void cmdFlatten_Click(object sender, EventArgs e)
		{
			//Need at least two selected polygons to decide on which direction should be the average.
			if (Selection.PolygonList.Count < 2)
			{
				MessageBox.Show("Select at least two polygons.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			Vector3d average = Vector3d.Zero;
			int numVertices = 0;
			Vector3d normal = Vector3d.Zero;
			int numNormals = 0;
			List<Vertex> vertices = new List<Vertex>();
			foreach (Primitive p in Selection.PrimitiveList)
			{
				foreach (Polygon poly in Selection.PolygonList)
				{
					// Vertex IDs are looked up in p's vertex list, so a polygon is only used
					// together with the primitive that contains it.
					if (p.PolygonList.Contains(poly))
					{
						foreach (PolyVertex pv in poly.Vertices)
						{
							Vertex vertex = p.VertexList.GetVertexFromID(pv.VID);
							average += new Vector3d(vertex.X, vertex.Y, vertex.Z);
							//Prevent double vertices
							if (!vertices.Contains(vertex))
								vertices.Add(vertex);
							// Counts every corner, shared or not: two triangles sharing an edge
							// add 6 positions to average but only 4 entries to vertices.
							numVertices++;
						}
						Vector3 n = GeometryHelper.GetPolygonNormal(p, poly);
						normal += new Vector3d(n.X, n.Y, n.Z);
						numNormals++;
					}
				}
			}
			average /= numVertices;
			normal /= numNormals;
			// The plane normal is the unit-length mean of the polygon normals, and the plane
			// passes through the averaged position.
			normal.Normalize();
			Vector3 fNormal = new Vector3((float)normal.X, (float)normal.Y, (float)normal.Z);
			Vector3 fAverage = new Vector3((float)average.X, (float)average.Y, (float)average.Z);

			//Push the undo data.
			Global.Instance.PushUndo();
			
			//For each vertex, find the distance to a plane.
			foreach (Vertex v in vertices)
			{
				Vector3 position = new Vector3(v.X, v.Y, v.Z);
				//From https://en.wikipedia.org/wiki/Plane_%28geometry%29#Distance_between_a_point_and_a_plane
				float distance = Utility.PlaneDistance(fNormal, position) + Vector3.Dot(fAverage, fNormal);
				// Shift the vertex along the unit normal by the computed distance, then write the
				// result back into v.
				Vector3 changeVector = fNormal * distance;
				position += changeVector;
				v.X = position.X;
				v.Y = position.Y;
				v.Z = position.Z;
			}

			//Update the render windows.
			myPlugin.UpdateRenderWindows();
		}
	}
}
