using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using DorsaTra.WeldeVan.Model;
using DorsaTra.ZenreLin;
using ZenlaNix.Nfe;
using ZenlaNix.Nfe.NFCe;
using ZenlaNix.Nfe.NFe;
using Xunit;
using static ZenlaNix.Nfe.Ambiente;

namespace DorsaTra.WeldeVan.Tests
{
    // NFC-e e NF-e pelo NFCeService/NFeService de 001 com a SEFAZ do dublê do Unimake ($WELDEVAN_SEFAZ novo por teste) e um
    // certificado A1 feito aqui pelo openssl. Pasta atual preparada como a do iniciar.sh (scripts/preparar-pasta.sh), com
    // C:\Temp\UniNfe\Envio e Retorno.
    [Collection("PastaAtual")]
    public class NfeEmissaoTests : IDisposable
    {
        const string Cnpj = "11222333000181", Senha = "1234";
        readonly string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nfe", Guid.NewGuid().ToString("N"));
        readonly string anterior = Environment.CurrentDirectory;

        public NfeEmissaoTests()
        {
            ConfiguracaoBancoTests.PrepararPasta(pasta);
            Environment.CurrentDirectory = pasta;
            Environment.SetEnvironmentVariable("WELDEVAN_SEFAZ", Path.Combine(pasta, "sefaz"));
            string script = @"openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=EMPRESA:" + Cnpj + @" -keyout a1.key -out a1.crt 2>/dev/null
                openssl pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -in a1.crt -inkey a1.key -out a1.pfx -passout pass:" + Senha;
            var bash = Process.Start(new ProcessStartInfo("bash", "-ec '" + script + "'") { UseShellExecute = false });
            bash.WaitForExit();
            Assert.Equal(0, bash.ExitCode);
        }

        public void Dispose() => Environment.CurrentDirectory = anterior;

        // A venda como o caixa monta (frmMenuCaixa.GetDadosVendaAvulsoNFCe), paga em dinheiro.
        static NfeDocumentoFiscal Documento(long numero, NfeDestinatario destinatario, decimal pago, params NfeProduto[] produtos)
        {
            var endereco = new NfeEndereco { Logradouro = "RUA A", Numero = "1", Bairro = "CENTRO", Cidade = "SAO PAULO", Uf = "SP", Cep = "01001000", CodigoCidadeIbge = 3550308, CodigoPaisIbge = 1058, Pais = "Brasil" };
            var documento = new NfeDocumentoFiscal
            {
                NotaFiscal = numero, Serie = "1", NaturezaOperacao = "VENDA DE MERCADORIA", ConsumidorFinal = destinatario.TipoDocumento == TipoDocumentoEmpresaNfe.Cpf,
                TipoOperacao = TipoOperacaoNfe.Saida, FinalidadeEmissao = FinalidadeEmissaoNfe.Normal, TipoPresencaoConsumidor = TipoPresencaConsumidorNfe.Presencial,
                TipoImpressao = 1, ModalidadeFrete = ModalidadeFreteNfe.SemOcorrenciaTransporte, FormaPagamento = FormaPagamentoNfe.Dinheiro, NumeroFatura = "001",
                Emitente = new NfeEmitente { Cnpj = Cnpj, Nome = "RESTAURANTE", Fantasia = "RESTAURANTE", InsEstadual = "111111111111", CSCNFCe = "CSC-TESTE", CSCToken = 1, Endereco = endereco },
                Destinatario = destinatario
            };
            destinatario.Endereco = endereco;
            documento.Produtos.AddRange(produtos);
            documento.ValorFatura = produtos.Sum(p => p.ValorTotal);
            documento.Recebimentos.Add(new NfeDuplicata { FormaPagamento = FormaPagamentoNfe.Dinheiro, Valor = pago });
            return documento;
        }

        static NfeProduto Produto(int cst, decimal valor) => new NfeProduto
        {
            Codigo = "10", Nome = "PRATO", Cfop = "5102", ClassificacaoFiscal = "21069090", Unidade = "UN", Quantidade = 1, ValorUnitario = valor, ValorTotal = valor,
            CstIcm = cst, CstPis = 1, CstCofins = 1, ValorIncideNoTotal = true
        };

        static NfeDestinatario Pessoa() => new NfeDestinatario { TipoDocumento = TipoDocumentoEmpresaNfe.Cpf, Documento = "12345678909", Nome = "CONSUMIDOR", TipoContribuinte = TipoContribuinteNfe.NaoContribuinte };

        static NfeDestinatario Empresa() => new NfeDestinatario { TipoDocumento = TipoDocumentoEmpresaNfe.Cnpj, Documento = "11444777000161", Nome = "CLIENTE", InsEstadual = "222222222222", TipoContribuinte = TipoContribuinteNfe.ContribuinteIcms };

        NfeRetornoEnvio Nfce(NfeDocumentoFiscal documento)
        {
            var servico = new NFCeService(false);
            servico.CargaCertificado("a1.pfx", Senha);
            return servico.EnviarDocumento(documento);
        }

        NFeService Nfe()
        {
            var servico = new NFeService(false);
            servico.CargaCertificado("a1.pfx", Senha);
            return servico;
        }

        static string Valor(NfeRetornoEnvio retorno, string caminho)
        {
            var xml = new XmlDocument();
            xml.LoadXml(retorno.ConteudoXml.Replace(" xmlns=\"http://www.portalfiscal.inf.br/nfe\"", ""));
            return xml.SelectSingleNode("//infNFe/" + caminho).InnerText;
        }

        [Fact]
        public void NfceEmitidaGravadaNaNotaFiscalNfeCanceladaEChaveErradaRecusada()
        {
            AmbienteHelper.connectionString = $"Data Source=127.0.0.1,14330;Initial Catalog=nfe_{Guid.NewGuid():N};User ID=sa; Password=x";
            new SerieNotaFiscal { Nome = "NFC-e", Serie = "1", Modelo = 65, UltimaNotaFiscal = 6 }.Gravar();

            NfeRetornoEnvio nfce = Nfce(Documento(7, Pessoa(), 50, Produto(102, 50)));
            Assert.True(nfce.Autorizada, nfce.Motivo);
            Assert.Contains("<nfeProc", nfce.ConteudoXml);
            Assert.Equal("12345678909", Valor(nfce, "dest/CPF"));

            new NotaFiscal().AtualizarNotaFiscalNFCeXML(nfce, "");
            NotaFiscal nota = new NotaFiscal().ConsultarPorChaveAcesso(nfce.ChaveDeAcesso);
            Assert.Equal(new object[] { 7L, 50.00M, nfce.ProtocoloAutorizacao, "F", "12345678909" }, new object[] { nota.Documento, nota.Valor, nota.ProtocoloAutorizacao, nota.TipoDocumentoEmpresa, nota.DocumentoEmpresa });
            Assert.Contains("qrcode?p=" + nfce.ChaveDeAcesso, nota.QrCode);
            Assert.Equal(7, new SerieNotaFiscal().ConsultorPorModelo(65).UltimaNotaFiscal);
            // Como o caixa faz em seguida: a cópia do XML autorizado acha o arquivo pelo nome C:\Temp\UniNfe\Retorno\... e o
            // põe na pasta do CNPJ, do modelo e do ano/mês da chave.
            ZenlaNix.Nfe.Utilitarios.UtilitariosXml.CopiarXmlPastaBackup(nfce.ChaveDeAcesso, nfce.FileNameXml, Path.Combine(pasta, "Xml"));
            Assert.True(File.Exists(Path.Combine(pasta, "Xml", Cnpj, "nfce", "20" + nfce.ChaveDeAcesso.Substring(2, 4), nfce.ChaveDeAcesso + "-procNFe.xml")));

            NfeRetornoEnvio nfe = Nfe().EnviarDocumento(Documento(8, Empresa(), 80, Produto(102, 80)));
            Assert.True(nfe.Autorizada, nfe.Motivo);
            Assert.Equal("11444777000161", Valor(nfe, "dest/CNPJ"));
            // O cadastro conhece o emitente da nota; sem certificado a consulta falha, e a falha não volta como não contribuinte.
            Assert.Equal(TipoContribuinteNfe.ContribuinteIcms, Nfe().ConsultaContribuinte(Cnpj, "SP").TipoContribuinte);
            Assert.Contains("Certificado", Assert.Throws<ZenlaNix.Util.ZenlaNixException>(() => new NFeService(false).ConsultaContribuinte(Cnpj, "SP")).Message);

            NfeRetornoEnvio errada = Nfe().CancelarDocumento(Cnpj, nfe.ProtocoloAutorizacao, nfe.ChaveDeAcesso.Substring(0, 25) + "999999999" + nfe.ChaveDeAcesso.Substring(34), "ERRO NA DIGITACAO DO VALOR");
            Assert.Equal(new object[] { false, "217" }, new object[] { errada.Autorizada, errada.Codigo });
            NfeRetornoEnvio cancelada = Nfe().CancelarDocumento(Cnpj, nfe.ProtocoloAutorizacao, nfe.ChaveDeAcesso, "ERRO NA DIGITACAO DO VALOR");
            Assert.Equal(new object[] { true, "135" }, new object[] { cancelada.Autorizada, cancelada.Codigo });
        }

        [Fact]
        public void XmlLevaTrocoStMvaSubstitutoCst41E50ETotaisDaNfce()
        {
            NfeProduto st = Produto(10, 100), isento = Produto(41, 20), substituto = Produto(500, 20), mva = Produto(201, 20), tributado = Produto(0, 100);
            isento.CstIpi = 3;
            (st.ValorBaseIcmSt, st.AliquotaIcmSt, st.ValorIcmSt, st.AliquotaIcmStFcp, st.ValorIcmStFcp, st.PercentualMva) = (140, 20, 10, 2, 1, 40);
            (substituto.ValorIcmsSubstituto, substituto.ValorIcmsStSubstituto, mva.AliquotaIcm, mva.PercentualMva) = (3, 5, 18, 40);
            (tributado.ValorBaseIcm, tributado.ValorIcm, tributado.ValorPis, tributado.ValorCofins) = (100, 18, 0.65M, 3);

            // Total 170 (160 dos itens + 10 de ST, 1 dele de FCP-ST), pago com 200.
            NfeRetornoEnvio nfe = Nfe().EnviarDocumento(Documento(9, Empresa(), 200, st, isento, substituto, mva));
            Assert.Equal(new[] { "9.00", "1.00", "30.00", "41", "03", "3.00", "5.00", "40.00" }, new[] { "total/ICMSTot/vST", "total/ICMSTot/vFCPST", "pag/vTroco",
                "det[2]//CST", "det[2]//IPINT/CST", "det[3]//vICMSSubstituto", "det[3]//vICMSSTRet", "det[4]//pMVAST" }.Select(c => Valor(nfe, c)));

            // Com a reforma ligada, um CST de IBS/CBS fora da tabela é recusado com o CST na mensagem.
            NfeDocumentoFiscal reforma = Documento(11, Empresa(), 20, Produto(41, 20));
            (reforma.EnviarDadosReformaTributaria, reforma.Produtos[0].CstIbsCbs) = (true, "999");
            Assert.Contains("999", Assert.Throws<ZenlaNix.Util.ZenlaNixException>(() => Nfe().EnviarDocumento(reforma)).Message);

            NfeRetornoEnvio nfce = Nfce(Documento(10, Pessoa(), 140, tributado, Produto(50, 20), substituto));
            Assert.Equal(new[] { "100.00", "18.00", "0.65", "3.00", "50", "5.00" }, new[] { "total/ICMSTot/vBC", "total/ICMSTot/vICMS", "total/ICMSTot/vPIS",
                "total/ICMSTot/vCOFINS", "det[2]//CST", "det[3]//vICMSSTRet" }.Select(c => Valor(nfce, c)));
        }
    }
}
