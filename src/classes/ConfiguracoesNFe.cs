namespace MonitoracaoSAT.classes
{
    public class ConfiguracoesNFe
    {
    }
}
