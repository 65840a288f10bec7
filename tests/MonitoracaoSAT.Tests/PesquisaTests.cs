/*
 * Exercises the grid filters of the Me_01_00 form: the situation radio buttons, a date range,
 * search by order number and search by customer through a modal picker, plus opening the sale and
 * cancellation XML. Pedidos reads the numero column in display order, so each expected array also
 * fixes the row order. A modal dialog is handled by setting Ui.AoAbrir before the action that
 * opens it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MonitoracaoSAT.Tests
{
    public class PesquisaTests
    {
        static int[] Pedidos(Me_01_00 f)
        {
            return Ui.Campo<DataGridView>(f, "grid_monitoracao").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["numero"].Value)).ToArray();
        }

        [Fact]
        public void Pesquisa_PorSituacaoComCoresETotal()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                var grid = Ui.Campo<DataGridView>(f, "grid_monitoracao");
                // The default view lists the pending orders 102 then 101, with nota 0 and navy
                // text. Their total shows as 42,50 in comma-decimal format.
                Assert.Equal(new[] { 102, 101 }, Pedidos(f));
                Assert.Equal(new object[] { 0, 0 }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nota"].Value).ToArray());
                Assert.Equal(Color.Navy, grid.Rows[0].DefaultCellStyle.ForeColor);
                Assert.Equal("42,50", Ui.Campo<Label>(f, "lblTotal").Text);
                // Row index -1 is the header, so this call only has to finish without throwing.
                Ui.Chamar(f, "grid_monitoracao_CellDoubleClick", grid, new DataGridViewCellEventArgs(-1, 0));

                Programa.Marcar(f, "rbTransmitidas");
                Assert.Equal(new[] { 105, 104 }, Pedidos(f));
                // Each filter paints its rows with its own back color: green here, red for
                // cancelled sales and yellow for critical ones.
                Assert.Equal(Color.Green, grid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal("ENVIADO", grid.Rows[0].Cells["situacao_string"].Value);
                Assert.True(grid.Columns["colCancelar"].Visible);

                Programa.Marcar(f, "rbCancelada");
                Assert.Equal(new[] { 106 }, Pedidos(f));
                Assert.Equal(Color.Red, grid.Rows[0].DefaultCellStyle.BackColor);

                Programa.Marcar(f, "rbCriticas");
                Assert.Equal(new[] { 103 }, Pedidos(f));
                Assert.Equal(Color.Yellow, grid.Rows[0].DefaultCellStyle.BackColor);
                // In the rbCriticas view the error reason column is visible and holds a validation
                // message.
                Assert.StartsWith("Erro de validação", grid.Rows[0].Cells["motivo_erro_retorno_nfe"].Value.ToString());
                Assert.True(grid.Columns["motivo_erro_retorno_nfe"].Visible);

                // A range that ends the day before today is expected to empty the grid and reset
                // the total to 0,00 once the search button is clicked.
                Ui.Campo<DateTimePicker>(f, "dtInicio").Value = DateTime.Today.AddDays(-10);
                Ui.Campo<DateTimePicker>(f, "dtFim").Value = DateTime.Today.AddDays(-1);
                Ui.Campo<ToolStripButton>(f, "btnPesquisar").PerformClick();
                Assert.Empty(Pedidos(f));
                Assert.Equal("0,00", Ui.Campo<Label>(f, "lblTotal").Text);
                // Column 0 with row -1 is a header cell on an empty grid; again, the call must
                // only not throw.
                Ui.Chamar(f, "grid_monitoracao_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, -1));
                f.Close();
            });
        }

        [Fact]
        public void Pesquisa_PorNumeroDoPedido()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                Programa.Marcar(f, "rbTransmitidas");
                Ui.Campo<ToolStripComboBox>(f, "cbTipoPesquisa").Text = "Pedido";
                // The search text has non-digit characters before the number, and Enter must still
                // find order 104 alone.
                Ui.Campo<ToolStripTextBox>(f, "txtBusca").Text = "nº 104";

                // The handler gets a null sender, so it must not read its sender.
                Ui.Chamar(f, "txtBusca_KeyDown", null, new KeyEventArgs(Keys.Return));

                Assert.Equal(new[] { 104 }, Pedidos(f));
                f.Close();
            });
        }

        [Fact]
        public void PesquisaDeCliente_PreencheABuscaELista()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                // Ui's timer sweep hands the picker to this handler through BeginInvoke, so the
                // asserts run while the modal dialog is up.
                Ui.AoAbrir = dlg =>
                {
                    Assert.Equal("PESQUISA TOMADOR", ((Ge_63_00)dlg).label_Controles.Text);
                    var grid = dlg.Controls.OfType<DataGridView>().Single();
                    Assert.Equal(3, grid.Rows.Count);
                    // The filter text narrows three customers down to one. Double-clicking that
                    // row must fill txtBusca with the customer's name and leave only order 102 in
                    // the grid.
                    dlg.Controls.OfType<TextBox>().Single().Text = "souza";
                    Assert.Equal(1, grid.Rows.Count);
                    Ui.Chamar(dlg, "gridClientes_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0));
                };

                // With Cliente chosen, btnPesquisar opens the picker.
                Ui.Campo<ToolStripComboBox>(f, "cbTipoPesquisa").Text = "Cliente";
                Ui.Campo<ToolStripButton>(f, "btnPesquisar").PerformClick();

                Assert.Equal("MARIA SOUZA", Ui.Campo<ToolStripTextBox>(f, "txtBusca").Text);
                Assert.Equal(new[] { 102 }, Pedidos(f));
                f.Close();
            });
        }

        [Fact]
        public void VerXML_DaVendaEDoCancelamento()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                string arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "temp.xml");
                // Each XML viewer is closed as soon as it shows; after each click the test reads
                // temp.xml from the base directory.
                Ui.AoAbrir = dlg => dlg.Close();
                Programa.Marcar(f, "rbCancelada");

                Programa.Clicar(f, "colXMLVenda", 106);
                Assert.StartsWith("<CFe><infCFe Id=\"CFe", File.ReadAllText(arquivo));

                Programa.Clicar(f, "colXMLCanc", 106);
                // The cancellation XML replaces the same file and starts with CFeCanc.
                Assert.StartsWith("<CFeCanc><infCFe Id=\"CFe", File.ReadAllText(arquivo));
                f.Close();
            });
        }
    }
}
