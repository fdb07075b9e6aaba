/*
 * Declares a plugin that supports both import and export. It hands back a new DXS import form,
 * which is given this plugin, or a new DXS export form when the host asks for one.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using WizEd.Core;
using WizEd.Plugins;

namespace WizEd
{
    public class Plugin : PluginBase, IImportExportPlugin
    {
        public override void Setup()
        {
            // The fixed GUID identifies this plugin, and the caption, description and version are
            // set with it.
            ID = Guid.Parse("368d935e-46c1-4594-81a5-c63d202f7c70");
            Caption = "DXS";
            Description = "Exports to DXS";
            Version = 0.1f;
            Assembly asm = Assembly.GetExecutingAssembly();
            Icon = null;
        }

        public bool SupportsImport { get { return true; } }

        public bool SupportsExport { get { return true; } }
        
        public Form Import()
        {
            // The import form keeps this plugin so it can refresh the render windows once an
            // import finishes.
            return new Plugins.IO.DXS.frmImport(this);
        }

       
        public Form Export()
        {
            return new Plugins.IO.DXS.frmExport();
        }


    }
}
