using System;
using System.Windows.Forms;

namespace MonitoracaoSAT
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Me_01_00());
        }
    }
}
