/*
 * Runs frmControlConfig as the main window unless its constructor already disposed it.
 */
using System;
using System.Windows.Forms;

namespace Launcher
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			frmControlConfig form = new frmControlConfig();
			if (!form.IsDisposed)
				Application.Run(form);
		}
	}
}
