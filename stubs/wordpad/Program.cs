// Stand-in do WordPad, que btnExtraiLogs abre com o arquivo de log ("wordpad.exe" "<arquivo>"):
// escreve o texto do arquivo na saída padrão, como está gravado, e termina (0 quando leu o arquivo).
using System;
using System.IO;

namespace Wordpad
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0 || !File.Exists(args[0]))
                return 1;
            byte[] texto = File.ReadAllBytes(args[0]);
            using (Stream saida = Console.OpenStandardOutput())
                saida.Write(texto, 0, texto.Length);
            return 0;
        }
    }
}
