// Stand-in for the database gateway server that comandos_sql calls ("Conexão Linux", port 5001):
// takes SQL over HTTP and runs it on PostgreSQL through Npgsql.
using Npgsql;
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Web;

namespace Gateway
{
    class Program
    {
        static string conexao = "Host=127.0.0.1;Port=5432;Database=monitoracao;Username=monitoracao;Password=monitoracao";

        static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:5001/");
            listener.Start();

            // Um pedido por vez
            while (true)
                Atender(listener.GetContext());
        }

        static void Atender(HttpListenerContext ctx)
        {
            int status = 200;
            string resposta;

            try
            {
                // Corpo: Base64(UTF-8(UrlEncode(sql))), comandos separados por ';'
                string corpo;
                using (StreamReader leitor = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    corpo = leitor.ReadToEnd();
                string sql = HttpUtility.UrlDecode(Encoding.UTF8.GetString(Convert.FromBase64String(corpo.Trim())), Encoding.UTF8);

                using (NpgsqlConnection con = new NpgsqlConnection(conexao))
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                {
                    con.Open();

                    switch (ctx.Request.Url.AbsolutePath.ToLowerInvariant())
                    {
                        case "/conexao/retornadataset":
                            DataSet ds = new DataSet();
                            new NpgsqlDataAdapter(cmd).Fill(ds);

                            MemoryStream ms = new MemoryStream();
                            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                                ds.WriteXml(gz, XmlWriteMode.WriteSchema);

                            resposta = "\"" + Convert.ToBase64String(ms.ToArray()) + "\"";
                            break;

                        case "/conexao/retornaupdate":
                            resposta = cmd.ExecuteNonQuery().ToString();
                            break;

                        case "/conexao/retornascalar":
                            resposta = Convert.ToInt64(cmd.ExecuteScalar()).ToString();
                            break;

                        default:
                            status = 404;
                            resposta = "Não encontrado";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                resposta = ex.Message;
            }

            byte[] dados = Encoding.UTF8.GetBytes(resposta);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = dados.Length;
            ctx.Response.OutputStream.Write(dados, 0, dados.Length);
            ctx.Response.Close();
        }
    }
}
