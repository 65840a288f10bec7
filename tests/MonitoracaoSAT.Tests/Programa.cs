/*
 * Every test reaches the form through Entrar, which rebuilds the database with psql, opens the
 * form and logs in with a fixed CNPJ. The other helpers read data through the program's
 * comandos_sql class or reach controls by field name through Ui. RAIZ must point to the folder
 * that holds db and tests, because psql runs there.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MonitoracaoSAT.Tests
{
    // Abre a janela principal como o Program abre e acessa o banco pelo comandos_sql do programa.
    public static class Programa
    {
        /// <summary>
        /// Read once, when the type is first used.
        /// </summary>
        public static readonly string Raiz = Environment.GetEnvironmentVariable("RAIZ");

        // Banco novo para cada teste: esquema e dados de exemplo
        public static void RecarregarBanco()
        {
            // ON_ERROR_STOP stops psql at the first failing statement. The schema is dropped and
            // recreated before the schema and seed scripts run in that order, so each test starts
            // with only the seeded rows.
            var psql = new ProcessStartInfo("psql", "-q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U monitoracao -d monitoracao " +
                "-c \"SET client_min_messages = warning; DROP SCHEMA public CASCADE; CREATE SCHEMA public;\" -f db/schema.sql -f tests/data/dados.sql")
            { WorkingDirectory = Raiz, UseShellExecute = false, RedirectStandardOutput = true };
            // The password and the UTF-8 encoding go in through the environment, so psql does not
            // prompt and reads the accented seed text as UTF-8.
            psql.EnvironmentVariables["PGPASSWORD"] = "monitoracao";
            psql.EnvironmentVariables["PGCLIENTENCODING"] = "UTF8";
            psql.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (var p = Process.Start(psql))
            {
                // Standard output is drained before WaitForExit so that a full pipe cannot block
                // psql.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
        }

        public static Me_01_00 Abrir()
        {
            var f = new Me_01_00();
            f.Show();
            // Pumps messages for 200 ms so the form's startup events run before the test touches
            // it.
            Ui.Esperar(200);
            return f;
        }

        public static Me_01_00 Entrar()
        {
            RecarregarBanco();
            var f = Abrir();
            f.txtCNPJ.Text = "11222333000181";
            f.btnAcessar.PerformClick();
            return f;
        }

        // Os botões da aba Configurações só respondem com a aba à vista
        public static Me_01_00 EntrarNaConfiguracao()
        {
            var f = Entrar();
            Ui.Campo<TabControl>(f, "tabControl1").SelectedTab = Ui.Campo<TabPage>(f, "tabConfig");
            return f;
        }

        public static DataTable Consulta(string sql)
        {
            return new classes.comandos_sql().RetornaDataSet(sql).Tables[0];
        }

        public static object Valor(string sql)
        {
            // Throws if the query returns no rows.
            return Consulta(sql).Rows[0][0];
        }

        public static void Marcar(Me_01_00 f, string radio)
        {
            Ui.Campo<RadioButton>(f, radio).Checked = true;
        }

        // Clica na coluna da linha da grade cujo pedido é o dado
        public static void Clicar(Me_01_00 f, string coluna, int pedido)
        {
            var grid = Ui.Campo<DataGridView>(f, "grid_monitoracao");
            // First throws if no row has that order, so the order must be listed under the current
            // filter.
            var linha = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["numero"].Value) == pedido);
            // The current cell is moved to the row because the handler is invoked directly and no
            // real click moves it.
            grid.CurrentCell = linha.Cells["numero"];
            Ui.Chamar(f, "grid_monitoracao_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns[coluna].Index, linha.Index));
        }

        public static string Arquivo(string nome)
        {
            // A missing file gives an empty string, so the Contains asserts fail instead of
            // throwing.
            return File.Exists(nome) ? File.ReadAllText(nome) : "";
        }
    }
}
