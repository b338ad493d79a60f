/*
 * Starts the WinForms application with a dict form as its main window, inside a top-level
 * exception guard.
 */
using System;
using System.Windows.Forms;

namespace DictNS
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            { 
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new dict());
            }
            catch (Exception e)
            {
                // Anything thrown out of the message loop is passed to DictUtils._dump, and Main
                // then returns.
                DictUtils._dump(e);
            }
        }
    }
}
