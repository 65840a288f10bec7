/*
 * Shows a report object in its own 800 by 600 window, centred on screen, with a
 * CrystalReportViewer that fills the form and takes the object as its ReportSource.
 */
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace MonitoracaoSAT.classes
{
    public class relatorios_crystal
    {
        // Abre o relatório numa janela não modal
        public static void AbreTela(object relatorio)
        {
            Form tela = new Form();
            tela.Text = "Cupom Fiscal Eletrônico - SAT";
            tela.Size = new Size(800, 600);
            tela.StartPosition = FormStartPosition.CenterScreen;

            CrystalReportViewer visualizador = new CrystalReportViewer();
            visualizador.Dock = DockStyle.Fill;
            visualizador.ReportSource = relatorio;
            tela.Controls.Add(visualizador);

            // Show returns at once, so AbreTela ends while the window stays open until the user
            // closes it.
            tela.Show();
        }
    }
}
