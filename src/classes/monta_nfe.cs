/*
 * Builds a printable CF-e receipt from a signed XML document. MontaDanfeCFe loads the XML into a
 * DataSet, copies header values into dtNota and one line per product into dtNotaItem, and prepares
 * a logo table and a QR code table. It then binds all four tables to a Crystal report and fills
 * the report's parameters. CriarCamposCabecaNota rebuilds the column layout that later steps fill
 * by name, so it must run before any row is written. The instance keeps state between calls:
 * chave_acesso, codigo_barras and the public tables stay filled after a run. Helpers map payment
 * and two-letter codes to text or numbers, compute a Code 128 C bar-code string from the access
 * key, and query customer records from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
using System.Drawing.Imaging;
using CrystalDecisions.Shared;
using System.Xml;

namespace MonitoracaoSAT.classes
{
    public class monta_nfe
    {
        /// <summary>
        /// Database helper; in this class only CarregaDiversos runs queries through it.
        /// </summary>
        comandos_sql ConsultaSQL = new comandos_sql();

        /// <summary>
        /// Holds a single row whose byte-array column carries the QR code image; MontaDanfeCFe
        /// binds it to the report table "banco".
        /// </summary>
        DataTable dtBarCode = new DataTable();
        /// <summary>
        /// Holds a single row with the logo as JPEG bytes, or with no image when no logo file
        /// exists; it is bound to the report table "empresa_parametro".
        /// </summary>
        DataTable dtLogo = new DataTable();
        DataTable dtErros = new DataTable();

        /// <summary>
        /// Header table: MontaDanfeCFe always works on its single row, Rows[0], after rebuilding
        /// its schema.
        /// </summary>
        public DataTable dtNota = new DataTable();
        /// <summary>
        /// Item table: one row per product element of the XML, with its schema rebuilt on each
        /// MontaDanfeCFe call.
        /// </summary>
        public DataTable dtNotaItem = new DataTable();
        public DataTable dtFinanceiro = new DataTable();
        public DataTable dtErrosXML = new DataTable();

        /// <summary>
        /// Company number, read once when the instance is built; it filters the customer query and
        /// names the logo file.
        /// </summary>
        public int Empresa = MonitoracaoSAT.Properties.Settings.Default.SettingEmpresa;
        public int nota_gerando = 0;
        public int Nota = 0;
        public int Uso = 0;
        public int modelo_documento = 0;

        /// <summary>
        /// Access key taken from the XML Id with its "CFe" prefix removed; it stays set after
        /// MontaDanfeCFe returns.
        /// </summary>
        public string chave_acesso = "";
        /// <summary>
        /// Bar-code text, computed only while this is empty; a later call on the same instance with
        /// another key keeps the stored value unless a caller resets it to "".
        /// </summary>
        public string codigo_barras = "";
        public string estrutura_retorno = "";
        public string xml_backup = "";
        public string digest_value = "";

        public List<string> erros_configuracoes = new List<string>();

        private DataRow[] drEmitente = null;
        private ConfiguracoesNFe Configuracoes = new ConfiguracoesNFe();

        /// <summary>
        /// Stores the identifiers and creates the byte-array columns of dtBarCode and dtLogo;
        /// MontaDanfeCFe adds rows to these tables, so the columns must exist first.
        /// </summary>
        public monta_nfe(int nota, int uso, int modelo_doc, int ambiente, int Tipo_Impressao)
        {
            Nota = nota;
            Uso = uso;
            modelo_documento = modelo_doc;

            dtBarCode.Columns.Add("logotipo", typeof(Byte[]));
            dtLogo.Columns.Add("campo_byte", typeof(Byte[]));
        }

        /// <summary>
        /// Returns customer records of the current company as a new table; the query runs with an
        /// address-type list and an extra filter that the caller supplies.
        /// </summary>
        public DataTable CarregaDiversos(string filtro, List<string> tipo_endereco)
        {
            DataTable dt = new DataTable();
            dt.Rows.Clear();
            // The SQL is built by concatenation: tipo_endereco {"1","2"} becomes "in (1,2)", and
            // filtro is appended straight after the company number, so it must be empty or start
            // with " AND ". The comma joins act as inner joins, so a record appears only with a
            // tipo 1 and a tipo 3 contact at local 1, a matching state, country and city, and a
            // tipo_cadastro other than 0 or 7. Merging with MissingSchemaAction.Add copies the
            // columns of the first result table into the empty dt.
            dt.Merge(ConsultaSQL.RetornaDataSet(@"SELECT d.record_id, d.cgc_cic, d.nome, d.razao, de.endereco, de.tipo_endereco, de.numero_imovel, de.cep, de.bairro, de.cidade, de.estado, dc.descricao as fone, dc2.descricao as email
            	, df.rg, df.carteira_profissional
                ,dj.inscricao_estadual, dj.nome_fantasia as fantasia, dj.inscricao_municipal, dj.cnae_fiscal, dj.suframa, dj.tipo_empresa
                , p.nome as pais, c.codigo_municipio, de.complemento, ec.cfo,ec.tabela, ec.bloqueio, ec.motivo_bloqueio, ec.transportadora_id, ec.limite_credito
            ,ec.plano_pagamento, ec.numero, ec.observacao2, p.codigo_pais, ec.transportadora as contribuinte, e.icms, dj.tipo_empresa, ec.curva_abc as email_nfe, d.atividade_id
            
            FROM diversos d LEFT JOIN diversos_fisica df ON d.record_id = df.empresa_id 
                LEFT JOIN diversos_juridica dj ON d.record_id = dj.empresa_id 
               
                , diversos_enderecos de, diversos_contatos dc, diversos_contatos dc2, estados e, pais p, cidades c, empresa_clientes ec

            WHERE d.record_id = de.empresa_id AND de.tipo_endereco in (" + String.Join(",", tipo_endereco.ToArray()) + ") AND e.uf = de.estado AND p.record_id = e.pais_id AND c.estado_id = e.record_id and c.nome_cidade = de.cidade" +
            @"  AND ec.cliente_id = d.record_id AND ec.empresa_id = " + Empresa.ToString() + filtro +
            @" AND dc.empresa_id = d.record_id and dc.local = 1 AND dc.tipo = 1 " +
            @" AND dc2.empresa_id = d.record_id and dc2.local = 1 AND dc2.tipo = 3
                AND ec.tipo_cadastro not in (0, 7) 
            ORDER BY d.nome").Tables[0], true, MissingSchemaAction.Add);

            return dt;
        }

        #region Gera DANFE

        /// <summary>
        /// Rebuilds the column layout of both receipt tables; each block swallows its exceptions,
        /// so a failure leaves that table's layout partial without any signal.
        /// </summary>
        private void CriarCamposCabecaNota()
        {
            //Apagar todos os dados anteriores
            try
            {
                // Clearing first lets repeated calls add the same column names again without a
                // duplicate-name error.
                dtNota.Columns.Clear();

                dtNota.Columns.Add("ie_emitente", typeof(string));
                dtNota.Columns.Add("cnpj", typeof(string));
                dtNota.Columns.Add("chave", typeof(string));
                dtNota.Columns.Add("fone", typeof(string));
                dtNota.Columns.Add("total_valor_issqn", typeof(double));
                dtNota.Columns.Add("info_complementares", typeof(string));
                dtNota.Columns.Add("n_nota", typeof(int));
                dtNota.Columns.Add("serie", typeof(int));
                dtNota.Columns.Add("data_emissao", typeof(string));
                dtNota.Columns.Add("data_saida", typeof(string));
                dtNota.Columns.Add("hora_saida", typeof(string));
                dtNota.Columns.Add("base_icms", typeof(double));
                dtNota.Columns.Add("icms", typeof(double));
                dtNota.Columns.Add("mercadoria", typeof(double));
                dtNota.Columns.Add("frete", typeof(double));
                dtNota.Columns.Add("outras", typeof(double));
                dtNota.Columns.Add("seguro", typeof(double));
                dtNota.Columns.Add("total", typeof(double));
                dtNota.Columns.Add("servico", typeof(double));
                dtNota.Columns.Add("iss", typeof(double));
                dtNota.Columns.Add("pis", typeof(double));
                dtNota.Columns.Add("cofins", typeof(double));
                dtNota.Columns.Add("status", typeof(bool));
                dtNota.Columns.Add("total_desconto", typeof(double));
                dtNota.Columns.Add("nfe_chave_acesso", typeof(string));
                dtNota.Columns.Add("estornada", typeof(bool));
                dtNota.Columns.Add("codigo_barras", typeof(string));

                // Ten due-date columns, paired by number with the ten value columns below.
                dtNota.Columns.Add("vencimento1", typeof(DateTime));
                dtNota.Columns.Add("vencimento2", typeof(DateTime));
                dtNota.Columns.Add("vencimento3", typeof(DateTime));
                dtNota.Columns.Add("vencimento4", typeof(DateTime));
                dtNota.Columns.Add("vencimento5", typeof(DateTime));
                dtNota.Columns.Add("vencimento6", typeof(DateTime));
                dtNota.Columns.Add("vencimento7", typeof(DateTime));
                dtNota.Columns.Add("vencimento8", typeof(DateTime));
                dtNota.Columns.Add("vencimento9", typeof(DateTime));
                dtNota.Columns.Add("vencimento10", typeof(DateTime));

                dtNota.Columns.Add("valor1", typeof(double));
                dtNota.Columns.Add("valor2", typeof(double));
                dtNota.Columns.Add("valor3", typeof(double));
                dtNota.Columns.Add("valor4", typeof(double));
                dtNota.Columns.Add("valor5", typeof(double));
                dtNota.Columns.Add("valor6", typeof(double));
                dtNota.Columns.Add("valor7", typeof(double));
                dtNota.Columns.Add("valor8", typeof(double));
                dtNota.Columns.Add("valor9", typeof(double));
                dtNota.Columns.Add("valor10", typeof(double));


                dtNota.Columns.Add("nome_emitente", typeof(double));
                dtNota.Columns.Add("endereco_emitente", typeof(string));
                dtNota.Columns.Add("bairro_emitente", typeof(string));
                dtNota.Columns.Add("cidade_emitente", typeof(string));
                dtNota.Columns.Add("cep_emitente", typeof(string));
                dtNota.Columns.Add("fone_emitente", typeof(string));
                dtNota.Columns.Add("uf_emitente", typeof(string));
                dtNota.Columns.Add("saida_hora", typeof(DateTime));
                dtNota.Columns.Add("cnpj_emitente", typeof(string));

                dtNota.Columns.Add("total_produto", typeof(double));
                dtNota.Columns.Add("inscricao_municipal", typeof(string));

                dtNota.Columns.Add("vTotTrib", typeof(double));

                dtNota.Columns.Add("nome_destinatario", typeof(string));
                dtNota.Columns.Add("cnpj_cpf_destinatario", typeof(string));
                dtNota.Columns.Add("endereco_destinatario", typeof(string));
                dtNota.Columns.Add("bairro_destinatario", typeof(string));
                dtNota.Columns.Add("cep_destinatario", typeof(string));
                dtNota.Columns.Add("ie_destinatario", typeof(string));
                dtNota.Columns.Add("inscricao_estadual_t", typeof(string));
                dtNota.Columns.Add("cidade_destinatario", typeof(string));
                dtNota.Columns.Add("uf_destinatario", typeof(string));

                dtNota.Columns.Add("natureza_operacao", typeof(string));
                dtNota.Columns.Add("numero_nota", typeof(string));
                dtNota.Columns.Add("nota", typeof(string));
                dtNota.Columns.Add("saida_entrada", typeof(string));
                dtNota.Columns.Add("emissao", typeof(string));
                dtNota.Columns.Add("data_saida_entrada", typeof(string));

                dtNota.Columns.Add("texto_canhoto", typeof(string));
            }
            catch
            {
                //nada a fazer
            }

            try
            {

                // The item layout is rebuilt the same way, with clearing first so repeated calls
                // do not collide.
                dtNotaItem.Columns.Clear();

                dtNotaItem.Columns.Add("total_produto", typeof(double));
                dtNotaItem.Columns.Add("bc_icms", typeof(double));
                dtNotaItem.Columns.Add("vTotTrib", typeof(double));

                dtNotaItem.Columns.Add("nota", typeof(int));
                dtNotaItem.Columns.Add("situacao_tributaria", typeof(string));

                dtNotaItem.Columns.Add("produto", typeof(string));
            }
            catch
            {
                //nada a fazer
            }
        }

        /// <summary>
        /// Fills the report from the signed XML and returns the ReportClass as object; situacao 22
        /// marks the receipt as cancelled. The XML must contain the emit, ide, infCFe, prod,
        /// imposto, total and enderEmit elements, because they are read without checks and their
        /// absence throws.
        /// </summary>
        public object MontaDanfeCFe(string xml_assinado, int situacao)
        {
            //Pega os dados dos XMLs e do bando para exibir a estrutura DANFCE
            ReportClass relatorio = new Re_01_00();

            DataSet ds = new DataSet();

            // Rows are cleared before the schema rebuild so no old header row survives into the
            // new layout.
            dtNota.Rows.Clear();
            CriarCamposCabecaNota();

            #region "XML"

            // ReadXml turns each group of elements into a table named after the element, with
            // child values as columns; this is why lookups use names like "emit" and "prod" and
            // read row 0.
            System.Xml.XmlTextReader xmlSR = new System.Xml.XmlTextReader(new StringReader(xml_assinado));
            ds.ReadXml(xmlSR);

            //CNPJ e Inscrição Estadual emitente
            DataRow dr = dtNota.NewRow();
            // The single header row is added now so every later step can write to Rows[0].
            dtNota.Rows.Add(dr);

            dtNota.Rows[0]["cnpj_emitente"] = utilitarios.RetornaMascaraCPFCNPJ(ds.Tables["emit"].Rows[0]["CNPJ"].ToString());
            dtNota.Rows[0]["ie_emitente"] = ds.Tables["emit"].Rows[0]["IE"].ToString();
                        
            // Optional values are tested with Contains so their absence leaves the column empty
            // instead of throwing.
            if (ds.Tables["emit"].Columns.Contains("IM"))
                dtNota.Rows[0]["inscricao_municipal"] = ds.Tables["emit"].Rows[0]["IM"].ToString();

            // The consumer element is optional; when present, its CNPJ is used if that column
            // exists, otherwise its CPF.
            if (ds.Tables.Contains("dest"))
                if (ds.Tables["dest"].Columns.Contains("CNPJ"))
                    dtNota.Rows[0]["cnpj_cpf_destinatario"] = utilitarios.RetornaMascaraCPFCNPJ(ds.Tables["dest"].Rows[0]["CNPJ"].ToString());
                else
                    dtNota.Rows[0]["cnpj_cpf_destinatario"] = utilitarios.RetornaMascaraCPFCNPJ(ds.Tables["dest"].Rows[0]["CPF"].ToString());

            //Chave Acesso
            chave_acesso = ds.Tables["infCFe"].Rows[0]["Id"].ToString().Replace("CFe", "");

            // The bar code is derived from chave_acesso, which comes from the infCFe Id without
            // its "CFe" text, and only when no bar code is stored yet.
            if (String.IsNullOrEmpty(codigo_barras))
                codigo_barras = monta_codigo_barras(chave_acesso);

            // The key must have at least 44 characters or Substring throws; the 44 digits are
            // split into 11 groups of 4 joined by spaces, for example "35181234..." becomes "3518
            // 1234 ...".
            dtNota.Rows[0]["nfe_chave_acesso"] = chave_acesso.Substring(0, 4) + " " + chave_acesso.Substring(4, 4) + " " +
                                                chave_acesso.Substring(8, 4) + " " + chave_acesso.Substring(12, 4) + " " +
                                                chave_acesso.Substring(16, 4) + " " + chave_acesso.Substring(20, 4) + " " +
                                                chave_acesso.Substring(24, 4) + " " + chave_acesso.Substring(28, 4) + " " +
                                                chave_acesso.Substring(32, 4) + " " + chave_acesso.Substring(36, 4) + " " +
                                                chave_acesso.Substring(40, 4);

            // The receipt number is copied to every item row so header and items share the value
            // "nota".
            dtNota.Rows[0]["nota"] = ds.Tables["ide"].Rows[0]["nCFe"].ToString();
            dtNota.Rows[0]["codigo_barras"] = codigo_barras;

            dtNotaItem.Rows.Clear();
            //PEGA DADOS DOS ITENS
            double vTotTrib = 0;
            int contador = 1;
            decimal desconto_item = 0;

            // Rows of "prod" and "imposto" are matched by position i, so the XML must hold exactly
            // one imposto group per product, in the same order.
            for (int i = 0; i < ds.Tables["prod"].Rows.Count; i++)
            {
                DataRow drItem = dtNotaItem.NewRow();
                drItem["total_produto"] = Convert.ToDouble(ds.Tables["prod"].Rows[i]["vItem"].ToString().Replace(".", ",")).ToString("n2");
                // The line reads counter, code, name, quantity, unit, unit price and the item's
                // vItem12741 in brackets, for example "001 123 NAME 2,00 UN X 5,00 (0,50)".
                drItem["produto"] = contador.ToString().PadLeft(3, '0') + " " + ds.Tables["prod"].Rows[i]["cProd"] + " " + ds.Tables["prod"].Rows[i]["xProd"] + " " +
                Convert.ToDouble(ds.Tables["prod"].Rows[i]["qCom"].ToString().Replace(".", ",")).ToString("n2") + " " + ds.Tables["prod"].Rows[i]["uCom"] + " X " +
                Convert.ToDouble(ds.Tables["prod"].Rows[i]["vUnCom"].ToString().Replace(".", ",")).ToString("n2") + " (" +
                Convert.ToDouble(ds.Tables["imposto"].Rows[i]["vItem12741"].ToString().Replace(".", ",")).ToString("n2") + ")";
                drItem["nota"] = dtNota.Rows[0]["nota"];

                dtNotaItem.Rows.Add(drItem);

                // vDesc is optional per product; empty values are skipped, and the sum is later
                // passed as the "desconto" parameter.
                if (ds.Tables["prod"].Columns.Contains("vDesc"))
                {
                    if (!String.IsNullOrEmpty(ds.Tables["prod"].Rows[i]["vDesc"].ToString()))
                        desconto_item += Convert.ToDecimal(ds.Tables["prod"].Rows[i]["vDesc"].ToString().Replace(".", ","));
                }

                // The vItem12741 values of all items are summed into the header's vTotTrib.
                vTotTrib += Convert.ToDouble(ds.Tables["imposto"].Rows[i]["vItem12741"].ToString().Replace(".", ","));
                contador++;
            }

            dtNota.Rows[0]["vTotTrib"] = vTotTrib.ToString("n2");
            // The receipt total comes from total.vCFe, converted with the same point-to-comma step
            // as the item values.
            dtNota.Rows[0]["total"] = Convert.ToDouble(ds.Tables["total"].Rows[0]["vCFe"].ToString().Replace(".", ",")).ToString("n2");

            //Logotipo da nota
            if (System.IO.File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Empresa.ToString() + ".jpg")))
            {
                using (FileStream fs = new FileStream(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Empresa.ToString() + ".jpg"), FileMode.Open, FileAccess.Read))
                using (System.Drawing.Bitmap imagem = new System.Drawing.Bitmap(fs))
                {
                    dtLogo.Rows.Clear();
                    DataRow drLogo = dtLogo.NewRow();
                    drLogo["campo_byte"] = ImagemParaArrayByte(imagem);
                    dtLogo.Rows.Add(drLogo);
                }
            }
            else
            {
                // Without a logo file, one row with no image is still added, so the report table
                // always has a row.
                dtLogo.Rows.Clear();
                DataRow drLogo = dtLogo.NewRow();
                drLogo["campo_byte"] = null;
                dtLogo.Rows.Add(drLogo);
            }

            //QRCODE 

            dtBarCode.Rows.Clear();
            DataRow drBarCode = dtBarCode.NewRow();
            // The QR text combines the key, dEmi and hEmi joined without a separator, the total
            // and the consumer's CNPJ or CPF; without a consumer, that last field is empty.
            if (ds.Tables.Contains("dest"))
                drBarCode["logotipo"] = CriarQrCode(CriaQRCodeCFe(chave_acesso, ds.Tables["ide"].Rows[0]["dEmi"].ToString() + ds.Tables["ide"].Rows[0]["hEmi"].ToString(), Convert.ToDouble(ds.Tables["total"].Rows[0]["vCFe"].ToString().Replace(".", ",")).ToString(), (ds.Tables["dest"].Columns.Contains("CNPJ") ? ds.Tables["dest"].Rows[0]["CNPJ"].ToString() : ds.Tables["dest"].Rows[0]["CPF"].ToString())));
            else
                drBarCode["logotipo"] = CriarQrCode(CriaQRCodeCFe(chave_acesso, ds.Tables["ide"].Rows[0]["dEmi"].ToString() + ds.Tables["ide"].Rows[0]["hEmi"].ToString(), Convert.ToDouble(ds.Tables["total"].Rows[0]["vCFe"].ToString().Replace(".", ",")).ToString(), ""));

            dtBarCode.Rows.Add(drBarCode);

            #endregion

            // The table names must match the tables defined in Re_01_00, or these calls fail.
            relatorio.Database.Tables["nota"].SetDataSource(dtNota);
            relatorio.Database.Tables["nota_item"].SetDataSource(dtNotaItem);
            relatorio.Database.Tables["empresa_parametro"].SetDataSource(dtLogo);
            relatorio.Database.Tables["banco"].SetDataSource(dtBarCode);

            #region "PARAMETROS"

            try
            {
                // If reading xFant fails, the parameter falls back to "", so it always receives a
                // value.
                relatorio.DataDefinition.ParameterFields["nome_fantasia_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["emit"].Rows[0]["xFant"].ToString()));
            }
            catch { relatorio.DataDefinition.ParameterFields["nome_fantasia_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros("")); }

            relatorio.DataDefinition.ParameterFields["cnpj_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(utilitarios.RetornaMascaraCPFCNPJ(ds.Tables["emit"].Rows[0]["CNPJ"].ToString())));
            // Unlike the other values, IE is passed as the raw cell object, not as a string.
            relatorio.DataDefinition.ParameterFields["ie_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["emit"].Rows[0]["IE"]));

            try
            {
                relatorio.DataDefinition.ParameterFields["im_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["emit"].Rows[0]["IM"].ToString()));
            }
            catch { relatorio.DataDefinition.ParameterFields["im_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros("")); }

            // The address parameter is street and number joined by ", ".
            relatorio.DataDefinition.ParameterFields["endereco_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["enderEmit"].Rows[0]["xLgr"].ToString() + ", " + ds.Tables["enderEmit"].Rows[0]["nro"].ToString()));

            if (ds.Tables["emit"].Columns.Contains("xNome"))
                relatorio.DataDefinition.ParameterFields["razao_social_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["emit"].Rows[0]["xNome"]));
            else
                relatorio.DataDefinition.ParameterFields["razao_social_empresa"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));

            // dEmi in the form AAAAMMDD becomes DD/MM/AAAA, and hEmi in the form HHMMSS becomes
            // HH:MM:SS; both must be at least 8 and 6 characters long.
            string data_emissao = ds.Tables["ide"].Rows[0]["dEmi"].ToString().Substring(6, 2) + "/" + ds.Tables["ide"].Rows[0]["dEmi"].ToString().Substring(4, 2) + "/" + ds.Tables["ide"].Rows[0]["dEmi"].ToString().Substring(0, 4) + " " + ds.Tables["ide"].Rows[0]["hEmi"].ToString().Substring(0, 2) + ":" + ds.Tables["ide"].Rows[0]["hEmi"].ToString().Substring(2, 2) + ":" + ds.Tables["ide"].Rows[0]["hEmi"].ToString().Substring(4, 2);
            relatorio.DataDefinition.ParameterFields["data_hora"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(data_emissao));

            // Payment descriptions are deduplicated in order of first use: codes "01", "03", "01"
            // give "Dinheiro,Cartão de Crédito".
            if (ds.Tables.Contains("MP"))
            {
                List<string> formas_pagto = new List<string>();
                for (int i = 0; i < ds.Tables["MP"].Rows.Count; i++)
                {
                    if (!formas_pagto.Contains(PegaFormaPagto(ds.Tables["MP"].Rows[i]["cmp"].ToString())))
                    {
                        formas_pagto.Add(PegaFormaPagto(ds.Tables["MP"].Rows[i]["cmp"].ToString()));
                    }
                }
                relatorio.DataDefinition.ParameterFields["forma_pagto"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(String.Join(",", formas_pagto)));
            }
            else
            {
                relatorio.DataDefinition.ParameterFields["forma_pagto"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));
            }

            // Change and surcharge are always sent as "0,00"; only the discount comes from the
            // XML.
            relatorio.DataDefinition.ParameterFields["troco"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros("0,00"));
            relatorio.DataDefinition.ParameterFields["desconto"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(desconto_item.ToString("n2")));
            relatorio.DataDefinition.ParameterFields["acrescimo"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros("0,00"));

            // The equipment serial is read, trimmed, from the txtSerieEquip box of the
            // Me_01_00.me_01_00 form instance.
            relatorio.DataDefinition.ParameterFields["serieEquip"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(Me_01_00.me_01_00.txtSerieEquip.Text.Trim()));
            relatorio.DataDefinition.ParameterFields["situacao_cupom"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros((situacao == 22 ? "Cancelado" : "")));

            //Dados anexo
            if (ds.Tables.Contains("infAdic"))
            {
                // infCPL may be missing from infAdic; the catch then sends "" instead.
                try
                {
                    relatorio.DataDefinition.ParameterFields["dados_adicionais"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["infAdic"].Rows[0]["infCPL"].ToString()));
                }
                catch
                {
                    relatorio.DataDefinition.ParameterFields["dados_adicionais"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));
                }
            }
            else
                relatorio.DataDefinition.ParameterFields["dados_adicionais"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));

            if (ds.Tables.Contains("dest"))
            {
                if (ds.Tables["dest"].Columns.Contains("CNPJ"))
                    relatorio.DataDefinition.ParameterFields["cnpj_consumidor"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(utilitarios.RetornaMascaraCPFCNPJ(ds.Tables["dest"].Rows[0]["CNPJ"].ToString())));
                else
                    relatorio.DataDefinition.ParameterFields["cnpj_consumidor"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(utilitarios.RetornaMascaraCPFCNPJ(ds.Tables["dest"].Rows[0]["CPF"].ToString())));

                // The delivery address is xLgr followed directly by nro, with no separator between
                // them.
                if (ds.Tables.Contains("entrega"))
                    relatorio.DataDefinition.ParameterFields["endereco_entrega"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["entrega"].Rows[0]["xLgr"].ToString() + (ds.Tables["entrega"].Rows[0]["nro"] != null ? ds.Tables["entrega"].Rows[0]["nro"].ToString() : "")));
                else
                    relatorio.DataDefinition.ParameterFields["endereco_entrega"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));

                if (ds.Tables["dest"].Columns.Contains("xNome"))
                    relatorio.DataDefinition.ParameterFields["destinatario"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(ds.Tables["dest"].Rows[0]["xNome"].ToString()));
                else
                    relatorio.DataDefinition.ParameterFields["destinatario"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));
            }
            else
            {
                // Without a consumer, all three consumer parameters are set to "", so each path
                // gives every parameter a value.
                relatorio.DataDefinition.ParameterFields["cnpj_consumidor"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));
                relatorio.DataDefinition.ParameterFields["endereco_entrega"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));
                relatorio.DataDefinition.ParameterFields["destinatario"].ApplyCurrentValues(CrystalFuncoes.DefinirParametros(""));
            }

            #endregion

            //Verifica se usa impressão Direta
            if (Me_01_00.me_01_00.ckImpressaoDireta.Checked)
                relatorio.PrintToPrinter(1, false, 0, 0);

            // When the form's ckImpressaoDireta box is checked, one copy is printed first; in both
            // cases the tray balloon text is set and the report object is returned for display.
            Me_01_00.me_01_00.notifyIcon1.BalloonTipText = "Cupom " + ds.Tables["ide"].Rows[0]["nCFe"].ToString() + " emitido com sucesso!";
            return relatorio;
        }

        /// <summary>
        /// Maps two-digit payment codes to text; an unknown code, or one without its leading zero
        /// such as "1", returns "".
        /// </summary>
        public string PegaFormaPagto(string forma)
        {
            switch (forma)
            {
                case "01":
                    return "Dinheiro";
                case "02":
                    return "Cheque";
                case "03":
                    return "Cartão de Crédito";
                case "04":
                    return "Cartão de Débito";
                case "05":
                    return "Crédito Loja";
                case "10":
                    return "Vale Alimentação";
                case "11":
                    return "Vale Refeição";
                case "12":
                    return "Vale Presente";
                case "13":
                    return "Vale Combustível";
                case "99":
                    return "Outros";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a two-letter code to a fixed number; the match is case-sensitive, so "sp" or an
        /// unknown code returns 0.
        /// </summary>
        public int PegaCodigoMunicipio(string uf_)
        {
            int codigo_cidade = 0;
            switch (uf_)
            {
                case "AC":
                    codigo_cidade = 1200401;
                    break;
                case "AL":
                    codigo_cidade = 2704302;
                    break;
                case "AP":
                    codigo_cidade = 1600303;
                    break;
                case "AM":
                    codigo_cidade = 1302603;
                    break;
                case "BA":
                    codigo_cidade = 2927408;
                    break;
                case "CE":
                    codigo_cidade = 2304400;
                    break;
                case "DF":
                    codigo_cidade = 5300108;
                    break;
                case "GO":
                    codigo_cidade = 5208707;
                    break;
                case "ES":
                    codigo_cidade = 3205309;
                    break;
                case "MA":
                    codigo_cidade = 2111300;
                    break;
                case "MT":
                    codigo_cidade = 5103403;
                    break;
                case "MS":
                    codigo_cidade = 5002704;
                    break;
                case "MG":
                    codigo_cidade = 3106200;
                    break;
                case "PA":
                    codigo_cidade = 1501402;
                    break;
                case "PB":
                    codigo_cidade = 2507507;
                    break;
                case "PR":
                    codigo_cidade = 4106902;
                    break;
                case "PE":
                    codigo_cidade = 2611606;
                    break;
                case "PI":
                    codigo_cidade = 2211001;
                    break;
                case "RJ":
                    codigo_cidade = 3304557;
                    break;
                case "RN":
                    codigo_cidade = 2408102;
                    break;
                case "RS":
                    codigo_cidade = 4314902;
                    break;
                case "RO":
                    codigo_cidade = 1100205;
                    break;
                case "RR":
                    codigo_cidade = 1400100;
                    break;
                case "SC":
                    codigo_cidade = 4205407;
                    break;
                case "SP":
                    codigo_cidade = 3550308;
                    break;
                case "SE":
                    codigo_cidade = 2800308;
                    break;
                case "TO":
                    codigo_cidade = 1721000;
                    break;
                default:
                    break;
            }
            return codigo_cidade;
        }

        /// <summary>
        /// Encodes the first 44 digits of the key as 22 Code 128 C symbol characters, adds a check
        /// character and wraps the result in fixed start and stop characters.
        /// </summary>
        private string monta_codigo_barras(string chave_)
        {
            string codigo_barras = string.Empty;
            string cDigVer = string.Empty;
            int somaPesos = 0;
            int numBase = 0;
            int i_ = 0;

            // Each pass reads the next two digits as a value from 0 to 99 and weights it by its
            // position, from 1 to 22.
            for (int x = 0; x < 22; x++)
            {
                i_ = i_ + 1;
                somaPesos = somaPesos + Convert.ToInt32(chave_.Substring(numBase, 2)) * i_;
                // A "00" pair is written as a space rather than through Convert_ascii, while still
                // adding 0 to the sum.
                if (chave_.Substring(numBase, 2) == "00")
                    codigo_barras = codigo_barras + " ";
                else
                    codigo_barras = codigo_barras + Convert_ascii(Convert.ToInt32(chave_.Substring(numBase, 2)));
                // The key must hold 44 digits: a shorter key makes Substring throw, and a
                // non-digit pair makes Convert.ToInt32 throw.
                numBase = numBase + 2;
            }

            //Pega numero base somado de 105 (Cod. Barras C128C)
            somaPesos = somaPesos + 105;

            //VALOR MODULO 103 DO FINAL DA SOMA
            int resto_ = somaPesos % 103;

            //Transforma o digito resto em um código ASCII
            cDigVer = Convert_ascii(resto_);

            //Monta o código de barras
            codigo_barras = "Í" + codigo_barras + cDigVer + "Î";
            // Worked example: if all pairs were "01", the weighted sum is 1+2+...+22 = 253, plus
            // 105 gives 358, and 358 % 103 = 49, which Convert_ascii turns into character 81, 'Q'.
            return codigo_barras;
        }

        /// <summary>
        /// Shifts a symbol value into a character code: 1 to 94 add 32 (5 gives '%'), 95 and above
        /// add 100 (95 gives 195), and 0 becomes 128; negative values pass through unchanged.
        /// </summary>
        private string Convert_ascii(int valor_)
        {
            if (valor_ < 95 && valor_ > 0)
                valor_ = valor_ + 32;
            else if (valor_ > 94)
                valor_ = valor_ + 100;
            else if (valor_ == 0)
                valor_ = 128;
            return ((char)(valor_)).ToString();
        }

        /// <summary>
        /// Returns row 0's value of a field, or padrao when the table or column is absent; a table
        /// that exists but has no rows makes Rows[0] throw.
        /// </summary>
        public string VerificaCampo(DataSet ds, string tabela, string campo, string padrao)
        {
            if (ds.Tables.Contains(tabela))
            {
                if (ds.Tables[tabela].Columns.Contains(campo))
                    return ds.Tables[tabela].Rows[0][campo].ToString();
                else
                    return padrao;
            }
            else
                return padrao;
        }

        /// <summary>
        /// Null and empty values both become "0,00"; any other value is returned through ToString.
        /// </summary>
        public static string RetornaZero(Object valor)
        {
            if (valor == null)
                return "0,00";
            else if (String.IsNullOrEmpty(valor.ToString()))
                return "0,00";
            else
                return valor.ToString();
        }

        /// <summary>
        /// Encodes the text as a QR bitmap, converts it to bytes with utilitarios.imageToByteArray
        /// and disposes the bitmap afterwards.
        /// </summary>
        public Byte[] CriarQrCode(string codigo)
        {
            //Gerando o QRCode com a biblioteca: http://www.codeproject.com/KB/cs/MessagingToolkit-QRCode.aspx
            MessagingToolkit.QRCode.Codec.QRCodeEncoder encoder = new MessagingToolkit.QRCode.Codec.QRCodeEncoder();

            using (Bitmap bmp = encoder.Encode(codigo))
            {
                return utilitarios.imageToByteArray(bmp);
            }
        }

        /// <summary>
        /// Joins the four fields with "|"; the value "1234,5" becomes "1234.5", because points are
        /// dropped first and the comma then becomes a point.
        /// </summary>
        public string CriaQRCodeCFe(string chave, string datahora, string valor, string cnpj)
        {
            List<String> retorno = new List<string>();
            retorno.Add(chave);
            retorno.Add(datahora);
            retorno.Add(valor.Replace(".", "").Replace(",", "."));
            retorno.Add(cnpj);

            return String.Join("|", retorno);
        }

        /// <summary>
        /// Cuts info to tamanho_maximo characters when it is longer; a null info throws.
        /// </summary>
        public string VerificaTamanho(string info, int tamanho_maximo)
        {
            return (info.Length > tamanho_maximo ? info.Substring(0, tamanho_maximo) : info);
        }

        /// <summary>
        /// Re-encodes any image as JPEG, so the bytes differ from the source file even when that
        /// file is already a JPEG.
        /// </summary>
        private byte[] ImagemParaArrayByte(System.Drawing.Image Imagem)
        {
            MemoryStream Str = new MemoryStream();
            Imagem.Save(Str, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] imagem = Str.ToArray();
            Str.Close();
            return imagem;
        }

        /// <summary>
        /// The stream is left open because an Image created by FromStream needs its stream for as
        /// long as the image is used.
        /// </summary>
        private System.Drawing.Image ArrayByteParaImagem(byte[] Array)
        {
            MemoryStream Str = new MemoryStream(Array);
            return System.Drawing.Image.FromStream(Str);
        }

        public static List<string> lista_coluna_itens = new List<string>() { "r_b_icms_per", "r_b_icms_valor", "base_icms", "icms_percentual", "icms", "ipi_percentual", "ipi",
            "aliquota_pis", "pis", "aliquota_cofins", "cofins", "base_icms_sub", "iva", "valor_substituicao", "valor_iss"};

        #endregion

    }
}
