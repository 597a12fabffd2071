using System;
using System.Windows.Forms;

namespace Exporter
{
    static class Program
    {
        /**
         * Entry point. The argument "start" starts the export at once.
         */
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
