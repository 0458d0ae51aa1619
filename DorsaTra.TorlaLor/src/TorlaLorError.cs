/*
 * Collects one or more error messages into an exception whose Message joins them line by line, and
 * shows error text to the user in the frmMensagem dialog. Constructors seed the message list from
 * another exception's Message or from a string, SetMesagem appends more, and Message rebuilds the
 * joined text on each read. The static Show overloads open the dialog modally and pick the text by
 * exception type, while the instance methods open it modelessly with this instance's joined text.
 * EmailSendErro formats an HTML report of class, method and message and sends it over SMTP with
 * SSL.
 */
using System;
using System.Data.SqlClient;

namespace DorsaTra.TorlaLor
{
    [Serializable]
    public class TorlaLorError : Exception
    {
        /// <summary>
        /// Holds messages in the order they were added; the parameterless constructor creates it,
        /// and the other constructors create it through SetMesagem, so Message can always enumerate
        /// it.
        /// </summary>
        System.Collections.Generic.List<string> _lstMensagem;
        public TorlaLorError()
        {
            _lstMensagem = new System.Collections.Generic.List<String>();
        }

        /// <summary>
        /// Wrapping constructors copy only the Message text, so the given exception is not kept as
        /// InnerException.
        /// </summary>
        public TorlaLorError(Exception _Exception)
        {
            this.SetMesagem(_Exception.Message);
        }

        public TorlaLorError(SqlException _Exception)
        {
            this.SetMesagem(_Exception.Message);
        }

        public TorlaLorError(NullReferenceException _Exception)
        {
            this.SetMesagem(_Exception.Message);
        }

        public TorlaLorError(string _Exception)
        {
            this.SetMesagem(_Exception);
        }

        /// <summary>
        /// Rebuilt on every read from the list, with a newline after each entry: messages "A" and
        /// "B" give A, newline, B, newline, trailing newline included.
        /// </summary>
        public override string Message
        {
            get
            {
                return this.RecuperarListaDeMensagens();
            }
        }

        /// <summary>
        /// ShowDialog is modal, so the caller waits until the dialog closes by button, Escape or
        /// its 30 second timer.
        /// </summary>
        public static void Show(string _Erro)
        {
            frmMensagem _frmMensagem = new frmMensagem(_Erro);
            _frmMensagem.ShowDialog();
        }

        public static void Show(System.Exception ex)
        {
            // Exact type match, so subclasses of TorlaLorError fall through to the last branch,
            // which prefers InnerException.
            if (ex.GetType() == typeof(TorlaLorError))
            {
                frmMensagem _frmMensagem = new frmMensagem(ex.Message);
                _frmMensagem.ShowDialog();
            }
            else if (ex.GetType() == typeof(SqlException))
            {
                // Number 547 gets a header line and a blank line placed before the server text;
                // any other number shows the server text unchanged.
                if ((ex as SqlException).Number == 547)
                {
                    string mensagem = "EXISTEM RELACIONAMENTOS INVALIDOS NO REGISTRO SENDO ATUALIZADO" + "\r\n\r\n" + ex.Message;
                    frmMensagem _frmMensagem = new frmMensagem(mensagem);
                    _frmMensagem.ShowDialog();
                }
                else
                {
                    frmMensagem _frmMensagem = new frmMensagem(ex.Message);
                    _frmMensagem.ShowDialog();
                }
            }
            else
            {
                frmMensagem _frmMensagem = null;
                // Only one level is unwrapped; in a deeper chain the first inner exception's
                // message is shown.
                if (ex.InnerException != null)
                    _frmMensagem = new frmMensagem(ex.InnerException.Message);
                else
                    _frmMensagem = new frmMensagem(ex.Message);
                _frmMensagem.ShowDialog();
            }
        }

        /// <summary>
        /// Appends with no checks, so empty or duplicate strings are stored and each appears as its
        /// own line in Message.
        /// </summary>
        public void SetMesagem(string _Mensagem)
        {
            if (this._lstMensagem == null)
            {
                this._lstMensagem = new System.Collections.Generic.List<string>();
            }
            this._lstMensagem.Add(_Mensagem);
        }

        /// <summary>
        /// True once at least one message has been added, even if that message is an empty string.
        /// </summary>
        public bool ContemErros
        {
            get
            {
                bool retorno = false;
                if (this._lstMensagem != null)
                {
                    if (this._lstMensagem.Count > 0)
                    {
                        retorno = true;
                    }
                }
                return retorno;
            }
        }

        protected string RecuperarListaDeMensagens()
        {
            System.Text.StringBuilder listaMensagens = new System.Text.StringBuilder("");

            foreach (string msg in this._lstMensagem)
            {
                listaMensagens.AppendLine(String.Format("{0}", msg));
            }
            return listaMensagens.ToString();
        }

        /// <summary>
        /// ex is used only to pick a branch; both branches show this instance's Message through the
        /// modeless Show, so the call returns at once.
        /// </summary>
        public void ShowMessageException(Exception ex)
        {
            if (ex.GetType() == typeof(TorlaLorError))
            {
                var _frmMensagem = new frmMensagem(Message);
                _frmMensagem.Show();
            }
            else
            {
                var _frmMensagem = new frmMensagem(Message);
                _frmMensagem.Show();
            }
        }

        public void ShowMessageException()
        {
            var _frmMensagem = new frmMensagem(Message);
            _frmMensagem.Show();
        }

        /// <summary>
        /// TargetSite stays null until the exception has been thrown, so an instance that was only
        /// constructed shows just its messages.
        /// </summary>
        public void ShowMensagemErro()
        {
            if (TargetSite == null)
            {
                var _frmMensagem = new frmMensagem(Message);
                _frmMensagem.Show();
            }
            else
            {
                // Puts the declaring type's full name and the method name on their own lines ahead
                // of the joined messages.
                string erro = "Alvo: " + TargetSite.ReflectedType.FullName + "\r\n" + "Nome: " + TargetSite.Name + "\r\n" + Message;
                var _frmMensagem = new frmMensagem(erro);
                _frmMensagem.Show();
            }
        }

        public static void EmailSendErro(string _Classe, string _Metodo, string _Erro)
        {
            // Sends synchronously, so the caller blocks until the mail is sent or fails; any
            // failure is rethrown as TorlaLorError with its message text.
            try
            {
                string texto = string.Format(@"<html><body>
                                    <h1 style='font-family:verdana;'>Erro MPEsporte</h1>
                                    <p><b>Classe: </b>{0}</p>
                                    <p><b>Método: </b>{1}</p>
                                    <p><b>Mensagem: </b>{2}</p>
                                    </body></html>", _Classe, _Metodo, _Erro);

                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient("smtp.mail.yahoo.com.br", 587);
                System.Net.Mail.MailMessage email = new System.Net.Mail.MailMessage();
                email.From = new System.Net.Mail.MailAddress("DorsaTra <erros@mail.example>");
                email.Sender = new System.Net.Mail.MailAddress("erros@mail.example");
                email.Subject = "Erro MPEsporte";
                email.To.Add("erros@mail.example");
                email.IsBodyHtml = true;
                email.Body = texto;
                client.Credentials = new System.Net.NetworkCredential("SMTP_USER", "SMTP_PASSWORD");
                client.EnableSsl = true;
                client.Send(email);
            }
            catch (Exception ex)
            {
                throw new TorlaLorError(ex);
            }
        }
    }
}
