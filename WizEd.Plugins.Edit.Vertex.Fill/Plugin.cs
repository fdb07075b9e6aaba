/*
 * Registers the vertex Fill tool: Setup sets its identity, Supports accepts only vertex selection
 * mode, and Present returns a new PluginDialog holding this plugin.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WizEd.Core;
using WizEd.Plugins;

namespace WizEd
{
    public class Plugin : PluginBase, IEditPlugin
    {
        #region IEditPlugin Members
        public override void Setup()
        {
            ID = Guid.Parse("e8634565-a542-4e21-9744-b12650114236");
            Caption = "Fill";
            Description = "Takes selected vertices and fills them with a polygon.";
            Version = 1.0f;
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
        }

        public bool Supports(SelectionModeEnum mode)
        {
            if (mode == SelectionModeEnum.Vertex) return true;
            return false;
        }

        public Control Present()
        {
            // Each call builds a fresh dialog, which keeps this plugin so it can refresh the
            // render windows after filling.
            return new Plugins.Edit.Vertex.Fill.PluginDialog(this);
        }
        #endregion
    }
}
