/*
 * Static helpers, mostly string extensions. They strip accents and special characters, keep only
 * digits, mask and check CPF, CNPJ and CEP numbers, match e-mail addresses, convert between
 * images, bytes, Base64 and hex, hash with SHA1, and encrypt and decrypt. The private bIV array is
 * shared state: DescriptografarAES uses it as the AES IV, while Criptografar and Descriptografar
 * hash it with MD5 to get their TripleDES key. Criptografar and Descriptografar undo only each
 * other and do not interoperate with DescriptografarAES, which uses another cipher and key.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Ionic.Zip;
using Npgsql;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MonitoracaoSAT.classes
{
    public static class utilitarios
    {
        /// <summary>
        /// Sixteen bytes, the AES block size required for an IV. Changing them breaks decryption of
        /// text produced earlier by either scheme.
        /// </summary>
        private static byte[] bIV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static string endereco_servidor = "http://servidor.example/";

        private const string cryptoKey = "CRYPTO_KEY_BASE64_PLACEHOLDER";

        #region remover
        /// <summary>
        /// Lowercases first so only lowercase accented letters need a mapping, then uppercases the
        /// result: "Ação" becomes "acao" and then "ACAO". Letters outside the table, such as ñ, are
        /// kept and only uppercased; null input throws.
        /// </summary>
        public static string RemoverAcentos(this string str)
        {
            string acentuado = str.ToLower();
            acentuado = acentuado.Replace("â", "a");
            acentuado = acentuado.Replace("ê", "e");
            acentuado = acentuado.Replace("î", "i");
            acentuado = acentuado.Replace("ô", "o");
            acentuado = acentuado.Replace("û", "u");
            acentuado = acentuado.Replace("á", "a");
            acentuado = acentuado.Replace("é", "e");
            acentuado = acentuado.Replace("í", "i");
            acentuado = acentuado.Replace("ó", "o");
            acentuado = acentuado.Replace("ú", "u");
            acentuado = acentuado.Replace("ã", "a");
            acentuado = acentuado.Replace("õ", "o");
            acentuado = acentuado.Replace("à", "a");
            acentuado = acentuado.Replace("ä", "a");
            acentuado = acentuado.Replace("ü", "u");
            acentuado = acentuado.Replace("ç", "c");

            return acentuado.ToUpper();
        }
        public static string RemoverCaracteresEspeciais(this string str)
        {
            string retorno = str;

            // Null or empty input comes back unchanged. Otherwise a double quote becomes a space,
            // and a space before ? is dropped while the ? stays, so "a/b ?" gives "ab?". The
            // result is not trimmed.
            if (!string.IsNullOrEmpty(retorno))
            {
                retorno = retorno.Replace("/", "");
                retorno = retorno.Replace("\\", "");
                retorno = retorno.Replace("*", "");
                retorno = retorno.Replace(" ?", "?");
                retorno = retorno.Replace("<", "");
                retorno = retorno.Replace(">", "");
                retorno = retorno.Replace("<", "");
                retorno = retorno.Replace(":", "");
                retorno = retorno.Replace("|", "");
                retorno = retorno.Replace("§", "");
                retorno = retorno.Replace("€", "");
                retorno = retorno.Replace("¥", "");
                retorno = retorno.Replace("'", "");
                retorno = retorno.Replace('"', ' ');
                retorno = retorno.Replace("&", "");
                retorno = retorno.Replace("¨", "");
            }
            return retorno;
        }

        /// <summary>
        /// Unlike RemoverCaracteresEspeciais, this removes ? outright, keeps &amp; and ¨, and
        /// trims, so abc in double quotes becomes " abc " and then "abc". Null input reaches Trim
        /// and throws.
        /// </summary>
        public static string RemoverCaracteresEspeciais2(this string str)
        {
            string retorno = str;
            if (!string.IsNullOrEmpty(retorno))
            {

                retorno = retorno.Replace("/", "");
                retorno = retorno.Replace("\\", "");
                retorno = retorno.Replace("*", "");
                retorno = retorno.Replace("?", "");
                retorno = retorno.Replace(" ?", "?");
                retorno = retorno.Replace("<", "");
                retorno = retorno.Replace(">", "");
                retorno = retorno.Replace("<", "");
                retorno = retorno.Replace(":", "");
                retorno = retorno.Replace("|", "");
                retorno = retorno.Replace("§", "");
                retorno = retorno.Replace("€", "");
                retorno = retorno.Replace("¥", "");
                retorno = retorno.Replace("'", "");
                retorno = retorno.Replace('"', ' ');
            }

            return retorno.Trim();
        }

        #endregion
        #region Validações

        public static bool ValidaEmail(this string email)
        {
            string strRegex = @"^(([^<>()[\]\\.,;áàãâäéèêëíìîïóòõôöúùûüç:\s@\""]+(\.[^<>()[\]\\.,;áàãâäéèêëíìîïóòõôöúùûüç:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(email);
        }
        #endregion
        #region Retorna somente números
        public static string RetornaNumeros(this string strNum)
        {
            // Splits at every non-digit character and joins the pieces with no separator:
            // "123.456-78" gives "12345678".
            return string.Join(null, System.Text.RegularExpressions.Regex.Split(strNum, @"[^\d]")); //apenas numeros
        }

        #endregion
        #region Retorna Mascara CPFCNPJ
        public static string RetornaMascaraCPFCNPJ(this string doc)
        {
            // Expects digits only, for example from RetornaNumeros. Eleven digits get the CPF mask
            // ("12345678901" → "123.456.789-01") and 14 the CNPJ mask ("11222333000181" →
            // "11.222.333/0001-81"); any other length is returned as is.
            if (doc.Length == 11)
                return doc.Substring(0, 3) + "." + doc.Substring(3, 3) + "." + doc.Substring(6, 3) + "-" + doc.Substring(9, 2);
            else if (doc.Length == 14)
                return doc.Substring(0, 2) + "." + doc.Substring(2, 3) + "." + doc.Substring(5, 3) + "/" + doc.Substring(8, 4) + "-" + doc.Substring(12, 2);
            else
                return doc;

        }
        #endregion
        #region Retorna Mascara Cep
        public static string RetornaMascaraCep(this string cep)
        {
            // Inserts a hyphen after the fifth character: "01310100" gives "01310-100". One to
            // four characters make Substring throw.
            if (!string.IsNullOrEmpty(cep))
                return cep.Substring(0, 5) + "-" + cep.Substring(5);
            else
                return "";

        }
        #endregion

        #region verifica_sql_injection
        public static string verifica_sql_injection(this string str)
        {
            // Replacements are case-sensitive and run once each, in order. " or " loses its
            // surrounding spaces too, so "a or b" becomes "ab" while "a Or b" is left unchanged.
            string retorno = str.Replace("'", "");
            retorno = retorno.Replace(" or ", "");
            retorno = retorno.Replace(" OR ", "");
            retorno = retorno.Replace("--", "");
            retorno = retorno.Replace("drop ", "");
            retorno = retorno.Replace("DROP ", "");
            retorno = retorno.Replace("delete ", "");
            retorno = retorno.Replace("DELETE ", "");
            return retorno;
        }
        #endregion
        #region Criptografar

        /// <summary>
        /// Decript an encripted string
        /// </summary>
        /// <param name="text"> el texto a descencriptar</param>
        /// <returns>the desencripted string</returns>
        public static string DescriptografarAES(this string text)
        {
            // Null or empty input returns null. Key and ciphertext are both Base64.
            // RijndaelManaged keeps its default CBC mode, PKCS7 padding and 128-bit block, which
            // matches the 16-byte bIV.
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    var bKey = Convert.FromBase64String(cryptoKey);
                    var bText = Convert.FromBase64String(text);

                    var rijn = new RijndaelManaged();
                    rijn.KeySize = 256;

                    var ms = new MemoryStream();
                    var cs = new CryptoStream(ms, rijn.CreateDecryptor(bKey, bIV), CryptoStreamMode.Write);
                    cs.Write(bText, 0, bText.Length);
                    // Must run before ms is read: it decrypts the last block and strips the
                    // padding, and without it the tail of the plaintext would be missing.
                    cs.FlushFinalBlock();

                    var encoding = new UTF8Encoding();
                    return encoding.GetString(ms.ToArray());
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Any failure, such as bad Base64, a wrong key or invalid padding, reaches the
                // caller as an ApplicationException with the original exception as InnerException.
                throw new ApplicationException("Error", ex);
            }
        }
        #endregion
        //método para verificar se o valor digitado é um valor numérico - cpf,cnpj, texto
        #region IsNumeric
        public static bool IsNumeric(string valor)
        {
            // Uses current-culture integer rules: surrounding whitespace and a leading sign are
            // accepted, while "12.5", "1,000", null and values beyond long.MaxValue give false.
            long outValor;
            if (long.TryParse(valor, out outValor))
                return true;
            return false;
        }
        #endregion
        #region Base64ToImage

        /// <summary>
        /// Invalid Base64 throws FormatException. The stream is not disposed, because GDI+ needs it
        /// open for as long as the Image is used.
        /// </summary>
        public static Image Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]
            byte[] bytes = Convert.FromBase64String(base64String);
            MemoryStream stream = new MemoryStream(bytes, 0, bytes.Length);

            // Convert byte[] to Image
            stream.Write(bytes, 0, bytes.Length);
            Image image = Image.FromStream(stream, true);

            return image;
        }
        #endregion
        #region DropDownWidth
        public static int DropDownWidth(ComboBox myCombo)
        {
            int maiorLargura = 0;
            int largura = 0;
            Label rotulo = new Label();

            // Measures each item's text through a throwaway Label's PreferredWidth and keeps the
            // largest; an empty list returns the combo's current DropDownWidth.
            if (myCombo.Items.Count > 0)
            {
                foreach (object item in myCombo.Items)
                {
                    rotulo.Text = item.ToString();
                    largura = rotulo.PreferredWidth;
                    if (largura > maiorLargura)
                    {
                        maiorLargura = largura;
                    }
                }
            }
            else
            {
                maiorLargura = myCombo.DropDownWidth;
            }

            try
            {
                rotulo.Dispose();
            }
            catch
            {
            }

            return maiorLargura; // Return The Max Width 
        }
        #endregion
        #region dateDiff
        public static int dateDiff(char charInterval, DateTime dttFromDate, DateTime dttToDate)
        {
            // For 'd' the result is whole days, negative when dttToDate is the earlier date.
            TimeSpan objDifDate = dttToDate - dttFromDate;
            if (charInterval == 'd')
            {
                return objDifDate.Days;
            }
            else if (charInterval == 'm')
            {
                // Counts calendar months and ignores days. From November of one year to February
                // of the next, 12 * -1 + 11 - 2 = -3, returned as 3; the last day of a month to
                // the first of the next also counts as 1.
                double diff = (((12 * (dttFromDate.Year - dttToDate.Year)) + dttFromDate.Month) - dttToDate.Month);
                return Convert.ToInt32(Math.Abs(diff));
            }
            else if (charInterval == 'y')
            {
                // Integer division by 365 ignores leap days: 730 days give 2, 729 give 1. Any
                // other letter, including uppercase, returns 0.
                return Convert.ToInt32(objDifDate.Days / 365);
            }
            else
            {
                return 0;
            }
        }
        #endregion
        #region PegaNomeMes
        public static string PegaNomeMes(int mes, bool abreviado, IFormatProvider provider)
        {
            // Month names come from the pt-br culture's formats. mes is 1-based, and values
            // outside 1 to 13 throw ArgumentOutOfRangeException.
            CultureInfo culture = new CultureInfo("pt-br");
            provider = culture;

            DateTimeFormatInfo _formatInfo = DateTimeFormatInfo.GetInstance(provider);

            if (abreviado)
                return _formatInfo.GetAbbreviatedMonthName(mes);
            else
                return _formatInfo.GetMonthName(mes);
        }
        #endregion
        #region ConverteParaProperCase
        /// <summary>
        /// Converte para proper Case
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string ConverteParaProperCase(this string text)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            TextInfo ti = ci.TextInfo;
            // Lowercases first because ToTitleCase leaves words in full capitals untouched: "RUA
            // DAS FLORES" becomes "Rua Das Flores" under the current thread culture.
            return ti.ToTitleCase(text.ToLower());
        }
        #endregion
        //permite para o backgrounder no grid para atualiza-lo
        #region GridDuploBuffer
      
        public static void DoubleBufferedGrid(this DataGridView dgv, bool setting)
        {
            // DoubleBuffered is protected on Control, so it is reached through reflection with
            // NonPublic | Instance. Turning it on makes the grid paint off-screen and reduces
            // flicker during frequent refreshes.
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                  BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
        #endregion

        #region VerificaTamanho
        public static string VerificaTamanho(this string palavra, int tamanho)
        {
            // Cuts to the first tamanho characters: "ABCDEF" with 3 gives "ABC". A negative
            // tamanho or null text throws.
            if (palavra.Length > tamanho)
                return palavra.Substring(0, tamanho);
            else
                return palavra;
        }
        #endregion
        //Converter byte[] to Image
        #region ArrayByteParaImagem
        public static Image ArrayByteParaImagem(byte[] Array)
        {
            // The MemoryStream is not disposed, because GDI+ needs it open while the Image is
            // used.
            MemoryStream ms = new MemoryStream(Array);
            return Image.FromStream(ms);
        }
        #endregion
        #region Criptografar
        public static string Criptografar(this string texto)
        {
            #region Cripto para o aplicativo

            byte[] texto_bytes = new UTF8Encoding().GetBytes(texto);
            TripleDESCryptoServiceProvider objcrip = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider objmd5 = new MD5CryptoServiceProvider();
            byte[] cifrado;
            // The TripleDES key is the 16-byte MD5 hash of bIV. ECB takes no IV, so the same text
            // always yields the same Base64 output.
            objcrip.Key = objmd5.ComputeHash(bIV);
            objcrip.Mode = CipherMode.ECB; //CBC, CFB
            // PKCS7 pads to 8-byte blocks: 5 bytes of UTF-8 become 8 bytes (12 Base64 characters),
            // and 16 bytes gain a full extra block to reach 24 (32 characters).
            objcrip.Padding = PaddingMode.PKCS7;// PKCS7, Zeros, Ansix, ISO10126, None
            try
            {
                ICryptoTransform criptografia = objcrip.CreateEncryptor();
                cifrado = criptografia.TransformFinalBlock(texto_bytes, 0, texto_bytes.Length);
            }
            finally
            {
                objcrip.Clear();
                objmd5.Clear();
            }
            return Convert.ToBase64String(cifrado);
            #endregion
        }

        #endregion
        #region Descriptografar
        public static string Descriptografar(this string texto)
        {

            TripleDESCryptoServiceProvider objcrip = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider objmd5 = new MD5CryptoServiceProvider();
            byte[] cifrado;
            byte[] resultado;
            objcrip.Key = objmd5.ComputeHash(bIV);
            objcrip.Mode = CipherMode.ECB; //CBC, CFB
            objcrip.Padding = PaddingMode.PKCS7; //PKCS7, Zeros, Ansix, ISO10126, None

            // Non-Base64 input throws FormatException here, before the try. Data not produced by
            // Criptografar typically fails the padding check with CryptographicException, after
            // finally has cleared the objects.
            cifrado = Convert.FromBase64String(texto);

            try
            {
                ICryptoTransform criptografia = objcrip.CreateDecryptor();
                resultado = criptografia.TransformFinalBlock(cifrado, 0, cifrado.Length);
            }
            finally
            {
                objcrip.Clear();
                objmd5.Clear();
            }
            return new UTF8Encoding().GetString(resultado);
        }
        #endregion
        #region imageToByteArray
        public static byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Always re-encodes as JPEG whatever the source format, so transparency is lost
                // and compression is applied on every call.
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
        #endregion
        #region ConvertToHexaDecimal
        public static string ConvertToHexaDecimal(this string texto)
        {
            // Encoding.Default depends on the platform and machine, so the bytes for accented
            // letters vary. Null is treated as empty; "AB" gives "41-42" from BitConverter and
            // then "4142".
            byte[] bytes = Encoding.Default.GetBytes(texto ?? "");
            //Convert byte[] to hex string
            string hex = BitConverter.ToString(bytes);
            return hex.Replace("-", "").Trim();
        }
        #endregion

        #region CriptografaSHA1
        public static string CriptografaSHA1(this string texto)
        {
            // create objeto
            SHA1 sha1 = SHA1.Create();
            StringBuilder sb = new StringBuilder();

            // converte determinada string em uma byte array
            ASCIIEncoding encoding = new ASCIIEncoding();
            // codifica a nova string para a criptografada
            byte[] hash = sha1.ComputeHash(encoding.GetBytes(texto));

            // ASCIIEncoding has already turned each non-ASCII character into ?, so "é" and "?"
            // hash alike. Each byte becomes two hex digits, and the whole string is uppercased: 40
            // characters.
            for (int i = 0; i < hash.Length; i++) sb.AppendFormat("{0:x2}", hash[i]);
            return sb.ToString().ToUpper();
        }
        #endregion
        #region GetCurrentMethod
        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so frame 1 is its caller; a call
        /// from a method named Salvar returns "Salvar".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentMethod()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);

            return sf.GetMethod().Name;
        }
        #endregion
        #region ValidaCNPJ
        public static bool ValidaCNPJ(string cgc)
        {
            int i, soma, digito1;
            int digito2 = 0;
            int[] multiplica1 = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplica2 = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3 };
            try
            {
                soma = 0;
                // Expects 14 unmasked digits, and only the first 14 characters are read. A dot, a
                // slash or text shorter than 14 makes a conversion or Substring throw, and the
                // catch returns false.
                for (i = 0; i <= 11; i++)
                    soma = soma + Convert.ToInt32(cgc.Substring(i, 1)) * multiplica1[i];
                if (soma == 0)
                    return false;
                // For 11222333000181, the first 12 digits weighted 5,4,3,2,9,8,7,6,5,4,3,2 sum to
                // 102, and 1020 % 11 = 8 gives the first check digit. A result of 10 becomes 0.
                digito1 = soma * 10 % 11;
                if (digito1 > 9) digito1 = 0;

                soma = 0;
                for (i = 0; i <= 11; i++)
                    soma = soma + Convert.ToInt32(cgc.Substring(i, 1)) * multiplica2[i];
                // The second check digit weighs the same digits 6,5,4,3,2,9,8,7,6,5,4,3 and adds
                // twice the first: 104 + 16 = 120, and 1200 % 11 = 1 matches the final 1.
                soma = soma + digito1 * 2;
                digito2 = soma * 10 % 11;
                if (digito2 > 9) digito2 = 0;
                if (digito1 == Convert.ToInt16(cgc.Substring(12, 1)) && digito2 == Convert.ToInt16(cgc.Substring(13, 1)))
                    return true;
                return false;

            }
            catch
            {
                return false;
            }

        }
        #endregion
        #region Valida CPF
        public static bool ValidaCPF(string cpf)
        {
            string tempCpf;
            string resto;
            string digito;
            int somaDigitos = 0, indice;

            try
            {
                // Input shorter than 11 characters throws here, and the catch returns false.
                // Masked input such as 123.456.789-09 fails the same way at the first dot inside
                // the loop.
                tempCpf = cpf.Substring(0, 9);
                digito = cpf.Substring(9, 2);

                //Faz a validacao dos primeiros 9 digitos
                for (indice = 0; indice < 9; indice++)
                {
                    somaDigitos = somaDigitos + Convert.ToInt32(cpf.Substring(indice, 1)) * (10 - indice);
                }
                // The first nine digits are weighted 10 down to 2. For 52998224725 the sum is 295,
                // and 11 - 295 % 11 = 2 matches the tenth digit; results of 10 or 11 become 0.
                if (somaDigitos == 0)
                    return false;

                resto = (11 - (somaDigitos % 11)).ToString();

                if (Convert.ToInt32(resto) > 9)
                    resto = "0";

                if (Convert.ToInt32(digito.Substring(0, 1)) != Convert.ToInt32(resto))
                {
                    return false;
                }

                //Faz a validacao dos ultimos dois digitos
                somaDigitos = 2 * Convert.ToInt32(resto);

                // The second check starts from twice the first check digit and weights the nine
                // digits 11 down to 3: 4 + 343 = 347, and 11 - 347 % 11 = 5 matches the last
                // digit.
                for (indice = 0; indice < 9; indice++)
                {
                    somaDigitos = somaDigitos + Convert.ToInt32(cpf.Substring(indice, 1)) * (11 - indice);
                }

                resto = (11 - (somaDigitos % 11)).ToString();

                if (Convert.ToInt32(resto) > 9)
                    resto = "0";

                if (Convert.ToInt32(digito.Substring(1, 1)) != Convert.ToInt32(resto))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion


        public static string Base64Encode(string plainText)
        {
            // Encodes the UTF-8 bytes as Base64, and Base64Decode reverses it. Invalid Base64
            // passed to Base64Decode throws FormatException.
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public static class MensagensErro
        {
            public static string ErroConexao = "Ocorreu um erro de conexão!\n\nComo resolver?\n\n-Tente Novamente!\n-Verifique se o cabo de rede está conectado.\n-Verifique com seu técnico responsável se a rede de sua empresa está normal.\n-Verifique se a Internet está funcionando normalmente com seu provedor.";
            public static string DadosAtualizados = "Dados atualizados com sucesso!";
        }

    }
}
