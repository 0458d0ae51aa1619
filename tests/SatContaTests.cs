using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;
using DorsaTra.WeldeVan.Services.SAT;
using DorsaTra.ZenreLin;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Venda SAT de uma conta pelo emissor de 007 (Services.SAT.EmissorSAT), chamado como uma tela o chamaria: banco novo no
    // dublê do SQL Server, SAT novo ($WELDEVAN_SAT) ativado e vinculado à empresa, pasta atual com c:\dorsatra\temp e o
    // UniDANFE (dublê) onde o código o procura.
    [Collection("PastaAtual")]
    public class SatContaTests : IDisposable
    {
        const string Cnpj = "11222333000181", CnpjSH = "16716114000172", Codigo = "123456789";
        readonly string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sat", Guid.NewGuid().ToString("N"));
        readonly string anterior = Environment.CurrentDirectory;
        readonly string impressora = "sat-" + Guid.NewGuid().ToString("N");

        public SatContaTests()
        {
            string assinatura = Convert.ToBase64String(new RSACryptoServiceProvider(2048).SignData(Encoding.ASCII.GetBytes(CnpjSH + Cnpj), "SHA256"));
            Directory.CreateDirectory(Path.Combine(pasta, "equipamento"));
            File.WriteAllText(Path.Combine(pasta, "equipamento", "estado.txt"), $"codigoAtivacao={Codigo}\ncnpj={Cnpj}\ncUF=35\nnserieSAT=900004019\n" +
                $"associacaoCnpj={CnpjSH}{Cnpj}\nassociacaoSignAC={assinatura}\n");
            Environment.SetEnvironmentVariable("WELDEVAN_SAT", Path.Combine(pasta, "equipamento"));
            ConfiguracaoBancoTests.PrepararPasta(pasta);
            Environment.CurrentDirectory = pasta;

            AmbienteHelper.connectionString = $"Data Source=127.0.0.1,14330;Initial Catalog=satconta_{Guid.NewGuid():N};User ID=sa; Password=x";
            string estacao = UtilitariosSistema.GetTerminalName();
            new ConfiguracaoEstacao { Estacao = estacao, ImpressoraCaixa = impressora, TipoImpressao = (int)Ambiente.TipoImpressao.ESCPOS80mm }.Gravar();
            var empresa = new Empresa().Consulta(1);
            (empresa.Cnpj, empresa.InsEstadual, empresa.CnpjResponsavelTecnico) = ("11.222.333/0001-81", "111.111.111.111", CnpjSH);
            (empresa.CodigoAtivacaoSat, empresa.CertificadoSat, empresa.TipoEquipamentoSat) = (Codigo, assinatura, (long)ObdaLin.Ambiente.TipoEquipamentoSat.Bematech);
            empresa.Gravar();
            Ambiente.configuracaoEstacao = new ConfiguracaoEstacao().ConsultaPorEstacao(estacao);
            Ambiente.configuracaoSistema = new ConfiguracaoSistema().Consulta();
            Ambiente.configuracaoSistema.PastaArmazenamento = Path.Combine(pasta, "xml");
            Startup.ConfigurarUsuario(1);
            Startup.ConfigurarEmpresa(1);
            new TipoConta { Codigo = 1, Nome = "MESA", TaxaServico = 10, TipoTaxa = "P" }.Gravar();
        }

        public void Dispose() => Environment.CurrentDirectory = anterior;

        [Fact]
        public void ContaEncerradaEmitidaNoSatGravadaNaNotaFiscalEImpressa()
        {
            var fiscal = new GrupoFiscal { Nome = "SIMPLES", CstIcm = "102", CstPis = "49", CstCofins = "49", CfopVenda = 5102 };
            fiscal.Gravar();
            Produto Produto(string codigo, decimal preco, bool diversos = false)
            {
                var produto = new Produto { Codigo = codigo, Nome = "PRODUTO " + codigo, Preco = preco, IdGrupo = 1, IdGrupoFiscal = fiscal.Id, Unidade = "UN", SolicitaValor = diversos };
                produto.Gravar();
                return produto;
            }
            Produto("99", 0, true);
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
            var conta = new Conta { IdTipoConta = 1, Codigo = "3" };
            conta.Gravar();
            foreach (var (produto, quantidade) in new[] { (Produto("10", 25.00M), 2M), (Produto("20", 10.00M), 1M) })
                new ContaItem { IdConta = conta.Id, IdProduto = produto.Id, Preco = produto.Preco, Quantidade = quantidade }.Gravar();
            conta.AtualizaTotais();
            // Parte em vale refeição (a forma VALE com o código que o esquema semeia), parte em dinheiro, com troco.
            var vale = new FormaPagamento().Consulta(3);
            vale.FormaPagamentoSat = (long)ObdaLin.Ambiente.FormaPagamentoSat.ValeRefeicao;
            vale.Gravar();
            new ContaRecebimento { IdConta = conta.Id, IdFormaPagamento = 3, TipoFormaPagamento = 3, Valor = 30.00M }.Gravar();
            new ContaRecebimento { IdConta = conta.Id, IdFormaPagamento = 1, TipoFormaPagamento = 1, Valor = 40.00M }.Gravar();
            new Conta().Consulta(conta.Id).EncerrarContaComTroco(Ambiente.TipoDeTroco.Dinheiro);
            conta = new Conta().Consulta(conta.Id);

            var emissor = new EmissorSAT();
            var dados = emissor.GetDadosVenda("CONSUMIDOR", "12345678909", conta.TotalDesconto, conta.TotalServico,
                ConversaoObjetos.ConverterParaLista<ContaItem>(new ContaItem().ConsultaPorConta(conta.Id)),
                ConversaoObjetos.ConverterParaLista<ContaRecebimento>(new ContaRecebimento().ConsultaPorConta(conta.Id)), false);
            var retorno = emissor.EnviarCFeSAT(dados);
            Assert.True(retorno.EnviadoComSucesso, retorno.MensagemRetorno);
            // Itens sem nome próprio vão com o nome do produto; o vale vai com o código 11 do SAT.
            Assert.Contains("<xProd>PRODUTO 10</xProd>", retorno.DadosXmlAssinado);
            Assert.Contains("<cMP>11</cMP><vMP>30.00</vMP>", retorno.DadosXmlAssinado);
            emissor.ImprimirCupomSAT(retorno);
            new NotaFiscal().AtualizarNotaFiscalSATXML(retorno, conta.Id.ToString());

            var nota = new NotaFiscal().ConsultarPorChaveAcesso(retorno.ChaveAcesso);
            Assert.Equal(1, new NotaFiscal().PesquisaDataTable().Rows.Count);
            Assert.Equal((66.00M, conta.Id.ToString(), "SAT", "12345678909"), (nota.Valor, nota.IdentificacaoRegistro, nota.TipoDocumento, nota.DocumentoEmpresa));

            string arquivo = Path.Combine(Environment.GetEnvironmentVariable("WELDEVAN_IMPRESSORAS") ?? Path.Combine(Path.GetTempPath(), "WeldeVan-Impressoras"), impressora + ".txt");
            for (int i = 0; i < 60 && !File.Exists(arquivo); i++) Thread.Sleep(500);
            string cupom = File.ReadAllText(arquivo);
            Assert.Contains("Chave: " + retorno.ChaveAcesso.Substring(3), cupom);
            Assert.Contains("Total: 66,00", cupom);
        }
    }
}
