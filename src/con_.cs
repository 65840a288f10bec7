/*
 * Fetches a string from a SOAP web service on construction and exposes it read-only through
 * retorna_con. The constructor sets the client's endpoint, proxy, authentication header and
 * timeout, then calls vsp1 and, if that throws, vsp2. If both fail, it repeats the pair against a
 * second endpoint.
 */
using System.Data.SqlClient;

namespace MonitoracaoSAT
{
    class con_
    {
        private string _retorna_con;
        public string retorna_con { get => _retorna_con; private set => _retorna_con = value; }

        wsCliWelnozo.cliente_welnozo ws_ = new wsCliWelnozo.cliente_welnozo();

        public con_()
        {

            ws_.Url = "https://ws.vendor-services.example/webservice/cliente_welnozo.asmx";

            System.Net.WebProxy objProxy = new System.Net.WebProxy();
            objProxy.Credentials = new System.Net.NetworkCredential();
            ws_.Proxy = objProxy;

            wsCliWelnozo.SegurancaAutenticadaCliWelnozo objSegurancaAutenticadaCliWelnozo = new wsCliWelnozo.SegurancaAutenticadaCliWelnozo();
            objSegurancaAutenticadaCliWelnozo.Senha = classes.utilitarios.DescriptografarAES("ENCRYPTED_PASSWORD_PLACEHOLDER".ToString());

            ws_.SegurancaAutenticadaCliWelnozoValue = objSegurancaAutenticadaCliWelnozo;

            // Timeout is in milliseconds, so each call waits at most 20 seconds.
            ws_.Timeout = 20000;


            // Starts empty so that, if every call on both endpoints throws, the final empty catch
            // swallows the error and retorna_con stays empty.
            retorna_con = "";
            try
            {
                try
                {
                    retorna_con = ws_.vsp1("WelnozoNet");
                }
                catch
                {
                    retorna_con = ws_.vsp2("WelnozoNet");
                }
            }
            catch
            {
                try
                {
                    // Changing Url on the same client keeps the proxy, header and timeout set
                    // above.
                    ws_.Url = "https://pweb.vendor-services.example:8086/webservices/cliente_welnozo.asmx";

                    try
                    {
                        retorna_con = ws_.vsp1("WelnozoNet");
                    }
                    catch
                    {
                        retorna_con = ws_.vsp2("WelnozoNet");
                    }
                }
                catch { }
            }

        }
    }
}
