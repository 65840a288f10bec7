namespace MonitoracaoSAT
{
    partial class Me_01_00
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Drawing.Bitmap imagemVazia = new System.Drawing.Bitmap(1, 1);
            this.dts = new System.Data.DataSet();
            this.monitoracao = new System.Data.DataTable();
            this.n_rps = new System.Data.DataColumn();
            this.serie = new System.Data.DataColumn();
            this.emissao = new System.Data.DataColumn();
            this.tomador = new System.Data.DataColumn();
            this.tomador_cid = new System.Data.DataColumn();
            this.total = new System.Data.DataColumn();
            this.protocolo_nfe = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn1 = new System.Data.DataColumn();
            this.MonitoracaoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pararCronômetroEVoltarAoSistemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharMonitoraçãoSATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnPrincipal = new System.Windows.Forms.Panel();
            this.gpAcessoRestrito = new Meus_Controles.GroupBoxCustom();
            this.lblFechaAcessoRestr = new System.Windows.Forms.Label();
            this.btn_liberar_sistema = new System.Windows.Forms.Button();
            this.txt_senha_alterar_sistema = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.pictureBox_logo_welnozo = new System.Windows.Forms.PictureBox();
            this.groupBoxCustom4 = new Meus_Controles.GroupBoxCustom();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCNPJ = new Meus_Controles.TextBox_global();
            this.btnAcessar = new Meus_Controles.Button_2();
            this.groupBoxCustom3 = new Meus_Controles.GroupBoxCustom();
            this.lblNomeEmpresa = new System.Windows.Forms.Label();
            this.lblCNPJ = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMonitoracao = new System.Windows.Forms.TabPage();
            this.grid_monitoracao = new Meus_Controles.Grid3();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colImpPed = new System.Windows.Forms.DataGridViewImageColumn();
            this.numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nota = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serieDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emissaoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clienteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSituacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.situacao_string = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecibo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.motivo_erro_retorno_nfe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTestar = new System.Windows.Forms.DataGridViewImageColumn();
            this.colEnviar = new System.Windows.Forms.DataGridViewImageColumn();
            this.colCancelar = new System.Windows.Forms.DataGridViewImageColumn();
            this.colImprimir = new System.Windows.Forms.DataGridViewImageColumn();
            this.colXMLVenda = new System.Windows.Forms.DataGridViewImageColumn();
            this.colXMLCanc = new System.Windows.Forms.DataGridViewImageColumn();
            this.record_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnInferior = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.ckTimer = new System.Windows.Forms.CheckBox();
            this.btnTransmitir = new Meus_Controles.Button_2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.dtInicio = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.dtFim = new System.Windows.Forms.DateTimePicker();
            this.groupBoxCustom1 = new Meus_Controles.GroupBoxCustom();
            this.rbTransmitir = new System.Windows.Forms.RadioButton();
            this.rbTransmitidas = new System.Windows.Forms.RadioButton();
            this.rbCancelada = new System.Windows.Forms.RadioButton();
            this.rbCriticas = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAtualizar = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_monitoracao = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbTipoPesquisa = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.txtBusca = new System.Windows.Forms.ToolStripTextBox();
            this.btnPesquisar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrContador = new System.Windows.Forms.ToolStripButton();
            this.tabConfig = new System.Windows.Forms.TabPage();
            this.groupBoxCustom6 = new Meus_Controles.GroupBoxCustom();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCodAtivacaoSAT = new Meus_Controles.TextBox_global();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCaixaSAT = new Meus_Controles.TextBox_global();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVersaoSAT = new Meus_Controles.TextBox_global();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSerieSat = new Meus_Controles.TextBox_global();
            this.label17 = new System.Windows.Forms.Label();
            this.txtAliquotaSS = new Meus_Controles.TextBox_Monetario();
            this.label37 = new System.Windows.Forms.Label();
            this.cbNaturezaOperacao = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cbIncentivoFiscal = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDadosAdicionaisCupom = new Meus_Controles.TextBox_global();
            this.label16 = new System.Windows.Forms.Label();
            this.txtAssinatura = new Meus_Controles.TextBox_global();
            this.groupBoxCustom5 = new Meus_Controles.GroupBoxCustom();
            this.label50 = new System.Windows.Forms.Label();
            this.cbModeloSAT = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtSerieEquip = new Meus_Controles.TextBox_global();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEmailContador = new Meus_Controles.TextBox_global();
            this.label15 = new System.Windows.Forms.Label();
            this.cbEmails = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.cbTipoImpressoraSAT = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cbPortaImpressora = new System.Windows.Forms.ComboBox();
            this.lblImpressoraPadrao = new System.Windows.Forms.Label();
            this.cbImpressoras = new System.Windows.Forms.ComboBox();
            this.ckImpressaoDireta = new System.Windows.Forms.CheckBox();
            this.groupBoxCustom2 = new Meus_Controles.GroupBoxCustom();
            this.pictureBox_imagem = new System.Windows.Forms.PictureBox();
            this.btnInserirImagem = new Meus_Controles.Button_2();
            this.btnExcluirImagem = new Meus_Controles.Button_2();
            this.label14 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSalvaConfig = new Meus_Controles.Button_2();
            this.btnAtualizaDll = new Meus_Controles.BotaoGrad2();
            this.btnExtraiLogs = new Meus_Controles.Button_2();
            this.btnEstornoManual = new Meus_Controles.Button_2();
            this.btnAtualizarAssinatura = new Meus_Controles.BotaoGrad2();
            ((System.ComponentModel.ISupportInitialize)(this.dts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoracao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonitoracaoBindingSource)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.pnPrincipal.SuspendLayout();
            this.gpAcessoRestrito.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo_welnozo)).BeginInit();
            this.groupBoxCustom4.SuspendLayout();
            this.groupBoxCustom3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabMonitoracao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_monitoracao)).BeginInit();
            this.pnInferior.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxCustom1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip_monitoracao.SuspendLayout();
            this.tabConfig.SuspendLayout();
            this.groupBoxCustom6.SuspendLayout();
            this.groupBoxCustom5.SuspendLayout();
            this.groupBoxCustom2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_imagem)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dts
            // 
            this.dts.DataSetName = "dts";
            this.dts.Tables.AddRange(new System.Data.DataTable[] {
            this.monitoracao});
            // 
            // monitoracao
            // 
            this.monitoracao.Columns.AddRange(new System.Data.DataColumn[] {
            this.n_rps,
            this.serie,
            this.emissao,
            this.tomador,
            this.tomador_cid,
            this.total,
            this.protocolo_nfe,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn1});
            this.monitoracao.TableName = "monitoracao";
            // 
            // n_rps
            // 
            this.n_rps.ColumnName = "n_rps";
            // 
            // serie
            // 
            this.serie.ColumnName = "serie";
            // 
            // emissao
            // 
            this.emissao.ColumnName = "emissao";
            this.emissao.DataType = typeof(System.DateTime);
            // 
            // tomador
            // 
            this.tomador.ColumnName = "tomador";
            // 
            // tomador_cid
            // 
            this.tomador_cid.ColumnName = "tomador_cid";
            // 
            // total
            // 
            this.total.ColumnName = "total";
            this.total.DataType = typeof(decimal);
            // 
            // protocolo_nfe
            // 
            this.protocolo_nfe.ColumnName = "protocolo_nfe";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "selecionar";
            this.dataColumn6.DataType = typeof(bool);
            this.dataColumn6.DefaultValue = false;
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "pedido";
            this.dataColumn7.DataType = typeof(int);
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "nota";
            this.dataColumn8.DataType = typeof(int);
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "cliente";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "situacao_string";
            // 
            // MonitoracaoBindingSource
            // 
            this.MonitoracaoBindingSource.DataSource = this.dts;
            this.MonitoracaoBindingSource.DataMember = "monitoracao";
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "O Sistema continuará funcionando e verificando os cupons a sendo emitidos.";
            this.notifyIcon1.BalloonTipTitle = "Monitoração SAT";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon1.Text = "Monitoração SAT";
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pararCronômetroEVoltarAoSistemaToolStripMenuItem,
            this.fecharMonitoraçãoSATToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(280, 48);
            // 
            // pararCronômetroEVoltarAoSistemaToolStripMenuItem
            // 
            this.pararCronômetroEVoltarAoSistemaToolStripMenuItem.Name = "pararCronômetroEVoltarAoSistemaToolStripMenuItem";
            this.pararCronômetroEVoltarAoSistemaToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.pararCronômetroEVoltarAoSistemaToolStripMenuItem.Text = "Parar cronômetro e voltar ao sistema";
            this.pararCronômetroEVoltarAoSistemaToolStripMenuItem.Click += new System.EventHandler(this.pararCronômetroEVoltarAoSistemaToolStripMenuItem_Click);
            // 
            // fecharMonitoraçãoSATToolStripMenuItem
            // 
            this.fecharMonitoraçãoSATToolStripMenuItem.Name = "fecharMonitoraçãoSATToolStripMenuItem";
            this.fecharMonitoraçãoSATToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.fecharMonitoraçãoSATToolStripMenuItem.Text = "Fechar Monitoração SAT";
            this.fecharMonitoraçãoSATToolStripMenuItem.Click += new System.EventHandler(this.fecharMonitoraçãoSATToolStripMenuItem_Click);
            // 
            // pnPrincipal
            // 
            this.pnPrincipal.Controls.Add(this.gpAcessoRestrito);
            this.pnPrincipal.Controls.Add(this.pictureBox_logo_welnozo);
            this.pnPrincipal.Controls.Add(this.groupBoxCustom4);
            this.pnPrincipal.Controls.Add(this.groupBoxCustom3);
            this.pnPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnPrincipal.Name = "pnPrincipal";
            this.pnPrincipal.Size = new System.Drawing.Size(1000, 72);
            this.pnPrincipal.TabIndex = 0;
            // 
            // gpAcessoRestrito
            // 
            this.gpAcessoRestrito.Controls.Add(this.lblFechaAcessoRestr);
            this.gpAcessoRestrito.Controls.Add(this.label29);
            this.gpAcessoRestrito.Controls.Add(this.txt_senha_alterar_sistema);
            this.gpAcessoRestrito.Controls.Add(this.btn_liberar_sistema);
            this.gpAcessoRestrito.Location = new System.Drawing.Point(72, 4);
            this.gpAcessoRestrito.Name = "gpAcessoRestrito";
            this.gpAcessoRestrito.Size = new System.Drawing.Size(340, 62);
            this.gpAcessoRestrito.TabIndex = 3;
            this.gpAcessoRestrito.TabStop = false;
            this.gpAcessoRestrito.Text = "Acesso restrito";
            this.gpAcessoRestrito.Visible = false;
            // 
            // lblFechaAcessoRestr
            // 
            this.lblFechaAcessoRestr.AutoSize = true;
            this.lblFechaAcessoRestr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFechaAcessoRestr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblFechaAcessoRestr.ForeColor = System.Drawing.Color.Maroon;
            this.lblFechaAcessoRestr.Location = new System.Drawing.Point(320, 12);
            this.lblFechaAcessoRestr.Name = "lblFechaAcessoRestr";
            this.lblFechaAcessoRestr.Size = new System.Drawing.Size(16, 16);
            this.lblFechaAcessoRestr.TabIndex = 3;
            this.lblFechaAcessoRestr.Text = "X";
            this.lblFechaAcessoRestr.Click += new System.EventHandler(this.lblFechaAcessoRestr_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 28);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Senha:";
            // 
            // txt_senha_alterar_sistema
            // 
            this.txt_senha_alterar_sistema.Location = new System.Drawing.Point(60, 25);
            this.txt_senha_alterar_sistema.Name = "txt_senha_alterar_sistema";
            this.txt_senha_alterar_sistema.PasswordChar = '*';
            this.txt_senha_alterar_sistema.Size = new System.Drawing.Size(150, 20);
            this.txt_senha_alterar_sistema.TabIndex = 1;
            this.txt_senha_alterar_sistema.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txt_senha_alterar_sistema_PreviewKeyDown);
            // 
            // btn_liberar_sistema
            // 
            this.btn_liberar_sistema.Location = new System.Drawing.Point(218, 22);
            this.btn_liberar_sistema.Name = "btn_liberar_sistema";
            this.btn_liberar_sistema.Size = new System.Drawing.Size(90, 26);
            this.btn_liberar_sistema.TabIndex = 2;
            this.btn_liberar_sistema.Text = "Liberar";
            this.btn_liberar_sistema.UseVisualStyleBackColor = true;
            this.btn_liberar_sistema.Click += new System.EventHandler(this.btn_liberar_sistema_Click);
            // 
            // pictureBox_logo_welnozo
            // 
            this.pictureBox_logo_welnozo.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox_logo_welnozo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_logo_welnozo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_logo_welnozo.Location = new System.Drawing.Point(10, 10);
            this.pictureBox_logo_welnozo.Name = "pictureBox_logo_welnozo";
            this.pictureBox_logo_welnozo.Size = new System.Drawing.Size(52, 52);
            this.pictureBox_logo_welnozo.TabIndex = 0;
            this.pictureBox_logo_welnozo.TabStop = false;
            this.pictureBox_logo_welnozo.Click += new System.EventHandler(this.pictureBox_logo_welnozo_Click);
            // 
            // groupBoxCustom4
            // 
            this.groupBoxCustom4.Controls.Add(this.label1);
            this.groupBoxCustom4.Controls.Add(this.txtCNPJ);
            this.groupBoxCustom4.Controls.Add(this.btnAcessar);
            this.groupBoxCustom4.Location = new System.Drawing.Point(72, 4);
            this.groupBoxCustom4.Name = "groupBoxCustom4";
            this.groupBoxCustom4.Size = new System.Drawing.Size(340, 62);
            this.groupBoxCustom4.TabIndex = 1;
            this.groupBoxCustom4.TabStop = false;
            this.groupBoxCustom4.Text = "Acesso";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CNPJ:";
            // 
            // txtCNPJ
            // 
            this.txtCNPJ.Location = new System.Drawing.Point(60, 25);
            this.txtCNPJ.MaxLength = 18;
            this.txtCNPJ.Name = "txtCNPJ";
            this.txtCNPJ.Size = new System.Drawing.Size(160, 20);
            this.txtCNPJ.TabIndex = 1;
            this.txtCNPJ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCNPJ_KeyUp);
            this.txtCNPJ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtCNPJ_MouseDown);
            this.txtCNPJ.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtCNPJ_PreviewKeyDown);
            // 
            // btnAcessar
            // 
            this.btnAcessar.Location = new System.Drawing.Point(230, 22);
            this.btnAcessar.Name = "btnAcessar";
            this.btnAcessar.Size = new System.Drawing.Size(100, 26);
            this.btnAcessar.TabIndex = 2;
            this.btnAcessar.Text = "Acessar";
            this.btnAcessar.UseVisualStyleBackColor = true;
            this.btnAcessar.Click += new System.EventHandler(this.btnAcessar_Click);
            // 
            // groupBoxCustom3
            // 
            this.groupBoxCustom3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCustom3.Controls.Add(this.lblNomeEmpresa);
            this.groupBoxCustom3.Controls.Add(this.lblCNPJ);
            this.groupBoxCustom3.Location = new System.Drawing.Point(420, 4);
            this.groupBoxCustom3.Name = "groupBoxCustom3";
            this.groupBoxCustom3.Size = new System.Drawing.Size(570, 62);
            this.groupBoxCustom3.TabIndex = 2;
            this.groupBoxCustom3.TabStop = false;
            this.groupBoxCustom3.Text = "Empresa";
            // 
            // lblNomeEmpresa
            // 
            this.lblNomeEmpresa.AutoSize = true;
            this.lblNomeEmpresa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblNomeEmpresa.ForeColor = System.Drawing.Color.Navy;
            this.lblNomeEmpresa.Location = new System.Drawing.Point(10, 18);
            this.lblNomeEmpresa.Name = "lblNomeEmpresa";
            this.lblNomeEmpresa.Size = new System.Drawing.Size(0, 16);
            this.lblNomeEmpresa.TabIndex = 0;
            // 
            // lblCNPJ
            // 
            this.lblCNPJ.AutoSize = true;
            this.lblCNPJ.Location = new System.Drawing.Point(10, 40);
            this.lblCNPJ.Name = "lblCNPJ";
            this.lblCNPJ.Size = new System.Drawing.Size(37, 13);
            this.lblCNPJ.TabIndex = 1;
            this.lblCNPJ.Text = "CNPJ:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabMonitoracao);
            this.tabControl1.Controls.Add(this.tabConfig);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 72);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1000, 578);
            this.tabControl1.TabIndex = 1;
            // 
            // tabMonitoracao
            // 
            this.tabMonitoracao.Controls.Add(this.grid_monitoracao);
            this.tabMonitoracao.Controls.Add(this.pnInferior);
            this.tabMonitoracao.Controls.Add(this.panel1);
            this.tabMonitoracao.Controls.Add(this.panel2);
            this.tabMonitoracao.Location = new System.Drawing.Point(4, 22);
            this.tabMonitoracao.Name = "tabMonitoracao";
            this.tabMonitoracao.Padding = new System.Windows.Forms.Padding(3);
            this.tabMonitoracao.Size = new System.Drawing.Size(992, 552);
            this.tabMonitoracao.TabIndex = 0;
            this.tabMonitoracao.Text = "Monitoração";
            this.tabMonitoracao.UseVisualStyleBackColor = true;
            // 
            // grid_monitoracao
            // 
            this.grid_monitoracao.AllowUserToAddRows = false;
            this.grid_monitoracao.AllowUserToDeleteRows = false;
            this.grid_monitoracao.AutoGenerateColumns = false;
            this.grid_monitoracao.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid_monitoracao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_monitoracao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar,
            this.colImpPed,
            this.numero,
            this.nota,
            this.serieDataGridViewTextBoxColumn,
            this.emissaoDataGridViewTextBoxColumn,
            this.clienteDataGridViewTextBoxColumn,
            this.ColSituacao,
            this.situacao_string,
            this.totalDataGridViewTextBoxColumn,
            this.colRecibo,
            this.motivo_erro_retorno_nfe,
            this.colTestar,
            this.colEnviar,
            this.colCancelar,
            this.colImprimir,
            this.colXMLVenda,
            this.colXMLCanc,
            this.record_id});
            this.grid_monitoracao.DataSource = this.MonitoracaoBindingSource;
            this.grid_monitoracao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_monitoracao.Location = new System.Drawing.Point(3, 84);
            this.grid_monitoracao.MultiSelect = false;
            this.grid_monitoracao.Name = "grid_monitoracao";
            this.grid_monitoracao.RowHeadersVisible = false;
            this.grid_monitoracao.Size = new System.Drawing.Size(986, 421);
            this.grid_monitoracao.TabIndex = 2;
            this.grid_monitoracao.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_monitoracao_CellClick);
            this.grid_monitoracao.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_monitoracao_CellDoubleClick);
            this.grid_monitoracao.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_monitoracao_ColumnHeaderMouseClick);
            this.grid_monitoracao.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_monitoracao_DataError);
            this.grid_monitoracao.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grid_monitoracao_RowPrePaint);
            this.grid_monitoracao.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grid_monitoracao_Scroll);
            // 
            // selecionar
            // 
            this.selecionar.DataPropertyName = "selecionar";
            this.selecionar.HeaderText = "Sel.";
            this.selecionar.Name = "selecionar";
            this.selecionar.Width = 35;
            // 
            // colImpPed
            // 
            dataGridViewCellStyle1.NullValue = null;
            this.colImpPed.DefaultCellStyle = dataGridViewCellStyle1;
            this.colImpPed.HeaderText = "Imp. Ped.";
            this.colImpPed.CellTemplate.Value = imagemVazia;
            this.colImpPed.Image = imagemVazia;
            this.colImpPed.Name = "colImpPed";
            this.colImpPed.ReadOnly = true;
            this.colImpPed.ToolTipText = "Imprimir o pedido";
            this.colImpPed.Visible = false;
            this.colImpPed.Width = 65;
            // 
            // numero
            // 
            this.numero.DataPropertyName = "pedido";
            this.numero.HeaderText = "Pedido";
            this.numero.Name = "numero";
            this.numero.ReadOnly = true;
            this.numero.Width = 70;
            // 
            // nota
            // 
            this.nota.DataPropertyName = "nota";
            this.nota.HeaderText = "Cupom";
            this.nota.Name = "nota";
            this.nota.ReadOnly = true;
            this.nota.Width = 70;
            // 
            // serieDataGridViewTextBoxColumn
            // 
            this.serieDataGridViewTextBoxColumn.DataPropertyName = "serie";
            this.serieDataGridViewTextBoxColumn.HeaderText = "Série";
            this.serieDataGridViewTextBoxColumn.Name = "serieDataGridViewTextBoxColumn";
            this.serieDataGridViewTextBoxColumn.ReadOnly = true;
            this.serieDataGridViewTextBoxColumn.Width = 50;
            // 
            // emissaoDataGridViewTextBoxColumn
            // 
            dataGridViewCellStyle2.Format = "d";
            this.emissaoDataGridViewTextBoxColumn.DataPropertyName = "emissao";
            this.emissaoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.emissaoDataGridViewTextBoxColumn.HeaderText = "Emissão";
            this.emissaoDataGridViewTextBoxColumn.Name = "emissaoDataGridViewTextBoxColumn";
            this.emissaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.emissaoDataGridViewTextBoxColumn.Width = 80;
            // 
            // clienteDataGridViewTextBoxColumn
            // 
            this.clienteDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clienteDataGridViewTextBoxColumn.DataPropertyName = "cliente";
            this.clienteDataGridViewTextBoxColumn.HeaderText = "Cliente";
            this.clienteDataGridViewTextBoxColumn.MinimumWidth = 150;
            this.clienteDataGridViewTextBoxColumn.Name = "clienteDataGridViewTextBoxColumn";
            this.clienteDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ColSituacao
            // 
            this.ColSituacao.DataPropertyName = "situacao";
            this.ColSituacao.HeaderText = "Cód. Sit.";
            this.ColSituacao.Name = "ColSituacao";
            this.ColSituacao.ReadOnly = true;
            this.ColSituacao.Visible = false;
            this.ColSituacao.Width = 60;
            // 
            // situacao_string
            // 
            this.situacao_string.DataPropertyName = "situacao_string";
            this.situacao_string.HeaderText = "Situação";
            this.situacao_string.Name = "situacao_string";
            this.situacao_string.ReadOnly = true;
            this.situacao_string.Width = 90;
            // 
            // totalDataGridViewTextBoxColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.totalDataGridViewTextBoxColumn.DataPropertyName = "total";
            this.totalDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.totalDataGridViewTextBoxColumn.HeaderText = "Total";
            this.totalDataGridViewTextBoxColumn.Name = "totalDataGridViewTextBoxColumn";
            this.totalDataGridViewTextBoxColumn.ReadOnly = true;
            this.totalDataGridViewTextBoxColumn.Width = 80;
            // 
            // colRecibo
            // 
            this.colRecibo.DataPropertyName = "recibo_nfe";
            this.colRecibo.HeaderText = "Recibo";
            this.colRecibo.Name = "colRecibo";
            this.colRecibo.ReadOnly = true;
            this.colRecibo.Visible = false;
            // 
            // motivo_erro_retorno_nfe
            // 
            this.motivo_erro_retorno_nfe.DataPropertyName = "motivo_erro_retorno_nfe";
            this.motivo_erro_retorno_nfe.HeaderText = "Mensagem";
            this.motivo_erro_retorno_nfe.Name = "motivo_erro_retorno_nfe";
            this.motivo_erro_retorno_nfe.ReadOnly = true;
            this.motivo_erro_retorno_nfe.Visible = false;
            this.motivo_erro_retorno_nfe.Width = 250;
            // 
            // colTestar
            // 
            this.colTestar.DefaultCellStyle = dataGridViewCellStyle1;
            this.colTestar.HeaderText = "Testar";
            this.colTestar.CellTemplate.Value = imagemVazia;
            this.colTestar.Image = imagemVazia;
            this.colTestar.Name = "colTestar";
            this.colTestar.ReadOnly = true;
            this.colTestar.ToolTipText = "Testar o cupom no SAT (teste fim a fim)";
            this.colTestar.Width = 55;
            // 
            // colEnviar
            // 
            this.colEnviar.DefaultCellStyle = dataGridViewCellStyle1;
            this.colEnviar.HeaderText = "Enviar";
            this.colEnviar.CellTemplate.Value = imagemVazia;
            this.colEnviar.Image = imagemVazia;
            this.colEnviar.Name = "colEnviar";
            this.colEnviar.ReadOnly = true;
            this.colEnviar.ToolTipText = "Enviar o cupom ao SAT";
            this.colEnviar.Width = 55;
            // 
            // colCancelar
            // 
            this.colCancelar.DefaultCellStyle = dataGridViewCellStyle1;
            this.colCancelar.HeaderText = "Cancelar";
            this.colCancelar.CellTemplate.Value = imagemVazia;
            this.colCancelar.Image = imagemVazia;
            this.colCancelar.Name = "colCancelar";
            this.colCancelar.ReadOnly = true;
            this.colCancelar.ToolTipText = "Cancelar o cupom";
            this.colCancelar.Visible = false;
            this.colCancelar.Width = 60;
            // 
            // colImprimir
            // 
            this.colImprimir.DefaultCellStyle = dataGridViewCellStyle1;
            this.colImprimir.HeaderText = "Imprimir";
            this.colImprimir.CellTemplate.Value = imagemVazia;
            this.colImprimir.Image = imagemVazia;
            this.colImprimir.Name = "colImprimir";
            this.colImprimir.ReadOnly = true;
            this.colImprimir.ToolTipText = "Imprimir o extrato do cupom";
            this.colImprimir.Visible = false;
            this.colImprimir.Width = 60;
            // 
            // colXMLVenda
            // 
            this.colXMLVenda.DefaultCellStyle = dataGridViewCellStyle1;
            this.colXMLVenda.HeaderText = "XML Venda";
            this.colXMLVenda.CellTemplate.Value = imagemVazia;
            this.colXMLVenda.Image = imagemVazia;
            this.colXMLVenda.Name = "colXMLVenda";
            this.colXMLVenda.ReadOnly = true;
            this.colXMLVenda.ToolTipText = "Ver o XML da venda";
            this.colXMLVenda.Visible = false;
            this.colXMLVenda.Width = 70;
            // 
            // colXMLCanc
            // 
            this.colXMLCanc.DefaultCellStyle = dataGridViewCellStyle1;
            this.colXMLCanc.HeaderText = "XML Canc.";
            this.colXMLCanc.CellTemplate.Value = imagemVazia;
            this.colXMLCanc.Image = imagemVazia;
            this.colXMLCanc.Name = "colXMLCanc";
            this.colXMLCanc.ReadOnly = true;
            this.colXMLCanc.ToolTipText = "Ver o XML do cancelamento";
            this.colXMLCanc.Visible = false;
            this.colXMLCanc.Width = 70;
            // 
            // record_id
            // 
            this.record_id.DataPropertyName = "record_id";
            this.record_id.HeaderText = "record_id";
            this.record_id.Name = "record_id";
            this.record_id.ReadOnly = true;
            this.record_id.Visible = false;
            // 
            // pnInferior
            // 
            this.pnInferior.Controls.Add(this.label19);
            this.pnInferior.Controls.Add(this.lblTotal);
            this.pnInferior.Controls.Add(this.ckTimer);
            this.pnInferior.Controls.Add(this.btnTransmitir);
            this.pnInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnInferior.Location = new System.Drawing.Point(3, 505);
            this.pnInferior.Name = "pnInferior";
            this.pnInferior.Size = new System.Drawing.Size(986, 44);
            this.pnInferior.TabIndex = 3;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(6, 14);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(45, 16);
            this.label19.TabIndex = 0;
            this.label19.Text = "Total:";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTotal.ForeColor = System.Drawing.Color.Navy;
            this.lblTotal.Location = new System.Drawing.Point(60, 14);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(36, 16);
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "0,00";
            // 
            // ckTimer
            // 
            this.ckTimer.AutoSize = true;
            this.ckTimer.Location = new System.Drawing.Point(220, 13);
            this.ckTimer.Name = "ckTimer";
            this.ckTimer.Size = new System.Drawing.Size(156, 17);
            this.ckTimer.TabIndex = 2;
            this.ckTimer.Text = "Monitoramento automático";
            this.ckTimer.UseVisualStyleBackColor = true;
            this.ckTimer.Visible = false;
            this.ckTimer.Click += new System.EventHandler(this.ckTimer_Click);
            // 
            // btnTransmitir
            // 
            this.btnTransmitir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransmitir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnTransmitir.Location = new System.Drawing.Point(866, 7);
            this.btnTransmitir.Name = "btnTransmitir";
            this.btnTransmitir.Size = new System.Drawing.Size(114, 30);
            this.btnTransmitir.TabIndex = 3;
            this.btnTransmitir.Text = "Transmitir";
            this.btnTransmitir.UseVisualStyleBackColor = true;
            this.btnTransmitir.Click += new System.EventHandler(this.btnTransmitir_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.dtInicio);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.dtFim);
            this.panel1.Controls.Add(this.groupBoxCustom1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(986, 56);
            this.panel1.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Período de:";
            // 
            // dtInicio
            // 
            this.dtInicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtInicio.Location = new System.Drawing.Point(76, 21);
            this.dtInicio.Name = "dtInicio";
            this.dtInicio.Size = new System.Drawing.Size(100, 20);
            this.dtInicio.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(184, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(22, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "até";
            // 
            // dtFim
            // 
            this.dtFim.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFim.Location = new System.Drawing.Point(214, 21);
            this.dtFim.Name = "dtFim";
            this.dtFim.Size = new System.Drawing.Size(100, 20);
            this.dtFim.TabIndex = 3;
            // 
            // groupBoxCustom1
            // 
            this.groupBoxCustom1.Controls.Add(this.rbTransmitir);
            this.groupBoxCustom1.Controls.Add(this.rbTransmitidas);
            this.groupBoxCustom1.Controls.Add(this.rbCancelada);
            this.groupBoxCustom1.Controls.Add(this.rbCriticas);
            this.groupBoxCustom1.Location = new System.Drawing.Point(330, 3);
            this.groupBoxCustom1.Name = "groupBoxCustom1";
            this.groupBoxCustom1.Size = new System.Drawing.Size(455, 48);
            this.groupBoxCustom1.TabIndex = 4;
            this.groupBoxCustom1.TabStop = false;
            this.groupBoxCustom1.Text = "Situação";
            // 
            // rbTransmitir
            // 
            this.rbTransmitir.AutoSize = true;
            this.rbTransmitir.Location = new System.Drawing.Point(12, 20);
            this.rbTransmitir.Name = "rbTransmitir";
            this.rbTransmitir.Size = new System.Drawing.Size(84, 17);
            this.rbTransmitir.TabIndex = 0;
            this.rbTransmitir.Text = "A transmitir";
            this.rbTransmitir.UseVisualStyleBackColor = true;
            this.rbTransmitir.CheckedChanged += new System.EventHandler(this.rbSituacao_CheckedChanged);
            // 
            // rbTransmitidas
            // 
            this.rbTransmitidas.AutoSize = true;
            this.rbTransmitidas.Location = new System.Drawing.Point(130, 20);
            this.rbTransmitidas.Name = "rbTransmitidas";
            this.rbTransmitidas.Size = new System.Drawing.Size(86, 17);
            this.rbTransmitidas.TabIndex = 1;
            this.rbTransmitidas.Text = "Transmitidas";
            this.rbTransmitidas.UseVisualStyleBackColor = true;
            this.rbTransmitidas.CheckedChanged += new System.EventHandler(this.rbSituacao_CheckedChanged);
            // 
            // rbCancelada
            // 
            this.rbCancelada.AutoSize = true;
            this.rbCancelada.Location = new System.Drawing.Point(250, 20);
            this.rbCancelada.Name = "rbCancelada";
            this.rbCancelada.Size = new System.Drawing.Size(79, 17);
            this.rbCancelada.TabIndex = 2;
            this.rbCancelada.Text = "Canceladas";
            this.rbCancelada.UseVisualStyleBackColor = true;
            this.rbCancelada.CheckedChanged += new System.EventHandler(this.rbSituacao_CheckedChanged);
            // 
            // rbCriticas
            // 
            this.rbCriticas.AutoSize = true;
            this.rbCriticas.Location = new System.Drawing.Point(365, 20);
            this.rbCriticas.Name = "rbCriticas";
            this.rbCriticas.Size = new System.Drawing.Size(68, 17);
            this.rbCriticas.TabIndex = 3;
            this.rbCriticas.Text = "Com erro";
            this.rbCriticas.UseVisualStyleBackColor = true;
            this.rbCriticas.CheckedChanged += new System.EventHandler(this.rbSituacao_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.toolStrip_monitoracao);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(986, 25);
            this.panel2.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAtualizar});
            this.toolStrip1.Location = new System.Drawing.Point(900, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(86, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(57, 22);
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.ToolTipText = "Atualizar o sistema";
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // toolStrip_monitoracao
            // 
            this.toolStrip_monitoracao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip_monitoracao.Enabled = false;
            this.toolStrip_monitoracao.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_monitoracao.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbTipoPesquisa,
            this.toolStripSeparator1,
            this.txtBusca,
            this.btnPesquisar,
            this.toolStripSeparator2,
            this.tbrContador});
            this.toolStrip_monitoracao.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_monitoracao.Name = "toolStrip_monitoracao";
            this.toolStrip_monitoracao.Size = new System.Drawing.Size(986, 25);
            this.toolStrip_monitoracao.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(82, 22);
            this.toolStripLabel1.Text = "Pesquisar por:";
            // 
            // cbTipoPesquisa
            // 
            this.cbTipoPesquisa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoPesquisa.Items.AddRange(new object[] {
            "Cliente",
            "Pedido",
            "Todas"});
            this.cbTipoPesquisa.Name = "cbTipoPesquisa";
            this.cbTipoPesquisa.Size = new System.Drawing.Size(100, 25);
            this.cbTipoPesquisa.SelectedIndexChanged += new System.EventHandler(this.cbTipoPesquisa_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // txtBusca
            // 
            this.txtBusca.AutoSize = false;
            this.txtBusca.Name = "txtBusca";
            this.txtBusca.TextBox.MinimumSize = new System.Drawing.Size(250, 0);
            this.txtBusca.Size = new System.Drawing.Size(250, 25);
            this.txtBusca.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBusca_KeyDown);
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(61, 22);
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbrContador
            // 
            this.tbrContador.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbrContador.Name = "tbrContador";
            this.tbrContador.Size = new System.Drawing.Size(138, 22);
            this.tbrContador.Text = "Enviar XML ao Contador";
            this.tbrContador.Click += new System.EventHandler(this.tbrContador_Click);
            // 
            // tabConfig
            // 
            this.tabConfig.AutoScroll = true;
            this.tabConfig.Controls.Add(this.groupBoxCustom6);
            this.tabConfig.Controls.Add(this.groupBoxCustom5);
            this.tabConfig.Controls.Add(this.groupBoxCustom2);
            this.tabConfig.Controls.Add(this.panel4);
            this.tabConfig.Location = new System.Drawing.Point(4, 22);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfig.Size = new System.Drawing.Size(992, 552);
            this.tabConfig.TabIndex = 1;
            this.tabConfig.Text = "Configurações";
            this.tabConfig.UseVisualStyleBackColor = true;
            // 
            // groupBoxCustom6
            // 
            this.groupBoxCustom6.Controls.Add(this.label7);
            this.groupBoxCustom6.Controls.Add(this.txtCodAtivacaoSAT);
            this.groupBoxCustom6.Controls.Add(this.label5);
            this.groupBoxCustom6.Controls.Add(this.txtCaixaSAT);
            this.groupBoxCustom6.Controls.Add(this.label2);
            this.groupBoxCustom6.Controls.Add(this.txtVersaoSAT);
            this.groupBoxCustom6.Controls.Add(this.label6);
            this.groupBoxCustom6.Controls.Add(this.txtSerieSat);
            this.groupBoxCustom6.Controls.Add(this.label17);
            this.groupBoxCustom6.Controls.Add(this.txtAliquotaSS);
            this.groupBoxCustom6.Controls.Add(this.label37);
            this.groupBoxCustom6.Controls.Add(this.cbNaturezaOperacao);
            this.groupBoxCustom6.Controls.Add(this.label28);
            this.groupBoxCustom6.Controls.Add(this.cbIncentivoFiscal);
            this.groupBoxCustom6.Controls.Add(this.label9);
            this.groupBoxCustom6.Controls.Add(this.txtDadosAdicionaisCupom);
            this.groupBoxCustom6.Controls.Add(this.label16);
            this.groupBoxCustom6.Controls.Add(this.txtAssinatura);
            this.groupBoxCustom6.Location = new System.Drawing.Point(8, 8);
            this.groupBoxCustom6.Name = "groupBoxCustom6";
            this.groupBoxCustom6.Size = new System.Drawing.Size(480, 400);
            this.groupBoxCustom6.TabIndex = 0;
            this.groupBoxCustom6.TabStop = false;
            this.groupBoxCustom6.Text = "Dados do SAT";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(103, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Código de ativação:";
            // 
            // txtCodAtivacaoSAT
            // 
            this.txtCodAtivacaoSAT.Location = new System.Drawing.Point(178, 25);
            this.txtCodAtivacaoSAT.Name = "txtCodAtivacaoSAT";
            this.txtCodAtivacaoSAT.Size = new System.Drawing.Size(180, 20);
            this.txtCodAtivacaoSAT.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Caixa:";
            // 
            // txtCaixaSAT
            // 
            this.txtCaixaSAT.Location = new System.Drawing.Point(178, 55);
            this.txtCaixaSAT.Name = "txtCaixaSAT";
            this.txtCaixaSAT.Size = new System.Drawing.Size(80, 20);
            this.txtCaixaSAT.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Versão do layout:";
            // 
            // txtVersaoSAT
            // 
            this.txtVersaoSAT.Location = new System.Drawing.Point(178, 85);
            this.txtVersaoSAT.Name = "txtVersaoSAT";
            this.txtVersaoSAT.Size = new System.Drawing.Size(80, 20);
            this.txtVersaoSAT.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Série:";
            // 
            // txtSerieSat
            // 
            this.txtSerieSat.Location = new System.Drawing.Point(178, 115);
            this.txtSerieSat.Name = "txtSerieSat";
            this.txtSerieSat.Size = new System.Drawing.Size(180, 20);
            this.txtSerieSat.TabIndex = 7;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 148);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(81, 13);
            this.label17.TabIndex = 8;
            this.label17.Text = "Alíquota ISSQN:";
            // 
            // txtAliquotaSS
            // 
            this.txtAliquotaSS.Location = new System.Drawing.Point(178, 145);
            this.txtAliquotaSS.Name = "txtAliquotaSS";
            this.txtAliquotaSS.Size = new System.Drawing.Size(80, 20);
            this.txtAliquotaSS.TabIndex = 9;
            this.txtAliquotaSS.Text = "0,00";
            this.txtAliquotaSS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(12, 178);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(113, 13);
            this.label37.TabIndex = 10;
            this.label37.Text = "Natureza de operação:";
            // 
            // cbNaturezaOperacao
            // 
            this.cbNaturezaOperacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNaturezaOperacao.FormattingEnabled = true;
            this.cbNaturezaOperacao.Items.AddRange(new object[] {
            "01 - Microempresa Municipal",
            "02 - Estimativa",
            "03 - Sociedade de Profissionais",
            "04 - Cooperativa",
            "05 - Microempresário Individual (MEI)",
            "06 - ME EPP Simples Nacional"});
            this.cbNaturezaOperacao.Location = new System.Drawing.Point(178, 175);
            this.cbNaturezaOperacao.Name = "cbNaturezaOperacao";
            this.cbNaturezaOperacao.Size = new System.Drawing.Size(288, 21);
            this.cbNaturezaOperacao.TabIndex = 11;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(12, 208);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(84, 13);
            this.label28.TabIndex = 12;
            this.label28.Text = "Incentivo fiscal:";
            // 
            // cbIncentivoFiscal
            // 
            this.cbIncentivoFiscal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIncentivoFiscal.FormattingEnabled = true;
            this.cbIncentivoFiscal.Items.AddRange(new object[] {
            "1 - Sim",
            "2 - Não"});
            this.cbIncentivoFiscal.Location = new System.Drawing.Point(178, 205);
            this.cbIncentivoFiscal.Name = "cbIncentivoFiscal";
            this.cbIncentivoFiscal.Size = new System.Drawing.Size(120, 21);
            this.cbIncentivoFiscal.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 238);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(137, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Dados adicionais do cupom:";
            // 
            // txtDadosAdicionaisCupom
            // 
            this.txtDadosAdicionaisCupom.Location = new System.Drawing.Point(178, 235);
            this.txtDadosAdicionaisCupom.Multiline = true;
            this.txtDadosAdicionaisCupom.Name = "txtDadosAdicionaisCupom";
            this.txtDadosAdicionaisCupom.Size = new System.Drawing.Size(288, 50);
            this.txtDadosAdicionaisCupom.TabIndex = 15;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 298);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 13);
            this.label16.TabIndex = 16;
            this.label16.Text = "Assinatura do AC:";
            // 
            // txtAssinatura
            // 
            this.txtAssinatura.Location = new System.Drawing.Point(178, 295);
            this.txtAssinatura.Multiline = true;
            this.txtAssinatura.Name = "txtAssinatura";
            this.txtAssinatura.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAssinatura.Size = new System.Drawing.Size(288, 90);
            this.txtAssinatura.TabIndex = 17;
            // 
            // groupBoxCustom5
            // 
            this.groupBoxCustom5.Controls.Add(this.label50);
            this.groupBoxCustom5.Controls.Add(this.cbModeloSAT);
            this.groupBoxCustom5.Controls.Add(this.label51);
            this.groupBoxCustom5.Controls.Add(this.txtSerieEquip);
            this.groupBoxCustom5.Controls.Add(this.label3);
            this.groupBoxCustom5.Controls.Add(this.txtEmailContador);
            this.groupBoxCustom5.Controls.Add(this.label15);
            this.groupBoxCustom5.Controls.Add(this.cbEmails);
            this.groupBoxCustom5.Controls.Add(this.label53);
            this.groupBoxCustom5.Controls.Add(this.cbTipoImpressoraSAT);
            this.groupBoxCustom5.Controls.Add(this.label54);
            this.groupBoxCustom5.Controls.Add(this.cbPortaImpressora);
            this.groupBoxCustom5.Controls.Add(this.lblImpressoraPadrao);
            this.groupBoxCustom5.Controls.Add(this.cbImpressoras);
            this.groupBoxCustom5.Controls.Add(this.ckImpressaoDireta);
            this.groupBoxCustom5.Location = new System.Drawing.Point(496, 8);
            this.groupBoxCustom5.Name = "groupBoxCustom5";
            this.groupBoxCustom5.Size = new System.Drawing.Size(488, 268);
            this.groupBoxCustom5.TabIndex = 1;
            this.groupBoxCustom5.TabStop = false;
            this.groupBoxCustom5.Text = "Equipamento, e-mail e impressão";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(12, 28);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(65, 13);
            this.label50.TabIndex = 0;
            this.label50.Text = "Modelo SAT:";
            // 
            // cbModeloSAT
            // 
            this.cbModeloSAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModeloSAT.FormattingEnabled = true;
            this.cbModeloSAT.Location = new System.Drawing.Point(150, 25);
            this.cbModeloSAT.Name = "cbModeloSAT";
            this.cbModeloSAT.Size = new System.Drawing.Size(320, 21);
            this.cbModeloSAT.TabIndex = 1;
            this.cbModeloSAT.SelectedIndexChanged += new System.EventHandler(this.cbModeloSAT_SelectedIndexChanged);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(12, 58);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(111, 13);
            this.label51.TabIndex = 2;
            this.label51.Text = "Série do equipamento:";
            // 
            // txtSerieEquip
            // 
            this.txtSerieEquip.Location = new System.Drawing.Point(150, 55);
            this.txtSerieEquip.Name = "txtSerieEquip";
            this.txtSerieEquip.Size = new System.Drawing.Size(180, 20);
            this.txtSerieEquip.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "E-mail do contador:";
            // 
            // txtEmailContador
            // 
            this.txtEmailContador.Location = new System.Drawing.Point(150, 85);
            this.txtEmailContador.Name = "txtEmailContador";
            this.txtEmailContador.Size = new System.Drawing.Size(320, 20);
            this.txtEmailContador.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 118);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(87, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "Conta de e-mail:";
            // 
            // cbEmails
            // 
            this.cbEmails.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmails.FormattingEnabled = true;
            this.cbEmails.Location = new System.Drawing.Point(150, 115);
            this.cbEmails.Name = "cbEmails";
            this.cbEmails.Size = new System.Drawing.Size(320, 21);
            this.cbEmails.TabIndex = 7;
            this.cbEmails.SelectedIndexChanged += new System.EventHandler(this.cbEmails_SelectedIndexChanged);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(12, 148);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(100, 13);
            this.label53.TabIndex = 8;
            this.label53.Text = "Tipo de impressora:";
            // 
            // cbTipoImpressoraSAT
            // 
            this.cbTipoImpressoraSAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoImpressoraSAT.FormattingEnabled = true;
            this.cbTipoImpressoraSAT.Items.AddRange(new object[] {
            "0001 - Impressora do Windows",
            "0002 - Bematech MP-4200 TH"});
            this.cbTipoImpressoraSAT.Location = new System.Drawing.Point(150, 145);
            this.cbTipoImpressoraSAT.Name = "cbTipoImpressoraSAT";
            this.cbTipoImpressoraSAT.Size = new System.Drawing.Size(320, 21);
            this.cbTipoImpressoraSAT.TabIndex = 9;
            this.cbTipoImpressoraSAT.SelectedIndexChanged += new System.EventHandler(this.cbTipoImpressoraSAT_SelectedIndexChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(12, 178);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(35, 13);
            this.label54.TabIndex = 10;
            this.label54.Text = "Porta:";
            // 
            // cbPortaImpressora
            // 
            this.cbPortaImpressora.FormattingEnabled = true;
            this.cbPortaImpressora.Items.AddRange(new object[] {
            "USB",
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
            this.cbPortaImpressora.Location = new System.Drawing.Point(150, 175);
            this.cbPortaImpressora.Name = "cbPortaImpressora";
            this.cbPortaImpressora.Size = new System.Drawing.Size(100, 21);
            this.cbPortaImpressora.TabIndex = 11;
            // 
            // lblImpressoraPadrao
            // 
            this.lblImpressoraPadrao.AutoSize = true;
            this.lblImpressoraPadrao.Location = new System.Drawing.Point(12, 208);
            this.lblImpressoraPadrao.Name = "lblImpressoraPadrao";
            this.lblImpressoraPadrao.Size = new System.Drawing.Size(61, 13);
            this.lblImpressoraPadrao.TabIndex = 12;
            this.lblImpressoraPadrao.Text = "Impressora:";
            // 
            // cbImpressoras
            // 
            this.cbImpressoras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImpressoras.FormattingEnabled = true;
            this.cbImpressoras.Location = new System.Drawing.Point(150, 205);
            this.cbImpressoras.Name = "cbImpressoras";
            this.cbImpressoras.Size = new System.Drawing.Size(320, 21);
            this.cbImpressoras.TabIndex = 13;
            // 
            // ckImpressaoDireta
            // 
            this.ckImpressaoDireta.AutoSize = true;
            this.ckImpressaoDireta.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ckImpressaoDireta.Location = new System.Drawing.Point(150, 238);
            this.ckImpressaoDireta.Name = "ckImpressaoDireta";
            this.ckImpressaoDireta.Size = new System.Drawing.Size(104, 17);
            this.ckImpressaoDireta.TabIndex = 14;
            this.ckImpressaoDireta.Text = "Impressão direta";
            this.ckImpressaoDireta.UseVisualStyleBackColor = true;
            this.ckImpressaoDireta.CheckedChanged += new System.EventHandler(this.ckImpressaoDireta_CheckedChanged);
            // 
            // groupBoxCustom2
            // 
            this.groupBoxCustom2.Controls.Add(this.pictureBox_imagem);
            this.groupBoxCustom2.Controls.Add(this.btnInserirImagem);
            this.groupBoxCustom2.Controls.Add(this.btnExcluirImagem);
            this.groupBoxCustom2.Controls.Add(this.label14);
            this.groupBoxCustom2.Location = new System.Drawing.Point(496, 284);
            this.groupBoxCustom2.Name = "groupBoxCustom2";
            this.groupBoxCustom2.Size = new System.Drawing.Size(488, 124);
            this.groupBoxCustom2.TabIndex = 2;
            this.groupBoxCustom2.TabStop = false;
            this.groupBoxCustom2.Text = "Logotipo";
            // 
            // pictureBox_imagem
            // 
            this.pictureBox_imagem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_imagem.Location = new System.Drawing.Point(12, 25);
            this.pictureBox_imagem.Name = "pictureBox_imagem";
            this.pictureBox_imagem.Size = new System.Drawing.Size(80, 80);
            this.pictureBox_imagem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_imagem.TabIndex = 0;
            this.pictureBox_imagem.TabStop = false;
            // 
            // btnInserirImagem
            // 
            this.btnInserirImagem.Location = new System.Drawing.Point(105, 25);
            this.btnInserirImagem.Name = "btnInserirImagem";
            this.btnInserirImagem.Size = new System.Drawing.Size(90, 26);
            this.btnInserirImagem.TabIndex = 1;
            this.btnInserirImagem.Text = "Inserir";
            this.btnInserirImagem.UseVisualStyleBackColor = true;
            this.btnInserirImagem.Click += new System.EventHandler(this.btnInserirImagem_Click);
            // 
            // btnExcluirImagem
            // 
            this.btnExcluirImagem.Location = new System.Drawing.Point(105, 57);
            this.btnExcluirImagem.Name = "btnExcluirImagem";
            this.btnExcluirImagem.Size = new System.Drawing.Size(90, 26);
            this.btnExcluirImagem.TabIndex = 2;
            this.btnExcluirImagem.Text = "Excluir";
            this.btnExcluirImagem.UseVisualStyleBackColor = true;
            this.btnExcluirImagem.Click += new System.EventHandler(this.btnExcluirImagem_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(105, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(153, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Imagem da empresa (80 x 80).";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnSalvaConfig);
            this.panel4.Controls.Add(this.btnAtualizaDll);
            this.panel4.Controls.Add(this.btnExtraiLogs);
            this.panel4.Controls.Add(this.btnEstornoManual);
            this.panel4.Controls.Add(this.btnAtualizarAssinatura);
            this.panel4.Location = new System.Drawing.Point(8, 416);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(976, 40);
            this.panel4.TabIndex = 3;
            // 
            // btnSalvaConfig
            // 
            this.btnSalvaConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnSalvaConfig.Location = new System.Drawing.Point(0, 5);
            this.btnSalvaConfig.Name = "btnSalvaConfig";
            this.btnSalvaConfig.Size = new System.Drawing.Size(110, 30);
            this.btnSalvaConfig.TabIndex = 0;
            this.btnSalvaConfig.Text = "Salvar";
            this.btnSalvaConfig.UseVisualStyleBackColor = true;
            this.btnSalvaConfig.Click += new System.EventHandler(this.btnSalvaConfig_Click);
            // 
            // btnAtualizaDll
            // 
            this.btnAtualizaDll.Location = new System.Drawing.Point(120, 5);
            this.btnAtualizaDll.Name = "btnAtualizaDll";
            this.btnAtualizaDll.Size = new System.Drawing.Size(130, 30);
            this.btnAtualizaDll.TabIndex = 1;
            this.btnAtualizaDll.Text = "Baixar DLLs";
            this.btnAtualizaDll.UseVisualStyleBackColor = true;
            this.btnAtualizaDll.Click += new System.EventHandler(this.btnAtualizaDll_Click);
            // 
            // btnExtraiLogs
            // 
            this.btnExtraiLogs.Location = new System.Drawing.Point(260, 5);
            this.btnExtraiLogs.Name = "btnExtraiLogs";
            this.btnExtraiLogs.Size = new System.Drawing.Size(150, 30);
            this.btnExtraiLogs.TabIndex = 2;
            this.btnExtraiLogs.Text = "Extrair logs do SAT";
            this.btnExtraiLogs.UseVisualStyleBackColor = true;
            this.btnExtraiLogs.Click += new System.EventHandler(this.btnExtraiLogs_Click);
            // 
            // btnEstornoManual
            // 
            this.btnEstornoManual.Location = new System.Drawing.Point(420, 5);
            this.btnEstornoManual.Name = "btnEstornoManual";
            this.btnEstornoManual.Size = new System.Drawing.Size(130, 30);
            this.btnEstornoManual.TabIndex = 3;
            this.btnEstornoManual.Text = "Estorno manual";
            this.btnEstornoManual.UseVisualStyleBackColor = true;
            this.btnEstornoManual.Click += new System.EventHandler(this.btnEstornoManual_Click);
            // 
            // btnAtualizarAssinatura
            // 
            this.btnAtualizarAssinatura.Location = new System.Drawing.Point(560, 5);
            this.btnAtualizarAssinatura.Name = "btnAtualizarAssinatura";
            this.btnAtualizarAssinatura.Size = new System.Drawing.Size(150, 30);
            this.btnAtualizarAssinatura.TabIndex = 4;
            this.btnAtualizarAssinatura.Text = "Atualizar assinatura";
            this.btnAtualizarAssinatura.UseVisualStyleBackColor = true;
            this.btnAtualizarAssinatura.Click += new System.EventHandler(this.btnAtualizarAssinatura_Click);
            // 
            // Me_01_00
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnPrincipal);
            this.MinimumSize = new System.Drawing.Size(820, 560);
            this.Name = "Me_01_00";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitoração SAT";
            this.Activated += new System.EventHandler(this.Me_01_00_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Me_01_00_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Me_01_00_FormClosed);
            this.Load += new System.EventHandler(this.Me_01_00_Load);
            this.Shown += new System.EventHandler(this.Me_01_00_Shown);
            this.Resize += new System.EventHandler(this.Me_01_00_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoracao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonitoracaoBindingSource)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnPrincipal.ResumeLayout(false);
            this.gpAcessoRestrito.ResumeLayout(false);
            this.gpAcessoRestrito.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo_welnozo)).EndInit();
            this.groupBoxCustom4.ResumeLayout(false);
            this.groupBoxCustom4.PerformLayout();
            this.groupBoxCustom3.ResumeLayout(false);
            this.groupBoxCustom3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabMonitoracao.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_monitoracao)).EndInit();
            this.pnInferior.ResumeLayout(false);
            this.pnInferior.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxCustom1.ResumeLayout(false);
            this.groupBoxCustom1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip_monitoracao.ResumeLayout(false);
            this.toolStrip_monitoracao.PerformLayout();
            this.tabConfig.ResumeLayout(false);
            this.groupBoxCustom6.ResumeLayout(false);
            this.groupBoxCustom6.PerformLayout();
            this.groupBoxCustom5.ResumeLayout(false);
            this.groupBoxCustom5.PerformLayout();
            this.groupBoxCustom2.ResumeLayout(false);
            this.groupBoxCustom2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_imagem)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
