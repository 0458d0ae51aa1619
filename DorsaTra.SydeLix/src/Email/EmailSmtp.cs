using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace DorsaTra.SydeLix.Email
{
    public class EmailSmtp
    {
        private EmailSmtpConfig _smtpConfig;

        public EmailSmtp(EmailSmtpConfig smtpConfig)
        {
            _smtpConfig = smtpConfig;
        }

        public void EnviarEmail(List<MailAddress> lstMailAddress, List<MailAddress> lstMailAddressCC, List<MailAddress> lstMailAddressCCO, List<string> lstAnexos, string assunto, string mensagemTxt, string mensagemHtml)
        {
            var mensagemEmail = new MailMessage();

            // Definir o corpo do email como HTML (Versão avançada)
            var corpoEmail = new MimeKit.BodyBuilder();
            corpoEmail.HtmlBody = mensagemHtml;
            corpoEmail.TextBody = mensagemTxt;

            //DEFINE QUEM ESTÁ ENVIANDO O E-MAIL
            mensagemEmail.From = new MailAddress(_smtpConfig.SmtpRemetenteEmail, SydeLix.Formatacoes.FormataNomes(_smtpConfig.SmtpRemetenteNome)); //EMAIL E NOME DO ADMINISTRADOR
            //DEFINE QUAIS SÃO OS DESTINATÁRIOS DO E-MAIL
            if (lstMailAddress != null)
            {
                foreach (var item in lstMailAddress)
                    mensagemEmail.To.Add(new MailAddress(item.Address, item.DisplayName)); //PODEMOS ADICIONAR QUANTOS DESTINATÁRIOS QUISER
            }
            if (lstMailAddressCC != null && lstMailAddressCC.Count > 0)
            {
                foreach (var item in lstMailAddressCC)
                    mensagemEmail.CC.Add(new MailAddress(item.Address, item.DisplayName));
            }
            if (lstMailAddressCCO != null && lstMailAddressCCO.Count > 0)
            {
                foreach (var item in lstMailAddressCCO)
                    mensagemEmail.Bcc.Add(new MailAddress(item.Address, item.DisplayName));
            }

            if (lstAnexos != null && lstAnexos.Count > 0)
            {
                foreach (string anx in lstAnexos)
                {
                    using (FileStream fileStream = File.Open(anx, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        corpoEmail.Attachments.Add(anx, fileStream);
                    }
                }
            }

            //CONFIGURAÇÕES ADICIONAIS
            var adminEmail = new MailAddress(_smtpConfig.SmtpRemetenteEmail, SydeLix.Formatacoes.FormataNomes(_smtpConfig.SmtpRemetenteNome));
            mensagemEmail.ReplyToList.Add(adminEmail);
            mensagemEmail.From = adminEmail;
            mensagemEmail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure; //Definindo se recebera uma mensagem caso o email não tenha sido enviado
            mensagemEmail.Priority = MailPriority.Normal; //PRIORIDADE DO EMAIL
            mensagemEmail.IsBodyHtml = (string.IsNullOrEmpty(mensagemHtml)) ? false : true; //define se o corpo do e-mail é em HTML (TRUE) ou TEXTO (FALSE)
            mensagemEmail.Subject = assunto; //DEFINE UM ASSUNTO PARA O EMAIL
            mensagemEmail.Body = (string.IsNullOrEmpty(mensagemHtml)) ? mensagemTxt : mensagemHtml; //CORPO DA MENSAGEM
            mensagemEmail.SubjectEncoding = System.Text.Encoding.GetEncoding("UTF-8"); //CONFIGURA O ENCODING DO ASSUNTO EM UTF - 8
            mensagemEmail.BodyEncoding = System.Text.Encoding.GetEncoding("UTF-8"); //CONFIGURA O ENCODING DO CORPO DA MENSAGEM EM UTF - 8

            var smtp = new SmtpClient();
            smtp.Credentials = new NetworkCredential(_smtpConfig.SmtpUsuario, _smtpConfig.SmtpSenha); //USUÁRIO E SENHA DE AUTENTICAÇÃO
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network; //MÉTODO PARA ENTREGAR A MENSAGEM
            smtp.Host = _smtpConfig.SmtpServidor; //HOST PARA ENVIAR O E-MAIL
            smtp.Port = _smtpConfig.SmtpPorta;
            smtp.EnableSsl = _smtpConfig.SmtpEnableSsl;

            object[] obj = new object[2];
            obj[0] = JObject.FromObject(mensagemEmail);
            obj[1] = mensagemEmail;

            if (lstAnexos != null && lstAnexos.Count > 0)
            {
                foreach (string anx in lstAnexos)
                {
                    if (!File.Exists(anx)) continue;
                    mensagemEmail.Attachments.Add(new Attachment(anx));
                }
            }

            try
            {
                smtp.Send(mensagemEmail); //ENVIA E AGUARDA: SE O SERVIDOR RECUSAR A MENSAGEM OU NÃO RESPONDER, A EXCEÇÃO VOLTA A QUEM CHAMOU
            }
            finally
            {
                SmtpClient_SendCompleted(smtp, new AsyncCompletedEventArgs(null, false, obj));
            }
        }
        private void SmtpClient_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((MailMessage)((object[])e.UserState)[1]).Dispose(); //LIBERA A MENSAGEM E OS ANEXOS
            ((SmtpClient)sender).Dispose();
        }
    }
    public class EmailSmtpConfig
    {
        public EmailSmtpConfig()
        {
        }
        public String SmtpServidor;
        public String SmtpRemetenteEmail;
        public String SmtpRemetenteNome;
        public String SmtpUsuario;
        public String SmtpSenha;
        public int SmtpPorta;
        public bool SmtpEnableSsl;
        public bool SmtpUseDefaultCredentials;
    }
}
