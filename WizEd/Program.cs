using System;
using System.Windows.Forms;

namespace WizEd
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application. The plug-ins are loaded before the main window,
		/// which builds its menus and side panel from them.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			PluginManager.LoadPlugins();
			Application.Run(new frmMain());
		}
	}
}
