/*
 * xUnit tests of the configuration tab and of the accountant toolbar button. They open the form
 * through Programa, set controls and press buttons. They then check the texts in Ui.Mensagens, the
 * item 69 row, files beside the program, the extracted device log, and the mail file and zip made
 * for the accountant. The save test runs three failing inputs before the one that writes.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MonitoracaoSAT.Tests
{
    public class ConfiguracaoTests
    {
        [Fact]
        public void SalvarConfiguracao_RegrasEGravacaoDaLinha69()
        {
            Ui.Executar(() =>
            {
                var f = Programa.EntrarNaConfiguracao();
                var salvar = Ui.Campo<Button>(f, "btnSalvaConfig");

                // Three failing saves run in a row: a 7-character code, an e-mail with nothing
                // after @, then an empty signature. Each is expected to give one text, in that
                // order.
                f.txtCodAtivacaoSAT.Text = "1234567";
                salvar.PerformClick();
                f.txtCodAtivacaoSAT.Text = "12345678";
                f.txtEmailContador.Text = "contador@";
                salvar.PerformClick();
                f.txtEmailContador.Text = "contador@exemplo.test";
                f.txtAssinatura.Text = "";
                salvar.PerformClick();
                Assert.Equal(new[] { "O código de ativação deve ter pelo menos 8 caracteres!", "E-mail do Contador inválido!" }, Ui.Mensagens.Take(2));
                Assert.StartsWith("O sistema precisa ser homologado primeiro", Ui.Mensagens[2]);

                Ui.Mensagens.Clear();
                f.txtAssinatura.Text = "SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT";
                f.txtCaixaSAT.Text = "002";
                f.cbNaturezaOperacao.SelectedIndex = 2;
                f.ckImpressaoDireta.Checked = true;
                salvar.PerformClick();

                Assert.StartsWith("Configurações do SAT salvas com sucesso!", Ui.Mensagens.Single());
                // The item 69 value is split on '|' into 17 fields. Take(2) checks indices 0 and
                // 1, Skip(6).Take(5) checks 6 to 10, and Skip(12) checks 12 to 16, so indices 2 to
                // 5 and 11 go unchecked.
                var campos = Programa.Valor("SELECT campo_string FROM empresa_parametro WHERE item = 69 AND empresa_id = 1").ToString().Split('|');
                Assert.Equal(17, campos.Length);
                Assert.Equal(new[] { "12345678", "002" }, campos.Take(2));
                Assert.Equal(new[] { "03", "2", "True", "SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT", "12" }, campos.Skip(6).Take(5));
                Assert.Equal(new[] { "contador@exemplo.test", "Loja", "0001", "USB", "" }, campos.Skip(12));
                f.Close();
            });
        }

        [Fact]
        public void Logotipo_CarregadoNoLoginEExcluido()
        {
            Ui.Executar(() =>
            {
                // The 80 by 80 image is written as 1.jpg in the program folder before login, so
                // the picture box size shows that this file was loaded.
                string logo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "1.jpg");
                new Bitmap(80, 80).Save(logo);
                var f = Programa.EntrarNaConfiguracao();
                Assert.Equal(new Size(80, 80), f.pictureBox_imagem.Image.Size);

                Ui.Campo<Button>(f, "btnExcluirImagem").PerformClick();

                // The delete button must remove the file from disk and clear the picture box.
                Assert.False(File.Exists(logo));
                Assert.Null(f.pictureBox_imagem.Image);
                f.Close();
            });
        }

        [Fact]
        public void BaixarDlls_ImpressoraBematechPoeAMP2032AoLadoDoPrograma()
        {
            Ui.Executar(() =>
            {
                string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mp2032.dll");
                File.Delete(dll);
                var f = Programa.EntrarNaConfiguracao();
                // Index 1 of cbTipoImpressoraSAT is the choice under test. The mp2032.dll written
                // must match libmp2032.so beside the program byte for byte.
                f.cbTipoImpressoraSAT.SelectedIndex = 1;

                f.btnAtualizaDll.PerformClick();

                Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libmp2032.so")), File.ReadAllBytes(dll));
                // Deleted again so the file is not left beside the program for other runs.
                File.Delete(dll);
                Assert.Empty(Ui.Mensagens);
                f.Close();
            });
        }

        [Fact]
        public void ExtrairLogs_GravaOLogDoAparelho()
        {
            Ui.Executar(() =>
            {
                var f = Programa.EntrarNaConfiguracao();

                // A primeira extração deixa uma chamada no log do aparelho
                f.btnExtraiLogs.PerformClick();
                // sat_log.txt is read after the first extraction, so the expected text includes
                // the entry that extraction added.
                string aparelho = File.ReadAllText("sat_log.txt");
                // The one-second pause separates the two extractions in time before the newest log
                // is picked by sorting the file names.
                System.Threading.Thread.Sleep(1000);
                f.btnExtraiLogs.PerformClick();

                Assert.Equal("Log extraído com sucesso! Por favor abra com o WordPad.", Ui.Mensagens.Last());
                string log = File.ReadAllText(Directory.GetFiles(@"cfe\logs", "log do Aparelho *.txt").OrderBy(a => a).Last());
                // The saved log must equal the device text followed by two line breaks.
                Assert.Equal(aparelho + Environment.NewLine + Environment.NewLine, log);
                f.Close();
            });
        }

        [Fact]
        public void EnviarXmlAoContador_MandaOZipDoPeriodo()
        {
            Ui.Executar(() =>
            {
                // Empties build/correio/new under Programa.Raiz before sending, so Single finds
                // only the message this test produces.
                string caixa = Directory.CreateDirectory(Path.Combine(Programa.Raiz, "build", "correio", "new")).FullName;
                foreach (var m in Directory.GetFiles(caixa))
                    File.Delete(m);
                var f = Programa.Entrar();

                Ui.Campo<ToolStripButton>(f, "tbrContador").PerformClick();

                Assert.Equal("E-mail dos arquivos XML enviado com sucesso!", Ui.Mensagens.Last());
                string mensagem = File.ReadAllText(Directory.GetFiles(caixa).Single());
                Assert.Contains("To: contador@exemplo.test", mensagem);
                // Both the folder and the zip are named "dd-MM-yyyy a dd-MM-yyyy". With the
                // default period of today to today, both dates are the same.
                string pasta = DateTime.Today.ToString("dd-MM-yyyy") + " a " + DateTime.Today.ToString("dd-MM-yyyy");
                using (var zip = ZipFile.OpenRead(@"cfe\integrados\" + pasta + "/" + pasta + ".zip"))
                    Assert.Equal(2, zip.Entries.Count(e => e.Name.EndsWith(".xml")));
                // Header folding is undone by turning CRLF plus a tab or a space into one space,
                // so a filename parameter wrapped across lines still matches.
                Assert.Contains("filename=\"" + pasta + ".zip\"", mensagem.Replace("\r\n\t", " ").Replace("\r\n ", " "));

                // A period from ten to nine days back is expected to find no coupons.
                Ui.Campo<DateTimePicker>(f, "dtInicio").Value = DateTime.Today.AddDays(-10);
                Ui.Campo<DateTimePicker>(f, "dtFim").Value = DateTime.Today.AddDays(-9);
                Ui.Campo<ToolStripButton>(f, "tbrContador").PerformClick();
                Assert.Equal("Cupons não encontrados no período selecionado!", Ui.Mensagens.Last());
                f.Close();
            });
        }
    }
}
