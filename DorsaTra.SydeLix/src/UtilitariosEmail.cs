/*
 * Builds and sends one mail message per call. The two EnviarEmailUnico overloads wrap a single
 * recipient into lists. EnviarEmailViaUsuario puts the sender in blind copy and adds an optional
 * attachment. Every route ends in EnviarEmail, which assembles the MailMessage, may redirect all
 * addresses to the no-reply account, sends synchronously and disposes the message. Errors from
 * address parsing, attachment paths or the send reach the caller; true means only that Send
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using DorsaTra.TorlaLor;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Every public overload here ends in EnviarEmail, which sends through a fixed SMTP host on
    /// port 587 as the no-reply account, with the password in the SenhaEmail app setting.
    /// </summary>
    public class UtilitariosEmail
    {
        //METODO USADO EM USUARIOS (ENVIA EMAIL PARA O USUARIOS SEGUNDO LISTA DE MAIL ADDRESS
        public bool EnviarEmailErroSistema(string sistema, Exception exception)
        {
            List<MailAddress> lstEmailPara = new List<MailAddress>();
            List<MailAddress> lstEmailCopia = new List<MailAddress>();
            List<MailAddress> lstEmailCopiaOculta = new List<MailAddress>();

            lstEmailPara.Add(new MailAddress("dorsatra@dorsatra.example", "DorsaTra App"));

            // The subject is the system name plus " [Erro]", e.g. "Vendas [Erro]". Only
            // exception.Message becomes the plain-text body, so a null exception throws here
            // before anything is sent.
            return EnviarEmail("DorsaTra Erro", "no-reply@dorsatra.example", lstEmailPara, lstEmailCopia, lstEmailCopiaOculta, sistema + " [Erro]", exception.Message, false, null);
        }
        //USADO NO SAC -TRANSFERENCIA DE EMPREGADOS -  AUDITORIAS DE VISITAS
        public bool EnviarEmailUnico(string nomePara, string emailPara, string assunto, string mensagem)
        {
            List<MailAddress> lstEmailPara = new List<MailAddress>();
            List<MailAddress> lstEmailCopia = new List<MailAddress>();
            List<MailAddress> lstEmailCopiaOculta = new List<MailAddress>();
            // The MailAddress constructor throws FormatException for a malformed emailPara. The
            // display name goes through Formatacoes.FormataNomes.
            lstEmailPara.Add(new MailAddress(emailPara, Formatacoes.FormataNomes(nomePara)));

            return EnviarEmail("DorsaTra App", "no-reply@dorsatra.example", lstEmailPara, lstEmailCopia, lstEmailCopiaOculta, assunto, mensagem, false, null);
        }
        //USADO NO COMERCIAL - PROTESTOS E NOTIFICACOES
        public bool EnviarEmailUnico(string nomeDe, string emailDe, string nomePara, string emailPara, string assunto, string mensagem)
        {
            List<MailAddress> lstEmailPara = new List<MailAddress>();
            List<MailAddress> lstEmailCopia = new List<MailAddress>();
            List<MailAddress> lstEmailCopiaOculta = new List<MailAddress>();
            lstEmailPara.Add(new MailAddress(emailPara, Formatacoes.FormataNomes(nomePara)));

            // When the Homologacao branch in EnviarEmail applies, emailDe is replaced there but
            // nomeDe is kept.
            return EnviarEmail(nomeDe, emailDe, lstEmailPara, lstEmailCopia, lstEmailCopiaOculta, assunto, mensagem, false, null);
        }
        //USADO NO SAC -RETORNO INDICADA - USUARIOS - 
        public bool EnviarEmail(string nomeDe, string emailDe, List<MailAddress> lstEmailPara, List<MailAddress> lstEmailCopia, List<MailAddress> lstEmailCopiaOculta, string assunto, string mensagem, bool conteudoHtml, List<string> lstAnexos)
        {
            // Only the To list is required; null copy, blind-copy and attachment lists are skipped
            // below.
            if (lstEmailPara == null || lstEmailPara.Count == 0)
                throw new TorlaLorError("NÃO EXISTEM DESTINATARIOS PARA ENVIO");

            // When the first BancoDados setting equals "Homologacao", the sender and every To, CC
            // and Bcc entry become the no-reply address. Counts are kept, so three To entries
            // become three identical no-reply entries.
            bool ehApp = ConversaoObjetos.GetDBString(Utilitarios.GetAppSettings("BancoDados")[0]) == "Homologacao";
            if (ehApp)
                emailDe = "no-reply@dorsatra.example";

            MailMessage message = new MailMessage();
            message.From = new MailAddress(emailDe, Formatacoes.FormataNomes(nomeDe));
            // From and Reply-To share emailDe after any replacement above, so replies go to that
            // address.
            message.ReplyToList.Add(new MailAddress(emailDe, Formatacoes.FormataNomes(nomeDe)));

            foreach (MailAddress endereco in lstEmailPara)
            {
                if (ehApp)
                    message.To.Add(new MailAddress("no-reply@dorsatra.example", "DorsaTra App"));
                else
                    message.To.Add(endereco);
            }

            if (lstEmailCopia != null)
            {
                foreach (MailAddress endereco2 in lstEmailCopia)
                {
                    if (ehApp)
                        message.CC.Add(new MailAddress("no-reply@dorsatra.example", "DorsaTra App"));
                    else
                        message.CC.Add(endereco2);
                }
            }

            if (lstEmailCopiaOculta != null)
            {
                foreach (MailAddress endereco3 in lstEmailCopiaOculta)
                {
                    if (ehApp)
                        message.Bcc.Add(new MailAddress("no-reply@dorsatra.example", "DorsaTra App"));
                    else
                        message.Bcc.Add(endereco3);
                }
            }

            Attachment data = null;
            if (lstAnexos != null)
            {
                foreach (string anexo in lstAnexos)
                {
                    // The Attachment constructor opens the file at this path and throws if it
                    // cannot be read, before any send.
                    data = new Attachment(anexo, System.Net.Mime.MediaTypeNames.Application.Octet);
                    message.Attachments.Add(data);
                }
            }

            // Requests a read receipt to emailDe from the receiving client, and a delivery notice
            // from the server only on failure.
            message.Headers.Add("Disposition-Notification-To", emailDe);
            message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
            message.Priority = MailPriority.Normal;
            message.IsBodyHtml = conteudoHtml;
            message.Subject = assunto;
            message.Body = mensagem;

            message.SubjectEncoding = System.Text.Encoding.GetEncoding("ISO-8859-1");
            message.BodyEncoding = System.Text.Encoding.GetEncoding("ISO-8859-1");

            SmtpClient client = new SmtpClient();
            // A new client is created per call, and it always authenticates as the no-reply
            // account whatever From address was set.
            client.Credentials = new NetworkCredential("no-reply@dorsatra.example", Utilitarios.RecuperaAppSetting("SenhaEmail"));
            client.Host = "dorsatra.example";
            client.Port = 587;

            try
            {
                // Send blocks until the server accepts or throws. The catch only rethrows, so the
                // finally block disposes the message in both cases.
                client.Send(message);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                message.Dispose();
                if (data != null)
                    data.Dispose();
            }
        }
        //USADO NO COMERCIAL - PROTESTOS E NOTIFICACOES (Envia via Usuario)
        public bool EnviarEmailViaUsuario(string NomeDe, string EmailDe, string destinatarioNome, string destinatarioEmail, string assunto, string mensagem, bool conteudoHtml, string fileNameAnexo)
        {
            List<MailAddress> lstEmailPara = new List<MailAddress>();
            List<MailAddress> lstEmailCopia = new List<MailAddress>();
            lstEmailPara.Add(new MailAddress(destinatarioEmail, destinatarioNome));
            // The sender's own address is passed as the blind-copy argument and the copy argument
            // is null, so the sender receives a hidden copy.
            lstEmailCopia.Add(new MailAddress(EmailDe, NomeDe));

            List<string> lstAnexos = new List<string>();
            // A null or empty name leaves the list empty, which EnviarEmail treats like null.
            if (!string.IsNullOrEmpty(fileNameAnexo))
                lstAnexos.Add(fileNameAnexo);

            return EnviarEmail(NomeDe, EmailDe, lstEmailPara, null, lstEmailCopia, assunto, mensagem, conteudoHtml, lstAnexos);
        }
    }
}
