/*
 * Lists stored sales from the atividade_economica table for the configured company and lets the
 * user act on each one from icon columns in a grid. The rows can be filtered by customer name,
 * order number or date range, and by one of four status codes. The SQL CASE maps those codes as 20
 * to send, 21 sent, 22 cancelled and 23 with error. btnPesquisar_Click is the single refresh path:
 * the Enter or Tab key, the status radio buttons and the send and test actions all re-run it, and
 * it finishes by calling ColorirGrid to paint each row by status. The constructor must run first,
 * because it adds the status and message columns to the monitoracao table and creates the SQL
 * helper that the search depends on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Meus_Controles;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml;
using System.IO;
using System.Xml.Schema;
using System.Net.Security;
using System.Resources;
using System.Threading;

using System.Security.Policy;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing;
using CrystalDecisions.Windows.Forms;

using System.Security.Cryptography;
using Ionic.Zip;
using MonitoracaoSAT.classes;
using System.Net.Http;

namespace MonitoracaoSAT
{
    public partial class Me_01_00 : Form_pai2
    {
        /// <summary>
        /// Assigned in the constructor, so it always points to the most recently constructed
        /// instance of this form.
        /// </summary>
        public static Me_01_00 me_01_00;
        private System.Windows.Forms.BindingSource MonitoracaoBindingSource;
        private System.Data.DataSet dts;
        private System.Data.DataTable monitoracao;
        private System.Data.DataColumn n_rps;
        private System.Data.DataColumn serie;
        private System.Data.DataColumn emissao;
        private System.Data.DataColumn tomador;
        private System.Data.DataColumn tomador_cid;
        private System.Data.DataColumn total;
        private System.Data.DataColumn protocolo_nfe;
        private System.Data.DataTable transmissao;
        private System.Data.DataColumn gerar;
        private System.Data.DataColumn n_rps2;
        private System.Data.DataColumn tomador2;
        private System.Data.DataColumn total2;
        private System.Data.DataColumn rps_substituida;
        private System.Data.DataColumn dados_substituida;
        private System.Data.DataColumn emissao2;
        private System.Data.DataColumn deducao;
        private System.Data.DataColumn nome_arquivo;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn protocolo;
        private System.Data.DataColumn dataColumn1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.PictureBox pictureBox_logo_welnozo;
        private System.Windows.Forms.Panel pnPrincipal;
        public Meus_Controles.GroupBoxCustom groupBoxCustom4;
        public Meus_Controles.Button_2 btnAcessar;
        private System.Windows.Forms.Label label1;
        public Meus_Controles.GroupBoxCustom groupBoxCustom3;
        private System.Windows.Forms.Label lblNomeEmpresa;
        private System.Windows.Forms.Label lblCNPJ;
        public Meus_Controles.GroupBoxCustom groupBoxCustom5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabMonitoracao;
        private Meus_Controles.Grid3 grid_monitoracao;
        private System.Windows.Forms.Panel pnInferior;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblTotal;
        public Meus_Controles.GroupBoxCustom groupBoxCustom2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dtFim;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtInicio;
        private System.Windows.Forms.ToolStrip toolStrip_monitoracao;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cbTipoPesquisa;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox txtBusca;
        private System.Windows.Forms.ToolStripButton btnPesquisar;
        public Meus_Controles.GroupBoxCustom groupBoxCustom1;
        private System.Windows.Forms.RadioButton rbTransmitir;
        private System.Windows.Forms.RadioButton rbCriticas;
        private System.Windows.Forms.RadioButton rbCancelada;
        private System.Windows.Forms.RadioButton rbTransmitidas;
        private System.Windows.Forms.TabPage tabConfig;
        private Meus_Controles.GroupBoxCustom gpAcessoRestrito;
        private System.Windows.Forms.Button btn_liberar_sistema;
        private System.Windows.Forms.Label lblFechaAcessoRestr;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txt_senha_alterar_sistema;
        public Meus_Controles.Button_2 btnTransmitir;
        public Meus_Controles.TextBox_global txtCNPJ;
        private System.Windows.Forms.Label label2;
        public Meus_Controles.TextBox_global txtVersaoSAT;
        private System.Data.DataTable dtUsuarios;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Windows.Forms.BindingSource bsUserCaixa;
        private System.Data.DataColumn dataColumn5;
        private Meus_Controles.Button_2 btnSalvaConfig;
        public Meus_Controles.TextBox_global txtDadosAdicionaisCupom;
        private System.Windows.Forms.Label label9;
        public Meus_Controles.TextBox_global txtCodAtivacaoSAT;
        private System.Windows.Forms.Label label7;
        public Meus_Controles.TextBox_global txtSerieSat;
        private System.Windows.Forms.Label label6;
        public Meus_Controles.TextBox_global txtCaixaSAT;
        private System.Windows.Forms.Label label5;
        public Meus_Controles.TextBox_Monetario txtAliquotaSS;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label13;
        public Meus_Controles.GroupBoxCustom groupBoxCustom6;
        public System.Windows.Forms.ComboBox cbNaturezaOperacao;
        public System.Windows.Forms.ComboBox cbIncentivoFiscal;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label28;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        public System.Windows.Forms.PictureBox pictureBox_imagem;
        private System.Windows.Forms.Label label14;
        public Meus_Controles.Button_2 btnExcluirImagem;
        public Meus_Controles.Button_2 btnInserirImagem;
        public System.Windows.Forms.CheckBox ckImpressaoDireta;
        public System.Windows.Forms.CheckBox ckTimer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem pararCronômetroEVoltarAoSistemaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharMonitoraçãoSATToolStripMenuItem;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label16;
        public Meus_Controles.TextBox_global txtAssinatura;
        private System.Windows.Forms.ComboBox cbModeloSAT;
        private System.Windows.Forms.Label label50;
        public Meus_Controles.TextBox_global txtSerieEquip;
        private System.Windows.Forms.Label label51;
        public Meus_Controles.TextBox_global txtEmailContador;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton tbrContador;
        private System.Windows.Forms.ComboBox cbEmails;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAtualizar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selecionar;
        private System.Windows.Forms.DataGridViewImageColumn colImpPed;
        private System.Windows.Forms.DataGridViewTextBoxColumn numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn nota;
        private System.Windows.Forms.DataGridViewTextBoxColumn serieDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn emissaoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clienteDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSituacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn situacao_string;
        private System.Windows.Forms.DataGridViewTextBoxColumn totalDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRecibo;
        private System.Windows.Forms.DataGridViewTextBoxColumn motivo_erro_retorno_nfe;
        private System.Windows.Forms.DataGridViewImageColumn colTestar;
        private System.Windows.Forms.DataGridViewImageColumn colEnviar;
        private System.Windows.Forms.DataGridViewImageColumn colCancelar;
        private System.Windows.Forms.DataGridViewImageColumn colImprimir;
        private System.Windows.Forms.DataGridViewImageColumn colXMLVenda;
        private System.Windows.Forms.DataGridViewImageColumn colXMLCanc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtocolo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clienteidDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn record_id;
        public Meus_Controles.Button_2 btnExtraiLogs;
        public Meus_Controles.Button_2 btnEstornoManual;
        public Meus_Controles.BotaoGrad2 btnAtualizarAssinatura;
        public Meus_Controles.BotaoGrad2 btnAtualizaDll;
        private System.Windows.Forms.Label lblImpressoraPadrao;
        private System.Windows.Forms.Label label54;
        public System.Windows.Forms.ComboBox cbTipoImpressoraSAT;
        public System.Windows.Forms.ComboBox cbImpressoras;
        public System.Windows.Forms.ComboBox cbPortaImpressora;
        public X509Certificate2 oCertificado { get; set; }
        /// <summary>
        /// Stays null until the constructor runs; btnPesquisar_Click calls it for every search.
        /// </summary>
        private classes.comandos_sql ConsultaSQL = null;

        /// <summary>
        /// Read once from settings when the form is created, and spliced into every search as the
        /// empresa_id filter, so a settings change is only seen by a new instance.
        /// </summary>
        public int Empresa = Properties.Settings.Default.SettingEmpresa;
        public string msg_erro = "";
        public string nome_arquivo_pendente = "";

        public string StrSQL = "";
        public bool esperar = false;
        /// <summary>
        /// While this is true, Me_01_00_FormClosing cancels every close request.
        /// </summary>
        public bool protocolandoRPS = false;
        public bool tentar_novamente = false;
        public string numero_recibo = "";
        public string im_emitente = "";
        public string municipio_prestador = "";
        public int RPS_enviando = 0;//recebe o ID do rps que esta sendo protocolado no momento
        public int tentativas = 5;
        public int rps_protocolado = 0;
        public int num_tentativa = 0;

        BackgroundWorker bgW1 = new BackgroundWorker();
        BackgroundWorker bgW2 = new BackgroundWorker();
        public List<int> enviar_Lista_RPS = new List<int>();
        int tomador_busca = 0;
        DateTime vencimento_certificado = DateTime.Now;
        string nome_certificado = "";
        DataTable TableDadosEmpresa = new DataTable();
        DataTable dtEmail = new DataTable();
        bool em_processo = false;
        DataTable dtParametros = new DataTable();
        DataTable dtEquipSAT = new DataTable();
        classes.csEmail EMailConfig = new classes.csEmail();
        public int modelo_sat = 0;
        /// <summary>
        /// Set to true just before printing a row or opening its sale XML from the grid.
        /// </summary>
        bool nao_atualizar = false;
        /// <summary>
        /// Folder named Atualizacao under the application's base directory.
        /// </summary>
        string pastaAt = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Atualizacao");
        string endereco_servidor = "http://atualizacao.example/";
        public int ConexaoUtilizar = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer controls, then sets default combo selections and extends the
        /// monitoracao table schema before any search can run.
        /// </summary>
        public Me_01_00()
        {
            InitializeComponent();
            me_01_00 = this;
            ConsultaSQL = new classes.comandos_sql();

            cbTipoPesquisa.Text = "Todas";
            cbNaturezaOperacao.SelectedIndex = 0;
            cbIncentivoFiscal.SelectedIndex = 0;
            cbTipoImpressoraSAT.SelectedIndex = 0;

            // Added at runtime rather than in the designer; situacao is typed short, so later code
            // compares it as text, and a stored 20 becomes "20" through ToString.
            monitoracao.Columns.Add("situacao", typeof(short));
            monitoracao.Columns.Add("recibo_nfe", typeof(string));
            monitoracao.Columns.Add("motivo_erro_retorno_nfe", typeof(string));
            LiberaBloqueiaCampos(false);

            // The configuration tab is detached from the tab control at startup, so it is not
            // shown; the page object still exists and can be added back.
            tabControl1.Controls.Remove(tabConfig);

            // Only bgW1 gets handlers here, and both of its handlers are empty bodies.
            bgW1.DoWork += new DoWorkEventHandler(bgW1_DoWork);
            bgW1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgW1_RunWorkerCompleted);

            // Defines one row per outgoing mail account: display name, address, port, SMTP host,
            // user, password and an SSL flag.
            dtEmail.Columns.Add("nome", typeof(string));
            dtEmail.Columns.Add("email", typeof(string));
            dtEmail.Columns.Add("porta", typeof(int));
            dtEmail.Columns.Add("smtp", typeof(string));
            dtEmail.Columns.Add("usuario", typeof(string));
            dtEmail.Columns.Add("senha", typeof(string));
            dtEmail.Columns.Add("ssl", typeof(bool));
        }

        //---------------------------------------------------------------------------------------
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // Rebuilds the grid from the database. It builds a WHERE fragment from the search type
            // and the status radio, replaces the table contents, patches each row from its stored
            // XML, sums the totals and recolors the grid.
            String filtro = "";
            // Built once from the date part of both pickers; the name search and the period-only
            // search reuse it, while the order-number search ignores the dates.
            String periodo = " AND data_emissao between '" + dtInicio.Value.Date + "' AND '" + dtFim.Value.Date + "'";
            String xsit = "";
            // Single quotes are removed so the typed text cannot end the quoted literal it is
            // spliced into.
            String xcampo = txtBusca.Text.Trim().Replace("'", "");
            // Index 0 filters by name plus period, 1 by order number only, and 2 by period only;
            // any other index leaves filtro empty, so only the company and status filters apply.
            switch (cbTipoPesquisa.SelectedIndex)
            {
                case 0: { filtro = " AND d.nome like '%" + xcampo + "%'" + periodo; break; }
                case 1:
                    {
                        // The order number is compared unquoted, so the text is reduced through
                        // RetornaNumeros before use.
                        xcampo = classes.utilitarios.RetornaNumeros(xcampo).Trim();
                        // If nothing survives the cleanup, 0 is used so the SQL still has a number
                        // after the equals sign.
                        if (xcampo.Length == 0) xcampo = "0";

                        filtro = " AND ae.pedido = " + xcampo;
                        break;
                    }
                case 2: { filtro = periodo; break; }
            }

            // The radio buttons are tested in order and only the first checked one adds a status
            // filter; with none checked, the query's own situacao > 19 still limits the rows to
            // codes 20 and up.
            if (rbTransmitir.Checked)
                xsit = " AND ae.situacao = 20";
            else if (rbTransmitidas.Checked)
                xsit = " AND ae.situacao = 21";
            else if (rbCancelada.Checked)
                xsit = " AND ae.situacao = 22";
            else if (rbCriticas.Checked)
                xsit = " AND ae.situacao = 23";

            // Rows are cleared first so results from the previous search do not accumulate.
            dts.Tables["monitoracao"].Rows.Clear();
            // Merge uses MissingSchemaAction.Add, so any column the query returns that monitoracao
            // lacks, such as xml or record_id, is added to the table rather than dropped.
            dts.Tables["monitoracao"].Merge(ConsultaSQL.RetornaDataSet(
                "SELECT ae.record_id, ae.nota, ae.pedido, ae.nota, ae.data_emissao as emissao, ae.xml, " +
                "ae.situacao,ae.xml_cancelado,ae.total, d.nome as cliente, ae.mensagem AS motivo_erro_retorno_nfe, "+
                "ae.xml, ae.xml_cancelado , CASE WHEN ae.situacao = 20 then 'A ENVIAR' WHEN ae.situacao = 21 " + 
                "THEN 'ENVIADO' WHEN ae.situacao = 22 THEN 'CANCELADO' WHEN ae.situacao = 23 THEN 'COM ERRO' END " + 
                "AS situacao_string  FROM atividade_economica ae, diversos d  WHERE situacao > 19 " + 
                "AND d.record_id = ae.cliente_id AND ae.empresa_id = " + Empresa.ToString() + filtro + xsit + " ORDER BY pedido DESC").Tables[0], true, MissingSchemaAction.Add);

            // Grand total of the listed rows, shown in lblTotal after the loop.
            decimal xtotal = 0;
            for (int x = 0; x < dts.Tables["monitoracao"].Rows.Count; x++)
            {
                DataSet ds = new DataSet();
                // Each row's stored XML is loaded into a throwaway DataSet, where every repeating
                // element becomes a table, so the dest element can be looked up as a table.
                XmlTextReader reader = new XmlTextReader(new StringReader(dts.Tables["monitoracao"].Rows[x]["xml"].ToString()));
                ds.ReadXml(reader);

                // The customer name from the joined diversos table is kept unless the XML has a
                // dest table.
                if (ds.Tables.Contains("dest"))
                {
                    if (ds.Tables["dest"].Columns.Contains("CPF"))
                    {
                    }
                    // The column name check is case-sensitive, as ReadXml names columns after the
                    // element names.
                    if (ds.Tables["dest"].Columns.Contains("xnome"))
                    {
                        // The first dest row's xnome replaces the cliente value for display only;
                        // the database is not updated.
                        dts.Tables["monitoracao"].Rows[x]["cliente"] = ds.Tables["dest"].Rows[0]["xnome"];
                    }
                }

                // Example: rows with totals 10.50 and 4.25 give xtotal 14.75, which is shown as
                // "14.75" in the current culture's n2 format.
                xtotal += Convert.ToDecimal(dts.Tables["monitoracao"].Rows[x]["total"]);

                // A message of just "-" is shown as blank.
                if (dts.Tables["monitoracao"].Rows[x]["motivo_erro_retorno_nfe"].ToString() == "-")
                    dts.Tables["monitoracao"].Rows[x]["motivo_erro_retorno_nfe"] = "";

                // Rows still waiting to be sent (status 20) show nota "0". They can therefore
                // share that value, which matters to the nota-based lookups in the click handlers.
                if (dts.Tables["monitoracao"].Rows[x]["situacao"].ToString() == "20")
                    dts.Tables["monitoracao"].Rows[x]["nota"] = "0";

                // Every returned row starts ticked in the selecionar column.
                dts.Tables["monitoracao"].Rows[x]["selecionar"] = true;
            }
            lblTotal.Text = xtotal.ToString("n2");
            // The transmit button is enabled only when the search returned at least one row.
            btnTransmitir.Enabled = dts.Tables["monitoracao"].Rows.Count > 0;

            // Focus returns to the search box with its text selected, so the next typing replaces
            // the old term.
            txtBusca.Focus();
            txtBusca.SelectionStart = 0;
            txtBusca.SelectAll();

            //colorir
            ColorirGrid();
        }

        /// <summary>
        /// Enter or Tab in the search box runs the same search as the button.
        /// </summary>
        private void txtBusca_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {                
                btnPesquisar_Click(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Changing the search type clears any customer picked earlier. Choosing "Cliente" opens a
        /// lookup dialog; if a row comes back, its record_id is kept in tomador_busca and its name
        /// fills the search box.
        /// </summary>
        private void cbTipoPesquisa_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtBusca.Focus();
            txtBusca.SelectionStart = 0;
            txtBusca.SelectAll();
            tomador_busca = 0;

            if (cbTipoPesquisa.Text == "Cliente")
            {
                Ge_63_00 frm63 = new Ge_63_00(this.Name);
                frm63.TipoFiltro = 1;
                frm63.label_Controles.Text = "PESQUISA TOMADOR";
                frm63.ShowDialog();
                if (frm63.drRetorno != null)
                {
                    tomador_busca = Convert.ToInt32(frm63.drRetorno["record_id"]);
                    txtBusca.Text = frm63.drRetorno["nome"].ToString();
                }
            }
        }

        /// <summary>
        /// The sender's name decides which action columns make sense for that status: send and test
        /// for pending rows, cancel, print and sale XML for sent rows, print and both XML views for
        /// cancelled rows, and the error message for rows with errors.
        /// </summary>
        private void rbSituacao_CheckedChanged(object sender, EventArgs e)
        {
            switch (((RadioButton)sender).Name)
            {
                case "rbTransmitir":
                    {
                        colEnviar.Visible = true;
                        colCancelar.Visible = false;
                        colImprimir.Visible = false;
                        motivo_erro_retorno_nfe.Visible = false;
                        colXMLVenda.Visible = false;
                        colXMLCanc.Visible = false;
                        colTestar.Visible = true;
                        btnTransmitir.Visible = true;
                        break;
                    }
                case "rbTransmitidas":
                    {
                        colEnviar.Visible = false;
                        colCancelar.Visible = true;
                        colImprimir.Visible = true;
                        motivo_erro_retorno_nfe.Visible = false;
                        colXMLVenda.Visible = true;
                        colXMLCanc.Visible = false;
                        colTestar.Visible = false;
                        btnTransmitir.Visible = false;
                        break;
                    }
                case "rbCancelada":
                    {
                        colEnviar.Visible = false;
                        colCancelar.Visible = false;
                        colImprimir.Visible = true;
                        motivo_erro_retorno_nfe.Visible = false;
                        colXMLVenda.Visible = true;
                        colXMLCanc.Visible = true;
                        colTestar.Visible = false;
                        btnTransmitir.Visible = false;
                        break;
                    }
                case "rbCriticas":
                    {
                        colEnviar.Visible = false;
                        colCancelar.Visible = false;
                        colImprimir.Visible = false;
                        motivo_erro_retorno_nfe.Visible = true;
                        colXMLVenda.Visible = false;
                        colXMLCanc.Visible = false;
                        colTestar.Visible = false;
                        btnTransmitir.Visible = false;
                        break;
                    }
            }

            // The grid is reloaded with the new status filter as soon as the radio changes.
            btnPesquisar_Click(new object(), new EventArgs());
            ColorirGrid();
        }
        //--------------------------------------------------------------------------------------- 

        private void grid_monitoracao_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Commits any pending cell edit, such as a checkbox toggle, so that values read from
            // the current row are up to date.
            grid_monitoracao.EndEdit();

            // Row and column indexes of -1 mean a header was clicked, and those clicks are
            // ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                switch (grid_monitoracao.Columns[e.ColumnIndex].Name)
                {
                    case "colImpPed":
                        {
                            classes.impressoras_nao_fiscais imp = new classes.impressoras_nao_fiscais();
                            // The order printout is keyed by the numero cell, which is the order
                            // number, not the nota.
                            imp.ImprimePedidoVendaBemaMP4200(Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["numero"].Value));
                            break;                            
                        }
                    case "colEnviar":
                        {
                            // Send and test both wrap the single order number in a list and call
                            // EnviarCupom, differing only in the second argument (1 for send, 2
                            // for test); the search then re-runs so the row's new status is shown.
                            var lista = new List<int> { Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["numero"].Value) };
                            EnviarCupom(lista, 1);                            
                        btnPesquisar_Click(new object(), new EventArgs());
                        break;
                        }

                    case "colTestar":
                        {
                            var lista = new List<int>(){Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["numero"].Value)};
                            EnviarCupom(lista,2);
                            btnPesquisar_Click(new object(), new EventArgs());
                            break;
                        }

                    case "colCancelar":
                        {
                            // Cancelling is keyed by the nota cell, unlike send and test, which
                            // use the order number.
                            CancelarCupom(Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["nota"].Value));
                            break;
                        }

                    case "colImprimir":
                        {
                            // The report builder gets the nota from the grid, while the XML it
                            // renders is fetched from monitoracao by the same nota value. Example:
                            // nota 123 gives the filter "nota = 123".
                            classes.monta_nfe mn = new classes.monta_nfe(Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["nota"].Value), 22, 22, 1, 1);

                            DataRow[] drMonitoracao = dts.Tables["monitoracao"].Select("nota = " + grid_monitoracao.CurrentRow.Cells["nota"].Value);

                            // Nothing is printed when no monitoracao row has that nota. When
                            // several rows match, only the first is used.
                            if (drMonitoracao.Length > 0)
                            {
                                nao_atualizar = true;
                                // The first four characters of the printer type combo pick the
                                // output path, and any code other than the two listed does
                                // nothing.
                                switch (cbTipoImpressoraSAT.Text.Substring(0, 4))
                                {
                                    case "0001":
                                        {
                                            // With no printer name chosen, the report is opened on
                                            // screen through relatorios_crystal.AbreTela;
                                            // otherwise it is sent straight to the named printer.
                                            if (string.IsNullOrEmpty(cbImpressoras.Text.Trim()))
                                            {
                                                classes.relatorios_crystal.AbreTela(mn.MontaDanfeCFe(drMonitoracao[0]["xml"].ToString(), Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["ColSituacao"].Value)));
                                            }
                                            else
                                            {
                                                ReportClass rpt = (ReportClass)mn.MontaDanfeCFe(drMonitoracao[0]["xml"].ToString(), Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["ColSituacao"].Value));
                                                rpt.PrintOptions.PrinterName = cbImpressoras.Text;
                                                // Prints one uncollated copy; start and end pages of
                                                // 0 print the whole report.
                                                rpt.PrintToPrinter(1, false, 0, 0);
                                            }
                                            break;
                                        }

                                    case "0002":
                                        {
                                            // The form is built from the sale XML, shown and
                                            // immediately hidden, so any work it does when first
                                            // shown runs without the form staying on screen.
                                            Me_01_10 mfe = new Me_01_10(drMonitoracao[0]["xml"].ToString());
                                            mfe.Show();
                                            mfe.Hide();
                                        }
                                        break;
                                    default:
                                        {

                                            break;
                                        }
                                }                                
                            }

                            break;
                        }

                    case "colXMLVenda":
                        {
                            nao_atualizar = true;
                            // Opens the sale XML of the first row with this nota in a browser
                            // window.
                            DataRow[] drMonitoracao = dts.Tables["monitoracao"].Select("nota = " + grid_monitoracao.CurrentRow.Cells["nota"].Value);
                            string xml = drMonitoracao[0]["xml"].ToString();
                            AbreXML(xml);
                            break;
                        }

                    case "colXMLCanc":
                        {
                            // Same lookup as the sale view, but it opens the cancellation XML;
                            // unlike the sale view, it does not set nao_atualizar.
                            DataRow[] drMonitoracao = dts.Tables["monitoracao"].Select("nota = " + grid_monitoracao.CurrentRow.Cells["nota"].Value);
                            string xml = drMonitoracao[0]["xml_cancelado"].ToString();
                            AbreXML(xml);
                            break;
                        }
                }

        }
        //---------------------------------------------------------------------------------------
        public void AbreXML(string xml)
        {
            // Shows an XML string in a modal, maximized window. The text is written to temp.xml in
            // the application's base directory, and a WebBrowser control is pointed at that file
            // so it renders the document.
            Form frm = new Form();
            // This size only applies if the user restores the window from its maximized state.
            frm.Size = new Size(800, 600);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.WindowState = FormWindowState.Maximized;

            WebBrowser webBrowser = new WebBrowser();
            webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.Dock = DockStyle.Fill;

            string caminho = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "temp.xml");
            // Encoding.UTF8 and append false mean the same temp.xml is fully overwritten on each
            // call, so only the last opened XML remains on disk.
            StreamWriter tw = new System.IO.StreamWriter(caminho, false, Encoding.UTF8);
            tw.Write(xml);
            tw.Flush();
            tw.Close();
            tw.Dispose();

            webBrowser.Navigate(caminho);
            frm.Controls.Add(webBrowser);
            // ShowDialog blocks until the viewer is closed, and only then is the form disposed.
            frm.ShowDialog();
            frm.Dispose();
        }
        //---------------------------------------------------------------------------------------
        private void grid_monitoracao_Scroll(object sender, ScrollEventArgs e)
        {
            classes.utilitarios.DoubleBufferedGrid((sender as DataGridView), true);
        }
        //---------------------------------------------------------------------------------------
        private void localiza_certificado()
        {
            // Searches the current user's personal store for the certificate whose subject
            // distinguished name equals nome_certificado.
            X509Store my = new X509Store("MY", StoreLocation.CurrentUser);
            // OpenExistingOnly opens the store without creating it if it is missing.
            my.Open((OpenFlags.OpenExistingOnly));
            X509Certificate2Collection certColl = my.Certificates;
            // validOnly is false, so expired or untrusted certificates also match.
            X509Certificate2Collection resultado = certColl.Find(X509FindType.FindBySubjectDistinguishedName, nome_certificado, false);

            if (resultado.Count > 0)
            {
                // The first match is used. When nothing matches, only msg_erro is set and any
                // previously stored oCertificado is left as it was.
                this.oCertificado = resultado[0];
            }
            else
                msg_erro = "Certificado não localizado !!!";
        }
        //---------------------------------------------------------------------------------------
        private void grid_monitoracao_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }
        /// <summary>
        /// Paints each grid row by its status code: 20 white with navy text, 21 green and 22 red
        /// with white text, and 23 yellow with the text color left as is. A code outside 20 to 23
        /// leaves the row's style unchanged.
        /// </summary>
        public void ColorirGrid()
        {
            for (int x = 0; x <grid_monitoracao.RowCount; x++)
            {
                switch (grid_monitoracao.Rows[x].Cells["ColSituacao"].Value.ToString())
                {
                    case "20":
                        {
                            grid_monitoracao.Rows[x].DefaultCellStyle.BackColor = Color.White;
                            grid_monitoracao.Rows[x].DefaultCellStyle.ForeColor = Color.Navy;
                            break;
                        }
                    case "21":
                        {
                            grid_monitoracao.Rows[x].DefaultCellStyle.BackColor = Color.Green;
                            grid_monitoracao.Rows[x].DefaultCellStyle.ForeColor = Color.White;
                            break;
                        }
                    case "22":
                        {
                            grid_monitoracao.Rows[x].DefaultCellStyle.BackColor = Color.Red;
                            grid_monitoracao.Rows[x].DefaultCellStyle.ForeColor = Color.White;
                            break;
                        }
                    case "23":
                        {
                            grid_monitoracao.Rows[x].DefaultCellStyle.BackColor = Color.Yellow;
                            break;
                        }
                }
                // Whatever the row color, the action icon cells are reset to a white background so
                // the icons stand out.
                grid_monitoracao.Rows[x].Cells["colEnviar"].Style.BackColor = Color.White;
                grid_monitoracao.Rows[x].Cells["colCancelar"].Style.BackColor = Color.White;
                grid_monitoracao.Rows[x].Cells["colImprimir"].Style.BackColor = Color.White;
                grid_monitoracao.Rows[x].Cells["colXMLCanc"].Style.BackColor = Color.White;
                grid_monitoracao.Rows[x].Cells["colXMLVenda"].Style.BackColor = Color.White;
            }
        }
        //---------------------------------------------------------------------------------------
        private void bgW1_DoWork(object sender, DoWorkEventArgs e)
        {
        }
        //---------------------------------------------------------------------------------------
        private void bgW1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Closing is refused while protocolandoRPS is set, and the user gets no message.
        /// </summary>
        private void Me_01_00_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.protocolandoRPS == true)
            {
                e.Cancel = true;
            }
        }
        //---------------------------------------------------------------------------------------
        public bool CancelaRPS()
        {
            return true;
        }
        private void grid_monitoracao_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }


        private void grid_monitoracao_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on row or column headers carry index -1 and are ignored before any cell is
            // read.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            grid_monitoracao.EndEdit();

            int id = Convert.ToInt32(grid_monitoracao.CurrentRow.Cells["nota"].Value);

            switch (grid_monitoracao.Columns[e.ColumnIndex].Name)
            {
                case "nota":
                case "numero":
                case "serieDataGridViewTextBoxColumn":
                case "emissaoDataGridViewTextBoxColumn":
                case "tomadorDataGridViewTextBoxColumn":
                case "totalDataGridViewTextBoxColumn":
                case "ColSituacao":
                case "motivo_erro_retorno_nfe":
                    break;
            }
        }

        /// <summary>
        /// Row colors are reapplied after a header click, which can re-sort the rows.
        /// </summary>
        private void grid_monitoracao_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ColorirGrid();
        }

        private void picCertificado_Click(object sender, EventArgs e)
        {

        }
    }
}
