/*
 * Builds a MimeKit message from System.Net.Mail addresses, text and HTML bodies and files on disk,
 * then sends it as raw bytes through Amazon SES in the SAEast1 region. Attachments are read into
 * the body builder first, and the body is built only after every attachment is in.
 */
using Amazon;
using Amazon.SimpleEmail;
using Amazon.SimpleEmail.Model;
using MimeKit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Threading.Tasks;

namespace DorsaTra.SydeLix.Email
{
    public class EmailAmazon
    {
        /// <summary>
        /// Static and stateless: each call creates and disposes its own client. A missing
        /// attachment file throws before AWS is contacted, and SES failures reach the caller
        /// through the awaited task.
        /// </summary>
        public static async Task EnviarEmail(List<MailAddress> lstMailAddress, List<MailAddress> lstMailAddressCC, List<MailAddress> lstMailAddressCCO, List<string> lstAnexos, string assunto, string mensagemTxt, string mensagemHtml)
        {
            string AccessKey = "<AWS_ACCESS_KEY>";
            string SecretKey = "<AWS_SECRET_KEY>";

            //Cria mensagem do email
            var mensagemEmail = new MimeMessage();
            // Definir o corpo do email como HTML (Versão avançada)
            var corpoEmail = new BodyBuilder();
            corpoEmail.HtmlBody = mensagemHtml;
            corpoEmail.TextBody = mensagemTxt;

            //DEFINE QUEM ESTÁ ENVIANDO O E-MAIL
            var nomeEmpresa =  string.IsNullOrEmpty(AmbienteUtilitarios.nomeEmpresa) ? "DorsaTra" : AmbienteUtilitarios.nomeEmpresa;
            // The display name falls back to a fixed name when the environment's company name is
            // null or empty; the sender address never changes.
            mensagemEmail.From.Add(new MailboxAddress(nomeEmpresa, "noreply@envio.example"));
            //DEFINE QUAIS SÃO OS DESTINATÁRIOS DO E-MAIL
            if (lstMailAddress != null)
            {
                foreach (var item in lstMailAddress)
                    mensagemEmail.To.Add(new MailboxAddress(item.DisplayName, item.Address)); //PODEMOS ADICIONAR QUANTOS DESTINATÁRIOS QUISER
            }
            // To is only null-checked, while CC and BCC also skip empty lists; an empty list adds
            // nobody either way.
            if (lstMailAddressCC != null && lstMailAddressCC.Count > 0)
            {
                foreach (var item in lstMailAddressCC)
                    mensagemEmail.Cc.Add(new MailboxAddress(item.DisplayName, item.Address));
            }
            if (lstMailAddressCCO != null && lstMailAddressCCO.Count > 0)
            {
                foreach (var item in lstMailAddressCCO)
                    mensagemEmail.Bcc.Add(new MailboxAddress(item.DisplayName, item.Address));
            }

            if (lstAnexos != null && lstAnexos.Count > 0)
            {
                foreach (string anx in lstAnexos)
                {
                    // FileShare.ReadWrite lets a file that another process holds open for writing
                    // still be read; Add runs before the using block closes the stream.
                    using (FileStream fileStream = File.Open(anx, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        corpoEmail.Attachments.Add(anx, fileStream);
                    }
                }
            }

            //Conecta com a AWS
            using (AmazonSimpleEmailServiceClient client = new AmazonSimpleEmailServiceClient(AccessKey, SecretKey, Amazon.RegionEndpoint.SAEast1))
            {
                using (MemoryStream messageStream = new MemoryStream())
                {
                    mensagemEmail.Subject = assunto;
                    // This must follow the attachment loop, since parts added to the builder
                    // afterwards would not be in this body.
                    mensagemEmail.Body = corpoEmail.ToMessageBody();
                    mensagemEmail.WriteTo(messageStream);

                    SendRawEmailRequest request = new SendRawEmailRequest
                    {
                        RawMessage = new RawMessage { Data = messageStream }
                    };

                    //envia email
                    await client.SendRawEmailAsync(request);
                }
            }
        }
    }
}
