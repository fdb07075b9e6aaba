/*
 * Registers an edit plugin with a fixed GUID, caption and version. It is offered only in primitive
 * or polygon selection mode, and each presentation returns a fresh dialog bound to this plugin.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using WizEd.Core;
using WizEd.Plugins;
using WizEd.Plugins.Edit.Triangulate;

namespace WizEd
{
    #region Plugin Definition
    public class Plugin : PluginBase, IEditPlugin
    {
        public override void Setup()
        {
            ID = new Guid("6CD3D514-09E0-478C-ADAD-4D1511946273");
            Caption = "Triangulate";
            Description = "Triangulates polygons";
            Version = 1.0f;

            Assembly myAssembly = Assembly.GetExecutingAssembly();
        }

        public bool Supports(SelectionModeEnum mode)
        {
            return (mode == SelectionModeEnum.Primitive || mode == SelectionModeEnum.Polygon);
        }

        public Control Present()
        {
            return new PluginDialog(this);
        }
    }
    #endregion
}
