using System.IO;
using System.Reflection;
using WizEd.Plugins;
using System.Collections.Generic;
using System.Windows.Forms;

using DeleDCE.Core.SceneObjects;
using WizEd.Core;

namespace WizEd
{
    public static class PluginManager
    {
        private static List<IPlugin> _plugins = new List<IPlugin>();
        /// <summary>
        /// Loaded plugins
        /// </summary>
        public static List<IPlugin> Plugins { get { return _plugins; } }

        /// <summary>
        /// Read files from the Plugins directory and try to load them.
        /// </summary>
        public static void LoadPlugins()
        {
            // Only .dll files directly inside the Plugins folder next to the executable are
            // scanned; a missing folder throws.
            string[] files = Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath) + "\\Plugins", "*.dll");

            foreach (string file in files)
            {
                // An assembly that fails to load throws and stops the loop, so later files are not
                // loaded.
                IPlugin plugin = CreatePlugin(Assembly.LoadFrom(file));
                if (plugin != null)
                    _plugins.Add(plugin);
            }

        }

        /// <summary>
        /// Create the plugin instance from a given assembly
        /// </summary>
        /// <param name="assembly">Assembly containing the plugin class.</param>
        private static IPlugin CreatePlugin(Assembly assembly)
        {
            IPlugin newPlugin = null;
            // Each assembly must expose a public type named exactly WizEd.Plugin; the cast throws
            // if that type does not implement IPlugin.
            object plugin = assembly.CreateInstance("WizEd.Plugin");
            if (plugin != null)
                newPlugin = (IPlugin)plugin;

            return newPlugin;
        }
    }
}
