using System;
using System.Globalization;
using System.IO;
using System.Threading;
using ZenlaNix.Nfe;
using ZenlaNix.Util;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Regras de 001 (ZenlaNix.Nfe + ZenlaNix.Util) em que se apoiam os envios fiscais.
    public class ZenlaNixNfeTests
    {
        [Fact]
        public void ChaveDeAcessoComDigitoModulo11()
        {
            // Exemplo do Manual de Orientação do Contribuinte: dígito 5.
            Assert.Equal(5, Formatacoes.CalculoDigitoModulo11Digito0("5206043300991100250655012000000780026730161"));

            string chave = ZenlaNix.Nfe.Utilitarios.ChaveDeAcesso.GeraChaveDeAcesso(35, new DateTime(2024, 3, 15), "12.345.678/0001-95", 55, 1, 123, 12345678,
                out long digito, Ambiente.AmbienteEnvio.Normal);

            // O tipo de emissão (enum) entra pelo número: "1".
            Assert.Equal("35240312345678000195550010000001231123456789", chave);
            Assert.Equal(9, digito);
            // A UF do emitente abre a chave: Paraná (41).
            Assert.Equal("41240312345678000195550010000001231123456786", ZenlaNix.Nfe.Utilitarios.ChaveDeAcesso.GeraChaveDeAcesso(41, new DateTime(2024, 3, 15), "12.345.678/0001-95", 55, 1, 123, 12345678,
                out digito, Ambiente.AmbienteEnvio.Normal));
        }

        [Fact]
        public void ValoresEDatasDoXmlNaoDependemDaCultura()
        {
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Assert.Equal("1234.50", Formatacoes.FormataValorNFe(1234.5m, 2));
                Assert.Equal("0.00", Formatacoes.FormataValorNFe(0m, 2));
                Assert.Equal("7.5000", Formatacoes.FormataValorNFe(7.5m, 4));
                Assert.Equal("2024-03-15", Formatacoes.FormatarDataNFe(new DateTime(2024, 3, 15, 10, 20, 30)));
                Assert.Matches(@"^2024-03-15T10:20:30[+-]\d\d:\d\d$", Formatacoes.FormatarDataHoraNFe(new DateTime(2024, 3, 15, 10, 20, 30)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void ConfiguracaoNfeGravaEAlteraPeloIdSemIdentidade()
        {
            ConfiguracaoBancoTests.ConfigurarBanco("Teste" + Guid.NewGuid().ToString("N"));
            new NfeConfiguracaoManager { PastaDados = "dados", Tempo = 30 }.Gravar();

            // Nfe_Configuracao tem a chave Id na lista de campos: a alteração acha o registro pelo Id lido.
            NfeConfiguracaoManager configuracao = new NfeConfiguracaoManager().Consultar();
            configuracao.PastaUniNfe = "uninfe";
            configuracao.Gravar();

            NfeConfiguracaoManager lida = new NfeConfiguracaoManager().Consultar();
            Assert.Equal(new object[] { 1L, "dados", "uninfe", 30 }, new object[] { lida.Id, lida.PastaDados, lida.PastaUniNfe, lida.Tempo });
        }

        public class Erro { public string Codigo { get; set; } }

        [Fact]
        public void XmlDeOutraRaizViraObjetoVazio()
        {
            string arquivo = Path.GetTempFileName();
            File.WriteAllText(arquivo, "<Sucesso><Id>1</Id></Sucesso>");

            Erro erro = UtilitariosXml.ConverterArquivoXmlEmClasse<Erro>(arquivo);

            Assert.NotNull(erro);
            Assert.Null(erro.Codigo);
            File.Delete(arquivo);
        }
    }
}
