/*
 * Configuration and support logic for the SAT monitoring form. Saving the settings validates the
 * inputs, signs the CNPJ when no signature exists yet, and writes the SAT settings as one
 * pipe-joined string into a company parameter row. Saving then triggers the library downloads for
 * the chosen device model and printer type. The downloads run through VerificaDllSATExiste into
 * Download, which fetches a gzip-compressed file, expands it beside the target and removes the
 * archive, and they only fetch files that are absent. dtEquipSAT is filled once by
 * CarregaEquipamentosSAT and read when saving, while the timer, tray icon and ckTimer coordinate
 * background transmission of pending coupons. A separate action zips the period's transmitted
 * coupon XMLs and e-mails them to the accountant.
 */
using Meus_Controles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Ionic.Zip;
using MessagingToolkit.QRCode;
using System.Xml;
using MonitoracaoSAT.classes;

namespace MonitoracaoSAT
{
    public partial class Me_01_00 : Form_pai2
    {        
        #region Eventos da Tela

        /// <summary>
        /// Nothing is written unless every validation and the signature step pass, because any
        /// exception before the UPDATE jumps to the catch that shows its message. The stored string
        /// has no field names, only 17 positions separated by '|', so the order in which listDados
        /// is filled defines the meaning of each value.
        /// </summary>
        private void btnSalvaConfig_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtCodAtivacaoSAT.Text.Trim()))
                    throw new Exception("Digite o código de ativação");

                // The length is measured after trimming, so "1234567 " with a trailing space is
                // rejected as 7 characters.
                if (txtCodAtivacaoSAT.Text.Trim().Length < 8)
                    throw new Exception("O código de ativação deve ter pelo menos 8 caracteres!");

                // An empty rate is replaced by "0,00" in the text box itself, so the saved string
                // always has a value in that position.
                if (string.IsNullOrEmpty(txtAliquotaSS.Text.Trim()))
                    txtAliquotaSS.Text = "0,00";

                // The accountant e-mail is optional; it is only validated when something was
                // typed.
                if (!string.IsNullOrEmpty(txtEmailContador.Text.Trim()))
                {
                    if (!utilitarios.ValidaEmail(txtEmailContador.Text.Trim()))
                        throw new Exception("E-mail do Contador inválido!");
                }
                
                // A signature is produced only when the field is empty, so an existing or pasted
                // signature is kept as is.
                if (string.IsNullOrEmpty(txtAssinatura.Text.Trim()))
                {
                    if (!File.Exists(@"\\fileserver.example\compartilhamento\usuario\Meus Dados\SAT\welnozo.pfx") &&
                        string.IsNullOrEmpty(txtAssinatura.Text.Trim()))
                    {
                        throw new Exception("O sistema precisa ser homologado primeiro pela Welnozo. Esse procedimento deverá ser feito dentro da empresa. Certificado não encontrado!");
                    }

                    // The certificate is opened with Exportable so that its private key
                    // parameters, including the private part, can be exported on the next lines.
                    X509Certificate2 cert = new X509Certificate2(@"\\fileserver.example\compartilhamento\usuario\Meus Dados\SAT\welnozo.pfx", "SENHA_CERTIFICADO", X509KeyStorageFlags.Exportable);
                    // The cast fails with an InvalidCastException if the certificate's key is not
                    // held by an RSACryptoServiceProvider; the outer catch then reports it.
                    RSACryptoServiceProvider oldKey = (RSACryptoServiceProvider)cert.PrivateKey;
                    RSACryptoServiceProvider newKey = new RSACryptoServiceProvider();
                    // ExportParameters(true) includes the private key, which the new provider
                    // needs in order to sign.
                    newKey.ImportParameters(oldKey.ExportParameters(true));
                    // The signed content is a fixed 14-character prefix followed by the CNPJ from
                    // the application settings, encoded as UTF-8.
                    byte[] hashdone = System.Text.Encoding.UTF8.GetBytes("00000000000000" + Properties.Settings.Default.SettingCnpj);
                    // SignData with "SHA256" hashes the bytes with SHA-256 and signs the hash with
                    // the RSA private key, giving a signature as long as the key modulus.
                    var chave = newKey.SignData(hashdone, "SHA256");

                    // The Base64 form goes back into the text box so it is saved as the tenth
                    // field below and skipped on the next save.
                    txtAssinatura.Text = Convert.ToBase64String(chave);
                }

                List<string> listDados = new List<string>();

                listDados.Add(txtCodAtivacaoSAT.Text.Trim());
                listDados.Add(txtCaixaSAT.Text.Trim());
                listDados.Add(txtVersaoSAT.Text.Trim());
                listDados.Add(txtSerieSat.Text.Trim());
                listDados.Add(txtAliquotaSS.Text.Trim());
                listDados.Add(txtDadosAdicionaisCupom.Text.Trim());
                // Only the leading code of the combo text is stored: two characters here, one for
                // the incentive and four for the printer type. A combo with shorter text makes
                // Substring throw, which aborts the save.
                listDados.Add(cbNaturezaOperacao.Text.Trim().Substring(0, 2));
                listDados.Add(cbIncentivoFiscal.Text.Trim().Substring(0, 1));
                // Stored as "True" or "False".
                listDados.Add(ckImpressaoDireta.Checked.ToString());
                listDados.Add(txtAssinatura.Text.Trim());

                // The match is on the model text as cut by CarregaEquipamentosSAT, i.e. the part
                // before the first '|' of the description.
                DataRow[] rowsequip = dtEquipSAT.Select("modelo = '" + cbModeloSAT.Text + "'");

                // When no model row matches, equipment number "1" is stored and no library
                // download is attempted further down.
                if (rowsequip.Length > 0)
                    listDados.Add(rowsequip[0]["numero"].ToString());
                else 
                    listDados.Add("1");

                listDados.Add(txtSerieEquip.Text.Trim());
                listDados.Add(txtEmailContador.Text.Trim());
                
                // The selected e-mail entry is stored only when the list has items; otherwise an
                // empty field keeps the position count at 17.
                if (cbEmails.Items.Count > 0)
                    listDados.Add(cbEmails.Text);
                else
                    listDados.Add("");
                
                listDados.Add(cbTipoImpressoraSAT.Text.Substring(0, 4));
                listDados.Add(cbPortaImpressora.Text);
                listDados.Add(cbImpressoras.Text);

                // Single quotes inside the values are doubled so the joined string stays one SQL
                // literal. Only the row with item 69 for the current company is updated, and a
                // result greater than zero is treated as success.
                long retorno = ConsultaSQL.RetornaUpdate(
                    "UPDATE empresa_parametro " +
                    "SET campo_string = '" + String.Join("|", listDados.ToArray()).Replace("'", "''") + "' " +
                    "WHERE item = 69 AND empresa_id = " + Empresa
                );

                if (retorno > 0)
                    MessageBox.Show("Configurações do SAT salvas com sucesso! Caso já tenha gerado o cupom pelo WelnozoWeb, ele deverá ser estornado e gerado novamente.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("Não foi possível salvar as configurações do SAT!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);


                // The library download runs even when the UPDATE reported no rows. It uses the
                // model's number and its dllFTP address, and forcar_download is false, so only
                // missing files are fetched.
                if (rowsequip.Length > 0)
                {
                    // The row is looked up again by number to read its dllFTP column.
                    DataRow[] row = dtEquipSAT.Select("numero = '" + rowsequip[0]["numero"].ToString() + "'");
                    VerificaDownloadDLLSAT(rowsequip[0]["numero"].ToString(), row[0]["dllFTP"].ToString(), false);
                }

                // The printer libraries are chosen by the same four-character type code that was
                // stored in the settings string.
                VerificaDownloadDLLImpressora(cbTipoImpressoraSAT.Text.Substring(0, 4));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The printer list starts with an empty entry, so "no printer" can be selected, followed
        /// by every printer installed on the machine.
        /// </summary>
        private void Me_01_00_Shown(object sender, EventArgs e)
        {
            cbImpressoras.Items.Add("");
            // Loop through printers
            foreach (String printer in PrinterSettings.InstalledPrinters)
            {
                cbImpressoras.Items.Add(printer);

            }

            cbPortaImpressora.Text = "USB";

            CarregaEquipamentosSAT();

            txtCNPJ.Text = Properties.Settings.Default.SettingCnpj;

            AtualizarSistema();
        }

        /// <summary>
        /// The equipment table is loaded only while it is empty, so later calls keep the rows and
        /// combo items already built. Each description holds "model|address": the first part
        /// becomes the visible model and the second fills dllFTP. A description without '|' makes
        /// linha[1] throw.
        /// </summary>
        public void CarregaEquipamentosSAT()
        {
            if (dtEquipSAT.Rows.Count == 0)
            {
                cbModeloSAT.Items.Clear();
                dtEquipSAT.Rows.Clear();
                // MissingSchemaAction.Add lets the first merge create the numero, modelo and
                // dllFTP columns in the empty table. The query returns dllFTP as an empty
                // placeholder that the loop overwrites.
                dtEquipSAT.Merge(
                    ConsultaSQL.RetornaDataSet("SELECT CAST(numero as text) as numero, descricao as modelo, '' AS dllFTP FROM mensagens WHERE tipo = '21' AND empresa_id = 1 ORDER BY modelo"
                ).Tables[0], true, MissingSchemaAction.Add);
                
                for (int i = 0; i < dtEquipSAT.Rows.Count; i++)
                {
                    string[] linha = dtEquipSAT.Rows[i]["modelo"].ToString().Split('|');
                    dtEquipSAT.Rows[i]["modelo"] = linha[0];
                    dtEquipSAT.Rows[i]["dllFTP"] = linha[1];
                    cbModeloSAT.Items.Add(linha[0]);
                }
            }
        }

        /// <summary>
        /// Each tick is skipped while em_processo is set. Otherwise it switches the filter to
        /// coupons awaiting transmission, refreshes the grid through the radio handler, and
        /// transmits only when that refresh produced rows.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!em_processo)
            {
                rbTransmitir.Checked = true;
                rbSituacao_CheckedChanged(rbTransmitir, new EventArgs());

                if (grid_monitoracao.Rows.Count > 0)
                {
                    btnTransmitir_Click(new object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// When the dialog is cancelled, FileName is empty and nothing changes. The chosen image is
        /// shrunk to 80x80 and saved as &lt;Empresa&gt;.jpg in the application folder. The picture
        /// box then shows a copy read back from that saved file.
        /// </summary>
        private void btnInserirImagem_Click(object sender, EventArgs e)
        {
            OpenFileDialog pesquisar = new OpenFileDialog();
            pesquisar.ShowDialog();

            if (!string.IsNullOrEmpty(pesquisar.FileName.Trim()))
            {
                //carregar a imagem
                Bitmap image = ajustar_imagem(pesquisar.FileName.Trim());

                image.Save(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Empresa + ".jpg"));

                //abrir o arquivo que foi salvo
                using (FileStream fs = new FileStream(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Empresa + ".jpg"), FileMode.Open))
                {
                    //carregar o arquivo como imagem
                    pictureBox_imagem.Image = ajustar_imagem(fs);
                }
            }
        }

        /// <summary>
        /// Copying into a new 80x80 bitmap and disposing the source means the returned image no
        /// longer depends on the stream, which the caller closes right after. The size is fixed, so
        /// a 160x80 picture is stretched to a square.
        /// </summary>
        private Bitmap ajustar_imagem(FileStream arquivo)
        {
            using (Bitmap bmp = new Bitmap(arquivo))
                return new Bitmap(bmp, 80, 80);
        }

        /// <summary>
        /// Same resizing as the stream overload; the source file is released once the temporary
        /// bitmap is disposed.
        /// </summary>
        private Bitmap ajustar_imagem(string arquivo)
        {
            using (Bitmap bmp = new Bitmap(arquivo))
                return new Bitmap(bmp, 80, 80);
        }

        /// <summary>
        /// File.Delete does not throw when &lt;Empresa&gt;.jpg is already absent.
        /// </summary>
        private void btnExcluirImagem_Click(object sender, EventArgs e)
        {
            pictureBox_imagem.Image = null;
            File.Delete(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Empresa + ".jpg"));
        }

        private void ckImpressaoDireta_CheckedChanged(object sender, EventArgs e)
        {
            ((CheckBox)sender).ForeColor = ((CheckBox)sender).Checked ? Color.Maroon  : Color.RoyalBlue;
        }

        /// <summary>
        /// Minimising while automatic monitoring is ticked hides the form and leaves only the tray
        /// icon. Returning to Normal reruns the search so the grid shows the current coupons, but
        /// only when the search button is enabled.
        /// </summary>
        private void Me_01_00_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                if (ckTimer.Checked)
                {
                    notifyIcon1.Visible = true;
                    notifyIcon1.ShowBalloonTip(500);
                    notifyIcon1.BalloonTipText = "O Sistema continuará funcionando e verificando os cupons a sendo emitidos.";
                    this.Hide();
                }
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                //Buscando cupons para serem transmitidos
                if (btnPesquisar.Enabled)
                    btnPesquisar_Click(new object(), new EventArgs());
            }
        }
        
        /// <summary>
        /// The monitoring box is cleared before the form closes.
        /// </summary>
        private void fecharMonitoraçãoSATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ckTimer.Checked = false;
            
            ckTimer_Click(new object(), new EventArgs());

            this.Close();
        }

        private void pararCronômetroEVoltarAoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RetornaTelaPrincipal();
        }
        
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RetornaTelaPrincipal();

            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// ckTimer_Click only acts while the box is still checked, which is why it runs before
        /// ckTimer.Checked is cleared. In that state a running timer is stopped and the fields are
        /// unlocked. Setting Normal and calling the resize handler then refreshes the grid.
        /// </summary>
        public void RetornaTelaPrincipal()
        {
            this.Show();
            ckTimer_Click(new object(), new EventArgs());

            this.WindowState = FormWindowState.Normal;
            Me_01_00_Resize(new object(), new EventArgs());
            ckTimer.Checked = false;
        }
        
        /// <summary>
        /// Hiding the tray icon keeps it from lingering after the form closes; any error doing so
        /// is ignored.
        /// </summary>
        private void Me_01_00_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                notifyIcon1.Visible = false;
            }
            catch { }
        }

        /// <summary>
        /// While the box is checked, this works as a toggle: a stopped timer is started with the
        /// fields locked, and a running one is stopped with the fields unlocked. With the box
        /// unchecked it does nothing.
        /// </summary>
        private void ckTimer_Click(object sender, EventArgs e)
        {
            if (ckTimer.Checked)
            {
                if (!timer1.Enabled)
                {
                    rbTransmitir.Checked = true;
                    rbSituacao_CheckedChanged(rbTransmitir, new EventArgs());
                    timer1.Enabled = true;
                    timer1.Start();
                    LiberaBloqueiaCampos(false);
                    // Minimising raises the resize handler, which, with the box checked, moves the
                    // form to the tray.
                    WindowState = FormWindowState.Minimized;
                }
                else
                {
                    timer1.Enabled = false;
                    timer1.Stop();
                    LiberaBloqueiaCampos(true);
                }
            }
        }

        /// <summary>
        /// Serve para varrer a pasta das DLLS do sistema para verificar se o download precisara ser feito
        /// </summary>
        public void VerificaDownloadDLLSAT(string modelo, string uri, bool forcar_download)
        {
            // Paths starting with "cfe\" are relative to the process's current directory. The main
            // library of each model comes from uri, the model's dllFTP address. Companion files
            // come from fixed paths under the server address. Numbers with no case, such as "12",
            // download nothing.
            try
            {
                string arquivoSistema = "";

                switch (modelo)
                {
                    case "1":
                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\RB-1000 FI\BemaSAT32.dll";

                        // With forcar_download the local file is deleted first, so the existence
                        // check below fetches it again.
                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);

                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\RB-1000 FI\bemasat.xml";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(Path.Combine(utilitarios.endereco_servidor, "SAT/DLL/BEMATECH/RB-1000%20FI/bemasat.xml.ZIP"), arquivoSistema);
                        break;
                    case "2":
                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\RB-1000 FI\BemaSAT64.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "3":
                        arquivoSistema = @"cfe\SAT\DLL\ELGIN\SAT Linker\dllsat.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);

                        // zlib.dll goes to the application folder rather than the model folder and
                        // is never force-deleted, so it is only fetched when missing.
                        arquivoSistema = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zlib.dll");
                        uri = Path.Combine(utilitarios.endereco_servidor, "SAT/DLL/ELGIN/SAT%20Linker/zlib.dll.ZIP");

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "4":
                        arquivoSistema = @"cfe\SAT\DLL\SWEDA\SS-1000\SATDLL_1_0_6_32_bits.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "5":
                        arquivoSistema = @"cfe\SAT\DLL\SWEDA\SS-1000\SATDLL_1_0_6_32_bits.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "6":
                        arquivoSistema = @"cfe\SAT\DLL\TANCA\TS-1000\SAT.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "7":
                        arquivoSistema = @"cfe\SAT\DLL\DIMEP\DSAT\dllsat32bits.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "8":
                        arquivoSistema = @"cfe\SAT\DLL\DIMEP\DSAT\dllsat64bits.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "9":
                        List<string> listaArquivosSAT = new List<string>();

                        listaArquivosSAT.Add(@"cfe\SAT\DLL\ELGIN\SATLinker2\dllsat.dll");
                        listaArquivosSAT.Add(@"cfe\SAT\DLL\ELGIN\SATLinker2\libgcc_s_dw2-1.dll");
                        listaArquivosSAT.Add(@"cfe\SAT\DLL\ELGIN\SATLinker2\libstdc++-6.dll");
                        listaArquivosSAT.Add(@"cfe\SAT\DLL\ELGIN\SATLinker2\libwinpthread-1.dll");
                        listaArquivosSAT.Add(@"cfe\SAT\DLL\ELGIN\SATLinker2\Qt5Core.dll");
                        listaArquivosSAT.Add(@"cfe\SAT\DLL\ELGIN\SATLinker2\Qt5SerialPort.dll");

                        foreach (string arq in listaArquivosSAT)
                        {
                            if (forcar_download && File.Exists(arq))
                                File.Delete(arq);

                            // Each companion library's address is built from the model address:
                            // everything up to and including the last '/', then the file's own
                            // name, then ".ZIP". For example, "a/b/x.ZIP" becomes
                            // "a/b/Qt5Core.dll.ZIP".
                            VerificaDllSATExiste(uri.Substring(0, uri.LastIndexOf('/') + 1) + Path.GetFileName(arq) + ".ZIP", arq);
                        }

                        break;
                    case "10":
                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\RB-2000\BemaSAT32.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "11":
                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\RB-2000\BemaSAT64.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);

                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\RB-2000\bemasat.xml";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(Path.Combine(utilitarios.endereco_servidor, "SAT/DLL/BEMATECH/RB-1000%20FI/bemasat.xml.ZIP"), arquivoSistema);
                        break;
                    case "13":
                        arquivoSistema = @"cfe\SAT\DLL\ELGIN\Smart\dllsat.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);

                        arquivoSistema = @"cfe\SAT\DLL\ELGIN\Smart\dllsat.lib";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(Path.Combine(utilitarios.endereco_servidor, "SAT/DLL/ELGIN/Smart/dllsat.lib.ZIP"), arquivoSistema);

                        break;
                    case "14":
                        arquivoSistema = @"cfe\SAT\DLL\Nitere\NSAT4200\dllsat.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);

                        arquivoSistema = @"cfe\SAT\DLL\Nitere\NSAT4200\dllsat.lib";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(Path.Combine(utilitarios.endereco_servidor, "SAT/DLL/ELGIN/Smart/dllsat.lib.ZIP"), arquivoSistema);

                        break;
                    case "15":
                        arquivoSistema = @"cfe\SAT\DLL\EPSON\A10\GERSAT_x32.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "16":
                        arquivoSistema = @"cfe\SAT\DLL\EPSON\A10\GERSAT_x64.dll";

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                    case "17":
                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\GO\BemaSAT32.dll"; //arquivo SAT Bematech

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);

                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\GO\bemasat.xml";
                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(Path.Combine(utilitarios.endereco_servidor, "SAT/DLL/BEMATECH/GO/bemasat.xml.ZIP"), arquivoSistema);
                        break;
                    case "18":
                        arquivoSistema = @"cfe\SAT\DLL\BEMATECH\GO\BemaSAT64.dll"; //arquivo SAT Bematech

                        if (forcar_download && File.Exists(arquivoSistema))
                            File.Delete(arquivoSistema);

                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The folder is created first, so the download has a place to write. The download goes to
        /// the target path plus ".zip" with method 0. For example, "...\dllsat.dll" is fetched as
        /// "...\dllsat.dll.zip", and Download expands it back to "...\dllsat.dll". An existing file
        /// is never replaced here.
        /// </summary>
        public void VerificaDllSATExiste(string uri, string arquivoSistema)
        {
            string diretorio = Path.GetDirectoryName(arquivoSistema);

            if (!Directory.Exists(diretorio))
                Directory.CreateDirectory(diretorio);

            if (!File.Exists(arquivoSistema))
                Download(uri, arquivoSistema + ".zip", 0);
        }

        /// <summary>
        /// Only type "0002" has libraries to fetch; both go to the application folder. Any error is
        /// swallowed silently, unlike the SAT library check.
        /// </summary>
        public void VerificaDownloadDLLImpressora(string modelo)
        {
            try
            {
                string arquivoSistema = "";
                string uri = "";
                switch (modelo)
                {
                    case "0002":
                        arquivoSistema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mp2032.dll");
                        uri = Path.Combine(endereco_servidor, "SAT/impressoras/bematechMP4200/mp2032.dll.ZIP");
                        VerificaDllSATExiste(uri, arquivoSistema);

                        arquivoSistema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SiUSBXp.dll");
                        uri = Path.Combine(endereco_servidor, "SAT/impressoras/bematechMP4200/SiUSBXp.dll.ZIP");
                        VerificaDllSATExiste(uri, arquivoSistema);
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Proxy is set to null, so the request goes out without a proxy. Method 0 treats the file
        /// as a single gzip stream and writes it beside the archive without its last extension.
        /// Method 1 treats it as a zip and extracts every entry into a relative "atualizacao"
        /// folder, overwriting existing files. The downloaded archive is deleted afterwards.
        /// </summary>
        public void Download(string path, string arquivo, int metodoDescompacta)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    Uri uri = new Uri(path);
                    client.Proxy = null;
                    client.DownloadFile(uri, arquivo);
                }

                if (metodoDescompacta == 0)
                {
                    using (FileStream file = File.OpenRead(arquivo))
                    {
                        // The first pass only counts the decompressed bytes to size the buffer.
                        // leaveOpen is true so closing it keeps the file stream usable for
                        // rewinding.
                        GZipStream gz = new GZipStream(file, CompressionMode.Decompress, true);

                        byte[] buffer = new byte[readAllBytesFromStream(gz)];
                        gz.Close();
                        file.Position = 0;

                        GZipStream gz2 = new GZipStream(file, CompressionMode.Decompress, false);

                        int lidos = 0;
                        int lidosAgora;
                        // Read can return fewer bytes than requested, so the loop continues until
                        // the buffer is full or the stream ends.
                        while (lidos < buffer.Length && (lidosAgora = gz2.Read(buffer, lidos, buffer.Length - lidos)) > 0)
                            lidos += lidosAgora;

                        // GetFileNameWithoutExtension drops only the last extension, so
                        // "mp2032.dll.zip" becomes "mp2032.dll".
                        FileStream stream = System.IO.File.Create(Path.Combine(Path.GetDirectoryName(arquivo),
                            Path.GetFileNameWithoutExtension(arquivo)),
                            buffer.Length);
                        stream.Write(buffer, 0, buffer.Length);

                        stream.Close();
                        gz2.Close();
                    }
                }
                else if (metodoDescompacta == 1)
                {
                    try
                    {
                        using (ZipFile zip = Ionic.Zip.ZipFile.Read(arquivo))
                        {
                            // here, we extract every entry, but we could extract conditionally
                            // based on entry name,size,date,checkbox status, etc.  
                            zip.ExtractAll("atualizacao", ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A zip extraction failure is reported here, and the archive is still
                        // deleted below.
                        MessageBox.Show("Problemas ao baixar arquivo!" + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // This is reached only when no exception escaped, so a failed download or
                // expansion leaves any partial ".zip" in place.
                File.Delete(arquivo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// This reads the stream to its end in 2048-byte chunks and returns only the count. The
        /// stream is consumed, which is why Download opens a second decompressor to get the data.
        /// </summary>
        private static int readAllBytesFromStream(Stream stream)
        {
            int BUFFER_SIZE = 2048;
            byte[] buffer = new byte[BUFFER_SIZE];
            int total = 0;

            int read;
            while ((read = stream.Read(buffer, 0, BUFFER_SIZE)) > 0)
            {
                total += read;
            }

            return total;
        }

        #endregion

        /// <summary>
        /// Coupons are selected when their status is 21 and their XML contains a CFe element. The
        /// range runs from the start date to 23:59:59 of the end date, so the end day is included.
        /// Each XML is written to cfe\enviados\&lt;range&gt;, that folder is zipped into
        /// cfe\integrados\&lt;range&gt;.zip and sent to the accountant, and the loose XMLs are
        /// removed. Answering No only restores the cursor.
        /// </summary>
        private void tbrContador_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja enviar os XMLs de cupom do período entre " + dtInicio.Value.Date.ToString("dd/MM/yyyy") + " e " + dtFim.Value.Date.ToString("dd/MM/yyyy") + "?", "Atenção!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                DataTable dtRetorno = ConsultaSQL.RetornaDataSet(
                    "SELECT " +
                    "ae.record_id, ae.nota, ae.nota AS pedido, ae.data_emissao as emissao, ae.xml, ae.situacao," +
                    "ae.xml_cancelado,ae.total, d.nome as cliente, ae.mensagem AS motivo_erro_retorno_nfe, ae.xml, ae.xml_cancelado , " +
                    "CASE WHEN ae.situacao = 20 then 'A ENVIAR' WHEN ae.situacao = 21 THEN 'ENVIADO' WHEN ae.situacao = 22 THEN 'CANCELADO' WHEN ae.situacao = 23 THEN 'COM ERRO' END AS situacao_string  " +
                    "FROM atividade_economica ae, diversos d " +
                    "WHERE d.record_id = ae.cliente_id " +
                    "AND ae.empresa_id = " + Empresa + " " +
                    "AND data_emissao between '" + dtInicio.Value.Date.ToString() + "' AND '" + dtFim.Value.Date.AddDays(1).AddSeconds(-1).ToString() + "' " +
                    "AND ae.situacao = 21 " +
                    "AND ae.xml like '%<CFe>%' " +
                    "ORDER BY pedido DESC").Tables[0];

                if (dtRetorno.Rows.Count > 0)
                {
                    // The range name has the form "dd-MM-yyyy a dd-MM-yyyy". It names both folders
                    // and the zip.
                    string pasta = dtInicio.Value.Date.ToString("dd-MM-yyyy") + " a " + dtFim.Value.Date.ToString("dd-MM-yyyy");
                    
                    string caminho = "cfe\\enviados\\" + pasta;
                    string integrados = @"cfe\integrados\" + pasta;
                    string nome_arquivo = "";

                    if (!Directory.Exists(caminho))
                        Directory.CreateDirectory(caminho);

                    if (!Directory.Exists(integrados))
                        Directory.CreateDirectory(integrados);

                    for (int i = 0; i < dtRetorno.Rows.Count; i++)
                    {
                        string xml_atual = dtRetorno.Rows[i]["xml"].ToString();

                        DataSet ds = new DataSet();
                        // With XmlResolver null, no external resources are fetched while the
                        // coupon XML is read.
                        XmlTextReader txtReaderXML = new XmlTextReader(new StringReader(xml_atual));
                        txtReaderXML.XmlResolver = null;
                        ds.ReadXml(txtReaderXML);
                        // ReadXml turns each element into a table, so the id of the first infCFe
                        // row names the file. Two coupons with the same id write the same file,
                        // and the later one wins.
                        nome_arquivo = ds.Tables["infCFe"].Rows[0]["id"].ToString();

                        StreamWriter txtSalvo = File.CreateText(System.IO.Path.Combine(caminho, nome_arquivo + ".xml"));

                        txtSalvo.Write(xml_atual);
                        txtSalvo.Close();
                        txtSalvo.Dispose();
                    }

                    if (File.Exists(System.IO.Path.Combine(caminho, pasta) + ".zip"))
                        File.Delete(System.IO.Path.Combine(caminho, pasta) + ".zip");

                    var di = new DirectoryInfo(caminho);

                    bool arquivo_criado = false;

                    // The folder is zipped once, on the first file found directly in it, and the
                    // loop then breaks. If zipping fails, the next file triggers another attempt.
                    // With no files, arquivo_criado stays false.
                    foreach (var fi in di.GetFiles("*.*", SearchOption.AllDirectories))
                    {
                        if (fi.Directory.Name == Path.GetFileName(caminho))
                        {
                            try
                            {
                                using (ZipFile zip = new ZipFile())
                                {
                                    // add the file to the Zip archive's root directory
                                    zip.AddDirectory(di.ToString());

                                    // specify the filename for the zip archive
                                    zip.Save(System.IO.Path.Combine(integrados, pasta + ".zip"));
                                }
                                arquivo_criado = true;
                            }
                            catch (Exception ex2)
                            {
                                MessageBox.Show("Problemas ao compactar arquivos: \n\n" + ex2);
                                arquivo_criado = false;
                                continue;
                            }

                            break;
                        }
                    }

                    if (arquivo_criado)
                    {
                        //Enviar o Email

                        try
                        {

                            // An empty or malformed accountant address makes MailAddress throw,
                            // which the catch below reports without sending.
                            MailAddress msgDe = new MailAddress(EMailConfig.Email);// E-Mail do Rementente
                            MailAddress msgPara = new MailAddress(this.txtEmailContador.Text);// E-Mail do Destinatario

                            using (MailMessage msg = new MailMessage(msgDe, msgPara))
                            {
                                msg.Subject = "Arquivos digitais (XML) referente aos cupons fiscais eletrônicos (SAT) da Empresa  " + this.lblCNPJ.Text +"-" + this.lblNomeEmpresa.Text;
                                msg.Body = "Prezado, \n\n" +
                                   " Segue em anexo os arquivos digitais (XML) referente aos cupons fiscais eletrônicos (SAT) emitidos entre o período " + dtInicio.Value.Date.ToString("dd/MM/yyyy") + " a " + dtFim.Value.Date.ToString("dd/MM/yyyy") + "." +
                                    "\n\nAtenciosamente,\n\n" + lblNomeEmpresa.Text;

                                //Endereco para anexo de arquivos, aproveitando a criacao do objeto de mensagem
                                msg.Attachments.Add(new Attachment(System.IO.Path.Combine(integrados, pasta + ".zip")));

                                //aciona o objeto de envio de e-mail
                                SmtpClient smtp = new SmtpClient(EMailConfig.Smtp); // Smtp

                                //envia o seu login e senha do e-mail, caso exija ou caso queira            
                                smtp.EnableSsl = EMailConfig.Ssl;
                                // A port of zero leaves the SmtpClient's default port in place.
                                if (EMailConfig.Porta != 0)
                                    smtp.Port = EMailConfig.Porta;
                                smtp.Credentials = new NetworkCredential(EMailConfig.Email, EMailConfig.Senha); // Login, Senha

                                // Envia a mensagem de email
                                smtp.Send(msg);

                                smtp.Dispose();
                            }

                            MessageBox.Show("E-mail dos arquivos XML enviado com sucesso!", "Sucesso!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Problemas ao tentar enviar E-mail !!!\n\n" + ex.Message, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Problemas ao compactar arquivo!", "Atençao!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    try
                    {
                        // Only the folder of loose XMLs is removed; the zip in the integrados
                        // folder is kept. Errors are ignored.
                        Directory.Delete(di.ToString(), true);
                    }
                    catch { }
                }
                else
                {
                    MessageBox.Show("Cupons não encontrados no período selecionado!", "Atençao!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The cursor is restored on every path through the method, including when the question
            // is answered No.
            this.Cursor = Cursors.Arrow;
        }


    }
}
