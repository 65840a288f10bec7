using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MonitoracaoSAT.classes;

namespace MonitoracaoSAT
{
    /// <summary>
    /// Extrato do CF-e SAT: mostra o texto e, ao carregar, imprime-o na Bematech MP-4200.
    /// </summary>
    public class Me_01_10 : Meus_Controles.Form_pai2
    {
        TextBox txtExtrato;

        public Me_01_10(string xml)
        {
            Text = "Extrato do CF-e SAT";
            Size = new Size(460, 640);
            StartPosition = FormStartPosition.CenterScreen;

            txtExtrato = new TextBox();
            txtExtrato.Multiline = true;
            txtExtrato.ReadOnly = true;
            txtExtrato.WordWrap = false;
            txtExtrato.ScrollBars = ScrollBars.Both;
            txtExtrato.Font = new Font(FontFamily.GenericMonospace, 9);
            txtExtrato.Dock = DockStyle.Fill;
            txtExtrato.Lines = MontaExtrato(xml);
            Controls.Add(txtExtrato);

            Load += Me_01_10_Load;
        }

        private string[] MontaExtrato(string xml)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(xml));

            DataRow emit = ds.Tables["emit"].Rows[0];
            DataRow ender = ds.Tables["enderEmit"].Rows[0];
            string separador = new string('-', 48);

            List<string> linhas = new List<string>();
            linhas.Add(emit["xNome"].ToString());
            linhas.Add("CNPJ: " + utilitarios.RetornaMascaraCPFCNPJ(emit["CNPJ"].ToString()) + "  IE: " + emit["IE"]);
            linhas.Add(ender["xLgr"] + ", " + ender["nro"] + " - " + ender["xBairro"]);
            linhas.Add(ender["xMun"] + " - CEP " + utilitarios.RetornaMascaraCep(ender["CEP"].ToString()));
            linhas.Add(separador);
            linhas.Add("Extrato No. " + ds.Tables["ide"].Rows[0]["nCFe"] + " do CUPOM FISCAL ELETRÔNICO - SAT");
            linhas.Add(separador);
            linhas.Add("#   COD DESC QTD UN VL UN R$        VL ITEM R$");

            DataTable prod = ds.Tables["prod"];
            for (int i = 0; i < prod.Rows.Count; i++)
            {
                DataRow p = prod.Rows[i];
                linhas.Add((i + 1).ToString().PadLeft(3, '0') + " " + p["cProd"] + " " + p["xProd"]);
                linhas.Add(("    " + impressoras_nao_fiscais.Valor(p["qCom"].ToString()) + " " + p["uCom"] + " X "
                       + impressoras_nao_fiscais.Valor(p["vUnCom"].ToString())).PadRight(36)
                      + impressoras_nao_fiscais.Valor(p["vItem"].ToString()).PadLeft(12));
            }

            linhas.Add(separador);
            linhas.Add("TOTAL R$" + impressoras_nao_fiscais.Valor(ds.Tables["total"].Rows[0]["vCFe"].ToString()).PadLeft(40));

            monta_nfe nfe = new monta_nfe(0, 0, 0, 0, 0);
            foreach (DataRow mp in ds.Tables["MP"].Rows)
                linhas.Add(nfe.PegaFormaPagto(mp["cMP"].ToString()).PadRight(36) + impressoras_nao_fiscais.Valor(mp["vMP"].ToString()).PadLeft(12));

            linhas.Add(separador);
            string chave = ds.Tables["infCFe"].Rows[0]["Id"].ToString().Replace("CFe", "");
            string chaveAgrupada = "";
            for (int i = 0; i < chave.Length; i += 4)
                chaveAgrupada += (i > 0 ? " " : "") + chave.Substring(i, Math.Min(4, chave.Length - i));
            linhas.Add("Chave de acesso:");
            linhas.Add(chaveAgrupada);

            return linhas.ToArray();
        }

        private void Me_01_10_Load(object sender, EventArgs e)
        {
            impressoras_nao_fiscais.ImprimeTexto(string.Join("\n", txtExtrato.Lines) + "\n");
        }
    }
}
