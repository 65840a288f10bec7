/*
 * xUnit tests of cancelling a transmitted sale and of the estorno class. Each test opens the form
 * through Programa.Entrar or EntrarNaConfiguracao. It then acts by clicking a grid cell, by
 * building classes.estorno with an id, or by pressing btnEstornoManual. Finally it reads the rows
 * back through Programa.Valor and Programa.Consulta to check the sale, order, items, cash
 * movement, stock, titles, account and service-order state.
 */
using System;
using System.Linq;
using Xunit;

namespace MonitoracaoSAT.Tests
{
    public class CancelamentoTests
    {
        [Fact]
        public void Cancelar_GuardaOCancelamentoEEstornaOPedido()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                Programa.Marcar(f, "rbTransmitidas");
                // Split('"')[1] takes the text between the first two double quotes of the stored
                // xml. For example, <CFe Id="CFe123"> gives CFe123, so this is the first attribute
                // value in that xml.
                string chave = Programa.Valor("SELECT xml FROM atividade_economica WHERE pedido = 104").ToString().Split('"')[1];

                // Clicks the colCancelar cell of the grid row for order 104.
                Programa.Clicar(f, "colCancelar", 104);

                // Single fails if more than one text was gathered, so the cancel must end with
                // just this result message.
                Assert.Contains("\n\r07000\n\r0000\n\rCupom cancelado com sucesso", Ui.Mensagens.Single());
                var venda = Programa.Consulta("SELECT situacao, xml_cancelado FROM atividade_economica WHERE pedido = 104").Rows[0];
                // The expected value is a boxed short. Because the actual value arrives as object,
                // a column returning int 22 would not be Equal to it.
                Assert.Equal((short)22, venda["situacao"]);
                Assert.Contains("chCanc=\"" + chave + "\"", venda["xml_cancelado"].ToString());
                Assert.Equal(false, Programa.Valor("SELECT situacao FROM pedido WHERE pedido = 104"));
                Assert.Equal(false, Programa.Valor("SELECT atualizou_estoque FROM pedido_item WHERE pedido = 104"));
                // The cash movement row is expected to stay in the table, moved to caixa_id -1
                // rather than deleted.
                Assert.Equal(-1, Programa.Valor("SELECT caixa_id FROM caixa_movimento WHERE pedido = 104"));
                // The quantity is compared as decimal 49, so the column has to come back as
                // decimal.
                Assert.Equal(49m, Programa.Valor("SELECT quantidade FROM estoque WHERE codigo = '0002'"));
                Assert.Equal(false, Programa.Valor("SELECT situacao FROM titulos WHERE titulo = 104"));
                Assert.Equal(false, Programa.Valor("SELECT status FROM corrente WHERE nrocomum = 1104"));
                Assert.Equal((short)5, Programa.Valor("SELECT situacao FROM ordem_servico WHERE n_os = 104"));
                // After the cancel, the grid is expected to list only sale 105.
                Assert.Equal(new[] { 105 }, Ui.Campo<System.Windows.Forms.DataGridView>(f, "grid_monitoracao").Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["numero"].Value)));
                f.Close();
            });
        }

        [Fact]
        public void Estorno_TituloJaBaixadoFicaParaOEstornoManual()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();
                // This change to saldo on title 104 is what the test expects to stop the estorno,
                // leaving the title and the account row active.
                new classes.comandos_sql().RetornaUpdate("UPDATE titulos SET saldo = 5 WHERE titulo = 104");

                // The test reads the outcome from erro_estorno right after construction, with no
                // further call.
                var estorno = new classes.estorno(501);

                Assert.StartsWith("Já foi realizado baixa(s) de título(s) para esta nota", estorno.erro_estorno);
                Assert.Equal(true, Programa.Valor("SELECT situacao FROM titulos WHERE titulo = 104"));
                Assert.Equal(true, Programa.Valor("SELECT status FROM corrente WHERE nrocomum = 1104"));
                // Order 104 is still expected to be inactive even though the estorno stopped at
                // the titles.
                Assert.Equal(false, Programa.Valor("SELECT situacao FROM pedido WHERE pedido = 104"));
                f.Close();
            });
        }

        [Fact]
        public void Estorno_VendaAVistaDesativaOEspelhoDoCaixa()
        {
            Ui.Executar(() =>
            {
                var f = Programa.Entrar();

                var estorno = new classes.estorno(502);

                // A null erro_estorno is the success case.
                Assert.Null(estorno.erro_estorno);
                Assert.Equal(false, Programa.Valor("SELECT status FROM corrente WHERE nrocomum = 1105"));
                // Quantities for codes 0001 and 0003 come in code order and must be decimal 99 and
                // 78.
                Assert.Equal(new object[] { 99m, 78m }, Programa.Consulta("SELECT quantidade FROM estoque WHERE codigo IN ('0001', '0003') ORDER BY codigo").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
                f.Close();
            });
        }

        [Fact]
        public void EstornoManual_EstornaOPedidoDoCupomZero()
        {
            Ui.Executar(() =>
            {
                var f = Programa.EntrarNaConfiguracao();
                // Giving order 101 modelo_nota 22 sets up the order the manual estorno is expected
                // to reverse.
                new classes.comandos_sql().RetornaUpdate("UPDATE caixa_movimento SET modelo_nota = 22 WHERE pedido = 101");

                f.btnEstornoManual.PerformClick();

                Assert.Equal(false, Programa.Valor("SELECT situacao FROM pedido WHERE pedido = 101"));
                Assert.Equal(-1, Programa.Valor("SELECT caixa_id FROM caixa_movimento WHERE pedido = 101"));
                // These two counts check that no other order or cash row was touched. Order 106 is
                // left out of both checks, and count(*) is converted with ToInt64 to compare with
                // 0L.
                Assert.Equal(0L, Convert.ToInt64(Programa.Valor("SELECT count(*) FROM pedido WHERE situacao = false AND pedido NOT IN (101, 106)")));
                Assert.Equal(0L, Convert.ToInt64(Programa.Valor("SELECT count(*) FROM caixa_movimento WHERE caixa_id = -1 AND pedido NOT IN (101, 106)")));
                f.Close();
            });
        }
    }
}
