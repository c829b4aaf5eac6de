using System;
using System.Windows.Forms;

namespace TestAppCSharp
{
    static class Program
    {
        /// <summary>
        /// The clerk signs in first; the sign-in window opens the delivery desk.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new signup());
        }
    }
}
