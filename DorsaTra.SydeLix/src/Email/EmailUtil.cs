using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Mail;
using System.IO;
using System.Text.RegularExpressions;
using DorsaTra.TorlaLor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DorsaTra.SydeLix.Email
{
    public class EmailUtil
    {
        #region CLASSES VARIAVEIS
        string _smtpServidor;
        string _smtpRemetenteEmail;
        string _smtpRemetenteNome;
        string _smtpUsuario;
        string _smtpSenha;
        int _smtpPorta;
        bool _smtpEnableSsl;
        bool _smtpUseDefaultCredentials;
        #endregion

        #region VARIAVEIS
        /// <summary>
        /// Every address added to any of the three recipient lists is also kept here, so an address
        /// goes into at most one list.
        /// </summary>
        List<MailAddress> lstMailAddressTotal; //usado para validar se o email ja foi adicionado nas outras listas
        public List<MailAddress> lstMailAddress;
        public List<MailAddress> lstMailAddressCC;
        public List<MailAddress> lstMailAddressCCO;
        public List<string> lstAnexos;

        public enum ProvedorEnvioEmail
        {
            AmazonSES = 1,
            SendGrid = 2,
            Smtp = 3,
            SMTP = Smtp // nome usado pelo EmissorSAT
        }
        #endregion

        #region CONSTRUTOR
        public EmailUtil()
        {
            // Starts with empty lists so the Add methods and the senders never meet a null list.
            LimparListas();
        }
        #endregion

        #region FUNCOES
        /// <summary>
        /// configuração para envio do email via Smtp
        /// </summary>
        /// <param name="smtpServidor"></param>
        /// <param name="smtpRemetenteEmail"></param>
        /// <param name="smtpRemetenteNome"></param>
        /// <param name="smtpUsuario"></param>
        /// <param name="smtpSenha"></param>
        /// <param name="smtpPorta"></param>
        /// <param name="smtpEnableSsl"></param>
        /// <param name="smtpUseDefaultCredentials"></param>
        public virtual void SetConfiguracaoSmtp(string smtpServidor, string smtpRemetenteEmail, string smtpRemetenteNome, 
            string smtpUsuario, string smtpSenha, int smtpPorta, bool smtpEnableSsl, bool smtpUseDefaultCredentials)
        {
            _smtpServidor = smtpServidor;
            _smtpPorta = smtpPorta;
            _smtpEnableSsl = smtpEnableSsl;
            _smtpRemetenteEmail = smtpRemetenteEmail;
            // A null or empty sender name falls back to a fixed name; any given name gets the same
            // bracketed prefix. Example: "Vendas" becomes "[DorsaTra] Vendas".
            if(string.IsNullOrEmpty(smtpRemetenteNome))
                _smtpRemetenteNome = "[DorsaTra] ZenlaNix";
            else
                _smtpRemetenteNome = "[DorsaTra] " + smtpRemetenteNome;
            _smtpUsuario = smtpUsuario;
            _smtpSenha = smtpSenha;
            _smtpUseDefaultCredentials = smtpUseDefaultCredentials;
        }

        /// <summary>
        /// limpa a lista dos dados cadastrados para a classe de envio
        /// </summary>
        public void LimparListas()
        {
            // Resets the duplicate register as well, so addresses used in an earlier message can
            // be added again.
            lstMailAddressTotal = new List<MailAddress>();
            lstMailAddress = new List<MailAddress>();
            lstMailAddressCC = new List<MailAddress>();
            lstMailAddressCCO = new List<MailAddress>();
            lstAnexos = new List<string>();
        }

        /// <summary>
        /// adiciona email para envio, o primeiro email da lista do destinatario , os outros colocaremos com copia
        /// </summary>
        /// <param name="nome">nome para email que receberá a mensagem</param>
        /// <param name="email">email do destinatario</param>
        public void AddDestinatario(string nome, string email)
        {
            if (ValidarEmail(email) == false)
                throw new TorlaLorError("Email invalido " + email);

            //Adiciona email caso ainda nao esteja nas listas
            if (lstMailAddressTotal.Exists(e => e.Address == email) == false)
            {
                // The display name is formatted before the address is stored, so the same raw name
                // may show differently.
                MailAddress mailAddress = new MailAddress(email, Formatacoes.FormataNomes(nome));
                lstMailAddressTotal.Add(mailAddress);

                // Only the first address added this way becomes the main recipient; later ones go
                // to copy. Example: A, B, C gives To = A and Cc = B, C.
                if (lstMailAddress.Count == 0)
                    lstMailAddress.Add(mailAddress);
                else
                    lstMailAddressCC.Add(mailAddress);
            }
        }

        /// <summary>
        /// adiciona email para envio em COPIA
        /// </summary>
        /// <param name="nome">nome para email que receberá a mensagem</param>
        /// <param name="email">email do destinatario</param>
        public void AddDestinatarioCC(string nome, string email)
        {
            if (ValidarEmail(email) == false)
                throw new TorlaLorError("Email invalido " + email);

            //Adiciona email em copia
            if (lstMailAddressTotal.Exists(e => e.Address == email) == false)
            {
                MailAddress mailAddress = new MailAddress(email, Formatacoes.FormataNomes(nome));
                lstMailAddressTotal.Add(mailAddress);
                lstMailAddressCC.Add(mailAddress);
            }
        }

        /// <summary>
        /// adiciona email para envio com copia oculta
        /// </summary>
        /// <param name="nome">nome para email que receberá a mensagem</param>
        /// <param name="email">email do destinatario</param>
        public void AddDestinatarioCCO(string nome, string email)
        {
            if(ValidarEmail(email) == false)
                throw new TorlaLorError("Email invalido " + email);

            //Adiciona email em copia oculta
            if(lstMailAddressTotal.Exists(e => e.Address == email) == false)
            {
                MailAddress mailAddress = new MailAddress(email, Formatacoes.FormataNomes(nome));
                lstMailAddressTotal.Add(mailAddress);
                lstMailAddressCCO.Add(mailAddress);
            }
        }

        /// <summary>
        /// Adiciona anexos para envio do email
        /// </summary>
        /// <param name="fileName"></param>
        public void AddAnexos(string fileName)
        {
            // Existence is checked only when the file is added; a file removed before sending
            // fails at send time.
            if (File.Exists(fileName) == false)
                throw new TorlaLorError("Arquivo anexo não existe " + fileName);
            lstAnexos.Add(fileName);
        }

        /// <summary>
        /// Validar o formato do email
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool ValidarEmail(string email)
        {
            string expressao;
            // Accepts either a quoted local part or dot-separated unquoted characters with no two
            // dots in a row, and either a bracketed numeric address or domain labels ending in a 2
            // to 6 letter suffix.
            expressao = @"^(?(\"")(\"".+?\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,6}))$";
            Regex regex = new Regex(expressao);
            // A null email makes IsMatch throw rather than return false.
            if (regex.IsMatch(email))
                return true;
            else
                return false;
        }

        /// <summary>
        /// monta corpo da mensagem em EHTML para o email
        /// </summary>
        /// <param name="mensagem"></param>
        /// <returns></returns>
        public static string MontaMensagemTemplate(string mensagem)
        {
            string msg = "<html>" +
                "<head>" +
                    "<style type=\"text/css\">" +
                        "body {font-family:calibri;}" +
                        ".font12 {font-size:12px;}" +
                        ".font14 {font-size:14px;}" +
                        ".font24 {font-size:24px;}" +
                        ".negrito {font-weight:bold;}" +
                        ".italico {font-style:italic;}" +
                    "</style>" +
                "</head>" +
                "<body>" +
                    "<div>#mensagem</div>" +
                    "<div class=\"negrito italico\"><br><br>** Não responda essa mensagem **</div>" +
                "</body>" +
            "</html>";

            // The text is inserted as is, without HTML encoding, so markup in it is rendered.
            return msg.Replace("#mensagem", mensagem);
        }

        /// <summary>
        /// envio assicrono da mensagem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void EnvioFinalizado(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // UserState must be an array holding the response object first and the MailMessage
                // second; any other shape throws and is swallowed below.
                object[] dados = (object[])e.UserState;

                JObject objResponse = (JObject)dados[0];
                MailMessage mailMessage = (MailMessage)dados[1];

                //retornou cancelado, salvar arquivo em disco
                if (e.Cancelled)
                {
                    // A cancelled send keeps its response data in a uniquely named file in the
                    // temp folder.
                    string fileName = string.Format("{0}Cancelado_{1}.json", Path.GetTempPath(), Guid.NewGuid());
                    StreamWriter writer = new StreamWriter(fileName);
                    writer.Write(objResponse);
                    writer.Close();
                }

                if (e.Error != null)
                {
                    string fileName = string.Format("{0}Erro_{1}.json", Path.GetTempPath(), Guid.NewGuid());
                    // On error the message text is added to the saved response under "Erro" before
                    // the file is written.
                    objResponse.Add("Erro", e.Error.Message);
                    StreamWriter writer = new StreamWriter(fileName);
                    writer.Write(objResponse);
                    writer.Close();
                }

                // The message is disposed after any file is written, which releases its attachment
                // streams.
                mailMessage.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Envio de Email para os destinatarios, caso queira mandar para todos configurar com o Add de destinatarios
        /// </summary>
        /// <param name="provedorEmail">provedor usado para o envio do email</param>
        /// <param name="assunto"></param>
        /// <param name="mensagemTxt"></param>
        /// <param name="mensagemHtml"></param>
        public virtual void EnviarEmail(ProvedorEnvioEmail provedorEmail, string assunto, string mensagemTxt, string mensagemHtml)
        {
            switch (provedorEmail)
            {
                case ProvedorEnvioEmail.AmazonSES:
                    // Wait blocks the caller until the provider finishes; failures come back
                    // wrapped in an AggregateException.
                    EmailAmazon.EnviarEmail(lstMailAddress, lstMailAddressCC, lstMailAddressCCO, lstAnexos, assunto, mensagemTxt, mensagemHtml).Wait();
                    break;
                case ProvedorEnvioEmail.SendGrid:
                    EmailSengGrid.EnviarEmail(lstMailAddress, lstMailAddressCC, lstMailAddressCCO, lstAnexos, assunto, mensagemTxt, mensagemHtml).Wait();
                    break;
                case ProvedorEnvioEmail.Smtp:
                    // SMTP settings come only from SetConfiguracaoSmtp; without that call the
                    // defaults (null server, port 0) are used.
                    EmailSmtpConfig config = new EmailSmtpConfig();
                    config.SmtpEnableSsl = _smtpEnableSsl;
                    config.SmtpPorta = _smtpPorta;
                    config.SmtpRemetenteEmail = _smtpRemetenteEmail;
                    config.SmtpRemetenteNome = _smtpRemetenteNome;
                    config.SmtpSenha = _smtpSenha;
                    config.SmtpServidor = _smtpServidor;
                    config.SmtpUseDefaultCredentials = _smtpUseDefaultCredentials;
                    config.SmtpUsuario = _smtpUsuario;
                    EmailSmtp smtp = new EmailSmtp(config);
                    smtp.EnviarEmail(lstMailAddress, lstMailAddressCC, lstMailAddressCCO, lstAnexos, assunto, mensagemTxt, mensagemHtml);
                    break;
                // Any value outside the three enum members ends here.
                default: throw new TorlaLorError("Provedor de envio de email não identificado");
            }



        }
        #endregion
    }
}
