/*
 * Sends one email through SendGrid with a fixed sender, the given subject and both a text and an
 * HTML body. It adds To, Cc and Bcc recipients from the three lists, attaches each file path read
 * from disk as Base64, and returns the send task without awaiting it.
 */
using RestSharp;
using SendGrid;
using SendGrid.Helpers.Mail;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorsaTra.SydeLix.Email
{
    public class EmailSengGrid
    {
        public static Task EnviarEmail(List<System.Net.Mail.MailAddress> lstMailAddress, List<System.Net.Mail.MailAddress> lstMailAddressCC, List<System.Net.Mail.MailAddress> lstMailAddressCCO, List<string> lstAnexos, string assunto, string mensagemTxt, string mensagemHtml)
        {
            //acesso SendGrid
            string sendGridPwd = "";

            sendGridPwd = "SENDGRID_API_KEY_PLACEHOLDER";

            var client = new SendGridClient(sendGridPwd);

            var msg = new SendGridMessage();
            msg.SetFrom("noreply@sender.example", "DorsaTra");

            msg.Subject = assunto;
            msg.PlainTextContent = mensagemTxt;
            msg.HtmlContent = mensagemHtml;

            // A null list adds no recipients, and an empty one adds none either.
            if (lstMailAddress != null)
            {
                foreach (System.Net.Mail.MailAddress a in lstMailAddress)
                    msg.AddTo(a.Address, a.DisplayName);
            }

            if (lstMailAddressCC != null)
            {
                foreach (System.Net.Mail.MailAddress a in lstMailAddressCC)
                    msg.AddCc(a.Address, a.DisplayName);
            }

            if (lstMailAddressCCO != null)
            {
                foreach (System.Net.Mail.MailAddress a in lstMailAddressCCO)
                    msg.AddBcc(a.Address, a.DisplayName);
            }

            if (lstAnexos != null && lstAnexos.Count > 0)
            {
                foreach (string str in lstAnexos)
                {
                    // Reads the whole file into memory, so a missing or unreadable path throws
                    // here before anything is sent.
                    byte[] bytes = System.IO.File.ReadAllBytes(str);
                    String file = Convert.ToBase64String(bytes);
                    // The full path string is passed as the attachment's file name.
                    msg.AddAttachment(str, file);
                }
            }

            // The caller must wait on this task; EmailUtil calls Wait on it.
            return client.SendEmailAsync(msg);
        }
    }
}
