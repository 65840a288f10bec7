/*
 * SOAP client for four remote calls. Two calls send a string or a string array and get a byte
 * array back. The other two send the same kinds of input and get a long back. Each call goes
 * through SoapHttpClientProtocol.Invoke and carries the Senha header held in the client's header
 * field. No Url is set here, so one has to be assigned before the first call.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

// Proxy da referência web conecta_prosolnet (usada só quando utilizar_linux é false).
namespace MonitoracaoSAT.wsConectaWelnozo
{
    public class SegurancaAutenticadaWelnozoNet : SoapHeader
    {
        public string Senha;
    }

    [WebServiceBinding(Name = "conecta_prosolnetSoap", Namespace = "http://tempuri.org/")]
    public class conecta_prosolnet : SoapHttpClientProtocol
    {
        /// <summary>
        /// Fill this before calling any method below. Their SoapHeader attributes name this field,
        /// so Invoke sends its value, with Senha, as the header of every request.
        /// </summary>
        public SegurancaAutenticadaWelnozoNet SegurancaAutenticadaWelnozoNetValue;

        [SoapHeader("SegurancaAutenticadaWelnozoNetValue")]
        [SoapDocumentMethod("http://tempuri.org/banco_select")]
        public byte[] banco_select(string str_)
        {
            // Invoke returns the response values as an object array. Element 0 is the method's
            // return value, and it is cast to the type the service sends back.
            return (byte[])Invoke("banco_select", new object[] { str_ })[0];
        }

        [SoapHeader("SegurancaAutenticadaWelnozoNetValue")]
        [SoapDocumentMethod("http://tempuri.org/banco_select_multiplo")]
        public byte[] banco_select_multiplo(string[] str_)
        {
            return (byte[])Invoke("banco_select_multiplo", new object[] { str_ })[0];
        }

        [SoapHeader("SegurancaAutenticadaWelnozoNetValue")]
        [SoapDocumentMethod("http://tempuri.org/banco_update")]
        public long banco_update(string str_)
        {
            return (long)Invoke("banco_update", new object[] { str_ })[0];
        }

        [SoapHeader("SegurancaAutenticadaWelnozoNetValue")]
        [SoapDocumentMethod("http://tempuri.org/banco_update1")]
        public long banco_update1(string[] str_)
        {
            return (long)Invoke("banco_update1", new object[] { str_ })[0];
        }
    }
}
