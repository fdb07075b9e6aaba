using System;
using System.Collections.Generic;
using DeleDCE.Core.SceneObjects;
using File.ZALRATOR;
using File.BOP;

namespace WizEd.Core
{
    /// <summary>
    /// Static class for active selection elements
    /// </summary>
    public static class Selection
    {
        /// <summary>
        /// Occurs when [selection changed].
        /// </summary>
        public static event SelectionChangedHandler OnSelectionChanged;
        public delegate void SelectionChangedHandler(object sender, EventArgs e);

        /// <summary>
        /// Clears selection of all Primitives, Polygons, Edges, Vertices, and Objects.
        /// </summary>
        public static void ClearAll() 
        {
            // Clears the lists in place, so any references held elsewhere see the empty selection.
            // This raises no OnSelectionChanged event.
            VertexList.Clear();
            PolygonList.Clear();
            EdgeList.Clear();
            PrimitiveList.Clear();
            ObjectList.Clear();
        }

        /// <summary>
        /// Primitive mode is the default before any mode is set.
        /// </summary>
        private static SelectionModeEnum _selectionMode = SelectionModeEnum.Primitive;
        private static List<Vertex> _vertexList = new List<Vertex>();
        private static List<Edge> _edgeList = new List<Edge>();
        private static List<Polygon> _polygonList = new List<Polygon>();
        private static List<Primitive> _primitiveList = new List<Primitive>();
        private static List<ObjSpawn> _objectList = new List<ObjSpawn>();

        /// <summary>
        /// Gets the selection mode.
        /// </summary>
        public static SelectionModeEnum SelectMode 
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;

                if (OnSelectionChanged != null)
                {
                    // The new mode is passed as the sender. This fires on every assignment, even
                    // when the mode has not changed.
                    OnSelectionChanged(SelectMode, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets the currently selected primitives.
        /// </summary>
        public static List<Primitive> PrimitiveList { get { return _primitiveList; } }

        /// <summary>
        /// Gets the currently selected vertices.
        /// </summary>
        public static List<Vertex> VertexList { get { return _vertexList; } }

        /// <summary>
        /// Gets the currently selected edges.
        /// </summary>
        public static List<Edge> EdgeList { get { return _edgeList; } }

        /// <summary>
        /// Gets the currently selected polygons.
        /// </summary>
        public static List<Polygon> PolygonList { get { return _polygonList; } }

        /// <summary>
        /// Gets the currently selected objects.
        /// </summary>
        public static List<ObjSpawn> ObjectList { get { return _objectList; } }


        /// <summary>
        /// Specifies the current object to spawn when the Place Object action is used.
        /// </summary>
        public static ObjInfo CurrentObjToSpawn = null;

    }
}
