using CrystalDecisions.CrystalReports.Engine;

namespace MonitoracaoSAT
{
    // Relatório do extrato do CF-e (cupom fiscal eletrônico - SAT).
    // Tabelas (nota, nota_item, empresa_parametro, banco) e parâmetros são definidos por monta_nfe.MontaDanfeCFe.
    public class Re_01_00 : ReportClass
    {
    }
}
