// Stand-in for SAP Crystal Reports (CrystalDecisions.*), a report renderer that is not on NuGet.
// Only the members MonitoracaoSAT calls: the report renders as plain text (parameters, then tables).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterDiscreteValue>
    {
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        // Tabelas e parâmetros na ordem em que receberam dados pela primeira vez
        internal readonly List<Table> tabelasUsadas = new List<Table>();
        internal readonly List<ParameterFieldDefinition> parametrosUsados = new List<ParameterFieldDefinition>();

        public Database Database { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public PrintOptions PrintOptions { get; private set; }

        public ReportDocument()
        {
            Database = new Database(this);
            DataDefinition = new DataDefinition(this);
            PrintOptions = new PrintOptions();
        }

        /// <summary>
        /// Unlike Crystal, where ToString is not a rendering of the report, this stub renders the
        /// report as text. Each parameter becomes a name=values line. Each table then becomes a
        /// [name] block with one line per row, and byte[] cells show only their length.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ParameterFieldDefinition p in parametrosUsados)
            {
                List<string> valores = new List<string>();
                foreach (ParameterDiscreteValue v in p.valores)
                    valores.Add(Convert.ToString(v.Value));
                sb.AppendLine(p.Name + "=" + String.Join(", ", valores));
            }
            foreach (Table t in tabelasUsadas)
            {
                sb.AppendLine();
                sb.AppendLine("[" + t.Name + "]");
                foreach (DataRow linha in t.dados.Rows)
                {
                    List<string> campos = new List<string>();
                    foreach (DataColumn c in t.dados.Columns)
                    {
                        object valor = linha[c];
                        byte[] bytes = valor as byte[];
                        campos.Add(c.ColumnName + "=" + (bytes != null ? "[" + bytes.Length + " bytes]" : Convert.ToString(valor)));
                    }
                    sb.AppendLine(String.Join("; ", campos));
                }
            }
            return sb.ToString();
        }

        // Imprime todas as páginas: os chamadores não pedem intervalo (0, 0)
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string[] linhas = ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            int proxima = 0;

            using (Font fonte = new Font(FontFamily.GenericMonospace, 8))
            using (PrintDocument doc = new PrintDocument())
            {
                if (!String.IsNullOrEmpty(PrintOptions.PrinterName))
                    doc.PrinterSettings.PrinterName = PrintOptions.PrinterName;
                doc.PrinterSettings.Copies = (short)nCopies;
                doc.PrinterSettings.Collate = collated;
                doc.PrintPage += (s, e) =>
                {
                    // O Mono desenha a unidade Display (1/100 pol.) como ponto (1/72 pol.): corrige a escala
                    if (Type.GetType("Mono.Runtime") != null)
                        e.Graphics.ScaleTransform(0.72f, 0.72f);
                    float altura = fonte.GetHeight(e.Graphics);
                    int porPagina = Math.Max(1, (int)(e.MarginBounds.Height / altura));
                    float y = e.MarginBounds.Top;
                    for (int i = 0; i < porPagina && proxima < linhas.Length; i++, proxima++)
                    {
                        e.Graphics.DrawString(linhas[proxima], fonte, Brushes.Black, e.MarginBounds.Left, y);
                        y += altura;
                    }
                    e.HasMorePages = proxima < linhas.Length;
                };
                doc.Print();
            }
        }
    }

    public class ReportClass : ReportDocument
    {
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }

    public class Database
    {
        public Tables Tables { get; private set; }

        internal Database(ReportDocument relatorio)
        {
            Tables = new Tables(relatorio);
        }
    }

    // Itens de um relatório guardados por nome, criados no primeiro uso
    public abstract class PorNome<T>
    {
        private readonly Dictionary<string, T> porNome = new Dictionary<string, T>();
        private readonly Func<string, T> criar;

        internal PorNome(Func<string, T> criar)
        {
            this.criar = criar;
        }

        protected T Obter(string nome)
        {
            T item;
            if (!porNome.TryGetValue(nome, out item))
            {
                item = criar(nome);
                porNome.Add(nome, item);
            }
            return item;
        }
    }

    public class Tables : PorNome<Table>
    {
        internal Tables(ReportDocument relatorio) : base(nome => new Table(relatorio, nome))
        {
        }

        public Table this[string name]
        {
            get { return Obter(name); }
        }
    }

    public class Table
    {
        private readonly ReportDocument relatorio;
        internal DataTable dados;

        public string Name { get; private set; }

        internal Table(ReportDocument relatorio, string name)
        {
            this.relatorio = relatorio;
            Name = name;
        }

        public void SetDataSource(DataTable val)
        {
            // Copia os dados, como o relatório os guarda no momento da chamada
            if (dados == null)
                relatorio.tabelasUsadas.Add(this);
            dados = val.Copy();
        }
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; private set; }

        internal DataDefinition(ReportDocument relatorio)
        {
            ParameterFields = new ParameterFieldDefinitions(relatorio);
        }
    }

    public class ParameterFieldDefinitions : PorNome<ParameterFieldDefinition>
    {
        internal ParameterFieldDefinitions(ReportDocument relatorio) : base(nome => new ParameterFieldDefinition(relatorio, nome))
        {
        }

        public ParameterFieldDefinition this[string fieldName]
        {
            get { return Obter(fieldName); }
        }
    }

    public class ParameterFieldDefinition
    {
        private readonly ReportDocument relatorio;
        internal ParameterValues valores;

        public string Name { get; private set; }

        internal ParameterFieldDefinition(ReportDocument relatorio, string name)
        {
            this.relatorio = relatorio;
            Name = name;
        }

        public void ApplyCurrentValues(ParameterValues currentValues)
        {
            if (valores == null)
                relatorio.parametrosUsados.Add(this);
            valores = currentValues;
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>
    /// Shows the report's ToString text in a read-only TextBox. The Crystal viewer instead draws
    /// the laid-out report with its own toolbar.
    /// </summary>
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox texto = new TextBox();
        private object reportSource;

        public CrystalReportViewer()
        {
            texto.Multiline = true;
            texto.ReadOnly = true;
            texto.WordWrap = false;
            texto.ScrollBars = ScrollBars.Both;
            texto.Dock = DockStyle.Fill;
            texto.Font = new Font(FontFamily.GenericMonospace, 10);
            Controls.Add(texto);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                texto.Text = value == null ? "" : value.ToString();
                texto.Select(0, 0);
            }
        }
    }
}
