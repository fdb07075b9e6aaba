using DeleDCE.Core.SceneObjects;
using File.BOP;
using File.ZALRATOR;
using OpenTK;
using System;
using System.Collections.Generic;
using System.Drawing;
using Polygon = DeleDCE.Core.SceneObjects.Polygon;

namespace WizEd.Core
{
    /// <summary>
    /// Stateless helpers for editor maths, ray picking, object placement and icons. A ray is a
    /// two-element array: ray[0] is the origin and ray[1] the direction.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Shared tolerance: the smallest ray distance that counts as a hit, the parallel test in
        /// RayIntersectsPlane, the end margins in BetweenPoints and the dot threshold in
        /// PointsInSameDirection.
        /// </summary>
        private const float EPSILON = 0.001f;

        #region Math

        /// <summary>
        /// Turns upVec a quarter turn about the axis up×angle, giving a vector perpendicular to
        /// upVec in the plane the two span.
        /// </summary>
        public static Vector3 CalcAngle(Vector3 upVec, Vector3 angleVec)
        {
            Vector3 cross = Vector3.Cross(upVec, angleVec);

            // Parallel or zero inputs give a near-zero cross, and Vector3.Zero is returned. The
            // limit is absolute per component, so short unnormalized vectors trip it too: two
            // vectors of length 0.05 at right angles give a cross of length 0.0025.
            if (cross.X < 0.01f && cross.X > -0.01f &&
                cross.Y < 0.01f && cross.Y > -0.01f &&
                cross.Z < 0.01f && cross.Z > -0.01f)
            {
                return new Vector3(0f, 0f, 0f);
            }

            // NaN fails every comparison above, so a NaN cross gets past that test and is caught
            // here.
            if (float.IsNaN(cross.X) || float.IsNaN(cross.Y) || float.IsNaN(cross.Z))
            {
                return new Vector3(0f, 0f, 0f);
            }

            Matrix4 m_resultMat = Matrix4.CreateFromAxisAngle(cross, MathHelper.DegreesToRadians(90f));

            angleVec = Vector3.TransformPosition(upVec, m_resultMat);

            return angleVec;
        }

        /// <summary>
        /// Turns angleVec a quarter turn about the same up×angle axis, the opposite way to
        /// CalcAngle, giving a vector perpendicular to angleVec in their plane. Degenerate inputs
        /// return Vector3.Zero, as in CalcAngle.
        /// </summary>
        public static Vector3 CalcUp(Vector3 angleVec, Vector3 upVec)
        {
            Vector3 cross = Vector3.Cross(upVec, angleVec);

            if (cross.X < 0.01f && cross.X > -0.01f &&
                cross.Y < 0.01f && cross.Y > -0.01f &&
                cross.Z < 0.01f && cross.Z > -0.01f)
            {
                return new Vector3(0f, 0f, 0f);
            }

            if (float.IsNaN(cross.X) || float.IsNaN(cross.Y) || float.IsNaN(cross.Z))
            {
                return new Vector3(0f, 0f, 0f);
            }

            Matrix4 m_resultMat = Matrix4.CreateFromAxisAngle(cross, MathHelper.DegreesToRadians(-90f));

            upVec = Vector3.TransformPosition(angleVec, m_resultMat);

            return upVec;
        }

        /// <summary>
        /// Only MapNum is taken from info. The new spawn is added to the open level's objSpawns
        /// list, so Global.Instance.CurrentBOP must be set.
        /// </summary>
        public static ObjSpawn SpawnObject(ObjInfo info, float[] pos, float[] up, float[] angle)
        {
            ObjSpawn spawn = new ObjSpawnWrapper();

            spawn.MapNum = info.MapNum;
            spawn.Position = pos;
            spawn.Up = up;
            spawn.Angle = angle;

            Global.Instance.CurrentBOP.objSpawns.Add(spawn);

            return spawn;
        }

        /// <summary>
		/// determines if a vector is within the boundries of a triangle
		/// </summary>
		/// <param name="vector">a 3D vector</param>
		/// <param name="v0">the first point of the triangle</param>
		/// <param name="v1">the 2nd point of the triangle</param>
		/// <param name="v2">the 3rd and final point of the triangle</param>
		/// <returns>true if yes and false if no.</returns>
		public static bool TriangleContainsVector(Vector3 vector, Vector3 v0, Vector3 v1, Vector3 v2)
        {
            // Sums unit vectors from the point to each corner. Inside, they spread out and largely
            // cancel: at the centre of an equilateral triangle they are 120 degrees apart and sum
            // to 0. On an edge, the two vectors to that edge's ends cancel and leave length
            // exactly 1. A point equal to a corner normalizes a zero vector to NaN, and NaN <= 1
            // is false.
            Vector3 vec1 = Vector3.Subtract(v0, vector); vec1.Normalize();
            Vector3 vec2 = Vector3.Subtract(v1, vector); vec2.Normalize();
            Vector3 vec3 = Vector3.Subtract(v2, vector); vec3.Normalize();

            Vector3 vec = new Vector3(vec1.X + vec2.X + vec3.X, vec1.Y + vec2.Y + vec3.Y, vec1.Z + vec2.Z + vec3.Z);
            double dist = Math.Sqrt(vec.X * vec.X + vec.Y * vec.Y + vec.Z * vec.Z);
            return dist <= 1f;
        }

        /// <summary>
        /// Calculates the normal between 3 points in 3D space (for a triangle face).
        /// </summary>
        /// <param name="v1">Point 1.</param>
        /// <param name="v2">Point 2.</param>
        /// <param name="v3">Point 3.</param>
        /// <returns>Vector with normal.</returns>
        public static Vector3 CalculateNormal(Vector3 v1, Vector3 v2, Vector3 v3)
        {
            // Negating (v2-v1)×(v2-v3) equals (v2-v1)×(v3-v1), so counter-clockwise corners give
            // the right-hand normal: (0,0,0),(1,0,0),(0,1,0) gives (0,0,1). Collinear points give
            // NaN after Normalize.
            var u = Vector3.Subtract(v2, v1);
            var v = Vector3.Subtract(v2, v3);
            var n = Vector3.Cross(u, v);
            n.Normalize();
            n = -n;
            return n;
        }

        /// <summary>
        /// True when the two normals are perpendicular or opposed (dot below 0.001), not when they
        /// agree.
        /// </summary>
        public static bool PointsInSameDirection(Vector3 v1, Vector3 v2, Vector3 v3, Vector3 polygonNormal)
        {
            var norm = CalculateNormal(v1, v2, v3);
            float dot = Vector3.Dot(norm, polygonNormal);
            return dot < EPSILON;
        }

        /// <summary>
        /// Converts a <see cref="Vertex"/> to an OpenTK <see cref="Vector3"></see> class type.
        /// </summary>
        /// <param name="v">A <see cref="Vertex"></see> object</param>
        /// <returns>An OpenTK <see cref="Vector3"></see> object</returns>
        public static Vector3 Vertex2Vector(Vertex v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// returns the distance between two 3D vectors
        /// </summary>
        /// <param name="v1">a 3D vector</param>
        /// <param name="v2">a 3D vector</param>
        /// <returns>the distance</returns>
        public static float Distance(Vector3 v1, Vector3 v2)
        {
            return (float)Math.Sqrt((v2.X - v1.X) * (v2.X - v1.X) + (v2.Y - v1.Y) * (v2.Y - v1.Y) + (v2.Z - v1.Z) * (v2.Z - v1.Z));
        }

        /// <summary>
        /// Gives D of the plane n·x + D = 0 through a_point: normal (0,1,0) and point (5,3,2) give
        /// -3. RayIntersectsPlane takes the opposite sign.
        /// </summary>
        public static float PlaneDistance(Vector3 a_normal, Vector3 a_point)
        {
            return -(a_normal.X * a_point.X + a_normal.Y * a_point.Y + a_normal.Z * a_point.Z);
        }

        /// <summary>
        /// Moves the vertices and polygons of subprims into prim, as Merge joins primitives. The
        /// emptied subprims stay where they are; the caller removes them.
        /// </summary>
        public static void MergePrimitives(Primitive prim, IEnumerable<Primitive> subprims)
        {
            // New IDs start above the container's highest, so moved vertices never collide
            // with its own. If the highest is 7 and the next primitive has 3 vertices, they
            // become 8, 9 and 10, and the following primitive starts at 11.
            int newid = prim.VertexList.HighestID + 1;
            Dictionary<int, int> newvid = new Dictionary<int, int>();

            foreach (Primitive subprim in subprims)
            {
                // Cleared per primitive because different primitives can reuse the same vertex
                // IDs.
                newvid.Clear();

                // re-id sub-list vertices
                foreach (Vertex v in subprim.VertexList.Values)
                {
                    newvid.Add(v.ID, newid);
                    v.ID = newid;
                    newid++;

                    // move the vertices in
                    prim.VertexList.Add(v.ID, v);
                }

                foreach (Polygon poly in subprim.PolygonList)
                {
                    // move polygons in
                    prim.PolygonList.Add(poly);

                    // re-assign vertices
                    foreach (PolyVertex pv in poly.Vertices)
                    {
                        // Every polygon vertex must refer to a vertex of its own primitive, or
                        // this lookup throws.
                        pv.VID = newvid[pv.VID];
                    }
                }
            }
        }

        /// <summary>
        /// creates a matrix for an object at a given location, with proper position, angle and up.
        /// the y axis points towards the object's up vector, the z axis towards its angle vector
        /// and the x axis along the cross product of the two. the origin is moved down the up vector by the radius.
        /// </summary>
        /// <returns>the object matrix</returns>
        public static Matrix4 CreateObjectMatrix(float x, float y, float z, float anglex, float angley, float anglez, float upx, float upy, float upz, float radius, float scale)
        {
            // Rows are the x axis, up, angle and translation, OpenTK's row-vector layout. Only x
            // is normalized. Up and angle are used as given, and parallel up and angle make x NaN.
            Vector3 upVec = new Vector3(upx, upy, upz);
            Vector3 angleVec = new Vector3(anglex, angley, anglez);

            Vector3 xVec = Vector3.Cross(upVec, angleVec);
            xVec.Normalize();

            var retVal = new Matrix4(xVec.X, xVec.Y, xVec.Z, 0, upx, upy, upz, 0, anglex, angley, anglez, 0, x - upx * radius, y - upy * radius, z - upz * radius, 1);

            if (scale != 1f)
            {
                // Scale multiplied on the right acts after placement, so the translation row is
                // scaled too.
                retVal *= Matrix4.CreateScale(scale);
            }

            return retVal;
        }

        /// <summary>
        /// Determines if a ray (mouse click ray) intersects with an object in the BOP file.
        /// </summary>
        /// <param name="spawn">the object in question</param>
        /// <param name="ray">the mouse click point with direction</param>
        /// <param name="distance">the contact distance between the ray camera and the object.</param>
        /// <returns>true or false for intersection</returns>
        public static bool RayIntersectsObject(ObjSpawn spawn, Vector3[] ray, out float distance)
        {
            var name = spawn.Filename;
            var radius = spawn.Radius;
            var height = radius;
            #region no default radius, assign one, based on type
            // Spawns with a filename use their own Radius as both half-width and height. Spawns
            // without one take size from the ObjInfo for their map number, or else 16 wide by 32
            // high.
            if (name == null || name.Length == 0)
            {
                ObjInfo found_info = Global.Instance.GetObjInfoByMapnum(spawn.MapNum);
                if (found_info != null)
                {
                    radius = found_info.Radius;
                    height = found_info.Height;
                }
                else
                {
                    radius = 16f;
                    height = 32f;
                }
            }
            #endregion

            float scale = 1f;
            var m_objectMat = CreateObjectMatrix(spawn.Position[0], spawn.Position[1], spawn.Position[2], spawn.Angle[0], spawn.Angle[1], spawn.Angle[2], spawn.Up[0], spawn.Up[1], spawn.Up[2], radius, scale);

            var list = new List<Vector3[]>();

            // Local box: x and z span -radius..radius and y spans 0..height. RayIntersectsTriangle
            // rejects det < 0, so each triangle's corner order decides which side of a face can be
            // hit.
            var tris = new Vector3[3];

            tris[0] = new Vector3(-radius, 0f, -radius); //back face
            tris[1] = new Vector3(radius, 0f, -radius);
            tris[2] = new Vector3(radius, 0f, radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(-radius, 0f, -radius);
            tris[1] = new Vector3(radius, 0f, radius);
            tris[2] = new Vector3(-radius, 0f, radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(-radius, height, -radius); //top face
            tris[1] = new Vector3(-radius, height, radius);
            tris[2] = new Vector3(radius, height, -radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(-radius, height, -radius);
            tris[1] = new Vector3(radius, height, radius);
            tris[2] = new Vector3(radius, height, -radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(radius, 0f, radius); //front face
            tris[1] = new Vector3(radius, height, radius);
            tris[2] = new Vector3(-radius, height, radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(radius, 0f, radius);
            tris[1] = new Vector3(-radius, height, radius);
            tris[2] = new Vector3(-radius, 0f, radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(radius, 0f, -radius); //bottom face
            tris[1] = new Vector3(-radius, height, -radius);
            tris[2] = new Vector3(radius, height, -radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(radius, 0f, -radius);
            tris[1] = new Vector3(-radius, 0f, -radius);
            tris[2] = new Vector3(-radius, height, -radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(-radius, 0f, radius); //left face
            tris[1] = new Vector3(-radius, height, radius);
            tris[2] = new Vector3(-radius, height, -radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(-radius, 0f, radius);
            tris[1] = new Vector3(-radius, height, -radius);
            tris[2] = new Vector3(-radius, 0f, -radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(radius, 0f, -radius); //right face
            tris[1] = new Vector3(radius, height, -radius);
            tris[2] = new Vector3(radius, height, radius);
            list.Add(tris);

            tris = new Vector3[3];
            tris[0] = new Vector3(radius, 0f, -radius);
            tris[1] = new Vector3(radius, height, radius);
            tris[2] = new Vector3(radius, 0f, radius);
            list.Add(tris);

            bool hit = false;
            distance = -1f;

            foreach (Vector3[] poly in list)
            {
                for (int x = 0; x < 3; x++)
                {
                    // Transforming in place is fine because every triangle array is created fresh
                    // on each call.
                    poly[x] = Vector3.TransformPosition(poly[x], m_objectMat);
                }

                bool intersected = RayIntersectsTriangle(ray, poly[0], poly[1], poly[2], out float t, out float u, out float v);

                // Each crossed triangle overwrites hit and distance. Distance is in units of
                // ray[1]'s length and stays -1 when nothing is crossed.
                if (intersected)
                {
                    hit = t > EPSILON && !float.IsNaN(t);
                    distance = t;
                }
            }

            return hit;
        }
        #endregion

		#region Rays Intersections

		/// <summary>
		/// The first hit is taken unconditionally, and a tie keeps the earlier polygon. With no
		/// hit, hitPrim and hitPoly are null and hitDistance is 0.
		/// </summary>
		public static void GetClosestPolygonHit(Vector3[] ray, Dictionary<Primitive, List<Polygon>> primsAndPolys,
            out Primitive hitPrim, out Polygon hitPoly, out float hitDistance, int frontBackBoth = 0)
		{
			float closestDistance = 0f;
            Polygon closestPoly = null;
            Primitive closestPrim = null;

			foreach (var kvp in primsAndPolys)
			{
                Primitive prim = kvp.Key;

                foreach (var poly in kvp.Value)
                {
                    if (RayIntersectsPolygon(prim, poly, new Vector3(0f, 0f, 0f), ray, out float dist, frontBackBoth))
                    {
                        if (closestPoly == null || dist < closestDistance)
                        {
                            closestPrim = prim;
                            closestPoly = poly;
                            closestDistance = dist;
                        }
                    }
                }
            }

            hitPrim = closestPrim;
            hitPoly = closestPoly;
            hitDistance = closestDistance;
        }

		public static bool RayIntersectsPolygon(Primitive primitive, Polygon polygon, Vector3 offset, Vector3[] ray, out float distance, int frontBackBoth)
		{
			bool hit = false;
			distance = -1f;

			foreach (var triangle in GeometryHelper.TriangulatePolygon(primitive, polygon))
			{
				// Corners are passed in reverse order, which flips the sign of det and so decides
				// which side survives the det < 0 rejection.
				bool intersected = RayIntersectsTriangle(ray,
						Vertex2Vector(triangle[2]) + offset,
						Vertex2Vector(triangle[1]) + offset,
						Vertex2Vector(triangle[0]) + offset,
						out float t, out float u, out float v);

				if (intersected)
				{
					// 0 keeps hits ahead of the ray origin, 1 keeps hits behind it, and any other
					// value accepts any non-NaN t.
					if (frontBackBoth == 0)
					{
						hit = t > EPSILON && !float.IsNaN(t);
					}
					else if (frontBackBoth == 1)
					{
						hit = t < -EPSILON && !float.IsNaN(t);
					}
					else
					{
						hit = !float.IsNaN(t);
					}
					distance = t;
				}
			}
			return hit;
		}

		/// <summary>
		/// Vertices are scaled about the coordinate origin before the offset is added. Only hits
		/// ahead of the ray origin count.
		/// </summary>
		public static bool RayIntersectsPolygon(Primitive primitive, Polygon polygon, Vector3 offset, Vector3[] ray, float scale, out float distance, int frontBackBoth)
        {
            bool hit = false;
            distance = -1f;

            foreach (var triangle in GeometryHelper.TriangulatePolygon(primitive, polygon))
            {
                bool intersected = RayIntersectsTriangle(ray,
                        Vertex2Vector(triangle[2]) * scale + offset,
                        Vertex2Vector(triangle[1]) * scale + offset,
                        Vertex2Vector(triangle[0]) * scale + offset,
                        out float t, out float u, out float v);

                if (intersected)
                {
                    hit = t > EPSILON && !float.IsNaN(t);
                    distance = t;
                }
            }
            return hit;
        }

        /// <summary>
        /// Möller–Trumbore with the division deferred: u and v are compared against det, so nothing
        /// is divided until a hit is accepted. det == 0 (ray parallel) can pass, making invDet
        /// infinite and t infinite or NaN, which is why callers test IsNaN. On success u and v are
        /// the weights of v1 and v2.
        /// </summary>
        public static bool RayIntersectsTriangle(Vector3[] ray,
            Vector3 v0, Vector3 v1, Vector3 v2,
            out float t, out float u, out float v)
        {
            t = -1f;
            u = -1f;
            v = -1f;

            var E1 = v1 - v0; //get the triangle edge vectors
            var E2 = v2 - v0;
            var T = ray[0] - v0;
            var P = Vector3.Cross(ray[1], E2);
            var Q = Vector3.Cross(T, E1);
            float det = Vector3.Dot(E1, P);

            if (det < 0) return false;

            u = Vector3.Dot(T, P);
            if (u < 0.0 || u > det) return false;

            v = Vector3.Dot(ray[1], Q);
            if (v < 0.0 || u + v > det) return false;

            t = Vector3.Dot(E2, Q);
            float invDet = 1f / det;
            t *= invDet;
            u *= invDet;
            v *= invDet;

            return true;
        }

        /// <summary>
        /// Intersection of a ray (origin + direction) and a plane, given as a distance along the ray direction.
        /// </summary>
        /// <param name="pOrigin">plane origin</param>
        /// <param name="pNormal">plane normal</param>
        /// <param name="ray">mouse/"ray" parameters</param>
        /// <returns>the distance along the ray direction to the plane</returns>
        public static float PlaneIntersection(Vector3 pOrigin, Vector3 pNormal, Vector3[] ray)
        {
            // Example: plane through the origin with normal (0,1,0), ray from (0,10,0) along
            // (0,-2,0). D = 0, Nom = 10, Denom = -2, result 5, which lands on (0,0,0). A ray
            // parallel to the plane makes Denom 0 and the result infinite or NaN.
            float D = -(Vector3.Dot(pNormal, pOrigin));
            float Nom = (Vector3.Dot(pNormal, ray[0]) + D);
            float Denom = Vector3.Dot(pNormal, ray[1]);
            return -(Nom / Denom);
        }

        /// <summary>
        /// intersection of a ray (origin, direction) and a 3D plane.
        /// </summary>
        /// <param name="normal">3D plane normal</param>
        /// <param name="distance">distance along normal</param>
        /// <param name="ray">mouse position and direction</param>
        /// <param name="intersection">result of intersection, a 3D vector.</param>
        /// <returns>true or false for intersection</returns>
        public static bool RayIntersectsPlane(Vector3[] ray, Vector3 normal, float distance, out Vector3 intersection)
        {
            // Here the plane is normal·x = distance, the negation of PlaneDistance's value. The
            // parallel limit scales with the direction's length. A plane behind the origin
            // (negative t) still returns true.
            float ln = Vector3.Dot(normal, ray[1]);

            if (Math.Abs(ln) < EPSILON)
            {
                intersection = Vector3.Zero;
                return false;
            }

            float dn = Vector3.Dot(normal, ray[0]);

            float t = (distance - dn) / ln;

            intersection = Vector3.Add(ray[0], Vector3.Multiply(ray[1], t));

            return true;
        }
        #endregion

        #region 3D calcs
        /// <summary>
        /// Measures to the infinite line through v0 and v1, not the segment. Example: v0 (0,0,0),
        /// v1 (2,0,0), point (1,3,0) gives 10 - 4/4 = 9, so the result is 3.
        /// </summary>
        public static float DistanceFromPointToLine(Vector3 vector, Vector3 v0, Vector3 v1)
        {
            var diff = vector - v0;
            var edge = v1 - v0;
            var v = Vector3.Dot(diff, edge);
            var d = Vector3.Dot(diff, diff) - Math.Pow(v, 2) / Vector3.Dot(edge, edge);
            // Rounding can push d slightly below zero, and Math.Sqrt would then return NaN.
            if (d < 0.0)
                d = 0.0;
            return (float)Math.Sqrt(d);
        }

        /// <summary>
        /// determines if a point lies between two points in space
        /// </summary>
        /// <param name="vector">the vector point to test</param>
        /// <param name="v0">start of line</param>
        /// <param name="v1">end of line</param>
        /// <returns>true or false</returns>
        public static bool BetweenPoints(Vector3 vector, Vector3 v0, Vector3 v1)
        {
            // Only the projection onto the edge is tested: it must lie strictly inside, EPSILON
            // from each end, however far the point is from the line. A zero-length edge gives NaN
            // and false.
            bool between = false;
            var diff = vector - v0;
            var edge = v1 - v0;
            float len = edge.Length;
            var v = Vector3.Dot(diff, edge) / len;
            if (v > EPSILON)
            {
                between = v < len - EPSILON;
            }
            return between;
        }

        /// <summary>
        /// convert a 2D mouse position to 3D
        /// </summary>
        /// <param name="projection">the perspective projection matrix</param>
        /// <param name="view">the camera view matrix</param>
        /// <param name="viewport">the size of the render region</param>
        /// <param name="mouse">the 2D mouse position</param>
        /// <returns>3D coordinates of mouse position</returns>
        public static Vector4 UnProject(ref Matrix4 projection, Matrix4 view, Size viewport, Vector3 mouse)
        {
            Vector4 vec;

            // X 0..Width maps to -1..1. Y is flipped because screen rows grow downward, so Y = 0
            // maps to +1. mouse.Z passes through as depth.
            vec.X = (2.0f * mouse.X) / (float)(viewport.Width) - 1;
            vec.Y = -(2.0f * mouse.Y / (float)(viewport.Height) - 1);
            vec.Z = mouse.Z;
            vec.W = 1f;

            Matrix4 inverseView = Matrix4.Invert(view);

            Matrix4 inverseProjection = Matrix4.Invert(projection);

            // Inverse projection comes first, then inverse view, undoing view-then-projection in
            // OpenTK's row-vector order.
            Vector4.Transform(ref vec, ref inverseProjection, out vec);
            Vector4.Transform(ref vec, ref inverseView, out vec);

            // When W is near zero the point is returned undivided.
            if (vec.W > float.Epsilon || vec.W < -float.Epsilon)
            {
                vec.X /= vec.W;
                vec.Y /= vec.W;
                vec.Z /= vec.W;
            }

            return vec;
        }

        public static Bitmap CreateIcon(Material m)
        {
            Bitmap icon = null;

            try
            {
                // Only the first texture of the first layer that has any is tried. A null load
                // there still stops the search.
                foreach (Layer layer in m.Layers)
                {
                    bool done = false;

                    foreach (Texture texture in layer.Textures)
                    {
                        icon = ImageLoader.LoadImage(texture.File);

                        done = true;

                        break;
                    }

                    if (done)
                        break;
                }
            }
            catch (Exception)
            {
            }

            // Exceptions above are swallowed and end here. The chain ends in a blank 64×64 bitmap,
            // so the method never returns null.
            if (icon == null)
            {
                icon = ImageLoader.LoadImage("notex.buz");

                if (icon == null)
                {
                    icon = ImageLoader.LoadImage("notex.png");

                    if (icon == null)
                    {
                        icon = new Bitmap(64, 64);
                    }
                }
            }

            return icon;
        }

        #endregion
    }
}
