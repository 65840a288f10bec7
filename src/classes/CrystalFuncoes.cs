using CrystalDecisions.Shared;

namespace MonitoracaoSAT.classes
{
    public static class CrystalFuncoes
    {
        public enum SimNao { Sim, Não }

        // Um valor único para um parâmetro do relatório
        public static ParameterValues DefinirParametros(object valor)
        {
            ParameterValues valores = new ParameterValues();
            ParameterDiscreteValue valorDiscreto = new ParameterDiscreteValue();
            valorDiscreto.Value = valor;
            valores.Add(valorDiscreto);
            return valores;
        }
    }
}
