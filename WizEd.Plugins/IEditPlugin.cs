using System.Windows.Forms;
using WizEd.Core;

namespace WizEd.Plugins
{
    /// <summary>
    /// An edit plugin is a plugin that implements a command for the side window of the editor.
    /// </summary>
    /// <seealso cref="IPlugin" />
    public interface IEditPlugin : IPlugin
    {
        /// <summary>
        /// Called when the editor checks which plugins are available.
        /// This should only check if one of the plugin tools supports the supplied mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        bool Supports(SelectionModeEnum mode);

        /// <summary>
        /// Called when the editor shows the menus.
        /// Not the actual control rendering itself but gathering / creating the classes is done here.
        /// </summary>
        /// <returns>A control that will be rendered in the side window.</returns>
        Control Present();
    }
}
