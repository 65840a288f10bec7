namespace MonitoracaoSAT.classes
{
    public class ConfiguracoesSAT
    {
        public string caixa_padrao { get; set; }
        public string codigo_ativacao { get; set; }
        public string serieSAT { get; set; }
        public string versaoSAT { get; set; }
    }
}
