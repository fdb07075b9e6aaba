/*
 * Describes an import-only plugin: Setup fills in its identity, caption, description, version and
 * icon, the support flags report import but not export, and Import hands the host a new import
 * form.
 */
using WizEd.Plugins;
using WizEd.Plugins.IO.CFG;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WizEd
{
    public class Plugin : PluginBase, IImportExportPlugin
    {
        public override void Setup()
        {
            ID = System.Guid.Parse("2cc1f9df-fd7c-4c5b-af9e-120adb0328fd");
            Caption = "CFG";
            Description = "Imports old-style CFG object placements";
            Version = 1.00F;

            Assembly asm = Assembly.GetExecutingAssembly();
            // The resource name must match the embedded file's manifest name, or the stream is
            // null and the Bitmap constructor throws.
            this.Icon = new Bitmap(asm.GetManifestResourceStream("WizEd.Plugins.IO.CFG.icon.png"));
        }

        public bool SupportsImport
        {
            get { return true; }
        }

        public bool SupportsExport
        {
            get { return false; }
        }

        public Form Import()
        {
            return new frmImport();
        }

        public Form Export()
        {
            // Null matches SupportsExport being false.
            return null;
        }
    }
}
