/*
 * Starts the Windows Forms tool on its main form, handing over the first command-line argument if
 * one is given and null otherwise.
 */
using System;
using System.Windows.Forms;

namespace BUZMaker
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
                Application.Run(new Form1(args[0]));
            else
                Application.Run(new Form1(null));
        }
    }
}
