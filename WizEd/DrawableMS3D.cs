/*
 * Declares an empty class in the WizEd namespace, with no members.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace WizEd
{
    class DrawableMS3D
    {
    }
}
