/*
 * Starts the Windows Forms application with visual styles and runs the dict form until it closes.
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
                // Any exception escaping the form is appended to the error log rather than shown.
                DictUtils._dump(e);
            }
        }
    }
}
