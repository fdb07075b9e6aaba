/*
 * Extrude builds a copy of a polygon pushed along its face normal by dist. It searches the
 * primitives of the current document's first scene for the one holding the polygon. It takes the
 * normal from the polygon's first three vertices, adds a moved clone of each vertex to that
 * primitive, and adds a new polygon over the clones in the same vertex order.
 */
using System;
using System.Windows.Forms;
using WizEd.Plugins;

using OpenTK;
using DeleDCE.Core.SceneObjects;
using WizEd.Core;

namespace WizEd
{
    /// <summary>
    /// Editing tools.
    /// </summary>
    class MyTools
    {
        /// <summary>
        /// Extrude a polygon
        /// </summary>
        public static void Extrude(Polygon polygon, float dist)
        {
            // Only scene 0 is searched, and prim stays null if no primitive there holds the
            // polygon.
            Scene scene = Global.Instance.CurrentDXS.Scenes[0];
            Primitive prim = null;
            foreach (Primitive primitive in scene.Primitives)
            {
                foreach (Polygon poly in primitive.PolygonList)
                {
                    if (poly == polygon)
                    {
                        prim = primitive;
                        // This break leaves only the inner loop, so later primitives are still
                        // scanned.
                        break;
                    }
                }
            }

            // Create the normal
            Vector3 p0 = new Vector3();
            // The polygon needs at least three vertices, which are looked up by VID in the owning
            // primitive.
            p0.X = prim.VertexList.GetVertexFromID(polygon.Vertices[0].VID).X;
            p0.Y = prim.VertexList.GetVertexFromID(polygon.Vertices[0].VID).Y;
            p0.Z = prim.VertexList.GetVertexFromID(polygon.Vertices[0].VID).Z;

            Vector3 p1 = new Vector3();
            p1.X = prim.VertexList.GetVertexFromID(polygon.Vertices[1].VID).X;
            p1.Y = prim.VertexList.GetVertexFromID(polygon.Vertices[1].VID).Y;
            p1.Z = prim.VertexList.GetVertexFromID(polygon.Vertices[1].VID).Z;

            Vector3 p2 = new Vector3();
            p2.X = prim.VertexList.GetVertexFromID(polygon.Vertices[2].VID).X;
            p2.Y = prim.VertexList.GetVertexFromID(polygon.Vertices[2].VID).Y;
            p2.Z = prim.VertexList.GetVertexFromID(polygon.Vertices[2].VID).Z;

            Vector3 v = Vector3.Subtract(p1, p0);
            v.Normalize();

            Vector3 w = Vector3.Subtract(p2, p0);
            w.Normalize();
            
            // The cross product of edges p0→p1 and p0→p2 gives the face normal, whose direction
            // follows the winding of those three vertices.
            Vector3 normal = Vector3.Cross(v, w);
            normal.Normalize();

            // For example, a unit normal (0,0,1) with dist 2 gives an offset of (0,0,2), and a
            // negative dist moves the copy the other way.
            normal = Vector3.Multiply(normal, dist);

            Polygon newPoly = new Polygon();

            foreach (PolyVertex pv in polygon.Vertices)
            {
                Vertex clone = new Vertex();

                Vertex oldVert = prim.VertexList.GetVertexFromID(pv.VID);

                clone.ID = prim.VertexList.HighestID + 1;
                clone.JointID = -1;

                Vector3 v2 = new Vector3(oldVert.X, oldVert.Y, oldVert.Z);
                v2 = Vector3.Add(v2, normal);
                clone.X = v2.X;
                clone.Y = v2.Y;
                clone.Z = v2.Z;

                prim.VertexList.Add(clone.ID, clone);
                PolyVertex v3 = new PolyVertex();
                // The UV flags and coordinates are copied, so the new face keeps the original
                // texture mapping.
                v3.HasUV0 = pv.HasUV0;
                v3.HasUV1 = pv.HasUV1;
                v3.U0 = pv.U0;
                v3.V0 = pv.V0;
                v3.U1 = pv.U1;
                v3.V1 = pv.V1;
                v3.VID = clone.ID;

                newPoly.Vertices.Add(v3);
            }

            prim.PolygonList.Add(newPoly);
        }
    }
}
