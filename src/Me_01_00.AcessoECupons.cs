/*
 * This partial form gates the program behind an ID typed into txtCNPJ, then sends, records, prints
 * and cancels SAT fiscal receipts for the company found for that ID. btnAcessar_Click checks the
 * ID against a pipe-separated list in user settings and loads the company row. It stores the CNPJ
 * and record id in settings, sets Empresa and fills the configuration tab from parameter item 69.
 * btnTransmitir_Click collects the checked rows of the "monitoracao" grid table and passes their
 * order numbers to EnviarCupom, which talks to the device through ComunicacaoSAT and writes each
 * result to disk and the database. Every query here filters by Empresa, so access must succeed
 * before transmitting or cancelling.
 */
using Meus_Controles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MonitoracaoSAT
{
    public partial class Me_01_00 : Meus_Controles.Form_pai2
    {

        /// <summary>
        /// Opens the current user's personal ("MY") store and shows the Windows picker in
        /// single-selection mode. On a pick it sets oCertificado and returns true. If nothing is
        /// picked it shows a warning, returns false and leaves oCertificado as it was.
        /// </summary>
        public bool SelecionarCertificado()
        {
            bool ret;
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);

            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificados = store.Certificates;

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificadosValidos = certificados.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByTimeValid, DateTime.Now, false);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificadosAssinatura = certificados.Find(
                            System.Security.Cryptography.X509Certificates.X509FindType.FindByKeyUsage,
                            System.Security.Cryptography.X509Certificates.X509KeyUsageFlags.DigitalSignature, false);
            // The picker lists certificadosAssinatura, which is the whole store filtered by the
            // DigitalSignature key usage flag.
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificadosEscolhidos = System.Security.Cryptography.X509Certificates.X509Certificate2UI.SelectFromCollection(certificadosAssinatura, "Certificado(s) Digital(is) disponível(is)", "Selecione o certificado digital para uso no aplicativo", System.Security.Cryptography.X509Certificates.X509SelectionFlag.SingleSelection);

            if (certificadosEscolhidos.Count == 0)
            {
                String sMensagem = "Nenhum certificado digital foi selecionado ou o certificado selecionado está com problemas.";
                MessageBox.Show(sMensagem, "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ret = false;
            }
            else
            {
                oCertificado = certificadosEscolhidos[0];
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Searches the personal store by subject distinguished name and returns
        /// GetExpirationDateString of the first match, or null when none matches. A match also
        /// replaces oCertificado, so calling this changes which certificate the rest of the form
        /// sees.
        /// </summary>
        public string retorna_data_validade_certificado(string certificado_SubjectName)
        {
            string validade = null;
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);

            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificados = store.Certificates;

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificadosEncontrados = certificados.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, certificado_SubjectName, false);

            if (certificadosEncontrados.Count == 0)
            {
                //Não existe certificado cadastrado
            }
            else
            {
                oCertificado = certificadosEncontrados[0];
                validade = oCertificado.GetExpirationDateString();
            }

            return validade;
        }

        private void picTimer_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides the restricted-access panel without checking the password.
        /// </summary>
        private void lblFechaAcessoRestr_Click(object sender, EventArgs e)
        {
            gpAcessoRestrito.Visible = false;
        }

        /// <summary>
        /// The trimmed password box is compared with a fixed literal. Only a match hides the panel
        /// and offers to open Mo_01_00 as a modal dialog; any other text shows an error and leaves
        /// the panel open.
        /// </summary>
        private void btn_liberar_sistema_Click(object sender, EventArgs e)
        {
            if (txt_senha_alterar_sistema.Text.Trim().CompareTo("SENHA_PLACEHOLDER") == 0)
            {
                gpAcessoRestrito.Visible = false;

                if (MessageBox.Show("Deseja autorizar CNPJ/CPF ?", "Atenção !!!",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Mo_01_00 mo_01_00 = new Mo_01_00();
                    mo_01_00.ShowDialog();
                }

            }
            else
                MessageBox.Show("Senha Inválida !!!", "Erro !!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// Enter in the ID box runs the same access routine as the button. The key event args are
        /// passed on as plain EventArgs.
        /// </summary>
        private void txtCNPJ_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnAcessar_Click(sender, e);
            }
        }

        private void btn_acessar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables or disables the toolbar, the group box and the transmit button together. Every
        /// failed access passes false, and only a fully loaded company passes true.
        /// </summary>
        private void LiberaBloqueiaCampos(bool liberar)
        {
            toolStrip_monitoracao.Enabled = liberar;
            groupBoxCustom1.Enabled = liberar;
            btnTransmitir.Enabled = liberar;
        }

        /// <summary>
        /// The logo opens the restricted-access panel with an empty password box that already has
        /// focus.
        /// </summary>
        private void pictureBox_logo_welnozo_Click(object sender, EventArgs e)
        {
            gpAcessoRestrito.Visible = true;
            txt_senha_alterar_sistema.Text = "";
            txt_senha_alterar_sistema.Focus();
        }

        /// <summary>
        /// Runs access in stages: reject an empty ID, check the allowlist, load the company, save
        /// settings, fill the header, unlock the screen, load parameters and then check DLLs. Each
        /// failure stage locks the fields and stops before the next stage, so the SAT configuration
        /// is only read for a company that was found.
        /// </summary>
        private void btnAcessar_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtCNPJ.Text.Trim()))
            {
                MessageBox.Show("ID não pode ser nulo !!!", "Erro !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ckTimer.Visible = false;
                return;                
            }
            else
            {
                bool bAutorizado = false;

                ckTimer.Visible = true;

                // This one literal ID is authorized without consulting the saved list.
                if (txtCNPJ.Text.Trim() != "11222333000181")
                {
                    //Verifica se ID (Nome do computador) esta bloqueado
                    string sMayCPFAUtorizado = MonitoracaoSAT.Properties.Settings.Default.cnpj_cpf_autorizado;

                    // The saved list is split on '|' and blank pieces are skipped. For example,
                    // "|123|456|" yields "", "123", "456", "", and only 123 and 456 can match.
                    var maycpfCNPJ = sMayCPFAUtorizado.Split('|');

                    foreach (var iChj in maycpfCNPJ)
                    {
                        if (!String.IsNullOrEmpty(iChj))
                        {
                            // The match is exact and case-sensitive against the trimmed text. The
                            // loop does not stop after a match, which only costs extra iterations.
                            if (iChj == txtCNPJ.Text.Trim())
                                bAutorizado = true;
                        }
                    }
                }
                else
                    bAutorizado = true;

                //Id/Compuatdor não autorizado                
                if (!bAutorizado)
                {
                    LiberaBloqueiaCampos(false);

                    MessageBox.Show("ID não autorizado !!!\n\nEntre em contato com a Welnozo !!!",
                                   "Erro !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (bAutorizado)
                {
                    //Recupero a empresa a partir do ID/CNPJ informado

                    StrSQL = "SELECT d.record_id, d.nome, d.cgc_cic, ep.campo_valor, de.estado "
                           + "FROM diversos d, empresa_parametro ep, diversos_enderecos de "
                           + "WHERE d.cgc_cic = '" + txtCNPJ.Text.Trim('_').Replace("'", "''") + "' "
                           + "AND d.record_id = ep.empresa_id "
                           + "AND ep.item = 47 "
                           + "AND de.empresa_id = d.record_id "
                           + "AND de.tipo_endereco = 1 ";


                    // The query joins the company, its parameter item 47 and its type-1 address.
                    // Zero rows therefore also occur for a known ID that lacks either of those,
                    // not only for an unknown ID. Underscores are trimmed from both ends of the ID
                    // and single quotes are doubled before it goes into the SQL text.
                    TableDadosEmpresa = ConsultaSQL.RetornaDataSet(StrSQL).Tables[0];

                    //Empresa n/a
                    if (TableDadosEmpresa.Rows.Count == 0)
                    {

                            LiberaBloqueiaCampos(false);

                            MessageBox.Show("Empresa não localizada !!!", "Erro !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {

                        // Loads the nota and xml of this company's rows in situacao 21, the state
                        // EnviarCupom writes after a successful send.
                        StrSQL = @"SELECT ae.nota, ae.xml
                                     FROM diversos d,
                                          atividade_economica ae
                                     WHERE d.cgc_cic = '" + txtCNPJ.Text.Trim('_').Replace("'", "''") + @"' AND
                                           d.record_id = ae.empresa_id AND
                                           ae.situacao = 21";
                        monitoracao = ConsultaSQL.RetornaDataSet(StrSQL).Tables[0];

                        // The CNPJ and record id are saved to user settings, and Empresa is read
                        // back from the saved setting. Empresa therefore equals the company's
                        // record_id for the rest of the session.
                        MonitoracaoSAT.Properties.Settings.Default["SettingCnpj"] = TableDadosEmpresa.Rows[0]["cgc_cic"].ToString().Trim();
                        MonitoracaoSAT.Properties.Settings.Default["SettingEmpresa"] = Convert.ToInt32(TableDadosEmpresa.Rows[0]["record_id"]);
                        MonitoracaoSAT.Properties.Settings.Default.Save();
                        Empresa = Convert.ToInt32(MonitoracaoSAT.Properties.Settings.Default["SettingEmpresa"]);

                        // The clone lets the FileStream close without invalidating the displayed
                        // image.
                        if (System.IO.File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Empresa.ToString() + ".jpg")))
                        {
                            // The logo file is named after the company id in the program folder;
                            // for company 15 it is "15.jpg". Without the file, the previous image
                            // stays.
                            using (var fs = new System.IO.FileStream(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Empresa.ToString() + ".jpg"), System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                var source = new System.Drawing.Bitmap(fs);
                                pictureBox_imagem.Image = (System.Drawing.Bitmap)source.Clone();
                            }
                        }

                        lblNomeEmpresa.Text = TableDadosEmpresa.Rows[0]["nome"].ToString().Trim();
                        // The CNPJ label shows the stored value run through the CPF/CNPJ mask
                        // helper.
                        lblCNPJ.Text = "CNPJ: " + MonitoracaoSAT.classes.utilitarios.RetornaMascaraCPFCNPJ(TableDadosEmpresa.Rows[0]["cgc_cic"].ToString().Trim());

                        LiberaBloqueiaCampos(true);

                        rbTransmitir.Checked = true;

                        // After a successful access, the ID can no longer be changed or
                        // re-submitted during this session.
                        btnAcessar.Enabled = false;
                        txtCNPJ.Enabled = false;


                        // The configuration tab is added back only if it was removed, so repeated
                        // calls do not duplicate it.
                        if (!tabControl1.Contains(tabConfig))
                            tabControl1.Controls.Add(tabConfig);

                        // Fetches only parameter items 1 (e-mail accounts, read by CarregaEmail)
                        // and 69 (SAT settings) for this company.
                        dtParametros = ConsultaSQL.RetornaDataSet(@"SELECT item, campo_string, status, campo_byte FROM empresa_parametro WHERE item in (1,69) AND empresa_id = " + Empresa.ToString()).Tables[0];

                        CarregaEmail();
                        if (cbEmails.Items.Count > 0)
                        {
                            cbEmails.SelectedIndex = 0;
                        }

                        DataRow[] item69 = dtParametros.Select("item = 69");
                        if (item69.Length > 0)
                        {
                            // Item 69 is one pipe-separated string with fixed positions 0 to 16. A
                            // blank string, which the insert below creates, splits into a single
                            // empty element, so Length is 1 and the user is sent to the
                            // configuration tab instead.
                            var config69 = item69[0]["campo_string"].ToString().Split('|');
                            if (config69.Length > 1)
                            {
                                // Any exception here, such as a missing position, a non-numeric
                                // value or an index out of range, is caught silently. Fields set
                                // before the failing position keep their new values, and later
                                // ones keep what they had.
                                try
                                {
                                    txtCodAtivacaoSAT.Text = config69[0];
                                    txtCaixaSAT.Text = config69[1];
                                    txtVersaoSAT.Text = config69[2];
                                    txtSerieSat.Text = config69[3];
                                    txtAliquotaSS.Text = config69[4];
                                    txtDadosAdicionaisCupom.Text = config69[5];
                                    // The stored values are 1-based, so "1" selects index 0.
                                    cbNaturezaOperacao.SelectedIndex = Convert.ToInt32(config69[6]) - 1;
                                    cbIncentivoFiscal.SelectedIndex = Convert.ToInt32(config69[7]) - 1;
                                    ckImpressaoDireta.Checked = Convert.ToBoolean(config69[8]);
                                    txtAssinatura.Text = config69[9];
                                    // Position 10 holds an equipment number that is looked up in
                                    // dtEquipSAT to show its model name. When no row has that
                                    // number, the first model is selected.
                                    DataRow[] drEquip = dtEquipSAT.Select("numero = '" + config69[10]+"'");
                                    if (drEquip.Length > 0)
                                        cbModeloSAT.Text = drEquip[0]["modelo"].ToString();
                                    else
                                        cbModeloSAT.SelectedIndex = 0;
                                    txtSerieEquip.Text = config69[11];
                                    txtEmailContador.Text = config69[12];
                                    cbEmails.Text = config69[13];
                                    // A printer type is matched by the first four characters of
                                    // each list item. For example, "0002" selects the first item
                                    // whose text starts with "0002".
                                    for (int iLinha = 0; iLinha < cbTipoImpressoraSAT.Items.Count; iLinha++)
                                    {
                                        if (cbTipoImpressoraSAT.Items[iLinha].ToString().Substring(0,4) == config69[14])
                                        {
                                            cbTipoImpressoraSAT.SelectedIndex = iLinha;
                                            break;
                                        }
                                    }
                                    cbPortaImpressora.Text = config69[15];
                                    cbImpressoras.Text = config69[16];
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                tabControl1.SelectedTab = tabConfig;
                                MessageBox.Show("Favor configurar o SAT e aperte o botão salvar", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // When no item 69 row exists, a blank one is inserted with status
                            // true. A later save can then fill it, and the next access takes the
                            // Length 1 branch above.
                            ConsultaSQL.RetornaUpdate(@"INSERT INTO empresa_parametro(empresa_id, campo_valor, campo_string, status, item) VALUES(" + Empresa.ToString() + ", 0, '',true, 69)");
                            tabControl1.SelectedTab = tabConfig;
                            MessageBox.Show("Favor configurar o SAT e aperte o botão salvar!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }



                        // The equipment row is found from the model name now shown, whether loaded
                        // from item 69 or defaulted. Its number drives the SAT DLL check, and the
                        // first four characters of the printer type drive the printer DLL check.
                        DataRow[] drDll = dtEquipSAT.Select("modelo = '" + cbModeloSAT.Text + "'");

                        if (drDll.Length > 0)
                        {
                            DataRow[] drSAT = dtEquipSAT.Select("numero = '" + drDll[0]["numero"].ToString() + "'");

                            if (drDll.Length > 0)
                                VerificaDownloadDLLSAT(drDll[0]["numero"].ToString(), drSAT[0]["dllFTP"].ToString(), false);

                            VerificaDownloadDLLImpressora(cbTipoImpressoraSAT.Text.Substring(0, 4));
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Item 1 holds accounts separated by '|', each with fields separated by ';'. Pieces with
        /// fewer than two fields are skipped. The others are passed to AddEmail with field 3
        /// converted to int and field 4 to bool, so an entry with fewer than seven fields throws
        /// there. The combo is cleared first, so repeated calls do not duplicate its entries.
        /// </summary>
        private void CarregaEmail()
        {
            DataRow[] itemMail1 = dtParametros.Select("item = 1");
            cbEmails.Items.Clear();
            if (itemMail1.Length > 0)
            {
                var configMail = itemMail1[0]["campo_string"].ToString().Split('|');
                foreach (var email in configMail)
                {
                    var linha = email.Split(';');
                    if (linha.Length > 1)
                    {
                        cbEmails.Items.Add(linha[0]);
                        AddEmail(linha[0], linha[1], Convert.ToInt32(linha[3]), linha[2], linha[5], linha[6], Convert.ToBoolean(linha[4]));
                    }
                }
            }
        }

        /// <summary>
        /// Pending edits are committed first so the "selecionar" checkbox the user just clicked is
        /// counted. The pedido of every checked row is then sent as production (ambiente 1), and
        /// the list is refreshed afterwards.
        /// </summary>
        private void btnTransmitir_Click(object sender, EventArgs e)
        {
            List<int> list_notas = new List<int>();

            grid_monitoracao.EndEdit();
            MonitoracaoBindingSource.EndEdit();
            for (int i = 0; i < dts.Tables["monitoracao"].Rows.Count; i++)
            {
                if (Convert.ToBoolean(dts.Tables["monitoracao"].Rows[i]["selecionar"]))
                {
                    //Ambiente 1 - Produção                    
                    list_notas.Add(Convert.ToInt32(dts.Tables["monitoracao"].Rows[i]["pedido"]));
                }
            }

            // Produção
            EnviarCupom(list_notas, 1);

            // Cleared here as well because EnviarCupom returns on an empty list without touching
            // the flag.
            em_processo = false;

            btnPesquisar_Click(new object(), new EventArgs());


        }
        /// <summary>
        /// This sends each sale to the device and records the result. em_processo is true for the
        /// whole run. An empty list sends nothing.
        /// </summary>
        public void EnviarCupom(List<int> lista_notas, int ambiente_nota)
        {
            if (lista_notas.Count == 0)
                return;

            em_processo = true;

            // Loads the full rows for the chosen orders in one IN query; for example, [101, 102]
            // becomes "pedido in (101,102)".
            DataTable nfe = ConsultaSQL.RetornaDataSet(@"SELECT * FROM atividade_economica WHERE empresa_id = "
                                                    + Empresa.ToString() + " and pedido in (" + string.Join(",", lista_notas) + ")").Tables[0];

            MonitoracaoSAT.classes.monta_nfe note = new MonitoracaoSAT.classes.monta_nfe(Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["nota"].Value), 22, 22, 2, 1);
             string xml_cfe_emitido = "";

            MonitoracaoSAT.classes.ConfiguracoesSAT ConfSAT = new MonitoracaoSAT.classes.ConfiguracoesSAT();
            ConfSAT.caixa_padrao = txtCaixaSAT.Text.Trim();
            ConfSAT.codigo_ativacao = txtCodAtivacaoSAT.Text.Trim();
            ConfSAT.serieSAT = txtSerieSat.Text.Trim();
            ConfSAT.versaoSAT = txtVersaoSAT.Text;

            // The model number comes from dtEquipSAT, matched by the model name shown, and stays 0
            // when no row matches. It selects the device routine inside ComunicacaoSAT.
            int modelo = 0;
            DataRow[] drPorta = dtEquipSAT.Select("modelo = '" + cbModeloSAT.Text + "'");
            if (drPorta.Length > 0)
            {
                modelo = Convert.ToInt32(drPorta[0]["numero"]);
            }

            for (int row = 0; row < nfe.Rows.Count; row++)
            {

                // A new communication object is created for each sale, using the same model and
                // activation code.
                MonitoracaoSAT.classes.ComunicacaoSAT SAT = new MonitoracaoSAT.classes.ComunicacaoSAT(modelo, txtCodAtivacaoSAT.Text.Trim());
                string XMLCFe = nfe.Rows[row]["xml"].ToString();
                string strRetorno = "";
                string[] aRetorno = new string[0];

                if (ambiente_nota == 1)// Produção
                {
                    // The device reply is split on '|'. This branch uses field 0 (stored in the
                    // message), field 1 (the status code, where "06000" means success), field 3
                    // (the text) and field 6 (the Base64 receipt XML). A reply with three fields
                    // or fewer changes nothing and shows nothing.
                    aRetorno = SAT.EnviarDados(XMLCFe).Split('|');
                    // Finds the grid row of the same order so the outcome can be written back to
                    // it below.
                    var drM = dts.Tables["monitoracao"].Select("pedido = " + nfe.Rows[row]["pedido"]?.ToString());

                    if (aRetorno.Length > 3)
                    {
                        if (aRetorno[1].Contains("06000"))//Sucesso
                        {
                            // The decoded receipt is read into a DataSet whose tables are named
                            // after the XML elements, for example infCFe and ide.
                            xml_cfe_emitido = MonitoracaoSAT.classes.utilitarios.Base64Decode(aRetorno[6]);
                            DataSet dsCFe = new DataSet();
                            System.Xml.XmlTextReader xmlT = new System.Xml.XmlTextReader(new System.IO.StringReader(xml_cfe_emitido));
                            dsCFe.ReadXml(xmlT);

                            string cfeId = dsCFe.Tables["infCFe"].Rows[0]["id"].ToString();

                            try
                            {
                                // The path is relative, so it resolves against the working
                                // directory. For company 7 it is cfe\enviados\7\ followed by the
                                // current year and month as yyyyMM.
                                string path = @"cfe\enviados\" + Empresa.ToString() + @"\" + DateTime.Now.ToString("yyyyMM");
                                if (!System.IO.Directory.Exists(path))
                                    System.IO.Directory.CreateDirectory(path);

                                System.IO.StreamWriter sw = System.IO.File.CreateText(System.IO.Path.Combine(path, cfeId + ".xml"));
                                sw.Write(xml_cfe_emitido);
                                sw.Close();

                                if (!System.IO.Directory.Exists(@"cfe\logs"))
                                    System.IO.Directory.CreateDirectory(@"cfe\logs");

                                // The log file name has one-second resolution. Two receipts
                                // written in the same second share a name, and AppendText
                                // keeps both logs in it.
                                System.IO.StreamWriter log = System.IO.File.AppendText(System.IO.Path.Combine(@"cfe\logs", DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt"));
                                // The log starts with the receipt number and then lists every
                                // reply field in order. Field 6 is written decoded instead of as
                                // Base64.
                                log.WriteLine("CFe gerado: " + dsCFe.Tables["ide"].Rows[0]["nCFe"].ToString());
                                for (int i = 0; i < aRetorno.Length; i++)
                                {
                                    if (i != 6)
                                        log.WriteLine(aRetorno[i]);
                                    else
                                        log.WriteLine(MonitoracaoSAT.classes.utilitarios.Base64Decode(aRetorno[6]));

                                }
                                log.Close();
                            }
                            catch
                            {
                                //nao faz nada para a aplicação nao parar de monitorar.
                            }

                            try
                            {
                                int numeroCFe = Convert.ToInt32(dsCFe.Tables["ide"].Rows[0]["nCFe"]);
                                long pedidoCupom = Convert.ToInt64(nfe.Rows[row]["pedido"]);
                                List<string> listaSqlCupom = new List<string>();
                                // Two statements go to RetornaUpdate as one list. The first marks
                                // the sale situacao 21 with the emitted XML, number and a
                                // "field0-field3" message. The second stamps the receipt number
                                // and modelo_nota 22 on the order's uso-14 cash movements. A
                                // database error goes into strRetorno and does not stop printing.
                                listaSqlCupom.Add("UPDATE atividade_economica SET xml = '" + xml_cfe_emitido.Replace("'", "''") + "', situacao = 21, nota = " + numeroCFe.ToString() + ", mensagem = '" + (aRetorno[0] + "-" + aRetorno[3]).Replace("'", "''") + "' WHERE empresa_id = " + Empresa.ToString() + " AND pedido = " + pedidoCupom.ToString());


                                listaSqlCupom.Add("UPDATE caixa_movimento SET " +
                                    " cupom = " + numeroCFe.ToString() + "," +
                                    " modelo_nota = 22 " +
                                    " WHERE uso = 14" +
                                    " AND empresa_id = " + Empresa.ToString() +
                                    " AND pedido = " + pedidoCupom.ToString());

                                long atualizados = ConsultaSQL.RetornaUpdate(listaSqlCupom);
                                // The balloon appears only when RetornaUpdate reports more than
                                // zero affected rows.
                                if (atualizados > 0)
                                    notifyIcon1.ShowBalloonTip(3000, "Informação", "Cupom " + dsCFe.Tables["ide"].Rows[0]["nCFe"].ToString() + " emitido com sucesso! ", ToolTipIcon.Info);
                            }
                            catch (Exception ex)
                            {
                                strRetorno = ex.Message;
                            }


                            // Printing happens only for orders that are also present in the grid
                            // table.
                            if (ckImpressaoDireta.Checked)
                            {
                                int iPedido = Convert.ToInt32(nfe.Rows[row]["pedido"]);
                                MonitoracaoSAT.classes.monta_nfe note2 = new MonitoracaoSAT.classes.monta_nfe(iPedido, 22, 22, ambiente_nota, 1);
                                DataRow[] drMonitoracao = dts.Tables["monitoracao"].Select("pedido = " + iPedido.ToString());

                                if (drMonitoracao.Length > 0)
                                {
                                    switch (cbTipoImpressoraSAT.Text.Substring(0, 4))
                                    {
                                        case "0001":
                                            // Type 0001 opens the report on screen when no printer
                                            // name is set. Otherwise it prints one copy to the
                                            // named printer.
                                            if (String.IsNullOrEmpty(cbImpressoras.Text.Trim()))
                                            {
                                                MonitoracaoSAT.classes.relatorios_crystal.AbreTela(note.MontaDanfeCFe(xml_cfe_emitido, 0));
                                            }
                                            else
                                            {
                                                
                                                // The report is built from note, which was created
                                                // from the grid's current row, while xml_cfe_emitido
                                                // comes from this loop's sale.
                                                CrystalDecisions.CrystalReports.Engine.ReportClass rc = (CrystalDecisions.CrystalReports.Engine.ReportClass)note.MontaDanfeCFe(xml_cfe_emitido, 0);

                                                    rc.PrintOptions.PrinterName = cbImpressoras.Text;
                                                    rc.PrintToPrinter(1, false, 0, 0);
                                            }
                                            break;

                                        case "0002":
                                            // The form is shown and then hidden immediately.
                                            // Printing is triggered by its own load
                                            // logic; the window is not meant to stay visible.
                                            Me_01_10 printCupom = new Me_01_10(xml_cfe_emitido);
                                            printCupom.Show();
                                            printCupom.Hide();
                                            break;
                                    }


                                }
                            }
                        }
                        else
                        {
                            // A non-success code marks the sale situacao 23 with field 3 as the
                            // message. This row is matched by nota, not by pedido. The modal
                            // message box then pauses the loop until it is dismissed.
                            ConsultaSQL.RetornaUpdate("UPDATE atividade_economica SET situacao = 23, mensagem = '" + aRetorno[3].Replace("'", "''") + "' WHERE empresa_id = "
                                                    + Empresa.ToString() + " AND nota = " + nfe.Rows[row]["nota"].ToString());


                            notifyIcon1.ShowBalloonTip(3000, "Informação", "O pedido " + nfe.Rows[row]["nota"].ToString() + " não foi transmitido pois ocorreu um erro!\n" + aRetorno[3], ToolTipIcon.Error);
                            MessageBox.Show("Houve um problema ao tentar gerar o cupom fiscal! Estorne o pedido, verique os campos e tente novamente! Verifique o erro abaixo o erro:\n" + aRetorno[3], "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);



                        }


                        // Both outcomes store "field3 - strRetorno" in the fetched row and in the
                        // grid row. With no database error this reads "text - ".
                        nfe.Rows[row]["mensagem"] = (aRetorno[3] + " - " + strRetorno);
                        if (drM.Length > 0)
                        {
                            drM[0]["motivo_erro_retorno_nfe"] = (aRetorno[3]+ " - " + strRetorno);
                        }
                    }

                }
                else
                {
                    // The test path for any ambiente other than 1 uses a different reply layout,
                    // with the Base64 XML in field 5. It counts as success on code "09000" or on
                    // the success text in field 2 or 3. It only shows the receipt number and
                    // writes nothing to the database or disk.
                    aRetorno = SAT.TestarHomologacao(XMLCFe).Split('|');
                    if (aRetorno[1] == "09000" || aRetorno[2].Contains("Emitido com sucesso") || aRetorno[3].Contains("Emitido com sucesso"))
                    {
                        xml_cfe_emitido = MonitoracaoSAT.classes.utilitarios.Base64Decode(aRetorno[5]);

                        DataSet dsCFe = new DataSet();
                        System.Xml.XmlTextReader xmlT = new System.Xml.XmlTextReader(new System.IO.StringReader(xml_cfe_emitido));
                        dsCFe.ReadXml(xmlT);

                        string cfe_assinaturaqrcode = "";
                        string cfe_id = "";
                        string cfeNumero = dsCFe.Tables["ide"].Rows[0]["ncfe"].ToString();

                        try
                        {
                            cfe_assinaturaqrcode = dsCFe.Tables["ide"].Rows[0]["assinaturaQrCode"].ToString();
                            cfe_id = dsCFe.Tables["infCfe"].Rows[0]["id"].ToString().Replace("CFe", "").Trim();

                        }
                        catch
                        {

                        }

                        MessageBox.Show("Teste de Cupom(" + cfeNumero + ") gerado com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        MessageBox.Show(aRetorno[2] + " " + aRetorno[3], "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }

            }

            // Cleared after the last sale.
            em_processo = false;
        }

        private void textBox_global1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cancels the receipt numbered CupomAtual. It finds the company's situacao-21 row for that
        /// number, fills the stored cancel template with the receipt key and sends it. Unlike
        /// EnviarCupom, the device is created from the modelo_sat field rather than looked up from
        /// dtEquipSAT.
        /// </summary>
        public void CancelarCupom(int CupomAtual)
        {
            MonitoracaoSAT.classes.ComunicacaoSAT SAT = new MonitoracaoSAT.classes.ComunicacaoSAT(modelo_sat, txtCodAtivacaoSAT.Text.Trim());
            string strRetorno = "OK.";

            //Buscar o XML do Cupom Emitido
            DataTable cupomCancelar = ConsultaSQL.RetornaDataSet("SELECT * FROM atividade_economica WHERE empresa_id = " + Empresa.ToString()
                                        + " and nota = " + CupomAtual.ToString() + " AND situacao = 21").Tables[0];
            DataSet dsCFe = new DataSet();
            System.Xml.XmlTextReader xmlT = new System.Xml.XmlTextReader(new System.IO.StringReader(cupomCancelar.Rows[0]["xml"].ToString()));
            dsCFe.ReadXml(xmlT);
            string strXMLCancelar = cupomCancelar.Rows[0]["xml_cancelado"].ToString();
            // The key is the infCFe Id without its "CFe" prefix; an Id of "CFe" followed by key k
            // gives k.
            string cfe_id = dsCFe.Tables["infCFe"].Rows[0]["Id"].ToString().Replace("CFe", "");
            // Only a template containing exactly chCanc="CFe"> receives the key. Any other form is
            // sent as stored.
            strXMLCancelar = strXMLCancelar.Replace("chCanc=\"CFe\">", "chCanc=\"CFe" + cfe_id + "\">");
            string[] aRetorno = SAT.CancelarCupom(cfe_id, strXMLCancelar).Split('|');

            if (cbModeloSAT.Text.StartsWith("EMULADOR") || cbModeloSAT.Text.StartsWith("BEMATECH"))
            {
                // For models whose name starts with EMULADOR or BEMATECH, the cancel reply is
                // replaced by a last-session query, using field 0 of the first reply as the
                // session number.
                aRetorno = SAT.ConsultaUltimaSessao(Convert.ToInt32(aRetorno[0])).Split('|');
            }

            // Code "07000" in field 1 is treated as a completed cancellation, and field 6 holds
            // the Base64 cancel XML.
            if (aRetorno[1] == "07000")
            {
                string cfe_cancelado = MonitoracaoSAT.classes.utilitarios.Base64Decode(aRetorno[6]);
                DataSet dsCFeCancelado = new DataSet();
                System.Xml.XmlTextReader xmlT2 = new System.Xml.XmlTextReader(new System.IO.StringReader(cfe_cancelado));
                dsCFeCancelado.ReadXml(xmlT2);
                string cfeCanceladoId = dsCFeCancelado.Tables["infCFe"].Rows[0]["id"].ToString();
                int cfeCanceladoNumero = Convert.ToInt32(dsCFeCancelado.Tables["ide"].Rows[0]["nCFe"]);

                try
                {
                    ConsultaSQL.RetornaUpdate("UPDATE atividade_economica SET xml_cancelado = '"
                        + cfe_cancelado.Replace("'", "''") + "', situacao = 22  WHERE record_id = " + cupomCancelar.Rows[0]["record_id"].ToString());

                    // Runs only after the situacao 22 update succeeds. If that update throws,
                    // neither the estorno nor the refresh runs, and the error is shown in the
                    // final message.
                    new MonitoracaoSAT.classes.estorno(CupomAtual);

                    btnPesquisar_Click(new object(), new EventArgs());
                }
                catch (Exception ex)
                {
                    strRetorno = ex.Message;
                }
            }

            // The full device reply is always shown, including when cancellation failed, followed by
            // strRetorno: "OK." or the error of the database update.
            MessageBox.Show(String.Join("\n\r", aRetorno) + "\n\r" + strRetorno, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
    }
}
