/*
 * Lists five selection modes: primitive, polygon, edge, vertex and object.
 */
using System;

namespace WizEd.Core
{
    /// <summary>
    /// Values are implicit, numbered 0 to 4 in declaration order, so reordering changes them.
    /// </summary>
    public enum SelectionModeEnum
    {
        Primitive,
        Polygon,
        Edge,
        Vertex,
        Object,
    }
}
