/*
 * Rotates the editor's current selection by a typed number of degrees about a chosen axis and
 * origin, as a user control built around a plugin. The constructor disables the choices that do
 * not fit the selection mode read at that moment. Two radio handlers enable the custom coordinate
 * boxes only while their option is checked. On a Rotate click, the handler parses the degrees and
 * resolves one axis and one origin from the checked radios and the shared Selection lists. It then
 * pushes an undo state, moves objects, polygon corners, primitive vertices or vertices according
 * to SelectMode, and asks the plugin to redraw.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using WizEd;
using WizEd.Core;
using DeleDCE.Core.SceneObjects;

namespace WizEd.Plugins.Edit.Rotate
{
    public partial class PluginDialog : UserControl
    {
        /// <summary>
        /// The plugin that created this control; the Rotate handler uses it to request a redraw
        /// after anything has moved.
        /// </summary>
        private Plugin myPlugin;

        /// <summary>
        /// Controls are enabled or disabled by Selection.SelectMode as it stands at construction,
        /// and nothing here reads it again, so a later mode change leaves these states as they were
        /// set.
        /// </summary>
        public PluginDialog(Plugin plugin)
        {
            myPlugin = plugin;

            InitializeComponent();

            // Up, Angle, Side, the individual-axis box and Feet all read ObjSpawn data from
            // ObjectList, so they are turned off outside Object mode.
            if (WizEd.Core.Selection.SelectMode != SelectionModeEnum.Object)
            {
                this.radAxisUp.Enabled = false;
                this.radAxisAngle.Enabled = false;
                this.radAxisSide.Enabled = false;
                this.chkAxisIndiv.Enabled = false;
                this.radOriginFeet.Enabled = false;
            }

            // In Vertex mode no branch of the Rotate handler computes a per-item centroid, so
            // Individual Centroid is disabled here.
            if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Vertex)
            {
                this.radOriginIndivCentroid.Enabled = false;
            }
        }

        #region GUI Handlers

        /// <summary>
        /// Keeps the custom axis boxes and their labels enabled exactly while Custom is checked;
        /// the same event fires on uncheck, which takes the else path. The Rotate handler parses
        /// these boxes only in its Custom axis branch.
        /// </summary>
        private void radAxisCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radAxisCustom.Checked == true)
            {
                this.txtAxisX.Enabled = true;
                this.txtAxisY.Enabled = true;
                this.txtAxisZ.Enabled = true;
                this.lblAxisX.Enabled = true;
                this.lblAxisY.Enabled = true;
                this.lblAxisZ.Enabled = true;
                this.lblAutoNormalized.Enabled = true;

            }
            else
            {
                this.txtAxisX.Enabled = false;
                this.txtAxisY.Enabled = false;
                this.txtAxisZ.Enabled = false;
                this.lblAxisX.Enabled = false;
                this.lblAxisY.Enabled = false;
                this.lblAxisZ.Enabled = false;
                this.lblAutoNormalized.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the custom origin boxes and labels only while Custom is checked, mirroring the
        /// axis handler; they are parsed only in the Custom origin branch of the Rotate handler.
        /// </summary>
        private void radOriginCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radOriginCustom.Checked == true)
            {
                this.txtOriginX.Enabled = true;
                this.txtOriginY.Enabled = true;
                this.txtOriginZ.Enabled = true;
                this.lblOriginX.Enabled = true;
                this.lblOriginY.Enabled = true;
                this.lblOriginZ.Enabled = true;
            }
            else
            {
                this.txtOriginX.Enabled = false;
                this.txtOriginY.Enabled = false;
                this.txtOriginZ.Enabled = false;
                this.lblOriginX.Enabled = false;
                this.lblOriginY.Enabled = false;
                this.lblOriginZ.Enabled = false;
            }
        }

        /// <summary>
        /// Works in three stages. First it resolves degrees, axis and origin, returning early with
        /// a message box on any bad input before anything changes. Then it pushes an undo state,
        /// and finally it rotates according to the selection mode. Every rotation takes the same
        /// three steps: subtract the origin, apply the axis-angle matrix, add the origin back.
        /// Example: degrees 180, axis Z, origin (1,0,0) and a point at (2,0,0) give the offset
        /// (1,0,0), which turns to (-1,0,0); adding the origin back yields (0,0,0).
        /// </summary>
        private void cmdRotate_Click(object sender, EventArgs e)
        {
            float degrees = 0;
            Vector3 axis = new Vector3(0, 0, 0);
            Vector3 origin = new Vector3(0, 0, 0);

            // TryParse returns false on empty or non-numeric text, so a blank degrees box stops
            // here. Zero degrees passes, makes an identity rotation and still pushes undo.
            if (!Single.TryParse(this.txtDegrees.Text, out degrees)) { MessageBox.Show("Please specify the degrees to rotate by.", "Oops", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            // The axis radios share groupBox1, so at most one is checked at a time; the designer
            // starts with Y.
            if (this.radAxisX.Checked == true)
            {
                axis = new Vector3(1.0f, 0.0f, 0.0f);
            }
            else if (this.radAxisY.Checked == true)
            {
                axis = new Vector3(0.0f, 1.0f, 0.0f);
            }
            else if (this.radAxisZ.Checked == true)
            {
                axis = new Vector3(0.0f, 0.0f, 1.0f);
            }
            else if (this.radAxisCustom.Checked == true)
            {
                // Single.Parse throws on empty or non-numeric text, and the catch turns that into
                // the same message as the zero check. The zero check must come before Normalize,
                // which would otherwise divide by a zero length.
                try
                {
                    axis.X = Single.Parse(this.txtAxisX.Text);
                    axis.Y = Single.Parse(this.txtAxisY.Text);
                    axis.Z = Single.Parse(this.txtAxisZ.Text);
                    if (axis == Vector3.Zero) { MessageBox.Show("Not a valid custom axis. Try again.", "Oops"); return; }
                    axis.Normalize();    
                }
                catch (Exception)
                {
                    MessageBox.Show("Not a valid custom axis. Try again.", "Oops");
                    return;
                }
            }
            else if (this.radAxisUp.Checked == true)
            {
                // Averages the Up vectors of all selected objects; dividing by the count does not
                // change the direction before Normalize. Example: Up (0,0,1) and (0,1,0) sum to
                // (0,1,1), halve to (0,0.5,0.5) and normalize to about (0,0.707,0.707). When
                // chkAxisIndiv is checked, the rotation loop replaces this average per object.
                Vector3d axisAvg = new Vector3d(0.0, 0.0, 0.0);
                foreach (File.BOP.ObjSpawn obj in WizEd.Core.Selection.ObjectList)
                {
                    axisAvg.X += obj.Up[0];
                    axisAvg.Y += obj.Up[1];
                    axisAvg.Z += obj.Up[2];
                }
                axisAvg /= (double)WizEd.Core.Selection.ObjectList.Count;
                axisAvg.Normalize();
                axis = new Vector3((float)axisAvg.X, (float)axisAvg.Y, (float)axisAvg.Z);
            }
            else if (this.radAxisAngle.Checked == true)
            {
                // Same averaging as Up, but over each object's Angle vector.
                Vector3d axisAvg = new Vector3d(0.0, 0.0, 0.0);
                foreach (File.BOP.ObjSpawn obj in WizEd.Core.Selection.ObjectList)
                {
                    axisAvg.X += obj.Angle[0];
                    axisAvg.Y += obj.Angle[1];
                    axisAvg.Z += obj.Angle[2];
                }
                axisAvg /= (double)WizEd.Core.Selection.ObjectList.Count;
                axisAvg.Normalize();
                axis = new Vector3((float)axisAvg.X, (float)axisAvg.Y, (float)axisAvg.Z);
            }
            else if (this.radAxisSide.Checked == true)
            {
                // Side is the cross product of Up and Angle for each object. Each one is
                // normalized before summing, so every object weighs the same in the average.
                Vector3d axisAvg = new Vector3d(0.0, 0.0, 0.0);
                foreach (File.BOP.ObjSpawn obj in WizEd.Core.Selection.ObjectList)
                {
                    Vector3 side = Vector3.Cross(new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]), new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]));
                    side.Normalize();
                    axisAvg.X += side.X;
                    axisAvg.Y += side.Y;
                    axisAvg.Z += side.Z;
                }
                axisAvg /= (double)WizEd.Core.Selection.ObjectList.Count;
                axisAvg.Normalize();
                axis = new Vector3((float)axisAvg.X, (float)axisAvg.Y, (float)axisAvg.Z);
            }
            else if (this.radAxisTwoVerts.Checked == true)
            {
                // The axis points from the first selected vertex to the second, so the order in
                // VertexList sets its direction and therefore the sense of rotation. Coinciding
                // vertices give a zero difference, which is rejected before Normalize.
                if (WizEd.Core.Selection.VertexList.Count < 2) { MessageBox.Show("You need at least two vertices selected to use it as the axis.", "Oops"); return; }
                Vertex vertfirst = WizEd.Core.Selection.VertexList[0];
                Vertex vertsec = WizEd.Core.Selection.VertexList[1];
                Vector3 source = new Vector3(vertfirst.X, vertfirst.Y, vertfirst.Z);
                axis = new Vector3(vertsec.X, vertsec.Y, vertsec.Z) - source;
                if (axis == Vector3.Zero) { MessageBox.Show("The first two selected vertices must not coincide to use them as the axis.", "Oops"); return; }
                axis.Normalize();
            }

            // The origin radios share groupBox2. If Individual Centroid or Feet is checked, no
            // branch below matches and origin stays zero; the rotation loop then works out the
            // per-item origin instead.
            origin = new Vector3(0, 0, 0);

            if (this.radOriginZero.Checked == true)
            {
                origin = new Vector3(0, 0, 0);
            }
            else if (this.radOriginFirstVertex.Checked == true)
            {
                // Uses VertexList[0], the first selected vertex; the Count check keeps an empty
                // list from throwing on the index.
                if (WizEd.Core.Selection.VertexList.Count <= 0) { MessageBox.Show("You need at least one vertex selected to use it as the origin.", "Oops"); return; }
                Vertex vert = WizEd.Core.Selection.VertexList[0];
                origin = new Vector3(vert.X, vert.Y, vert.Z);
            }
            else if (this.radOriginTwoVerts.Checked == true)
            {
                // The origin is the midpoint of the first two selected vertices: for example,
                // (0,0,0) and (2,4,6) give (1,2,3).
                if (WizEd.Core.Selection.VertexList.Count < 2) { MessageBox.Show("You need at least two vertices selected to use them as the axis.", "Oops"); return; }
                Vertex vertfirst = WizEd.Core.Selection.VertexList[0];
                Vertex vertsec = WizEd.Core.Selection.VertexList[1];
                Vector3 source = new Vector3(vertfirst.X, vertfirst.Y, vertfirst.Z);
                Vector3 target = new Vector3(vertsec.X, vertsec.Y, vertsec.Z);
                origin = source + target;
                origin = origin / 2.0f;
            }
            else if (this.radOriginCustom.Checked == true)
            {
                // Every box must parse or the whole origin is rejected; any component already
                // written is dropped by the return.
                try
                {
                    origin.X = Single.Parse(this.txtOriginX.Text);
                    origin.Y = Single.Parse(this.txtOriginY.Text);
                    origin.Z = Single.Parse(this.txtOriginZ.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Not a valid custom origin. Try again.", "Oops");
                    return;
                }
            }
            else if (this.radOriginAverageCentroid.Checked == true)
            {
                // The collective centroid sums one point per selected item in double precision and
                // divides by the number of items summed; what counts as an item depends on
                // SelectMode.
                Vector3d originAverage = new Vector3d(0.0, 0.0, 0.0);

                if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Object)
                {
                    foreach (File.BOP.ObjSpawn obj in WizEd.Core.Selection.ObjectList)
                    {
                        originAverage.X += obj.Position[0];
                        originAverage.Y += obj.Position[1];
                        originAverage.Z += obj.Position[2];
                    }
                    originAverage /= (double)WizEd.Core.Selection.ObjectList.Count;
                }
                else if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Polygon)
                {
                    // A polygon counts once for each selected primitive whose PolygonList contains
                    // it. Its centroid is computed against that owning primitive, which is why the
                    // loops pair every primitive with every polygon.
                    int centroidcount = 0;
                    foreach (Primitive prim in WizEd.Core.Selection.PrimitiveList)
                    {
                        foreach (Polygon poly in WizEd.Core.Selection.PolygonList)
                        {
                            if (prim.PolygonList.Contains(poly))
                            {
                                float[] polyCentroid = poly.GetCentroid(prim);
                                originAverage.X += polyCentroid[0];
                                originAverage.Y += polyCentroid[1];
                                originAverage.Z += polyCentroid[2];
                                centroidcount++;
                            }
                        }
                    }
                    originAverage /= (double)centroidcount;
                }
                else if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Primitive)
                {
                    foreach (Primitive prim in WizEd.Core.Selection.PrimitiveList)
                    {
                        float[] primCentroid = prim.GetCentroid();
                        originAverage.X += primCentroid[0];
                        originAverage.Y += primCentroid[1];
                        originAverage.Z += primCentroid[2];
                    }
                    originAverage /= (double)WizEd.Core.Selection.PrimitiveList.Count;
                }
                else if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Vertex)
                {
                    // Vertex mode averages raw vertex positions; for example, (0,0,0), (2,0,0) and
                    // (4,6,0) sum to (6,6,0) and give (2,2,0).
                    foreach (Vertex vert in WizEd.Core.Selection.VertexList)
                    {
                        originAverage += new Vector3d(vert.X, vert.Y, vert.Z);
                    }
                    originAverage /= (double)WizEd.Core.Selection.VertexList.Count;
                }
                origin = new Vector3((float)originAverage.X, (float)originAverage.Y, (float)originAverage.Z);
            }

            // Reached only after every check above has passed, so rejected input returns without
            // pushing; it also runs before any coordinate below is changed.
            Global.Instance.PushUndo();

            #region ACTUAL MATH
            if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Object)
            {
                foreach (File.BOP.ObjSpawn obj in WizEd.Core.Selection.ObjectList)
                {
                    // Per-object origin: Feet uses the object's own Position. Individual Centroid
                    // starts from Position and lifts it along Up by half a height.
                    Vector3 individualOrigin = origin;
                    if (this.radOriginFeet.Checked)
                    {
                        individualOrigin = new Vector3(obj.Position[0], obj.Position[1], obj.Position[2]);
                    }
                    else if (this.radOriginIndivCentroid.Checked)
                    {
                        // The height comes from the object info looked up by MapNum, with a
                        // fallback of 32 when none is found, so the Radius assigned first is
                        // always overwritten. Example: Position (0,0,0), Up (0,0,1) and height 64
                        // give the origin (0,0,32).
                        Vector3 centroidoffset = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
                        float height = obj.Radius;
                        File.ZALRATOR.ObjInfo info = WizEd.Core.Global.Instance.GetObjInfoByMapnum(obj.MapNum);
                        if (info != null)
                        {
                            height = info.Height;
                        }
                        else
                        {
                            height = 32.0f;
                        }
                        centroidoffset *= height / 2.0f;
                        individualOrigin = new Vector3(obj.Position[0], obj.Position[1], obj.Position[2]);
                        individualOrigin += centroidoffset;

                    }

                    Vector3 individualAxis = axis;
                    // With the box checked, Up and Angle take the object's own vector instead of
                    // the average, and Side recomputes the object's own normalized cross product.
                    // With any other axis radio, the shared axis is kept.
                    if (this.chkAxisIndiv.Checked == true)
                    {
                        if (this.radAxisUp.Checked == true)
                        {
                            individualAxis = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
                        }
                        else if (this.radAxisAngle.Checked == true)
                        {
                            individualAxis = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
                        }
                        else if (this.radAxisSide.Checked == true)
                        {
                            Vector3 side = Vector3.Cross(new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]), new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]));
                            side.Normalize();
                            individualAxis = side;
                        }

                    }

                    // The matrix is rebuilt for each object because the axis can differ from
                    // object to object.
                    Matrix4 rot = Matrix4.CreateFromAxisAngle(individualAxis, MathHelper.DegreesToRadians(degrees));

                    // The position is offset from the origin, rotated and offset back. With Feet
                    // the offset is zero, so the position stays put and only Up and Angle turn.
                    Vector3 transmod = new Vector3(obj.Position[0], obj.Position[1], obj.Position[2]);
                    transmod = transmod - individualOrigin;
                    transmod = Vector3.TransformPosition(transmod, rot);
                    transmod = transmod + individualOrigin;
                    obj.Position[0] = transmod.X;
                    obj.Position[1] = transmod.Y;
                    obj.Position[2] = transmod.Z;

                    // Up and Angle are directions, so they are rotated without the origin shift.
                    // The axis-angle matrix carries no translation, so TransformPosition only
                    // turns them, and Normalize removes length drift from float rounding.
                    transmod = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
                    transmod = Vector3.TransformPosition(transmod, rot);
                    transmod.Normalize();
                    obj.Up[0] = transmod.X;
                    obj.Up[1] = transmod.Y;
                    obj.Up[2] = transmod.Z;

                    transmod = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
                    transmod = Vector3.TransformPosition(transmod, rot);
                    transmod.Normalize();
                    obj.Angle[0] = transmod.X;
                    obj.Angle[1] = transmod.Y;
                    obj.Angle[2] = transmod.Z;

                }
            }
            else if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Polygon)
            {
                // Without Individual Centroid, corners are gathered here first and rotated
                // afterwards. A vertex shared by two selected polygons enters toRotate only once,
                // so it turns only once.
                List<Vertex> toRotate = new List<Vertex>();
                foreach (Primitive prim in WizEd.Core.Selection.PrimitiveList)
                {
                    foreach (Polygon poly in WizEd.Core.Selection.PolygonList)
                    {
                        if (prim.PolygonList.Contains(poly))
                        {
                            // Taken before any corner moves, so every corner turns about the same point.
                            float[] polyCentroid = poly.GetCentroid(prim);
                            foreach (PolyVertex pvert in poly.Vertices)
                            {
                                Vertex vert = prim.VertexList.GetVertexFromID(pvert.VID);

                                // With Individual Centroid, each corner moves at once about its
                                // own polygon's centroid. This path has no de-duplication, so a
                                // corner shared by several selected polygons is turned once per
                                // polygon; lblMessage warns about this.
                                if (this.radOriginIndivCentroid.Checked == true)
                                {
                                    Vector3 individualAxis = axis;
                                    Vector3 individualOrigin = new Vector3(polyCentroid[0], polyCentroid[1], polyCentroid[2]);

                                    Matrix4 rot = Matrix4.CreateFromAxisAngle(individualAxis, MathHelper.DegreesToRadians(degrees));

                                    Vector3 transmod = new Vector3(vert.X, vert.Y, vert.Z);
                                    transmod = transmod - individualOrigin;
                                    transmod = Vector3.TransformPosition(transmod, rot);
                                    transmod = transmod + individualOrigin;
                                    vert.X = transmod.X;
                                    vert.Y = transmod.Y;
                                    vert.Z = transmod.Z;
                                }
                                else
                                {
                                    if (!toRotate.Contains(vert))
                                    {
                                        toRotate.Add(vert);
                                    }
                                }
                            }
                        }
                    }
                }

                // Every collected vertex turns about the one shared origin resolved above.
                foreach (Vertex vert in toRotate)
                {
                    Vector3 individualAxis = axis;
                    Vector3 individualOrigin = origin;

                    Matrix4 rot = Matrix4.CreateFromAxisAngle(individualAxis, MathHelper.DegreesToRadians(degrees));

                    Vector3 transmod = new Vector3(vert.X, vert.Y, vert.Z);
                    transmod = transmod - individualOrigin;
                    transmod = Vector3.TransformPosition(transmod, rot);
                    transmod = transmod + individualOrigin;
                    vert.X = transmod.X;
                    vert.Y = transmod.Y;
                    vert.Z = transmod.Z;
                }

            }
            else if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Primitive)
            {
                foreach (Primitive prim in WizEd.Core.Selection.PrimitiveList)
                {
                    // Individual Centroid overwrites origin for each primitive, taking the
                    // centroid before any of its vertices move, so each primitive spins about its
                    // own centre. Otherwise every primitive uses the shared origin.
                    if (this.radOriginIndivCentroid.Checked == true)
                    {
                        float[] primCentroid = prim.GetCentroid();
                        origin = new Vector3(primCentroid[0], primCentroid[1], primCentroid[2]);
                    }
                    foreach (Vertex vert in prim.VertexList.Values)
                    {
                        Vector3 individualAxis = axis;
                        Vector3 individualOrigin = origin;

                        Matrix4 rot = Matrix4.CreateFromAxisAngle(individualAxis, MathHelper.DegreesToRadians(degrees));

                        Vector3 transmod = new Vector3(vert.X, vert.Y, vert.Z);
                        transmod = transmod - individualOrigin;
                        transmod = Vector3.TransformPosition(transmod, rot);
                        transmod = transmod + individualOrigin;
                        vert.X = transmod.X;
                        vert.Y = transmod.Y;
                        vert.Z = transmod.Z;

                    }
                }
            }
            else if (WizEd.Core.Selection.SelectMode == SelectionModeEnum.Vertex)
            {
                // Vertex mode rotates each selected vertex about the shared origin; the
                // constructor disables Individual Centroid in this mode.
                foreach (Vertex vert in WizEd.Core.Selection.VertexList)
                {
                    Vector3 individualAxis = axis;
                    Vector3 individualOrigin = origin;

                    Matrix4 rot = Matrix4.CreateFromAxisAngle(individualAxis, MathHelper.DegreesToRadians(degrees));

                    Vector3 transmod = new Vector3(vert.X, vert.Y, vert.Z);
                    transmod = transmod - individualOrigin;
                    transmod = Vector3.TransformPosition(transmod, rot);
                    transmod = transmod + individualOrigin;
                    vert.X = transmod.X;
                    vert.Y = transmod.Y;
                    vert.Z = transmod.Z;
                }
            }
            #endregion

            // The redraw is requested only on the success path; every early return above skips it
            // along with the undo push.
            myPlugin.UpdateRenderWindows();

        }

        /// <summary>
        /// Enables chkAxisIndiv while the sending radio is checked and disables it when that radio
        /// is unchecked. The sender is cast with as, so it is expected to be a RadioButton.
        /// </summary>
        private void radAxisObject_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton senderRadio = sender as RadioButton;

            if (senderRadio.Checked == true)
            {
                this.chkAxisIndiv.Enabled = true;
            }
            else
            {
                this.chkAxisIndiv.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the shared-vertex warning only in Polygon mode while Individual Centroid is
        /// checked, and clears the label on any other change, including unchecking.
        /// </summary>
        private void radOriginIndivCentroid_CheckedChanged(object sender, EventArgs e)
        {
            if ((WizEd.Core.Selection.SelectMode == SelectionModeEnum.Polygon) && (this.radOriginIndivCentroid.Checked == true))
            {
                this.lblMessage.Text = "Individual Centroid will produce undesired results if any of the polygons share vertices.";
            }
            else
            {
                this.lblMessage.Text = "";
            }
        }

        #endregion

    }
}
