// Stand-in do atualizador do fabricante (Iniciando.exe), que btnAtualizar inicia: espera o MonitoracaoSAT
// terminar, copia por cima dele o atualizacao\MonitoracaoSAT.exe baixado e o inicia de novo.
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Iniciando
{
    static class Program
    {
        static void Main()
        {
            while (Process.GetProcessesByName("MonitoracaoSAT").Length > 0)
                Thread.Sleep(500);

            if (File.Exists(@"atualizacao\MonitoracaoSAT.exe"))
                File.Copy(@"atualizacao\MonitoracaoSAT.exe", "MonitoracaoSAT.exe", true);

            Process.Start("MonitoracaoSAT.exe");
        }
    }
}
