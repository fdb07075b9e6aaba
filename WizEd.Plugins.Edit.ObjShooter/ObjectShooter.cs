/*
 * Moves each selected object spawn in a chosen direction until it meets a polygon, then optionally
 * aligns it to that polygon. cmdGo_Click builds a direction for each object from its own Up or
 * Angle vectors, or from typed values, and casts a ray from the object's position. The candidate
 * polygons are either the selected polygons of the selected primitives or every primitive of the
 * first scene. On a hit, the object is placed on the hit plane and then pushed back out along the
 * polygon normal by its radius plus the typed offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenTK;
using File.BOP;
using File.ZALRATOR;
using WizEd.Core;
using DeleDCE.Core.SceneObjects;

namespace WizEd.Plugins.Edit.ObjShooter
{
    public partial class ObjectShooter : UserControl
    {
        /// <summary>
        /// Owning plugin, kept so a finished run can ask it to redraw the render windows.
        /// </summary>
        Plugin myPlugin;

        public ObjectShooter(Plugin myPlugin)
        {
            InitializeComponent();
            this.myPlugin = myPlugin;
        }

        /// <summary>
        /// The X/Y/Z fields and their labels start disabled and are live only while Custom is the
        /// chosen direction.
        /// </summary>
        private void radCustom_CheckedChanged(object sender, EventArgs e)
        {
            lblX.Enabled = radCustom.Checked;
            lblY.Enabled = radCustom.Checked;
            lblZ.Enabled = radCustom.Checked;
            txtX.Enabled = radCustom.Checked;
            txtY.Enabled = radCustom.Checked;
            txtZ.Enabled = radCustom.Checked;
        }

        private void cmdGo_Click(object sender, EventArgs e)
        {
            // Called once per click, before any object is moved.
            Global.Instance.PushUndo();

            foreach (ObjSpawn obj in Selection.ObjectList)
            {
                // Stays the zero vector if no direction radio button is checked.
                Vector3 direction = new Vector3();

                //Get direction
                if(radUp.Checked)
                {
                    direction = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
                }
                else if (radReverseUp.Checked)
                {
                    direction = new Vector3(-obj.Up[0], -obj.Up[1], -obj.Up[2]);
                }
                else if (radAngle.Checked)
                {
                    direction = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
                }
                else if (radReverseAngle.Checked)
                {
                    direction = new Vector3(-obj.Angle[0], -obj.Angle[1], -obj.Angle[2]);
                }
                else if (radSide.Checked)
                {
                    // The sideways direction is the cross product of forward (Angle) and Up,
                    // normalized. With forward (0,0,1) and up (0,1,0), the cross product is
                    // (-1,0,0).
                    Vector3 up = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
                    Vector3 forward = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
                    Vector3 side = Vector3.Cross(forward, up);
                                        
                    side.Normalize();
                    direction = side;
                }
                else if (radReverseSide.Checked)
                {
                    Vector3 up = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
                    Vector3 forward = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
                    Vector3 side = Vector3.Cross(forward, up);

                    side.Normalize();
                    direction = side * -1f;
                }
                else if (radCustom.Checked)
                {
                    // Text that fails to parse leaves that component at 0, so "abc", "", "" gives
                    // (0,0,0) before normalizing.
                    float x = 0.0f;
                    float y = 0.0f;
                    float z = 0.0f;

                    Single.TryParse(txtX.Text, out x);
                    Single.TryParse(txtY.Text, out y);
                    Single.TryParse(txtZ.Text, out z);

                    direction = new Vector3(x, y, z);

                    direction.Normalize();
                }

                //Find out closest polygon collision
                Vector3[] ray = new Vector3[2];
                // Ray is stored as origin (the object's position) followed by direction, and the
                // hit and plane helpers receive it in that form.
                ray[0] = new Vector3(obj.Position[0], obj.Position[1], obj.Position[2]);
                ray[1] = direction;

                float closest = 0.0f;
                Primitive primHit = null;
                Polygon polyHit = null;

                //Build the polygon list
                Dictionary<Primitive, List<Polygon>> polygons = new Dictionary<Primitive, List<Polygon>>();
                // The dictionary maps each primitive to the polygons tested on it, and it must
                // hold each primitive once, since Dictionary.Add throws on a duplicate key.
                if (chkSelectedOnly.Checked)
                {
                    //Check against the selected primitives only
                    foreach (Primitive prim in Selection.PrimitiveList)
                    {
                        //Check whether polygon is selected
                        List<Polygon> list = new List<Polygon>();
                        // Keeps only selected polygons that belong to this primitive, so a
                        // selected primitive with no selected polygons is added with an empty
                        // list.
                        foreach (Polygon poly in Selection.PolygonList)
                        {
                            if (prim.PolygonList.Contains(poly))
                            {
                                list.Add(poly);
                            }
                        }
                        polygons.Add(prim, list);
                    }

                    // The last argument picks the side test: 0 for front only, 1 for back only,
                    // and 2 when neither of those buttons is checked.
                    if (radFrontFace.Checked)
                    {
                        //Check for intersection with front side only
                        Utility.GetClosestPolygonHit(ray, polygons,
                            out primHit, out polyHit,
                            out closest, 0);
                    }
                    else if (radBackFace.Checked)
                    {
                        //Check for intersection with back side only
                        Utility.GetClosestPolygonHit(ray, polygons,
                            out primHit, out polyHit,
                            out closest, 1);
                    }
                    else
                    {
                        //Check against front or back side
                        Utility.GetClosestPolygonHit(ray, polygons,
                            out primHit, out polyHit,
                            out closest, 2);
                    }
                }
                else
                {
                    //Check against all primitives
                    foreach (Primitive prim in Global.Instance.CurrentDXS.Scenes[0].Primitives)
                    {
                        // Only Scenes[0] is searched in this mode.
                        polygons.Add(prim, prim.PolygonList.ToList());
                    }

                    if (radFrontFace.Checked)
                    {
                        //Check for intersection with front side only
                        Utility.GetClosestPolygonHit(ray, polygons,
                            out primHit, out polyHit,
                            out closest, 0);
                    }
                    else if (radBackFace.Checked)
                    {
                        //Check for intersection with back side only
                        Utility.GetClosestPolygonHit(ray, polygons,
                            out primHit, out polyHit,
                            out closest, 1);
                    }
                    else
                    {
                        //Check against front or back side
                        Utility.GetClosestPolygonHit(ray, polygons,
                            out primHit, out polyHit,
                            out closest, 2);
                    }
                }

                //Found a polygon
                if (polyHit != null)
                {
                    //Find out where the hit took place
                    Vector3 normal = GeometryHelper.GetPolygonNormal(
                        primHit, polyHit);

                    Vector3 intersection = new Vector3();
                    DeleDCE.Core.SceneObjects.Vertex vertex = primHit.VertexList.
                        GetVertexFromID(polyHit.Vertices[0].VID);

                    // The scalar returned here is used as the distance along the ray direction.
                    // With origin (0,10,0), direction (0,-1,0) and a returned 10, the intersection
                    // is (0,0,0).
                    float dotplane = Utility.PlaneIntersection(
                        new Vector3(vertex.X, vertex.Y, vertex.Z),
                        normal, ray);

                    Vector3 ray2 = ray[1] * dotplane;
                    intersection = ray[0] + ray2;

                    //Move the object
                    obj.Position[0] = intersection.X;
                    obj.Position[1] = intersection.Y;
                    obj.Position[2] = intersection.Z;

                    //Lay on the polygon
                    if (chkUsePolygonNormal.Checked)
                    {
                        // Up is replaced by the polygon normal, and Angle is then recomputed
                        // against it.
                        obj.Up[0] = normal.X;
                        obj.Up[1] = normal.Y;
                        obj.Up[2] = normal.Z;

                        //Calculate new angle
                        Vector3 angle = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
                        // An all-zero result from CalcAngle counts as a failure. The code retries
                        // with (0,1,0) and then (1,0,0) as the starting angle, and the last result
                        // is kept either way.
                        angle = Utility.CalcAngle(normal, angle);
                        if (angle.X == 0 && angle.Y == 0 && angle.Z == 0)
                        {
                            //Bad angle, try another
                            angle = new Vector3(0, 1, 0);
                            angle = Utility.CalcAngle(normal, angle);
                            if (angle.X == 0 && angle.Y == 0 && angle.Z == 0)
                            {
                                //Bad angle, try another
                                angle = new Vector3(1, 0, 0);
                                angle = Utility.CalcAngle(normal, angle);
                            }
                        }
                        obj.Angle[0] = angle.X;
                        obj.Angle[1] = angle.Y;
                        obj.Angle[2] = angle.Z;
                    }

                    // Radius starts from the spawn itself and is replaced only when the spawn has
                    // no filename and a lookup by map number succeeds.
                    string filename = obj.Filename;
                    float radius = obj.Radius;

                    //Get information about the spawn
                    if (filename == null || filename.Length <= 0)
                    {
                        ObjInfo spawnInfo = Global.Instance
                            .GetObjInfoByMapnum(obj.MapNum);

                        if (spawnInfo != null)
                        {
                            //Found spawn information
                            filename = spawnInfo.FileName;
                            radius = spawnInfo.Radius;
                        }
                    }

                    //Still no filename
                    if (filename == null)
                    {
                        // Used only when the name is still null. An empty name with no lookup
                        // match keeps obj.Radius.
                        filename = "unknown.md3";
                        radius = 16f;
                    }

                    //Add the radius
                    float offset = 0;
                    // An unparsable offset counts as 0, so only the radius is applied.
                    Single.TryParse(txtOffset.Text, out offset);

                    // With offset text "2" and radius 16, the object moves 18 units along the
                    // normal, scaled by the normal's length.
                    offset += radius;

                    //Move object along the polygon normal
                    if (offset != 0)
                    {
                        // This starts from the position just written at the intersection, so the
                        // push is measured from the hit point.
                        Vector3 sp = new Vector3(obj.Position[0],
                            obj.Position[1], obj.Position[2]);

                        Vector3 move = normal * offset;
                        sp = sp + move;

                        obj.Position[0] = sp.X;
                        obj.Position[1] = sp.Y;
                        obj.Position[2] = sp.Z;
                    }
                }
            }

            // Runs once after all objects are processed, including when nothing was hit.
            myPlugin.UpdateRenderWindows();
        }
    }
}
