// Stand-in do AWS SDK for .NET (Amazon SES, SendRawEmail), que não é servido aqui.
// Tem só os membros que 009/Email/EmailAmazon.cs chama. Em vez da API do SES, entrega a mensagem MIME
// ao servidor SMTP da região (email-smtp.<região>.amazonaws.com, porta 587), o mesmo servidor SMTP local
// que os outros envios de e-mail usam quando o nome aponta para 127.0.0.1.
using System;
using System.IO;
using System.Threading.Tasks;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace Amazon
{
    public class RegionEndpoint
    {
        public static readonly RegionEndpoint SAEast1 = new RegionEndpoint("sa-east-1");

        private RegionEndpoint(string systemName) { SystemName = systemName; }

        public string SystemName { get; }
    }
}

namespace Amazon.SimpleEmail
{
    using Amazon.SimpleEmail.Model;

    public class AmazonSimpleEmailServiceClient : IDisposable
    {
        private readonly RegionEndpoint regiao;

        public AmazonSimpleEmailServiceClient(string awsAccessKeyId, string awsSecretAccessKey, RegionEndpoint region)
        {
            regiao = region;
        }

        /// <summary>
        /// Envia a mensagem crua (Data) aos destinatários dos cabeçalhos To/Cc/Bcc, como o SES faz.
        /// O envio é feito antes de retornar a Task.
        /// </summary>
        public Task<SendRawEmailResponse> SendRawEmailAsync(SendRawEmailRequest request)
        {
            MemoryStream dados = request.RawMessage.Data;
            dados.Position = 0;
            MimeMessage mensagem = MimeMessage.Load(dados);

            using (var smtp = new SmtpClient())
            {
                smtp.Connect("email-smtp." + regiao.SystemName + ".amazonaws.com", 587, SecureSocketOptions.None);
                smtp.Send(mensagem);
                smtp.Disconnect(true);
            }

            return Task.FromResult(new SendRawEmailResponse());
        }

        public void Dispose() { }
    }
}

namespace Amazon.SimpleEmail.Model
{
    public class RawMessage
    {
        public MemoryStream Data { get; set; }
    }

    public class SendRawEmailRequest
    {
        public RawMessage RawMessage { get; set; }
    }

    public class SendRawEmailResponse
    {
    }
}
