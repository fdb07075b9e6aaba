using DeleDCE.Core.SceneObjects;

namespace WizEd.Core
{
    /// <summary>
    /// Stores edge data
    /// </summary>
    public class Edge
    {
        /// <summary>
        /// Gets or sets the parent primitive of the edge
        /// </summary>
        public Primitive ParentPrimitive { get; set; }
        /// <summary>
        /// Gets or sets the first vertex of the edge
        /// </summary>
        public Vertex Vertex1 { get; set; }
        /// <summary>
        /// Gets or sets the second vertex of the edge
        /// </summary>
        public Vertex Vertex2 { get; set; }

        /// <summary>
        /// Leaves all three properties null; Equals then treats two such edges as equal.
        /// </summary>
        public Edge() { }


        /// <summary>
        /// Two edges are equal when they share a parent primitive and the same two vertices in
        /// either order, so A-B equals B-A. Vertices and primitives compare by reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            Edge edge = obj as Edge;
            if (edge == null)
                return false;

            if (this.ParentPrimitive == edge.ParentPrimitive)
            {
                if ((this.Vertex1 == edge.Vertex1 && this.Vertex2 == edge.Vertex2) || (this.Vertex2 == edge.Vertex1 && this.Vertex1 == edge.Vertex2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Agrees with Equals: the two vertices' hashes are combined without regard to order.
        /// </summary>
        public override int GetHashCode()
        {
            return (ParentPrimitive?.GetHashCode() ?? 0) ^ (Vertex1?.GetHashCode() ?? 0) ^ (Vertex2?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Edge"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="vertex1">The vertex1.</param>
        /// <param name="vertex2">The vertex2.</param>
        public Edge(Primitive parent, Vertex vertex1, Vertex vertex2)
        {
            ParentPrimitive = parent;
            Vertex1 = vertex1;
            Vertex2 = vertex2;
        }
    }
}
