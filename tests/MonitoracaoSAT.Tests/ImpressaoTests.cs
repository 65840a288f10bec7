/*
 * Covers printing of sent sales in three ways. With the default printer type a report window opens
 * and the text form of its source is searched. With cbTipoImpressoraSAT at index 1 the output is
 * read back from a text file in the working directory. monta_nfe is also driven directly on the
 * stored XML of an order. Each test logs in again through Programa.Entrar on the interface thread.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace MonitoracaoSAT.Tests
{
    public class ImpressaoTests
    {
        [Fact]
        public void Imprimir_ImpressoraDoWindowsSemNomeAbreORelatorio()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                // Order 104 only appears in the grid under the rbTransmitidas filter, so Clicar
                // can find it only after this switch.
                Programa.Marcar(f, "rbTransmitidas");
                // O logotipo da empresa aberto só para leitura por outro programa
                string logo = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "1.jpg");
                // Creates a blank image next to the test binaries so the print path has a logo to
                // load.
                new System.Drawing.Bitmap(80, 80).Save(logo);

                // The stream stays open during the click, so the image must be read while another
                // handle holds it. The report must still carry it as at least 100 bytes.
                using (new FileStream(logo, FileMode.Open, FileAccess.Read, FileShare.Read))
                    Programa.Clicar(f, "colImprimir", 104);

                File.Delete(logo);
                // The report window is found among the open forms by its title and closed before
                // the asserts, so a failed assert does not leave it open.
                var tela = Application.OpenForms.Cast<Form>().Single(t => t.Text == "Cupom Fiscal Eletrônico - SAT");
                string relatorio = tela.Controls.OfType<CrystalReportViewer>().Single().ReportSource.ToString();
                tela.Close();
                Assert.Contains("cnpj_empresa=11.222.333/0001-81\n", relatorio);
                Assert.Contains("razao_social_empresa=COMERCIO EXEMPLO LTDA\n", relatorio);
                // The 44-digit access key must be split into eleven groups of four digits
                // separated by spaces.
                Assert.Contains("nfe_chave_acesso=3526 1211 2223 3300 0181 5990 0001 2340 0050 1123 4512;", relatorio);
                Assert.Contains("produto=001 0002 CADERNO 1,00 UN X 15,00 (", relatorio);
                Assert.Contains("total=15;", relatorio);
                Assert.Contains("forma_pagto=Dinheiro\n", relatorio);
                Assert.Contains("situacao_cupom=\n", relatorio);
                Assert.Matches(@"logotipo=\[\d{3,} bytes\]", relatorio);
                Assert.Matches(@"campo_byte=\[\d{3,} bytes\]", relatorio);
                f.Close();
            });
        }

        [Fact]
        public void Relatorio_CancelamentoFormasDePagamentoECodigoDeBarras()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                var mn = new classes.monta_nfe(501, 22, 22, 1, 1);
                string xml = Programa.Valor("SELECT xml FROM atividade_economica WHERE pedido = 104").ToString();

                // Swapping cMP 01 for 03 turns the payment label from Dinheiro into Cartão de
                // Crédito, which shows that the label follows the cMP code.
                string relatorio = mn.MontaDanfeCFe(xml.Replace("<cMP>01</cMP>", "<cMP>03</cMP>"), 22).ToString();

                Assert.Contains("situacao_cupom=Cancelado\n", relatorio);
                // QR code: chave|data e hora da emissão|valor|CPF do consumidor
                Assert.Equal(mn.CriarQrCode("35261211222333000181599000012340005011234512|20261201101500|15|12345678909"), (byte[])Ui.Campo<System.Data.DataTable>(mn, "dtBarCode").Rows[0]["logotipo"]);
                Assert.Contains("forma_pagto=Cartão de Crédito\n", relatorio);
                Assert.Equal("ÍC:,+67A !q[z !7H R+7M,hÎ", mn.codigo_barras);
                Assert.Equal("Vale Combustível", mn.PegaFormaPagto("13"));
                // A code with no mapping gives an empty string rather than an error.
                Assert.Equal("", mn.PegaFormaPagto("07"));
                f.Close();
            });
        }

        [Fact]
        public void Imprimir_BematechImprimeOExtratoNaMP4200()
        {
            Ui.Executar(() =>
            {
                // The output file is deleted first so that leftovers from an earlier run cannot
                // satisfy the asserts.
                File.Delete("MP4200-USB.txt");
                var f = Programa.Entrar();
                f.cbTipoImpressoraSAT.SelectedIndex = 1;
                Programa.Marcar(f, "rbTransmitidas");

                Programa.Clicar(f, "colImprimir", 104);

                string impresso = Programa.Arquivo("MP4200-USB.txt");
                // Note 501 is printed padded to six digits.
                Assert.Contains("Extrato No. 000501", impresso);
                Assert.Contains("CADERNO", impresso);
                Assert.Contains("15,00", impresso);
                Assert.Contains("3526 1211 2223 3300 0181 5990 0001 2340 0050 1123 4512", impresso);
                f.Close();
            });
        }

        [Fact]
        public void ImprimirPedido_ImprimeOsItensNaMP4200()
        {
            Ui.Executar(() =>
            {
                File.Delete("MP4200-USB.txt");
                var f = Programa.Entrar();
                f.cbTipoImpressoraSAT.SelectedIndex = 1;
                // With this printer type the colImpPed column is expected to be visible.
                Assert.True(Ui.Campo<DataGridView>(f, "grid_monitoracao").Columns["colImpPed"].Visible);

                Programa.Clicar(f, "colImpPed", 101);

                string impresso = Programa.Arquivo("MP4200-USB.txt");
                Assert.Contains("PEDIDO DE VENDA No. 101", impresso);
                Assert.Contains("CANETA AZUL", impresso);
                Assert.Contains("35,00", impresso);
                // The printout must end with a line of 48 dashes and a newline.
                Assert.EndsWith(new string('-', 48) + "\n", impresso);
                f.Close();
            });
        }
    }
}
