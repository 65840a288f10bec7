/*
 * xUnit tests of the start and login screen, each run inside Ui.Executar and most after
 * Programa.RecarregarBanco. They drive the form by setting text boxes, pressing buttons with
 * PerformClick and calling handlers by name through Ui.Chamar. They then check labels, combos,
 * tabs, the grid, files on disk and the texts gathered in Ui.Mensagens. The cases cover start-up,
 * a valid login, an empty and an unauthorized ID, a company without an item 69 row, the
 * restricted-area password and a pasted CNPJ.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MonitoracaoSAT.Tests
{
    public class AcessoTests
    {
        [Fact]
        public void Inicio_CarregaModelosDoBancoEBaixaANovaVersao()
        {
            Ui.Executar(() =>
            {
                // Removes the files the start-up is expected to produce, so the File.Exists checks
                // below can only pass if this run wrote them.
                foreach (var arq in new[] { "Iniciando.exe", @"atualizacao\MonitoracaoSAT.exe", "atualizacao/Npgsql.dll" })
                    File.Delete(arq);
                Programa.RecarregarBanco();

                var f = Programa.Abrir();

                var modelos = Ui.Campo<ComboBox>(f, "cbModeloSAT").Items.Cast<string>();
                // Assert.Equal compares the two sequences item by item, so the order of the
                // combo's items matters as well as which items are present.
                Assert.Equal(new[] { "BEMATECH RB-1000 FI", "ELGIN SAT LINKER", "EMULADOR SEFAZ-SP" }, modelos);
                Assert.True(File.Exists("Iniciando.exe"));
                Assert.True(File.Exists(@"atualizacao\MonitoracaoSAT.exe"));
                Assert.True(File.Exists("atualizacao/Npgsql.dll"));
                // Start-up must not have added any text to Ui.Mensagens.
                Assert.Empty(Ui.Mensagens);
                f.Close();
            });
        }

        [Fact]
        public void Login_EmpresaAutorizadaCarregaEmpresaSATEEmails()
        {
            Ui.Executar(() =>
            {
                // This test calls Entrar without RecarregarBanco first, so it reads whatever data
                // the database holds when it starts.
                var f = Programa.Entrar();

                Assert.Equal("COMERCIO EXEMPLO LTDA", Ui.Campo<Label>(f, "lblNomeEmpresa").Text);
                Assert.Equal("CNPJ: 11.222.333/0001-81", Ui.Campo<Label>(f, "lblCNPJ").Text);
                // Assert.Contains over the TabPages sequence checks that tabConfig is among the
                // tabs after login.
                Assert.Contains(Ui.Campo<TabPage>(f, "tabConfig"), Ui.Campo<TabControl>(f, "tabControl1").TabPages.Cast<TabPage>());
                Assert.Equal(1, f.Empresa);
                Assert.Equal("12345678", f.txtCodAtivacaoSAT.Text);
                Assert.Equal("EMULADOR SEFAZ-SP", Ui.Campo<ComboBox>(f, "cbModeloSAT").Text);
                Assert.Equal("contador@exemplo.test", f.txtEmailContador.Text);
                Assert.Equal("Loja", Ui.Campo<ComboBox>(f, "cbEmails").Text);
                // Company 1 is expected to show exactly two rows in grid_monitoracao.
                Assert.Equal(2, Ui.Campo<DataGridView>(f, "grid_monitoracao").Rows.Count);
                f.Close();
            });
        }

        [Fact]
        public void Login_RecusaIdVazioENaoAutorizado()
        {
            Ui.Executar(() =>
            {
                Programa.RecarregarBanco();
                var f = Programa.Abrir();

                // The empty ID is tried first. The expected message list shows it gives its own
                // text, and the next click still runs the authorization check.
                f.txtCNPJ.Text = "";
                f.btnAcessar.PerformClick();
                f.txtCNPJ.Text = "44555666000181";
                f.btnAcessar.PerformClick();

                // Exactly two texts are expected, in this order, one per click. The unauthorized
                // ID must also leave the name label empty and the toolbar disabled.
                Assert.Equal(new[] { "ID não pode ser nulo !!!", "ID não autorizado !!!\n\nEntre em contato com a Welnozo !!!" }, Ui.Mensagens);
                Assert.Equal("", Ui.Campo<Label>(f, "lblNomeEmpresa").Text);
                Assert.False(Ui.Campo<ToolStrip>(f, "toolStrip_monitoracao").Enabled);
                f.Close();
            });
        }

        [Fact]
        public void Login_EmpresaSemConfiguracaoDoSATGanhaALinha69()
        {
            Ui.Executar(() =>
            {
                Programa.RecarregarBanco();
                var f = Programa.Abrir();
                // Deletes the item 69 row of every company before the click, so the login has to
                // handle the missing row.
                new classes.comandos_sql().RetornaUpdate("DELETE FROM empresa_parametro WHERE item = 69");
                f.txtCNPJ.Text = "11222333000181";

                f.btnAcessar.PerformClick();

                Assert.Contains("Favor configurar o SAT e aperte o botão salvar!", Ui.Mensagens);
                // Comparing with "" requires the recreated row for empresa_id 1 to hold an empty
                // string, not null.
                Assert.Equal("", Programa.Valor("SELECT campo_string FROM empresa_parametro WHERE item = 69 AND empresa_id = 1"));
                Assert.Same(Ui.Campo<TabPage>(f, "tabConfig"), Ui.Campo<TabControl>(f, "tabControl1").SelectedTab);
                f.Close();
            });
        }

        [Fact]
        public void AreaRestrita_SenhaErradaEAutorizacaoSempreRecusadas()
        {
            Ui.Executar(() =>
            {
                Programa.RecarregarBanco();
                var f = Programa.Abrir();
                // Calls the logo click handler directly with a null sender. The next assertion
                // shows that this click reveals gpAcessoRestrito.
                Ui.Chamar(f, "pictureBox_logo_welnozo_Click", null, System.EventArgs.Empty);
                Assert.True(Ui.Campo<GroupBox>(f, "gpAcessoRestrito").Visible);

                Ui.Campo<TextBox>(f, "txt_senha_alterar_sistema").Text = "errada";
                Ui.Campo<Button>(f, "btn_liberar_sistema").PerformClick();
                Assert.Equal(new[] { "Senha Inválida !!!" }, Ui.Mensagens);

                // The callback types the CNPJ into the dialog's first TextBox, clicks its first
                // Button and closes it. ShowDialog returns only once the form is closed, so that
                // Close is what lets the test go on.
                Ui.AoAbrir = dlg =>
                {
                    dlg.Controls.OfType<TextBox>().First().Text = "11222333000181";
                    dlg.Controls.OfType<Button>().First().PerformClick();
                    dlg.Close();
                };
                using (var mo = new Mo_01_00())
                    mo.ShowDialog();
                // Only the last text is checked, so the earlier wrong-password message does not
                // affect this assertion.
                Assert.Equal("ID não autorizado !!!\n\nEntre em contato com a Welnozo !!!", Ui.Mensagens.Last());
                f.Close();
            });
        }

        [Fact]
        public void CnpjColado_FicaSoComOsDigitos()
        {
            Ui.Executar(() =>
            {
                Programa.RecarregarBanco();
                var f = Programa.Abrir();
                // The clipboard holds the punctuated CNPJ. The KeyUp handler is then called with
                // Ctrl+V, and the box must end with the 14 digits only.
                Clipboard.SetText("11.222.333/0001-81");

                Ui.Chamar(f, "txtCNPJ_KeyUp", f.txtCNPJ, new KeyEventArgs(Keys.V | Keys.Control));

                Assert.Equal("11222333000181", f.txtCNPJ.Text);
                f.Close();
            });
        }
    }
}
