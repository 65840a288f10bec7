// Stand-in for MessagingToolkit.QRCode (QRCodeEncoder), which is not on NuGet:
// it hands the text on to the QRCoder package and returns QRCoder's Bitmap.
using System.Drawing;
using QRCoder;

namespace MessagingToolkit.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public Bitmap Encode(string content)
        {
            using (QRCodeGenerator gerador = new QRCodeGenerator())
            using (QRCodeData dados = gerador.CreateQrCode(content, QRCodeGenerator.ECCLevel.M))
            using (QRCoder.QRCode codigo = new QRCoder.QRCode(dados))
            {
                return codigo.GetGraphic(4);
            }
        }
    }
}
