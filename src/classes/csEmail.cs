/*
 * Carries the SMTP settings of one sender account: address, server, port, login, password and SSL
 * flag.
 */
namespace MonitoracaoSAT.classes
{
    public class csEmail
    {
        /// <summary>
        /// Leaves every field at its default (null strings, port 0, Ssl false) for callers that
        /// fill in the properties one by one.
        /// </summary>
        public csEmail(){
        }
        /// <summary>
        /// Stores the arguments exactly as given, with no check of the address, port range or
        /// server name.
        /// </summary>
        public csEmail(string email, string smtp, int porta, string usuario, string senha, bool ssl)
        {
            Email = email;
            Smtp = smtp;
            Porta = porta;
            Usuario = usuario;
            Senha = senha;
            Ssl = ssl;
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _smtp;
        public string Smtp
        {
            get { return _smtp; }
            set { _smtp = value; }
        }

        private int _porta;
        public int Porta
        {
            get { return _porta; }
            set { _porta = value; }
        }


        private string _usuario;
        public string Usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }

        private string _senha;
        public string Senha
        {
            get { return _senha; }
            set { _senha = value; }
        }

        private bool _ssl;
        public bool Ssl
        {
            get { return _ssl; }
            set { _ssl = value; }
        }
    }
}
