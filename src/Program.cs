using System;
using System.Windows.Forms;

namespace V640UtilityTool
{
    static class Program
    {
        /// <summary>
        /// メイン入口
        /// </summary>
        [STAThread]
        private static void Main()
        {
            DevAppContext appcontext;
            // Enable visual styling.
            Application.EnableVisualStyles();
            // Has to run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            // Instantiate an instance of the DevAppContext class and
            // pass it to the Application.Run method. This will allow
            // us to swap the main form for the application.
            appcontext = new DevAppContext();
            // The loop ends when the context exits, not when one form closes.
            Application.Run(appcontext);
        }
   }

}
