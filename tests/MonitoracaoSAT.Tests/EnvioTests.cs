/*
 * Drives the transmit, test-coupon and automatic monitoring paths of the Me_01_00 form through its
 * buttons and private handlers. Each test runs on the shared interface thread through Ui.Executar,
 * after Programa.Entrar has reloaded the database and logged in. Results are checked in the sale
 * and cash rows, in the files under cfe, in the captured message boxes and in the grid rows that
 * remain. The test calls SoSelecionar before a transmit click, because the click acts on the rows
 * flagged in selecionar.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MonitoracaoSAT.Tests
{
    public class EnvioTests
    {
        /// <summary>
        /// Sets selecionar to true only on the row of the given order and to false on every other
        /// row of the monitoracao table, so an order with no row, such as 0, clears them all.
        /// </summary>
        static void SoSelecionar(Me_01_00 f, int pedido)
        {
            foreach (DataRow r in Ui.Campo<DataSet>(f, "dts").Tables["monitoracao"].Rows)
                r["selecionar"] = Convert.ToInt32(r["pedido"]) == pedido;
        }

        [Fact]
        public void Transmitir_EmiteOCupomEAtualizaVendaECaixa()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                SoSelecionar(f, 101);

                f.btnTransmitir.PerformClick();

                var venda = Programa.Consulta("SELECT situacao, nota, xml, mensagem FROM atividade_economica WHERE pedido = 101").Rows[0];
                int nota = Convert.ToInt32(venda["nota"]);
                // After the click the test expects the flagged order to be at situacao 21, while
                // the unflagged order 102 stays at 20.
                Assert.Equal((short)21, venda["situacao"]);
                // The XML must carry the note number padded to six digits; for example, nota 42
                // gives <nCFe>000042</nCFe>.
                Assert.Contains("<nCFe>" + nota.ToString("000000") + "</nCFe>", venda["xml"].ToString());
                Assert.EndsWith("Emitido com sucesso + conteúdo notas.", venda["mensagem"].ToString());
                Assert.Equal((short)20, Programa.Valor("SELECT situacao FROM atividade_economica WHERE pedido = 102"));
                var caixa = Programa.Consulta("SELECT cupom, modelo_nota FROM caixa_movimento WHERE pedido = 101").Rows[0];
                Assert.Equal(nota, caixa["cupom"]);
                Assert.Equal(22, caixa["modelo_nota"]);
                // The key is taken as the first double-quoted value in the XML. The saved copy
                // must sit in the folder named for the current year and month, and its text must
                // equal the stored XML exactly.
                string chave = venda["xml"].ToString().Split('"')[1];
                Assert.Equal(venda["xml"].ToString(), File.ReadAllText(@"cfe\enviados\1\" + DateTime.Now.ToString("yyyyMM") + "/" + chave + ".xml"));
                Assert.Contains(Directory.GetFiles(@"cfe\logs"), a => File.ReadAllText(a).StartsWith("CFe gerado: " + nota.ToString("000000")));
                // Only the unsent order 102 is left in the grid.
                Assert.Equal(new[] { 102 }, Ui.Campo<DataGridView>(f, "grid_monitoracao").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["numero"].Value)));
                f.Close();
            });
        }

        [Fact]
        public void Transmitir_SemVendaMarcadaNaoEnviaNada()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                // No order is flagged, so both sales counted at situacao 20 must stay there, and
                // no message box may appear.
                SoSelecionar(f, 0);

                f.btnTransmitir.PerformClick();

                Assert.Equal(2L, Convert.ToInt64(Programa.Valor("SELECT count(*) FROM atividade_economica WHERE situacao = 20")));
                Assert.Empty(Ui.Mensagens);
                f.Close();
            });
        }

        [Fact]
        public void Transmitir_ErroDoAparelhoMarcaAVendaComErro()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                // With this activation code in the field, the emission is expected to fail. The
                // device text goes into mensagem and ends the message box text, and situacao
                // becomes 23.
                f.txtCodAtivacaoSAT.Text = "87654321";
                SoSelecionar(f, 102);

                f.btnTransmitir.PerformClick();

                var venda = Programa.Consulta("SELECT situacao, mensagem FROM atividade_economica WHERE pedido = 102").Rows[0];
                Assert.Equal((short)23, venda["situacao"]);
                Assert.Equal("Código de ativação inválido", venda["mensagem"]);
                Assert.Contains(Ui.Mensagens, m => m.StartsWith("Houve um problema ao tentar gerar o cupom fiscal!") && m.EndsWith("Código de ativação inválido"));
                f.Close();
            });
        }

        [Fact]
        public void Testar_EmiteCupomDeTesteSemMudarAVenda()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();

                // Clicking the colTestar cell must show exactly one message box with a six-digit
                // number and leave the sale at 20.
                Programa.Clicar(f, "colTestar", 101);

                Assert.Matches(@"^Teste de Cupom\(\d{6}\) gerado com sucesso!$", Ui.Mensagens.Single());
                Assert.Equal((short)20, Programa.Valor("SELECT situacao FROM atividade_economica WHERE pedido = 101"));
                f.Close();
            });
        }

        [Fact]
        public void MonitoramentoAutomatico_VaiParaABandejaETransmiteNoTimer()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                var timer = Ui.Campo<Timer>(f, "timer1");

                // The box is checked by hand because the click handler is called directly, so
                // nothing toggles it.
                f.ckTimer.Checked = true;
                Ui.Chamar(f, "ckTimer_Click", f.ckTimer, EventArgs.Empty);
                Assert.True(timer.Enabled);
                Assert.False(Ui.Campo<GroupBox>(f, "groupBoxCustom1").Enabled);

                // A single tick must send every pending sale, leaving none at 20.
                Ui.Chamar(f, "timer1_Tick", timer, EventArgs.Empty);
                Assert.Equal(0L, Convert.ToInt64(Programa.Valor("SELECT count(*) FROM atividade_economica WHERE situacao = 20")));

                // The first menu item must undo monitoring: the timer stops, the group is enabled
                // again and the box is unchecked.
                Ui.Campo<ContextMenuStrip>(f, "contextMenuStrip1").Items[0].PerformClick();
                Assert.False(timer.Enabled);
                Assert.True(Ui.Campo<GroupBox>(f, "groupBoxCustom1").Enabled);
                Assert.False(f.ckTimer.Checked);
                f.Close();
            });
        }
    }
}
