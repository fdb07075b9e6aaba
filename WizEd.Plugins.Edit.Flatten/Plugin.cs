/*
 * Registers an edit plugin called Flatten that is offered only in polygon selection mode. Its
 * panel is a PluginDialog given this plugin, so the dialog can refresh the render windows after
 * editing.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WizEd.Core;
using WizEd.Plugins;
using WizEd.Plugins.Edit.Flatten;

namespace WizEd
{
	public class Plugin : PluginBase, IEditPlugin
	{
		public override void Setup()
		{
			ID = Guid.Parse("9dcc189b-8eb2-499c-869c-905546f92056");
			Caption = "Flatten";
			Description = "Flattens selected polygons to their average normal.";
			Version = 1.0f;

			Assembly assembly = Assembly.GetExecutingAssembly();
		}

		public bool Supports(SelectionModeEnum mode)
		{
			// Any other selection mode returns false.
			return (mode == SelectionModeEnum.Polygon);
		}

		public Control Present()
		{
			return new PluginDialog(this);
		}
	}
}
