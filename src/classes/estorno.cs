/*
 * Reverses a sale identified by its cupom number in a single pass during construction. It loads
 * the cash movements joined with their order, queues UPDATEs that reopen the order, mark the
 * movements, return stock and cancel open titles and current-account entries, and then sends the
 * whole list to the database in one batch. Problems are not thrown to the caller: they end up in
 * erro_estorno, which the caller reads after construction.
 */
using MonitoracaoSAT.Properties;
using System;
using System.Collections.Generic;

namespace MonitoracaoSAT.classes
{
    public class estorno
    {
        /// <summary>
        /// Null after a clean reversal; otherwise the message to show. It can also be set when the
        /// batch still ran, as in the partially paid case.
        /// </summary>
        public string erro_estorno { get; set; }
        public int Empresa = Settings.Default.SettingEmpresa;
        /// <summary>
        /// Each initializer runs the comandos_sql constructor, so creating an estorno probes the
        /// servers twice; sql_ is used for reads and Consulta for the final batch.
        /// </summary>
        comandos_sql Consulta = new comandos_sql();
        comandos_sql sql_ = new comandos_sql();

        public estorno(int cupom_)
        {
            erro_estorno = null;
            string sql = null;

            try
            {
                bool tem_espelho = false, tem_estorno = false;
                // Every change is queued here and sent together at the end, so a failure before
                // that point leaves the database untouched.
                List<string> arrSQL = new List<string>();

                sql = "SELECT cx.record_id, cx.tipo, cx.caixa_id, cx.titulo, cx.nrocomum, cx.parcela,cx.valor,p.pedido, p.venda_dia, p.atualizou_estoque, p.n_os FROM caixa_movimento cx, pedido p " +
                      "WHERE cx.empresa_id =" + Empresa.ToString() + " AND p.empresa_id = cx.empresa_id AND cx.uso = 14  AND modelo_nota = 22 AND cx.cupom =" + cupom_.ToString() + " AND p.uso = cx.uso AND cx.pedido=p.pedido " +
                        "AND cx.modelo_nota = 22 ORDER BY parcela";
                System.Data.DataTable tbCaixa = sql_.RetornaDataSet(sql).Tables[0];

                //verifica se tem espelho
                for (int i = 0; i < tbCaixa.Rows.Count; i++)
                {
                    // A row with tipo 1 and caixa_id 0 sets tem_espelho; one matching row is
                    // enough, so the loop stops at the first.
                    if (Convert.ToInt32(tbCaixa.Rows[i]["tipo"]) == 1 && Convert.ToInt32(tbCaixa.Rows[i]["caixa_id"]) == 0)
                    {
                        tem_espelho = true;
                        break;
                    }
                }

                // No rows means nothing matches this cupom, so only the message is set and no
                // UPDATE is sent.
                if (tbCaixa.Rows.Count == 0)
                    erro_estorno = "Estorno não realizado !!! Problemas ao carregar dados da tabela Caixa Movimento !!!";
                else
                {
                    // Row 0 supplies the order number for every later statement; all rows share
                    // the same order because the query joins on it.
                    sql = "UPDATE pedido SET situacao=false, caixa=false,atualizou_estoque=false,emissao='" + DateTime.Now.Date.ToString()
                    + "',entrega='" + DateTime.Now.Date.ToString() + "',lancamento='" + DateTime.Now.Date.ToString() + "',hora='" + DateTime.Now.ToString("HH:mm")
                    + "'WHERE empresa_id=" + Empresa.ToString() + " AND uso = 14 AND pedido=" + tbCaixa.Rows[0]["pedido"].ToString().Trim();
                    arrSQL.Add(sql);

                    sql = "UPDATE pedido_item SET atualizou_estoque=false WHERE uso=14 AND empresa_id=" + Empresa.ToString() + " AND pedido=" + tbCaixa.Rows[0]["pedido"].ToString().Trim();
                    arrSQL.Add(sql);

                    // Marks the order's movements for this note model with caixa_id -1.
                    sql = "UPDATE caixa_movimento SET caixa_id=-1 WHERE modelo_nota = 22 AND empresa_id=" + Empresa.ToString() + " AND uso = 14 AND pedido="
                        + tbCaixa.Rows[0]["pedido"].ToString().Trim();
                    arrSQL.Add(sql);

                    // Stock is only corrected when the order records that stock was already
                    // updated.
                    if ((bool)tbCaixa.Rows[0]["atualizou_estoque"])
                    {
                        sql = "SELECT pi.codigo, pi.quantidade, pi.atualizou_estoque FROM pedido_item pi WHERE pi.empresa_id =" + Empresa.ToString() + " AND pi.uso = 14 AND pi.status = true AND pedido =" + tbCaixa.Rows[0]["pedido"].ToString().Trim();
                        System.Data.DataTable tbItens = sql_.RetornaDataSet(sql).Tables[0];

                        if (tbItens.Rows.Count == 0)
                        {
                            erro_estorno = "Não foi possível carregar os itens da nota !!!";
                            // An empty item list aborts the reversal; the catch keeps the message
                            // set just before, because erro_estorno is no longer empty.
                            throw new Exception();
                        }

                        // The sign depends on venda_dia: 0 subtracts the item quantity from stock,
                        // any other value adds it back.
                        string operador_ = "+";
                        if (Convert.ToInt16(tbCaixa.Rows[0]["venda_dia"]) == 0)
                            operador_ = "-";

                        for (int i = 0; i < tbItens.Rows.Count; i++)
                        {
                            if ((bool)tbItens.Rows[i]["atualizou_estoque"])
                            {
                                // The quantity text is made into a dot-decimal SQL literal, so
                                // "2,5" becomes "2.5"; single quotes in the item code are doubled.
                                sql = "UPDATE estoque SET quantidade=quantidade" + operador_ + tbItens.Rows[i]["quantidade"].ToString().Replace(".", "").Replace(',', '.') + " WHERE empresa_id="
                                + Empresa.ToString() + " AND codigo='" + tbItens.Rows[i]["codigo"].ToString().Trim().Replace("'", "''") + "'";
                                arrSQL.Add(sql);
                            }
                        }
                    }

                    sql = "SELECT distinct t.saldo, t.titulo, t.valor, t.record_id as id_titulo, t.nrocomum FROM titulos t, corrente c, caixa_movimento cx " +
                        "WHERE t.empresa_id =" + Empresa.ToString() + " AND t.empresa_id = c.empresa_id AND c.nrocomum = t.nrocomum AND c.contra=false AND t.situacao = true AND cx.empresa_id = t.empresa_id AND cx.uso = 14 " +
                        " AND modelo_nota = 22 AND cx.pedido =" + tbCaixa.Rows[0]["pedido"].ToString().Trim() + " AND cx.pedido = c.pedido AND cx.nrocomum = t.nrocomum";
                    System.Data.DataTable tbTitulos = sql_.RetornaDataSet(sql).Tables[0];

                    if (tbTitulos.Rows.Count > 0)
                    {
                        for (int i = 0; i < tbTitulos.Rows.Count; i++)
                        {
                            // A saldo below valor means part of a title has been paid; that sets
                            // tem_estorno, which stops the titles from being cancelled, while the
                            // other updates still run.
                            if (Convert.ToDouble(tbTitulos.Rows[i]["saldo"]) < Convert.ToDouble(tbTitulos.Rows[i]["valor"]))
                            {
                                tem_estorno = true;
                                erro_estorno = "Já foi realizado baixa(s) de título(s) para esta nota !!! Favor fazer o estorno do(s) título(s) manualmente !!!";
                                break;
                            }
                        }
                    }

                    if (tem_espelho)
                    {
                        sql = "UPDATE corrente SET status=false WHERE tipo = 1 AND empresa_id=" + Empresa.ToString() + " AND nrocomum=" + tbCaixa.Rows[0]["nrocomum"].ToString();
                        arrSQL.Add(sql);
                    }

                    // Titles and their non-tipo-1 current-account entries are only cancelled when
                    // no title has been partly paid.
                    if (tbTitulos.Rows.Count > 0 & !tem_estorno)
                    {
                        for (int i = 0; i < tbTitulos.Rows.Count; i++)
                        {
                            sql = "UPDATE titulos SET situacao=false WHERE record_id=" + tbTitulos.Rows[i]["id_titulo"]?.ToString();
                            arrSQL.Add(sql);
                        }

                        sql = "UPDATE corrente SET status=false WHERE tipo != 1 AND empresa_id=" + Empresa.ToString() + " AND nrocomum=" + tbCaixa.Rows[0]["nrocomum"].ToString();
                        arrSQL.Add(sql);
                    }

                    sql = "UPDATE ordem_servico SET situacao=5 WHERE empresa_id=" + Empresa.ToString() + " AND n_os=" + tbCaixa.Rows[0]["n_os"].ToString();
                    arrSQL.Add(sql);

                    // Sends every queued UPDATE in one call, in the order they were added.
                    Consulta.RetornaUpdate(arrSQL);

                    if (!string.IsNullOrEmpty(erro_estorno))
                        System.Windows.Forms.MessageBox.Show(erro_estorno, "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors fill erro_estorno with the exception text only when no more
                // specific message was already set.
                if (string.IsNullOrEmpty(erro_estorno))
                    erro_estorno = ex.Message;
            }
        }
    }
}
