/*
 * Describes an import-only plugin for Doom THINGS lumps. Setup fills in its identity fields, the
 * Supports flags report import only, Import hands back a fresh frmImport form, and Export returns
 * null.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WizEd.Plugins;
using WizEd.Plugins.IO.THINGS;

namespace WizEd
{
    public class Plugin : PluginBase, IImportExportPlugin
    {
        public override void Setup()
        {
            // Parsed from a fixed string, so the plugin gets the same ID on every load.
            ID = System.Guid.Parse("61e68112-5f39-4b8a-b788-ccaf76287228");
            Caption = "THINGS";
            Description = "Imports a Doom THINGS lump";
            Version = 1.0f;
            Assembly a = Assembly.GetExecutingAssembly();
            Icon = null;
        }

        public bool SupportsImport => true;

        public bool SupportsExport => false;

        public Form Import()
        {
            return new frmImport();
        }

        public Form Export()
        {
            return null;
        }
    }
}
