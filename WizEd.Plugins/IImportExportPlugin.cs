using System.Windows.Forms;

namespace WizEd.Plugins
{
    /// <summary>
    /// A import export plugin can be used to import and export data.
    /// </summary>
    /// <seealso cref="IPlugin" />
    public interface IImportExportPlugin : IPlugin
    {
        /// <summary>
        /// Gets a value indicating whether this plugin supports import.
        /// </summary>
        bool SupportsImport { get; }
        /// <summary>
        /// Gets a value indicating whether this plugin supports export.
        /// </summary>
        bool SupportsExport { get; }

        /// <summary>
        /// Called when the editor shows the import dialog.
        /// Presents a form where the user can setup the import.
        /// This method should create, setup and call ShowDialog of a Form.
        /// </summary>
        /// <returns></returns>
        Form Import();

        /// <summary>
        /// Called when the editor shows the export dialog.
        /// Presents a form where the user can setup the export.
        /// This method should create, setup and call ShowDialog of a Form.
        /// </summary>
        /// <returns></returns>
        Form Export();
    }
}
