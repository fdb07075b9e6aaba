/*
 * Registers the object-manipulator edit tool with the editor. Setup fills in its identity and
 * icon, Supports accepts only object selection mode, and Present builds a new PluginDialog bound
 * to this plugin.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using WizEd.Core;
using WizEd.Plugins;

namespace WizEd
{
    public class Plugin : PluginBase, IEditPlugin
    {
        public override void Setup()
        {
            ID = new Guid("157fc4a0-d5c5-4dc1-b5fb-2d4607ce2f86");
            Caption = "Object Manipulator";
            Description = "Easily modify directional vectors, etc.";
            Version = 1.0f;
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            // The resource name must match the embedded icon's manifest name, or no stream is
            // found for the Bitmap.
            this.Icon = new Bitmap(thisAssembly.GetManifestResourceStream("WizEd.Plugins.Edit.ObjManipulator.icon.png"));
        }


        public bool Supports(SelectionModeEnum mode)
        {
            if (mode == SelectionModeEnum.Object)
            {
                return true;
            }
            return false;
        }


        public Control Present()
        {
            return new Plugins.Edit.ObjManipulator.PluginDialog(this);
        }
    }
    
}
