/*
 * Registers the merge tool with the editor: Setup fills in its identity, Supports limits it to
 * polygon and primitive selection, and Present builds a merge dialog that holds this plugin.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Reflection;

using WizEd.Core;
using WizEd.Plugins;
using WizEd.Plugins.Edit.Merge;

#endregion

namespace WizEd
{
    public class Plugin : PluginBase, IEditPlugin
    {
        #region Methods

        public override void Setup()
        {
            ID = Guid.Parse("a2690268-c8c0-4d23-beb3-c4d341d4c35e");
            Caption = "Merge";
            Description = "Merges primitives or polygons";
            Version = 1.0f;

            Assembly assembly = Assembly.GetExecutingAssembly();
        }

        public bool Supports(SelectionModeEnum mode)
        {
            return (mode == SelectionModeEnum.Polygon
                || mode == SelectionModeEnum.Primitive);
        }

        public Control Present()
        {
            // Each call builds a new dialog, which reads the current selection mode when it is
            // created.
            return new PluginDialog(this);
        }
        #endregion
    }
}
