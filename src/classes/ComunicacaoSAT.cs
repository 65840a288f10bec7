using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MonitoracaoSAT.classes
{
    /// <summary>
    /// Ligação com a biblioteca do SAT (dllsat.dll, funções ER-SAT). Cada chamada usa um número de
    /// sessão novo de 6 dígitos e devolve a resposta do aparelho como veio ('|' separa os campos).
    /// Todos os modelos usam a mesma biblioteca, então o modelo não é usado.
    /// </summary>
    public class ComunicacaoSAT
    {
        // As strings vão e voltam em UTF-8: entram como byte[] terminado em zero e voltam como char*.
        [DllImport("dllsat.dll")]
        static extern IntPtr EnviarDadosVenda(int numeroSessao, byte[] codigoDeAtivacao, byte[] dadosVenda);

        [DllImport("dllsat.dll")]
        static extern IntPtr TesteFimAFim(int numeroSessao, byte[] codigoDeAtivacao, byte[] dadosVenda);

        [DllImport("dllsat.dll")]
        static extern IntPtr CancelarUltimaVenda(int numeroSessao, byte[] codigoAtivacao, byte[] chave, byte[] dadosCancelamento);

        [DllImport("dllsat.dll")]
        static extern IntPtr ConsultarNumeroSessao(int numeroSessao, byte[] codigoAtivacao, int cNumeroDeSessao);

        [DllImport("dllsat.dll")]
        static extern IntPtr ExtrairLogs(int numeroSessao, byte[] codigoAtivacao);

        static readonly Random aleatorio = new Random();

        byte[] codigo;

        public ComunicacaoSAT(int modelo, string codigoAtivacao)
        {
            codigo = Utf8(codigoAtivacao);
        }

        public string EnviarDados(string xml)
        {
            return Texto(EnviarDadosVenda(Sessao(), codigo, Utf8(xml)));
        }

        public string TestarHomologacao(string xml)
        {
            return Texto(TesteFimAFim(Sessao(), codigo, Utf8(xml)));
        }

        public string CancelarCupom(string chave, string xml)
        {
            return Texto(CancelarUltimaVenda(Sessao(), codigo, Utf8("CFe" + chave), Utf8(xml)));
        }

        public string ConsultaUltimaSessao(int sessao)
        {
            return Texto(ConsultarNumeroSessao(Sessao(), codigo, sessao));
        }

        public string ExtrairLogs()
        {
            return Texto(ExtrairLogs(Sessao(), codigo));
        }

        static int Sessao()
        {
            lock (aleatorio)
                return aleatorio.Next(100000, 1000000);
        }

        static byte[] Utf8(string s)
        {
            return Encoding.UTF8.GetBytes((s ?? "") + "\0");
        }

        static string Texto(IntPtr p)
        {
            int n = 0;
            while (Marshal.ReadByte(p, n) != 0)
                n++;
            byte[] bytes = new byte[n];
            Marshal.Copy(p, bytes, 0, n);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
