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
            // Runs the main form, which opens the part editor.
            Application.Run(new MainForm());
        }
    }
}
