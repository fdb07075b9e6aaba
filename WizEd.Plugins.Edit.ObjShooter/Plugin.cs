/*
 * Registers the object shooter as an edit plugin. It gives an identity, caption and embedded icon,
 * offers itself only in object selection mode, and supplies the panel that does the work.
 */
using OpenTK;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using WizEd.Core;
using WizEd.Plugins;
using WizEd.Plugins.Edit;
using WizEd.Plugins.Edit.ObjShooter;
using DeleDCE.Core.SceneObjects;
using File.BOP;
using File.ZALRATOR;

namespace WizEd
{
    public class Plugin : PluginBase, IEditPlugin
    {
        public override void Setup()
        {
            ID = Guid.Parse("6a8331e3-e391-431b-94c7-553b3cbb8602");
            Caption = "Object Shooter";
            Description = "Moves objects in an arbitrary line until a polygon is hit";
            Version = 0.1f;

            // The icon is read from a manifest resource embedded in this assembly.
            Assembly assm = Assembly.GetExecutingAssembly();
            Icon = new Bitmap(
                assm.GetManifestResourceStream(
                "WizEd.Plugins.Edit.ObjShooter.icon.png"));
        }

        public bool Supports(SelectionModeEnum mode)
        {
            return (mode == SelectionModeEnum.Object);
        }

        public Control Present()
        {
            // A new panel is built on each call, holding this plugin so it can trigger redraws.
            return new ObjectShooter(this);
        }
    }
}
