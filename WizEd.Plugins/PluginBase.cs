using System.Reflection;
using System.Drawing;
using WizEd.Core;

namespace WizEd.Plugins
{
    /// <summary>
    /// Represents a base plugin class with some additional methods.
    /// </summary>
    public class PluginBase : IPlugin
    {
        /// <summary>
        /// Occurs when <see cref="UpdateRenderWindows"/> is called.
        /// </summary>
        public event UpdateRenderWindowsHandler OnUpdateRenderWindows;

        /// <summary>
        /// Gets or sets the Plugin ID. (GUID)
        /// </summary>
        public System.Guid ID { get; set; }

        /// <summary>
        /// Gets or sets the plugin description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the plugin version.
        /// </summary>
        public float Version { get; set; }

        /// <summary>
        /// Gets the assembly that contains this plugin.
        /// </summary>
        public Assembly Assembly => GetType().Assembly;

        /// <summary>
        /// The plugin name.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// The plugin icon that shows in the menu.
        /// </summary>
        public Bitmap Icon { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginBase"/> class.
        /// </summary>
        public PluginBase()
        {
            // Setup is virtual and runs from the base constructor, before any derived constructor
            // body or field initializer that depends on it has run. An override must not rely on
            // derived state set in its own constructor. Every derived plugin gets Setup called
            // once without calling it itself; calling it again from a derived constructor would
            // register its handlers twice.
            Setup();
        }

        /// <summary>
        /// Sets up the plugin.
        /// Derived classes can override this to setup event handlers and so on.
        /// </summary>
        public virtual void Setup()
        {

        }

        /// <summary>
        /// Redraws the render windows.
        /// </summary>
        public void UpdateRenderWindows() => OnUpdateRenderWindows?.Invoke(this, new System.EventArgs());
    }
}
