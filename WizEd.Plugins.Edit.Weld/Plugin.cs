/*
 * Registers a weld edit plugin that is offered only in vertex selection mode; Setup sets its fixed
 * ID and captions, and Present returns the dialog that does the welding.
 */
using System;

using System.Windows.Forms;

using System.Reflection;

using WizEd.Core;

namespace WizEd
{
    public class Plugin : Plugins.PluginBase, Plugins.IEditPlugin
    {
        public override void Setup()
        {
            ID = Guid.Parse("7428db86-7935-451a-8ee1-0214ad8826d9");
            Caption = "Weld";
            Description = "Merges multiple vertices together.";
            Version = 1.0f;

            Assembly _assembly = Assembly.GetExecutingAssembly();
        }

        public bool Supports(SelectionModeEnum mode)
        {
            return mode == SelectionModeEnum.Vertex;
        }
        
        public Control Present()
        {
            // Each call makes a new dialog, which calls UpdateRenderWindows on this plugin after a
            // weld.
            return new WizEd.Plugins.Edit.Weld.PluginDialog(this);
        }
    }
}
