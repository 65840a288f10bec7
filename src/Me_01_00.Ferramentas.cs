/*
 * Event handlers and helpers for the form's settings and maintenance tools. Choosing an e-mail
 * account or an equipment model copies values from the in-memory tables dtEmail and dtEquipSAT
 * into EMailConfig or modelo_sat, and AddEmail fills dtEmail. Other handlers refresh the search
 * when the form is activated, download update packages, keep only digits on the clipboard before a
 * paste into the CNPJ box, write the device log to a timestamped text file, and sign the saved
 * CNPJ with a certificate's RSA key.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Diagnostics;
using MonitoracaoSAT.classes;
using Ionic.Zip;
using Ionic.Zlib;
using System.Net.Mail;
using Npgsql;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MonitoracaoSAT.Properties;
namespace MonitoracaoSAT {
    public partial class Me_01_00 : Meus_Controles.Form_pai2 {

        private void cbEmails_SelectedIndexChanged(object sender, EventArgs e) {
            // Quotes in the combo text are doubled so the DataTable filter stays a valid string
            // literal. A name with no matching row leaves EMailConfig unchanged, and only the
            // first match is used.
            DataRow[] drs = dtEmail.Select("nome = '" + cbEmails.Text.Replace("'", "''") + "'");
            if (drs.Length != 0) {
                EMailConfig.Email = drs[0]["email"].ToString();
                EMailConfig.Porta = Convert.ToInt32(drs[0]["porta"]);
                EMailConfig.Smtp = drs[0]["Smtp"].ToString();
                EMailConfig.Usuario = drs[0]["usuario"].ToString();
                EMailConfig.Senha = drs[0]["senha"].ToString();
                EMailConfig.Ssl = System.Convert.ToBoolean(drs[0]["ssl"]);
            }
        }
        private void cbModeloSAT_SelectedIndexChanged(object sender, EventArgs e) {
            // If no model matches, modelo_sat keeps its previous value.
            DataRow[] drs = dtEquipSAT.Select("modelo = '" + cbModeloSAT.Text.Replace("'", "''") + "'");
            if (drs.Length != 0)
                modelo_sat = Convert.ToInt32(drs[0]["numero"]);
        }

        /// <summary>
        /// DataRow column lookup ignores case when names are unique, so "Email" here and "email" in
        /// cbEmails_SelectedIndexChanged refer to the same column.
        /// </summary>
        public void AddEmail( string nome, string email, int porta, string smtp, string usuario, string senha, bool ssl ) {
            DataRow dr = dtEmail.NewRow();
            dr["nome"] = nome;
            dr["Email"] = email;
            dr["Porta"] = porta;
            dr["Smtp"] = smtp;
            dr["Usuario"] = usuario;
            dr["Senha"] = senha;
            dr["Ssl"] = ssl;
            dtEmail.Rows.Add(dr);
        }

        private void Me_01_00_Load(object sender, EventArgs e) {
            #region Verifica se já existe outra aplicacao em execucao
            // The count includes the current instance, so more than one means another copy is
            // running. No return follows Application.Exit, so the folder check below still runs in
            // this call.
            if (Process.GetProcessesByName("MonitoracaoSAT").Length > 1) {
                MessageBox.Show("Programa já está em execução!", "Atenção...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Application.Exit();
            }
            #endregion

            if (!Directory.Exists(pastaAt))
                Directory.CreateDirectory(pastaAt);
        }

        private void txtBusca_KeyDown_1(object sender, KeyEventArgs e) {
            // Enter runs the same search as the button. The sender passed is a new object, so the
            // search handler must not rely on its sender.
            if (e.KeyCode == Keys.Return)
                btnPesquisar_Click(new object(), new EventArgs());
        }

        private void Me_01_00_Activated(object sender, EventArgs e) {
            // nao_atualizar suppresses exactly one automatic refresh. When it is set, this
            // activation is skipped and the flag is cleared, so the next activation refreshes.
            if (!nao_atualizar) {
                if (btnPesquisar.Enabled) {
                    if (rbTransmitir.Checked)
                        btnPesquisar_Click(new object(), new EventArgs());
                    else {
                        // When rbTransmitir is not selected, this branch selects it and runs no
                        // search itself.
                        rbTransmitir.Checked = true;
                    }
                }

            } else
                nao_atualizar = false;
        }

        /// <summary>
        /// Enter or Tab in the password box acts like the release button.
        /// </summary>
        private void txt_senha_alterar_sistema_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                btn_liberar_sistema_Click(new object(), new EventArgs());
        }

        private void btnAtualizaDll_Click(object sender, EventArgs e) {
            DataRow[] drs = dtEquipSAT.Select("modelo = '" + cbModeloSAT.Text.Replace("'", "''") + "'");
            if (drs.Length != 0) {
                // The row is looked up again by its numero to read the dllFTP column, which is
                // passed to the SAT library download.
                DataRow[] drsDll = dtEquipSAT.Select("numero = '" + drs[0]["numero"].ToString() + "'");
                if (drs.Length != 0)
                    VerificaDownloadDLLSAT(drs[0]["numero"].ToString(), drsDll[0]["dllFTP"].ToString(), true);
                // The first four characters of the printer type text are used as its code.
                // Substring throws if the text is shorter than four characters.
                VerificaDownloadDLLImpressora(cbTipoImpressoraSAT.Text.Substring(0, 4));
            }
        }

        private void btn_versao_Click(object sender, EventArgs e) {
        }

        private void btn_update_Click(object sender, EventArgs e) {
        }


        private void btnAtualizar_Click(object sender, EventArgs e) {
            if (DialogResult.Yes == MessageBox.Show("Deseja atualizar o sistema?", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                try {
                    AtualizarSistema();
                    MessageBox.Show("Sistema Atualizado com sucesso atualizado com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Exit is requested first. Process.Start still runs, because Exit returns to
                    // this handler, and it launches Iniciando.exe from the working directory.
                    Application.Exit();
                    Process.Start("Iniciando.exe");
                } catch (Exception err) {
                    MessageBox.Show(err.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        public void AtualizarSistema() {
            // The trailing slash lets file names be appended below by plain concatenation.
            string atualizacao_at = Path.Combine(endereco_servidor, @"SAT/Monitoracao/");

            // The launcher zip is saved in the working directory, while the other two go into the
            // atualizacao subfolder.
            Download(atualizacao_at + @"Iniciando.exe.ZIP", "Iniciando.exe.ZIP", 0);
            Download(atualizacao_at + @"MonitoracaoSAT.exe.ZIP", @"atualizacao\MonitoracaoSAT.exe.ZIP", 0);
            Download(Path.Combine(endereco_servidor, "NpgSql4.zip"), @"atualizacao\Npgsql4.zip", 1);
        }

        private void txtCNPJ_KeyPress(object sender, KeyPressEventArgs e) {
        }

        private void txtCNPJ_KeyUp(object sender, KeyEventArgs e) {
            // On Ctrl+V the clipboard is first reduced to digits, then the box is cleared and the
            // filtered text is pasted. The pasted digits replace the previous content instead of
            // being inserted into it.
            if (e.KeyData == (Keys.V | Keys.Control)) {
                SomenteNumerosClip();
                txtCNPJ.Clear();
                (sender as TextBox).Paste();
            }

            if (e.KeyData == (Keys.C | Keys.Control)) {
                // Copy failures are ignored.
                try {
                    (sender as TextBox).Copy();
                } catch {
                }
            }
        }

        /// <summary>
        /// Keeps only the characters for which Char.IsNumber is true, so "12.345-6" becomes
        /// "123456". If the clipboard holds no text, the cast gives null and ToCharArray throws;
        /// the empty catch then leaves the clipboard untouched.
        /// </summary>
        public void SomenteNumerosClip() {
            try {
                IDataObject iData = Clipboard.GetDataObject();
                string texto = (string)iData.GetData(DataFormats.Text);
                StringBuilder sb = new StringBuilder();
                char[] charArray = texto.ToCharArray();

                foreach (char c in charArray) {
                    if (Char.IsNumber(c))
                        sb.Append(c.ToString());
                }
                // Clear removes every clipboard format, so only the filtered text remains.
                Clipboard.Clear();
                Clipboard.SetText(sb.ToString());
            } catch {
            }
        }

        /// <summary>
        /// Applies the same digit filter as SomenteNumerosClip on each mouse press in the CNPJ box,
        /// so a context-menu paste also gets digits only.
        /// </summary>
        private void txtCNPJ_MouseDown(object sender, MouseEventArgs e) {
            try {
                IDataObject iData = Clipboard.GetDataObject();
                string texto = (string)iData.GetData(DataFormats.Text);
                StringBuilder sb = new StringBuilder();
                char[] charArray = texto.ToCharArray();

                foreach (char c in charArray) {
                    if (Char.IsNumber(c))
                        sb.Append(c.ToString());
                }
                Clipboard.Clear();
                Clipboard.SetText(sb.ToString());
            } catch {
            }
        }

        private void cbTipoImpressoraSAT_SelectedIndexChanged(object sender, EventArgs e) {
            // The colImpPed column is shown only when the selected printer type text begins with
            // "0002".
            colImpPed.Visible = cbTipoImpressoraSAT.Text.StartsWith("0002");
        }

        private void btnExtraiLogs_Click(object sender, EventArgs e) {
            try {
                // modelo stays 0 when no equipment row matches the selected model.
                int modelo = 0;
                DataRow[] drs = dtEquipSAT.Select("modelo = '" + cbModeloSAT.Text.Replace("'", "''") + "'");
                if (drs.Length != 0) {
                    modelo = Convert.ToInt32(drs[0]["numero"]);
                }

                ComunicacaoSAT cSAT = new ComunicacaoSAT(modelo, txtCodAtivacaoSAT.Text.Trim());
                // The reply is split on '|'. Index 5, the sixth field, holds the Base64 log, which
                // is decoded before it is written. A reply with fewer than six fields throws, and
                // the catch reports it.
                string[] aRetorno = cSAT.ExtrairLogs().Split('|');

                if (!Directory.Exists("cfe\\logs")) Directory.CreateDirectory("cfe\\logs");
                // A timestamp to the second gives each extraction its own file under the relative
                // cfe\logs folder.
                string arquivo = Path.Combine("cfe\\logs", "log do Aparelho " + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");

                using (StreamWriter sw = File.CreateText(arquivo)) {
                    sw.WriteLine(utilitarios.Base64Decode(aRetorno[5]));
                    sw.WriteLine();
                }

                Process.Start("wordpad.exe", "\"" + arquivo + "\"");
                MessageBox.Show("Log extraído com sucesso! Por favor abra com o WordPad.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } catch (Exception err) {
                MessageBox.Show(err.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnEstornoManual_Click(object sender, EventArgs e) {
            // The instance is not kept, so any effect comes from its constructor.
            new estorno( 0 );
        }

        private void btnAtualizarAssinatura_Click(object sender, EventArgs e) {

            // Stops when the certificate file is absent and the signature box is empty.
            if ( !File.Exists( @"\\server\compartilhamento\Operador\Meus Dados\SAT\welnozo.pfx") &&  string.IsNullOrEmpty( txtAssinatura.Text.Trim() )) {
                throw new Exception("O sistema precisa ser homologado primeiro pela Welnozo. Esse procedimento deverá ser feito dentro da empresa. Certificado não encontrado!");
            }

            // The Exportable flag allows the private key parameters to be exported below.
            X509Certificate2 cert = new X509Certificate2(@"\\server\compartilhamento\Operador\Meus Dados\SAT\welnozo.pfx", "<PFX_PASSWORD>", X509KeyStorageFlags.Exportable);
            var rsaPrivKey = (RSACryptoServiceProvider)cert.PrivateKey;

            RSACryptoServiceProvider rsa2 = new RSACryptoServiceProvider();
            // The key parameters, private ones included, are copied into a new
            // RSACryptoServiceProvider, which accepts a hash name in SignData.
            rsa2.ImportParameters(rsaPrivKey.ExportParameters(true));

            // The signed data is the UTF-8 bytes of a fixed fourteen-zero prefix followed by the
            // saved CNPJ setting.
            byte[] bytes = Encoding.UTF8.GetBytes("00000000000000"+ Settings.Default.SettingCnpj);

            // The signature uses SHA-256 with PKCS#1 v1.5 padding and is shown as Base64 in
            // txtAssinatura.
            byte[] sig = rsa2.SignData(bytes, "SHA256");
            txtAssinatura.Text = Convert.ToBase64String(sig);

        }

        protected override void Dispose(bool disposing) {
            // components may be null, so it is checked before it is disposed. The base class is
            // disposed in every case.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
