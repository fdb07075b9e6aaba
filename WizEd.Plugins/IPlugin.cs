using System.Drawing;
using System.Reflection;

namespace WizEd.Plugins
{
    /// <summary>
    /// Represents a handler that handles render updates
    /// </summary>
    public delegate void UpdateRenderWindowsHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Represents the basic interface that nees to be implemented, if a class should be recognized as a plugin.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Gets or sets the Plugin ID. (GUID)
        /// </summary>
        System.Guid ID { get; set; }

        /// <summary>
        /// Gets or sets the plugin description.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the plugin version.
        /// </summary>
        float Version { get; set; }

        /// <summary>
        /// Gets the assembly that contains this plugin.
        /// </summary>
        Assembly Assembly { get; }

        /// <summary>
        /// The plugin name.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// The plugin icon that shows in the menu.
        /// </summary>
        Bitmap Icon { get; set; }

        /// <summary>
        /// Occurs when <see cref="PluginBase.UpdateRenderWindows"/> is called.
        /// </summary>
        event UpdateRenderWindowsHandler OnUpdateRenderWindows;

        /// <summary>
        /// Sets up the plugin.
        /// Should be called by the constructor.
        /// </summary>
        void Setup();
    }
}
