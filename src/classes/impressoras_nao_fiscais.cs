using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MonitoracaoSAT.classes
{
    public class impressoras_nao_fiscais
    {
        // Biblioteca da Bematech MP-4200 TH (texto em UTF-8, terminado em NUL)
        [DllImport("mp2032.dll")]
        internal static extern int IniciaPorta([MarshalAs(UnmanagedType.LPUTF8Str)] string porta);

        [DllImport("mp2032.dll")]
        internal static extern int FormataTX([MarshalAs(UnmanagedType.LPUTF8Str)] string texto, int tipoLetra, int italico, int sublinhado, int expandido, int enfatizado);

        [DllImport("mp2032.dll")]
        internal static extern int AcionaGuilhotina(int modo);

        [DllImport("mp2032.dll")]
        internal static extern int FechaPorta();

        static readonly CultureInfo ptBR = new CultureInfo("pt-BR");

        /// <summary>
        /// Valor do XML (ponto decimal) formatado em pt-BR com duas casas.
        /// </summary>
        internal static string Valor(string valorXml)
        {
            return decimal.Parse(valorXml, CultureInfo.InvariantCulture).ToString("n2", ptBR);
        }

        /// <summary>
        /// Imprime o texto na MP-4200 da porta escolhida na configuração e corta o papel.
        /// </summary>
        internal static void ImprimeTexto(string texto)
        {
            string porta = Me_01_00.me_01_00.cbPortaImpressora.Text;

            if (IniciaPorta(porta) != 1)
            {
                MessageBox.Show("Impressora não encontrada na porta " + porta + " !!!", "Erro !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            FormataTX(texto, 2, 0, 0, 0, 0);
            AcionaGuilhotina(1);
            FechaPorta();
        }

        public void ImprimePedidoVendaBemaMP4200(int pedido)
        {
            DataTable tb = new comandos_sql().RetornaDataSet("SELECT empresa_id, pedido, data_emissao, total, xml FROM atividade_economica").Tables[0];
            DataRow[] venda = tb.Select("empresa_id = " + Me_01_00.me_01_00.Empresa + " AND pedido = " + pedido.ToString());

            if (venda.Length == 0)
                return;

            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(venda[0]["xml"].ToString()));
            DataTable prod = ds.Tables["prod"];

            StringBuilder sb = new StringBuilder();
            sb.Append("PEDIDO DE VENDA No. " + pedido.ToString() + "\n");
            sb.Append("Data: " + Convert.ToDateTime(venda[0]["data_emissao"]).ToString("dd/MM/yyyy") + "\n");
            sb.Append(new string('-', 48) + "\n");

            for (int i = 0; i < prod.Rows.Count; i++)
            {
                DataRow item = prod.Rows[i];
                decimal qCom = decimal.Parse(item["qCom"].ToString(), CultureInfo.InvariantCulture);
                decimal vUnCom = decimal.Parse(item["vUnCom"].ToString(), CultureInfo.InvariantCulture);
                decimal vProd = prod.Columns.Contains("vProd") && item["vProd"].ToString() != ""
                                ? decimal.Parse(item["vProd"].ToString(), CultureInfo.InvariantCulture)
                                : qCom * vUnCom;

                sb.Append((i + 1).ToString().PadLeft(3, '0') + " " + item["cProd"] + " " + item["xProd"] + "\n");
                sb.Append(("    " + qCom.ToString("n2", ptBR) + " " + item["uCom"] + " X " + vUnCom.ToString("n2", ptBR)).PadRight(36)
                          + vProd.ToString("n2", ptBR).PadLeft(12) + "\n");
            }

            sb.Append(new string('-', 48) + "\n");
            sb.Append("TOTAL R$" + Convert.ToDecimal(venda[0]["total"]).ToString("n2", ptBR).PadLeft(40) + "\n");

            ImprimeTexto(sb.ToString());
        }
    }
}
