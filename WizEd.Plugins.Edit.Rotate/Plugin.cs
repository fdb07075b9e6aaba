/*
 * Registers the Rotate edit tool with the plugin host. Setup fills in its fixed ID, caption and
 * embedded icon, Supports accepts every selection mode, and Present builds a fresh rotation dialog
 * bound to this plugin.
 */
using Rectangle = System.Drawing.Rectangle;
using OpenTK;

namespace WizEd
{
   public class Plugin : WizEd.Plugins.PluginBase, WizEd.Plugins.IEditPlugin
   {
      public override void Setup()
      {
         ID = System.Guid.Parse("b8fbf0e7-97b7-440a-bb99-6b0ec4f5acdd");
         Caption = "Rotate";
         Description = "Rotates stuff around";
         Version = 1;

         System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
         // The resource name must match the embedded icon's namespace path, or the stream is null.
         Icon = new System.Drawing.Bitmap(a.GetManifestResourceStream("WizEd.Plugins.Edit.Rotate.icon.png"));
      }

      public bool Supports(Core.SelectionModeEnum mode)
      {
         // Every mode is accepted; the dialog disables its object-only options when not in object
         // mode.
         return true;
      }

      public System.Windows.Forms.Control Present()
      {
         return new Plugins.Edit.Rotate.PluginDialog(this);
      }
   }
}
