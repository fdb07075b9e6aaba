using System.Windows.Forms;

namespace WizEd.Plugins
{
    /// <summary>
    /// A tool plugin represents a tool that can be used.
    /// </summary>
    /// <seealso cref="IPlugin" />
    public interface IToolPlugin : IPlugin
    {
        /// <summary>
        /// Called when the editor shows the menus.
        /// Not the actual tool itself but gathering / creating the classes is done here.
        /// </summary>
        /// <returns>A control that will be rendered in the side window.</returns>
        Form Present();
    }
}
