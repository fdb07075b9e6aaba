using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using DeleDCE.Core.SceneObjects;

namespace WizEd.Core
{
    /// <summary>
    /// Static class that contains various geometry operations.
    /// </summary>
    public static class GeometryHelper
    {


        #region polygon methods

        /// <summary>
        /// Determines whether the <see cref="Polygon"/> contains a vertex.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        /// <param name="vertex">The vertex.</param>
        /// <returns>
        /// Position of the vertex within the <see cref="Polygon"/>. Returns -1 if not found.
        /// </returns>
        public static int PolygonContainsVertex(Polygon polygon, Vertex vertex)
        {


            // Matches by vertex ID, not by reference, so a vertex from another primitive with the
            // same ID also matches. IndexOf rescans the list, which only matters for long
            // polygons.
            foreach (PolyVertex v in polygon.Vertices)
            {
                if (v.VID == vertex.ID)
                {
                    return polygon.Vertices.IndexOf(v);
                }
            }

            return -1;
        }

        /// <summary>
        /// Flips the normal of a polygon.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        public static void FlipPolygon(Polygon polygon)
        {
            // Reversing the winding order flips the normal that GetPolygonNormal computes. The
            // list is rebuilt in place so the polygon keeps its own Vertices instance.
            List<PolyVertex> vertList = polygon.Vertices.AsEnumerable().Reverse().ToList();
            polygon.Vertices.Clear();

            foreach (PolyVertex v in vertList)
            {
                polygon.Vertices.Add(v);
            }

        }

        /// <summary>
        /// Gets the polygons that share a specified edge.
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="polygons">The list of polygons.</param>
        /// <param name="v1">The first vertex of the edge.</param>
        /// <param name="v2">The second vertex of the edge.</param>
        /// <returns>
        /// List of polygons that share the specified edge.
        /// </returns>
        public static List<Polygon> GetPolygonsWithEdge(Primitive primitive, List<Polygon> polygons, Vertex v1, Vertex v2)
        {
            List<Polygon> returnList = new List<Polygon>();

            foreach (Polygon polygon in polygons)
            {
                for (int v = 0; v < polygon.Vertices.Count; v++)
                {
                    if (polygon.Vertices[v].VID == v1.ID)
                    {
                        if (polygon.Vertices[(v + 1) % polygon.Vertices.Count].VID == v2.ID)
                        {
                            returnList.Add(polygon);
                            break;
                        }
                    }
                    else
                    {
                        if (polygon.Vertices[v].VID == v2.ID)
                        {
                            if (polygon.Vertices[(v + 1) % polygon.Vertices.Count].VID == v1.ID)
                            {
                                returnList.Add(polygon);
                                break;
                            }
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Gets all edges that are shared by two polygons
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="polygon">The first polygon.</param>
        /// <param name="polygon2">The second polygon.</param>
        /// <returns>List of all shared edges.</returns>
        public static List<Edge> GetSharedEdges(Primitive primitive, Polygon polygon, Polygon polygon2)
        {
            List<Edge> returnList = new List<Edge>();


            // Compares every edge of the first polygon with every edge of the second, which is
            // O(n*m). Each edge of the first polygon is added at most once, and the Edge instance
            // comes from the first polygon.
            for (int c = 0; c < polygon.Vertices.Count; c++)
            {
                PolyVertex currVert = polygon.Vertices[c];
                PolyVertex nextVert = polygon.Vertices[(c + 1) % polygon.Vertices.Count];
                // VertexList is indexed by VID, so this assumes a vertex's ID is also its key in
                // the list.
                Vertex v1 = primitive.VertexList[currVert.VID];
                Vertex v2 = primitive.VertexList[nextVert.VID];

                Edge edge = new Edge(primitive, v1, v2);
                for (int v = 0; v < polygon2.Vertices.Count; v++)
                {
                    PolyVertex currVert2 = polygon2.Vertices[v];
                    PolyVertex nextVert2 = polygon2.Vertices[(v + 1) % polygon2.Vertices.Count];
                    Vertex v1p = primitive.VertexList[currVert2.VID];
                    Vertex v2p = primitive.VertexList[nextVert2.VID];

                    Edge otherEdge = new Edge(primitive, v1p, v2p);

                    if (edge.Equals(otherEdge))
                    {
                        returnList.Add(edge);
                        break;
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Determines whether two polygons are adjacent.
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="polygon">The first polygon.</param>
        /// <param name="polygon2">The second polygon.</param>
        /// <returns>
        ///   True if the polygons are adjacent; otherwise, false
        /// </returns>
        public static bool IsPolygonAdjacent(Primitive primitive, Polygon polygon, Polygon polygon2)
        {
            List<Polygon> polyList = new List<Polygon>();
            polyList.Add(polygon);
            polyList.Add(polygon2);


            for (int c = 0; c < polygon.Vertices.Count; c++)
            {
                PolyVertex currVert = polygon.Vertices[c];
                PolyVertex nextVert = polygon.Vertices[(c + 1) % polygon.Vertices.Count];
                Vertex v1 = primitive.VertexList[currVert.VID];
                Vertex v2 = primitive.VertexList[nextVert.VID];

                // Count is 2 only when both polygons hold this edge. A polygon passed as both
                // arguments is adjacent to itself whenever it has any edge.
                if (GetPolygonsWithEdge(primitive, polyList, v1, v2).Count == 2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the list of vertices connected by polygons to a specific vertex.
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="vertex">The vertex to search.</param>
        /// <returns>
        /// The list of connected vertices.
        /// </returns>
        public static List<Vertex> GetConnectedVertices(Primitive primitive, Vertex vertex)
        {
            List<Vertex> returnList = new List<Vertex>();

            foreach (Polygon polygon in primitive.PolygonList)
            {
                for (int v = 0; v < polygon.Vertices.Count; v++)
                {
                    if (polygon.Vertices[v].VID == vertex.ID)
                    {
                        // At index 0 the previous vertex wraps to the last one. For every other
                        // index it is v - 1. The next vertex always wraps with the modulo.
                        if (v == 0)
                        {
                            PolyVertex previous = polygon.Vertices[polygon.Vertices.Count - 1];
                            PolyVertex next = polygon.Vertices[(v + 1) % polygon.Vertices.Count];

                            Vertex getvert = primitive.VertexList.GetVertexFromID(previous.VID);
                            if (!returnList.Contains(getvert))
                            {
                                returnList.Add(getvert);
                            }

                            getvert = primitive.VertexList.GetVertexFromID(next.VID);
                            if (!returnList.Contains(getvert))
                            {
                                returnList.Add(getvert);
                            }
                        }
                        else
                        {
                            PolyVertex previous = polygon.Vertices[(v - 1)];
                            PolyVertex next = polygon.Vertices[(v + 1) % polygon.Vertices.Count];

                            Vertex getvert = primitive.VertexList.GetVertexFromID(previous.VID);
                            if (!returnList.Contains(getvert))
                            {
                                returnList.Add(getvert);
                            }

                            getvert = primitive.VertexList.GetVertexFromID(next.VID);
                            if (!returnList.Contains(getvert))
                            {
                                returnList.Add(getvert);
                            }
                        }
                        // Only the first occurrence of the vertex in each polygon is used. The
                        // returned neighbours are unique by reference.
                        break;
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Determines whether [a polygon with the specified vertices exists].
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="vertList">The list of vertices to search for.</param>
        /// <returns>
        ///   True if [a polygon with the specified vertices exists]; otherwise, false
        /// </returns>
        public static bool ExistsPolygonWithVertices(Primitive primitive, List<Vertex> vertList)
        {

            foreach (Polygon polygon in primitive.PolygonList)
            {
                // This checks count and membership only, not order, so the same vertices in any
                // winding count as a match. Duplicate vertices in vertList are not checked against
                // duplicates in the polygon.
                if (polygon.Vertices.Count == vertList.Count)
                {
                    int polyvertsFound = 0;
                    foreach (Vertex vert in vertList)
                    {
                        if (PolygonContainsVertex(polygon, vert) == -1)
                        {
                            break;
                        }
                        else
                        {
                            polyvertsFound++;
                        }
                    }

                    if (polyvertsFound == vertList.Count)
                    {
                        // Found everything
                        return true;
                    }
                }

            }

            return false;
        }


        /// <summary>
        /// Gets the polygons using a specified vertex.
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="vertex">The vertex to search.</param>
        /// <returns>
        /// The list of polygons that share the vertex.
        /// </returns>
        public static List<Polygon> GetPolygonsUsingVertex(Primitive primitive, Vertex vertex)
        {
            List<Polygon> returnList = new List<Polygon>();

            foreach (Polygon polygon in primitive.PolygonList)
            {
                foreach (PolyVertex pVert in polygon.Vertices)
                {
                    if (pVert.VID == vertex.ID)
                    {
                        returnList.Add(polygon);
                        break;
                    }
                }
            }

            return returnList;
        }

        #endregion

        #region OpenTK methods

        /// <summary>
        /// Gets the primitive center.
        /// </summary>
        /// <param name="p">The primitive.</param>
        /// <returns>The center of the primitive.</returns>
        public static Vector3 GetPrimitiveCenter(Primitive p)
        {
            Vector3d center = new Vector3d(0, 0, 0);
            foreach (Vertex v in p.VertexList.Values)
            {
                center.X += v.X;
                center.Y += v.Y;
                center.Z += v.Z;
            }
            // An empty VertexList divides by zero. In double arithmetic that gives NaN components,
            // not an exception.
            center /= p.VertexList.Count;
            Vector3 returnVect = new Vector3((float)center.X, (float)center.Y, (float)center.Z);
            
            return returnVect;
        }

        /// <summary>
        /// Gets the polygon center.
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="polygon">The polygon.</param>
        /// <returns>The center of the polygon.</returns>
        public static Vector3 GetPolygonCenter(Primitive primitive, Polygon polygon)
        {

            Vector3d center = new Vector3d(0, 0, 0);
            foreach (PolyVertex pv in polygon.Vertices)
            {
                Vertex v = primitive.VertexList.GetVertexFromID(pv.VID);
                center.X += v.X;
                center.Y += v.Y;
                center.Z += v.Z;
            }
            // An empty polygon gives a NaN centre. This is the plain vertex average, not the area
            // centroid.
            center /= polygon.Vertices.Count;
            Vector3 returnVect = new Vector3((float)center.X, (float)center.Y, (float)center.Z);

            return returnVect;
        }

        /// <summary>
        /// Gets the polygon normal.
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="polygon">The polygon.</param>
        /// <returns>The normal of a polygon.</returns>
        /// <remarks>
        /// Source: <see cref="http://stackoverflow.com/questions/14278904/determine-polygon-winding">
        /// StackOverflow</see>
        /// </remarks>
        public static Vector3 GetPolygonNormal(Primitive primitive, Polygon polygon)
        {

            Vector3 normal = new Vector3(0, 0, 0);
            for (int i = 0; i < polygon.Vertices.Count; i++)
            {
                Vertex v1 = primitive.VertexList.GetVertexFromID((polygon.Vertices[i].VID));
                Vertex v2 = primitive.VertexList.GetVertexFromID((polygon.Vertices[(i + 1) % polygon.Vertices.Count].VID));


                // Newell's Method
                normal.X += (v1.Y - v2.Y) * (v1.Z + v2.Z);
                normal.Y += (v1.Z - v2.Z) * (v1.X + v2.X);
                normal.Z += (v1.X - v2.X) * (v1.Y + v2.Y);
            }

            // A degenerate polygon, such as collinear points, leaves a zero vector that normalises
            // to NaN.
            normal.Normalize();

            // The result is negated, so the normal follows the editor's winding convention rather
            // than the right-hand rule.
            normal.X *= -1;
            normal.Y *= -1;
            normal.Z *= -1;

            return normal;
        }


        /// <summary>
        /// Triangulates a polygon.
        /// </summary>
        /// <param name="primitive">The parent primitive.</param>
        /// <param name="polygon">The polygon to triangulate.</param>
        /// <returns>
        /// List of triangulated primitives.
        /// </returns>
        /// <remarks>
        /// Sources:
        /// <para><seealso cref="http://cgvr.cs.uni-bremen.de/teaching/cg_literatur/Triangulating%20simple%20polygons%20and%20equivalent%20problems.pdf"/></para>
        /// </remarks>
        public static List<Vertex[]> TriangulatePolygon(Primitive primitive, Polygon polygon)
        {
            List<Vertex> verts = new List<Vertex>();

            foreach (PolyVertex polyVert in polygon.Vertices)
            {
                Vertex v = primitive.VertexList.GetVertexFromID(polyVert.VID);
                verts.Add(v);
            }

            List<Vertex[]> triangulated = new List<Vertex[]>();

            // Ear clipping: find a convex vertex whose triangle contains no other vertex, emit
            // that triangle, remove the vertex, and repeat until three are left.
            if (verts.Count > 3)
            {
                bool recalculate = true;
                // recalculate becomes false once a full pass finds no ear. The loop then stops,
                // and the remaining first three vertices form the final triangle.
                while ((verts.Count > 3) & recalculate)
                {
                    int candidate = 0;
                    recalculate = true;
                    bool isEar = false;
                    while (!isEar & recalculate)
                    {
                        int i_minus_one = candidate - 1;
                        if (i_minus_one < 0)
                            i_minus_one = verts.Count - 1;

                        int i = candidate;
                        int i_plus_one = (candidate + 1) % verts.Count;

                        Vertex vertex1 = verts[i_minus_one];
                        Vertex vertex2 = verts[i];
                        Vertex vertex3 = verts[i_plus_one];

                        // Checks that the corner turns the same way as the polygon normal. Reflex
                        // vertices are skipped. The normal comes from the original polygon on
                        // every iteration.
                        if (
                            !(
                            Utility.PointsInSameDirection(Utility.Vertex2Vector(vertex1), Utility.Vertex2Vector(vertex2), Utility.Vertex2Vector(vertex3), GetPolygonNormal(primitive, polygon))
                            )
                            )
                        {
                            candidate = (candidate + 1) % verts.Count;
                            recalculate = candidate > 0;
                            continue;
                        }

                        // Every vertex is tested against the candidate triangle. Its own corners
                        // never count as inside.
                        int j = 0;
                        isEar = true;
                        while (j < verts.Count & isEar)
                        {
                            if (Utility.TriangleContainsVector(
                                new Vector3(verts[j].X, verts[j].Y, verts[j].Z),
                                Utility.Vertex2Vector(vertex1), Utility.Vertex2Vector(vertex2), Utility.Vertex2Vector(vertex3)))
                            {
                                isEar = false;
                            }
                            else
                            {
                                j++;
                            }
                        }
                        if (!isEar)
                        {
                            candidate = (candidate + 1) % verts.Count;
                            recalculate = candidate > 0;
                        }
                        else
                        {
                            Vertex[] triangle = new Vertex[3]
                            {
                                vertex1,
                                vertex2,
                                vertex3
                            };

                            // isEar is now true, which ends the inner loop with candidate pointing
                            // at the ear tip. That vertex is removed at the next step.
                            triangulated.Add(triangle);
                        }
                    }
                    if (recalculate)
                    {
                        verts.Remove(verts[candidate]);
                    }
                }
            }
            else
            {
                // Fewer than three vertices give an empty list. Exactly three fall through and
                // give the single triangle below.
                if (verts.Count < 3)
                {
                    verts.Clear();
                    return triangulated;
                }

            }

            Vertex[] lastTriangle = new Vertex[3]
            {
                verts[0],
                verts[1],
                verts[2]
            };

            triangulated.Add(lastTriangle);

            return triangulated;
        }

        #endregion

    }
}
