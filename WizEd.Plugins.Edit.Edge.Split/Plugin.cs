/*
 * Registers an edit plugin captioned "Split" that is offered only in edge selection mode and
 * presents a dialog that takes the dialog's input and performs the split.
 */
using System;
using WizEd.Core;
using WizEd.Plugins;

namespace WizEd
{
    public class Plugin : PluginBase, IEditPlugin
    {
        public override void Setup()
        {
            ID = Guid.Parse("0a14cfc9-a96e-4bc3-809a-13210b6e887f");
            Caption = "Split";
            Description = "Splits edges.";
            Version = 1.0f;

            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Every other selection mode returns false.
        /// </summary>
        public bool Supports(SelectionModeEnum mode)
        {
            if (mode == SelectionModeEnum.Edge) return true;
            return false;
        }

        public System.Windows.Forms.Control Present()
        {
            return new Plugins.Edit.Edge.Split.PluginDialog(this);
        }
    }
}
