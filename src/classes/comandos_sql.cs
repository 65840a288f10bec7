/*
 * Runs SQL text for the monitor and returns DataSets, scalar values or affected-row counts,
 * choosing one of three routes per call. With banco_local set, each call opens its own Npgsql
 * connection from connString. Otherwise, with utilizar_linux set, the SQL is URL-encoded,
 * base64-encoded and posted to a REST service whose base address the constructor picks by probing
 * a primary and then a secondary host. Otherwise it goes through the conecta SOAP proxy. Every
 * DataSet that comes back from a remote route arrives as gzip-compressed XML and is rebuilt by
 * BytesToDataSet.
 */
using Ionic.Zlib;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace MonitoracaoSAT.classes
{
    public class comandos_sql
    {
        /// <summary>
        /// SOAP proxy used only on the route where utilizar_linux is false; the constructor sets
        /// its Url, authentication header and timeout.
        /// </summary>
        public wsConectaWelnozo.conecta_prosolnet conecta = new wsConectaWelnozo.conecta_prosolnet();
        /// <summary>
        /// When true, RetornaDataSet and RetornaUpdate talk to PostgreSQL directly through
        /// connString instead of a remote service.
        /// </summary>
        private bool banco_local = false;

        #region Conexão Linux

        public string URLPrincipal = "http://wslinux.example";
        public int PortaPrincipal = 5001;

        public string URLSecundario = "http://backup.example";
        public int PortaSecundaria = 5001;

        #endregion

        /// <summary>
        /// Base address, including the port, that every Conexao* method posts to; filled in by the
        /// constructor's probe and switched to the secondary host when
        /// Me_01_00.me_01_00.ConexaoUtilizar is 2.
        /// </summary>
        public string URLUtilizar = "";
        public bool utilizar_linux = true;

        /// <summary>
        /// Command timeout in seconds, applied to direct Npgsql commands in RetornaDataSet only.
        /// </summary>
        public int Timeout = 20;

        public NpgsqlTransaction transaction;
        public string connString = null;
        /// <summary>
        /// Replaced by a new connection on each direct call and closed and disposed in that call's
        /// finally block, so it never stays open between calls.
        /// </summary>
        public NpgsqlConnection con = new NpgsqlConnection();

        /// <summary>
        /// Picks a reachable server before any query can run, because the Conexao* methods build
        /// their request URI from URLUtilizar. On the REST route it tries the primary host and then
        /// the secondary, and records the result in the shared Me_01_00.me_01_00.ConexaoUtilizar
        /// value (1 or 2). If both fail, a message box shows both errors and construction still
        /// completes.
        /// </summary>
        public comandos_sql()
        {
            #region Conexão Linux

            string host;
            int port;

            if (utilizar_linux)
            {
                //Primeiro servidor
                try
                {
                    URLUtilizar = URLPrincipal;

                    // Once an earlier probe has settled on the secondary server (value 2), this
                    // jumps straight to the secondary attempt so the primary is not probed again.
                    if (Me_01_00.me_01_00.ConexaoUtilizar == 2)
                        throw new SocketException();

                    host = URLUtilizar.Replace("http://", "");
                    port = PortaPrincipal;

                    // The first resolved address is used; a failed DNS lookup raises
                    // SocketException, which also leads to the secondary attempt.
                    IPAddress ipAddress = Dns.GetHostAddresses(host)[0];

                    bool testport = false;
                    // The TCP connect is only a reachability test; the client is disposed at once
                    // and later requests use a new HttpClient.
                    using (TcpClient client = new TcpClient())
                    {
                        try
                        {
                            client.SendTimeout = 10000;
                            client.Connect(ipAddress, port);
                            testport = true;
                        }
                        catch (Exception ex) { testport = false; }
                    }

                    if (testport)
                    {
                        // Appends the port to the base URL; port 5001, for example, gives
                        // "<primary URL>:5001".
                        URLUtilizar = URLPrincipal + ":" + PortaPrincipal.ToString();
                        Me_01_00.me_01_00.ConexaoUtilizar = 1;
                    }
                    else
                        throw new SocketException();
                }
                catch (SocketException ex1)
                {
                    host = "";
                    port = 0;

                    // Second attempt, with the same probe against the secondary host; success
                    // records 2 so later Conexao* calls keep using that host.
                    try
                    {
                        //Segundo servidor
                        host = URLSecundario.Replace("http://", "");
                        port = PortaSecundaria;

                        IPAddress ipAddress = Dns.GetHostAddresses(host)[0];

                        bool testport = false;
                        using (TcpClient client = new TcpClient())
                        {
                            try
                            {
                                client.SendTimeout = 10000;
                                client.Connect(ipAddress, port);
                                testport = true;
                            }
                            catch (Exception ex) { testport = false; }
                        }

                        if (testport)
                        {
                            URLUtilizar = URLSecundario + ":" + PortaSecundaria.ToString();
                            Me_01_00.me_01_00.ConexaoUtilizar = 2;
                        }
                        else
                            throw new SocketException();
                    }
                    catch (SocketException ex2)
                    {
                        // Only reached when both probes failed; URLUtilizar keeps the value
                        // assigned at the start of the first attempt.
                        MessageBox.Show("Servidor fora do ar!\nServidor1:" + ex1.Message + "\nServidor2:" + ex2.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // SOAP route: probes the first host with an asynchronous connect and sets
                // conecta.Url to the first host that answers.
                WebProxy myProxy = new WebProxy();
                myProxy.Credentials = new NetworkCredential();
                conecta.Proxy = myProxy;

                host = "pweb.example";
                port = 2020;
                IPAddress ipAddress = Dns.GetHostAddresses(host)[0];

                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                try
                {
                    IAsyncResult result = socket.BeginConnect(ipAddress, port, null, null);

                    // Waits at most 1000 ms for the connect; a false result is turned into
                    // SocketException so the fallback host is tried.
                    bool success = result.AsyncWaitHandle.WaitOne(1000, true);

                    if (success)
                    {
                        //Primeiro servidor
                        conecta.Url = "http://pweb.example:2020/conecta_prosolnet.asmx";
                    }
                    else
                        throw new SocketException();

                }
                catch (SocketException ex1)
                {
                    try
                    {
                        //Segundo servidor
                        host = "fallback.example";
                        port = 2020;
                        ipAddress = Dns.GetHostAddresses(host)[0];

                        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                        IAsyncResult result = socket.BeginConnect(ipAddress, port, null, null);

                        bool success = result.AsyncWaitHandle.WaitOne(1000, true);

                        if (success)
                        {
                            conecta.Url = "http://fallback.example:2020/conecta_prosolnet.asmx";
                        }
                    }
                    catch (SocketException ex2)
                    {
                        MessageBox.Show("Servidor fora do ar!\nServidor1:" + ex1.Message + "\nServidor2:" + ex2.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                { socket.Close(); }

                // Every SOAP call carries this authentication header object with the password set
                // here.
                wsConectaWelnozo.SegurancaAutenticadaWelnozoNet aut = new wsConectaWelnozo.SegurancaAutenticadaWelnozoNet();
                aut.Senha = "<SENHA_WEBSERVICE>".ToString();
                conecta.SegurancaAutenticadaWelnozoNetValue = aut;
                conecta.Timeout = 20000;
            }

            #endregion

            // Splits the configured connection string into "key=value" parts; it is only read here
            // to decide banco_local.
            string[] parametros = MonitoracaoSAT.Properties.Settings.Default.ConnectionString.Split(';');

            int index = 1;

            if (parametros.Length > 0)
                banco_local = index != 1;

            if (index == 1)
            {

            }
            else
            {
                parametros = "database=welnozo1;server=192.168.0.254;port=5431;uid=welnozo1;pwd=<SENHA_BANCO>;TrustServerCertificate=false;ClientEncoding=UNICODE".Split(';');

                foreach (string parametro in parametros)
                {
                    if (!string.IsNullOrEmpty(parametro))
                    {
                        // Each prefix check rebuilds connString in Npgsql keyword form by cutting
                        // off the key and its "=": "port=5431" is cut with Substring(5), giving
                        // "5431", and appended as ";PORT=5431".
                        if (parametro.Contains("database=")) connString = "DATABASE=" + parametro.Substring(9);
                        if (parametro.Contains("server=")) connString = connString + ";SERVER=" + parametro.Substring(7);
                        if (parametro.Contains("port=")) connString = connString + ";PORT=" + parametro.Substring(5);
                        if (parametro.Contains("uid=")) connString = connString + ";UID=" + parametro.Substring(4);
                        if (parametro.Contains("pwd=")) connString = connString + ";PASSWORD=" + parametro.Substring(4);
                        if (parametro.Contains("TrustServerCertificate=")) connString += ";TrustServerCertificate=false";
                    }
                    connString += ";ClientEncoding=UNICODE;Pooling=False";
                }
            }
        }

        #region RetornaDataSet

        /// <summary>
        /// Runs one SELECT and returns its rows, either directly, through Conexao, or through the
        /// SOAP service, depending on banco_local and utilizar_linux.
        /// </summary>
        public DataSet RetornaDataSet(string str_)
        {
            if (banco_local)
            {
                con = new NpgsqlConnection(connString);
                NpgsqlCommand comando = new NpgsqlCommand();

                DataSet ds = new DataSet();

                try
                {
                    con.Open();

                    comando.Connection = con;
                    comando.CommandText = str_;
                    comando.CommandType = CommandType.Text;
                    comando.CommandTimeout = Timeout;

                    NpgsqlDataAdapter adaptador = new NpgsqlDataAdapter();
                    adaptador.SelectCommand = comando;

                    // Fill reads every result set of the command into ds, one table per result
                    // set.
                    adaptador.Fill(ds);

                    return ds;
                }
                catch (TimeoutException)
                {
                    // A timeout is rethrown as a connection-help message for the user instead of
                    // the driver's own text.
                    throw new Exception("Ocorreu um erro de conexão!" + "\n\nComo resolver?\n\n-Tente Novamente!\n-Verifique se o cabo de rede está conectado." +
                        "\n-Verifique com seu técnico responsável se a rede de sua empresa está normal." +
                        "\n-Verifique se a Internet está funcionando normalmente com seu provedor.");
                }
                catch (NpgsqlException ex)
                {
                    // Only failures whose message contains this connection-failure text get the
                    // help message; every other driver error is rethrown with the "ERRO BANCO DE
                    // DADOS: " prefix.
                    if (ex.Message.Contains("Failed to establish a connection to"))
                        throw new Exception("Ocorreu um erro de conexão!" + "\n\nComo resolver?\n\n-Tente Novamente!\n-Verifique se o cabo de rede está conectado." +
                        "\n-Verifique com seu técnico responsável se a rede de sua empresa está normal." +
                        "\n-Verifique se a Internet está funcionando normalmente com seu provedor.");
                    else
                        throw new Exception("ERRO BANCO DE DADOS: " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new Exception("ERRO RUNTIME: " + ex.Message);
                }
                finally
                {
                    // Runs on success and on error, so the returned DataSet is already
                    // disconnected from the database.
                    con.Close();
                    con.Dispose();
                    comando.Dispose();
                }
            }
            else
            {
                if (utilizar_linux)
                {
                    // On the REST route a null result means the service answered with a status
                    // other than OK.
                    return Conexao(str_);
                }
                else
                {
                    conecta.Timeout = 9000000;

                    DataSet dados = new DataSet("ds");
                    // The decompressed DataSet is merged into a new DataSet named "ds", so callers
                    // always get that name.
                    dados.Merge(BytesToDataSet(conecta.banco_select(str_)));

                    if (dados == null)
                    {
                        dados = new DataSet();
                        dados.Tables.Add("nulo");
                    }

                    // Marks every merged row as Unchanged, so the result carries no pending
                    // changes.
                    dados.AcceptChanges();

                    return dados;
                }
            }
        }

        /// <summary>
        /// Sends several SELECTs as one command joined with ";"; the returned DataSet has one table
        /// per result set, in statement order.
        /// </summary>
        public DataSet RetornaDataSet(List<string> str_)
        {
            if (banco_local)
            {
                con = new NpgsqlConnection(connString);
                NpgsqlCommand comando = new NpgsqlCommand();

                try
                {
                    DataSet ds_ = new DataSet();

                    con.Open();

                    comando.Connection = con;
                    comando.CommandText = string.Join(";", str_);
                    comando.CommandType = CommandType.Text;
                    comando.CommandTimeout = Timeout;

                    NpgsqlDataAdapter adaptador = new NpgsqlDataAdapter();
                    adaptador.SelectCommand = comando;
                    // Upsert makes rows loaded with a key that is already present update that row
                    // instead of adding a duplicate.
                    adaptador.FillLoadOption = LoadOption.Upsert;
                    adaptador.Fill(ds_);

                    return ds_;
                }
                catch (TimeoutException)
                {
                    throw new Exception("Ocorreu um erro de conexão!" + "\n\nComo resolver?\n\n-Tente Novamente!\n-Verifique se o cabo de rede está conectado." +
                        "\n-Verifique com seu técnico responsável se a rede de sua empresa está normal." +
                        "\n-Verifique se a Internet está funcionando normalmente com seu provedor.");
                }
                catch (PostgresException ex)
                {
                    // Unlike the single-query overload, only server-reported PostgresException
                    // errors are checked here; other Npgsql errors fall through to the "ERRO
                    // RUNTIME: " branch.
                    if (ex.MessageText.Contains("Failed to establish a connection to"))
                        throw new Exception("Ocorreu um erro de conexão!" + "\n\nComo resolver?\n\n-Tente Novamente!\n-Verifique se o cabo de rede está conectado." +
                        "\n-Verifique com seu técnico responsável se a rede de sua empresa está normal." +
                        "\n-Verifique se a Internet está funcionando normalmente com seu provedor.");
                    else
                        throw new Exception("ERRO BANCO DE DADOS: " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new Exception("ERRO RUNTIME: " + ex.Message);
                }
                finally
                {
                    con.Close();
                    con.Dispose();
                    comando.Dispose();
                }
            }
            else
            {
                if (utilizar_linux)
                {
                    return Conexao(str_);
                }
                else
                {
                    conecta.Timeout = 9000000;

                    DataSet dados = new DataSet("ds");
                    dados.Merge(BytesToDataSet(conecta.banco_select_multiplo(str_.ToArray())));

                    if (dados == null)
                    {
                        dados = new DataSet();
                        dados.Tables.Add("nulo");
                    }

                    dados.AcceptChanges();

                    return dados;
                }
            }
        }

        #endregion

        #region RetornaScalar

        /// <summary>
        /// Returns the first column of the first row as long. This method chooses by utilizar_linux
        /// alone, so with utilizar_linux true it always goes through ConexaoScalar, whatever
        /// banco_local holds.
        /// </summary>
        public long RetornaScalar(string str_)
        {
            if (utilizar_linux)
            {
                return ConexaoScalar(str_);
            }
            else
            {
                con = new NpgsqlConnection(connString);

                try
                {
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }

                    IDbCommand idbCommand = con.CreateCommand();
                    idbCommand.CommandText = str_;
                    idbCommand.CommandType = CommandType.Text;
                    // Convert.ToInt64 maps a null result (no rows) to 0; a DBNull value throws,
                    // and that error is rethrown with the "ERRO RUNTIME: " prefix.
                    return Convert.ToInt64(idbCommand.ExecuteScalar());
                }
                catch (NpgsqlException ex)
                { throw new Exception("ERRO BANCO DE DADOS: " + ex.Message); }
                catch (Exception ex)
                { throw new Exception("ERRO RUNTIME: " + ex.Message); }
                finally
                {
                    con.Close();
                    con.Dispose();
                }
            }
        }

        #endregion

        #region RetornaUpdate

        /// <summary>
        /// Runs one INSERT, UPDATE or DELETE and returns the affected-row count reported by the
        /// chosen route.
        /// </summary>
        public long RetornaUpdate(string str_)
        {
            if (banco_local)
            {
                con = new NpgsqlConnection(connString);

                try
                {
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }

                    IDbCommand idbCommand = con.CreateCommand();
                    idbCommand.CommandText = str_;
                    idbCommand.CommandType = CommandType.Text;
                    return idbCommand.ExecuteNonQuery();
                }
                catch (NpgsqlException ex)
                { throw new Exception("ERRO BANCO DE DADOS: " + ex.Message); }
                catch (Exception ex)
                { throw new Exception("ERRO RUNTIME: " + ex.Message); }
                finally
                {
                    con.Close();
                    con.Dispose();
                }
            }
            else
            {
                if (utilizar_linux)
                {
                    return ConexaoUpdate(str_);
                }
                else
                {
                    conecta.Timeout = 9000000;

                    return conecta.banco_update(str_);
                }
            }
        }

        /// <summary>
        /// Sends the whole list as a single command joined with ";", so every statement runs in one
        /// round trip in list order; callers such as estorno depend on that order.
        /// </summary>
        public long RetornaUpdate(List<string> str_Consultas)
        {
            if (banco_local)
            {
                con = new NpgsqlConnection(connString);

                try
                {
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }

                    IDbCommand idbCommand = con.CreateCommand();
                    idbCommand.CommandText = string.Join(";", str_Consultas);
                    idbCommand.CommandType = CommandType.Text;
                    return idbCommand.ExecuteNonQuery();
                }
                catch (NpgsqlException ex)
                { throw new Exception("ERRO BANCO DE DADOS: " + ex.Message); }
                catch (Exception ex)
                { throw new Exception("ERRO RUNTIME: " + ex.Message); }
                finally
                {
                    con.Close();
                    con.Dispose();
                }
            }
            else
            {
                if (utilizar_linux)
                {
                    return ConexaoUpdate(str_Consultas);
                }
                else
                {
                    conecta.Timeout = 9000000;

                    return conecta.banco_update1(str_Consultas.ToArray());
                }
            }
        }

        #endregion

        #region Conexão Linux

        /// <summary>
        /// Posts a SELECT to the REST service's RetornaDataset endpoint and rebuilds the DataSet
        /// from the base64 gzip reply; returns null on any non-OK status.
        /// </summary>
        public DataSet Conexao(string str_)
        {
            // Repeats the constructor's host choice at call time so that a switch to the secondary
            // server made elsewhere also applies here.
            if (Me_01_00.me_01_00.ConexaoUtilizar == 2)
                URLUtilizar = URLSecundario + ":" + PortaSecundaria.ToString();

            using (var httpClient = new HttpClient())
            {
                // Encoding is URL-encode, then UTF-8 bytes, then base64: "SELECT 1" becomes
                // "SELECT+1" and then "U0VMRUNUKzE=".
                string sql_codificado = HttpUtility.UrlEncode(string.Join(";", str_), System.Text.Encoding.UTF8);
                byte[] bytes_sql = System.Text.Encoding.UTF8.GetBytes(sql_codificado);
                string sql_base64 = Convert.ToBase64String(bytes_sql);

                // Each request carries the API key header the service checks.
                httpClient.DefaultRequestHeaders.Add("ApiKey", "<API_KEY>");

                var content = new StringContent(sql_base64, System.Text.Encoding.UTF8, "plain/text");

                // Waits synchronously on the request through .Result, so the calling thread blocks
                // until the reply arrives.
                var result = httpClient.PostAsync(new Uri(URLUtilizar + "/conexao/RetornaDataset"), content);
                if (result.Result.StatusCode == HttpStatusCode.OK)
                {
                    string resultContent = result.Result.Content.ReadAsStringAsync().Result;
                    // The reply is a quoted string, so quotes are turned into spaces and trimmed
                    // before base64 decoding.
                    resultContent = resultContent.Replace('"', ' ').Trim();

                    byte[] decode = Convert.FromBase64String(resultContent);

                    DataSet ds = BytesToDataSet(decode);
                    ds.AcceptChanges();

                    return ds;
                }
            }

            return null;
        }

        /// <summary>
        /// Same protocol as the single-query overload; the statements are joined with ";" before
        /// encoding, so the service receives a single batch.
        /// </summary>
        public DataSet Conexao(List<string> str_)
        {
            if (Me_01_00.me_01_00.ConexaoUtilizar == 2)
                URLUtilizar = URLSecundario + ":" + PortaSecundaria.ToString();

            using (var httpClient = new HttpClient())
            {
                string sql_codificado = HttpUtility.UrlEncode(string.Join(";", str_), System.Text.Encoding.UTF8);

                byte[] bytes_sql = System.Text.Encoding.UTF8.GetBytes(sql_codificado);
                string sql_base64 = Convert.ToBase64String(bytes_sql);

                httpClient.DefaultRequestHeaders.Add("ApiKey", "<API_KEY>");

                var content = new StringContent(sql_base64, System.Text.Encoding.UTF8, "plain/text");

                var result = httpClient.PostAsync(new Uri(URLUtilizar + "/conexao/RetornaDataset"), content);

                if (result.Result.StatusCode == HttpStatusCode.OK)
                {
                    string resultContent = result.Result.Content.ReadAsStringAsync().Result;
                    resultContent = resultContent.Replace('"', ' ').Trim();

                    byte[] decode = Convert.FromBase64String(resultContent);

                    DataSet ds = BytesToDataSet(decode);
                    ds.AcceptChanges();

                    return ds;
                }
            }

            return null;
        }

        /// <summary>
        /// Posts one statement to the RetornaUpdate endpoint and reads the reply body as the
        /// affected-row count; a non-OK status returns 0.
        /// </summary>
        public long ConexaoUpdate(string str_)
        {
            if (Me_01_00.me_01_00.ConexaoUtilizar == 2)
                URLUtilizar = URLSecundario + ":" + PortaSecundaria.ToString();

            using (var httpClient = new HttpClient())
            {
                string sql_codificado = HttpUtility.UrlEncode(str_, System.Text.Encoding.UTF8);
                byte[] bytes_sql = System.Text.Encoding.UTF8.GetBytes(sql_codificado);
                string sql_base64 = Convert.ToBase64String(bytes_sql);

                httpClient.DefaultRequestHeaders.Add("ApiKey", "<API_KEY>");

                var content = new StringContent(sql_base64, System.Text.Encoding.UTF8, "plain/text");

                var result = httpClient.PostAsync(new Uri(URLUtilizar + "/conexao/RetornaUpdate"), content);
                if (result.Result.StatusCode == HttpStatusCode.OK)
                {
                    string resultContent = result.Result.Content.ReadAsStringAsync().Result;

                    // The body is parsed as-is, without the quote stripping used for DataSet
                    // replies.
                    return Convert.ToInt64(resultContent);
                }
            }

            return 0;
        }

        /// <summary>
        /// Batch form of ConexaoUpdate: the statements are joined with ";" and posted once, and the
        /// single count from the reply is returned.
        /// </summary>
        public long ConexaoUpdate(List<string> str_)
        {
            if (Me_01_00.me_01_00.ConexaoUtilizar == 2)
                URLUtilizar = URLSecundario + ":" + PortaSecundaria.ToString();

            using (var httpClient = new HttpClient())
            {
                string sql_codificado = HttpUtility.UrlEncode(string.Join(";", str_), System.Text.Encoding.UTF8);
                byte[] bytes_sql = System.Text.Encoding.UTF8.GetBytes(sql_codificado);
                string sql_base64 = Convert.ToBase64String(bytes_sql);

                httpClient.DefaultRequestHeaders.Add("ApiKey", "<API_KEY>");

                var content = new StringContent(sql_base64, System.Text.Encoding.UTF8, "plain/text");

                var result = httpClient.PostAsync(new Uri(URLUtilizar + "/conexao/RetornaUpdate"), content);
                if (result.Result.StatusCode == HttpStatusCode.OK)
                {
                    string resultContent = result.Result.Content.ReadAsStringAsync().Result;

                    return Convert.ToInt64(resultContent);
                }
            }

            return 0;
        }

        /// <summary>
        /// Posts one query to the RetornaScalar endpoint and parses the reply body as long; a
        /// non-OK status returns 0.
        /// </summary>
        public long ConexaoScalar(string str_)
        {
            if (Me_01_00.me_01_00.ConexaoUtilizar == 2)
                URLUtilizar = URLSecundario + ":" + PortaSecundaria.ToString();

            using (var httpClient = new HttpClient())
            {
                string sql_codificado = HttpUtility.UrlEncode(str_, System.Text.Encoding.UTF8);
                byte[] bytes_sql = System.Text.Encoding.UTF8.GetBytes(sql_codificado);
                string sql_base64 = Convert.ToBase64String(bytes_sql);

                httpClient.DefaultRequestHeaders.Add("ApiKey", "<API_KEY>");

                var content = new StringContent(sql_base64, System.Text.Encoding.UTF8, "plain/text");

                var result = httpClient.PostAsync(new Uri(URLUtilizar + "/conexao/RetornaScalar"), content);
                if (result.Result.StatusCode == HttpStatusCode.OK)
                {
                    string resultContent = result.Result.Content.ReadAsStringAsync().Result;

                    return Convert.ToInt64(resultContent);
                }
            }

            return 0;
        }

        //Funcção que converte um byte[] em um DataSet
        public static DataSet BytesToDataSet(byte[] data)
        {
            // Rebuilds a DataSet from gzip-compressed XML with the Ionic.Zlib gzip stream; every
            // remote route decodes its DataSet replies through this method.
            try
            {
                MemoryStream ms = new MemoryStream(data);
                Ionic.Zlib.GZipStream gzip = new Ionic.Zlib.GZipStream(ms, CompressionMode.Decompress);

                DataSet dataSet = new DataSet();
                // ReadSchema applies the schema embedded in the XML, so column types and table
                // names come from the sender rather than being inferred.
                dataSet.ReadXml(gzip, XmlReadMode.ReadSchema);

                gzip.Close();
                ms.Close();
                return dataSet;
            }
            catch (Exception ex)
            {
                // Any failure, including null input or data that is not gzip XML, gives null
                // instead of an exception.
                return null;
            }
        }

        #endregion
    }
}
