using System;
using System.Windows.Forms;

namespace MBChorus
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main form. This form is opened from the main form.
            Application.Run(new MainForm());
        }
    }
}
