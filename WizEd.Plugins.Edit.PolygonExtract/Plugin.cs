/*
 * Registers an edit plugin offered only in polygon selection mode; when presented, it hands the
 * host a PluginDialog bound to this plugin, while Setup fills its fixed identity, caption,
 * description and version.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WizEd.Core;
using WizEd.Plugins;
using WizEd.Plugins.Edit.PolygonExtract;

namespace WizEd
{
    public class Plugin : PluginBase, IEditPlugin
    {
        public override void Setup()
        {
            // The ID is parsed from a fixed string, so it is the same on every load.
            ID = Guid.Parse("7890acad-f702-4c81-bda2-aca48400f6c5");
            Caption = "Extract";
            Description = "Pulls polygons from selection to create new primitives.";
            Version = 1.000f;

            Assembly asm = Assembly.GetExecutingAssembly();
        }

        public bool Supports(SelectionModeEnum mode)
        {
            return mode == SelectionModeEnum.Polygon;
        }

        public Control Present()
        {
            return new PluginDialog(this);
        }
    }
}
