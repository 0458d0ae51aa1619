using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;
using DorsaTra.ZenreLin;
using WeldeVan.Dubles;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // 007 (regras do caixa) pelo dublê do SQL Server, num banco novo por teste, com o Ambiente montado como o Startup faz.
    public class ModelTests
    {
        readonly string impressora = "caixa-" + Guid.NewGuid().ToString("N");
        readonly Usuario usuario;

        public ModelTests()
        {
            AmbienteHelper.connectionString = $"Data Source=127.0.0.1,14330;Initial Catalog=model_{Guid.NewGuid():N};User ID=sa; Password=x";
            string estacao = UtilitariosSistema.GetTerminalName();
            new ConfiguracaoEstacao { Estacao = estacao, ImpressoraCaixa = impressora, TipoImpressao = (int)Ambiente.TipoImpressao.ESCPOS80mm }.Gravar();
            Ambiente.configuracaoEstacao = new ConfiguracaoEstacao().ConsultaPorEstacao(estacao);
            Ambiente.configuracaoSistema = new ConfiguracaoSistema().Consulta();
            Startup.ConfigurarUsuario(1);
            Startup.ConfigurarEmpresa(1);
            usuario = Ambiente.usuarioLogado;
            new TipoConta { Codigo = 1, Nome = "MESA", TaxaServico = 10, TipoTaxa = "P" }.Gravar();
        }

        internal static Produto Produto(string codigo, decimal preco)
        {
            var produto = new Produto { Codigo = codigo, Nome = "PRODUTO " + codigo, Preco = preco, IdGrupo = 1 };
            produto.Gravar();
            return produto;
        }

        // Abre a conta e lança cada produto num pedido próprio, como o caixa faz item a item.
        static Conta Conta(string codigo, params (Produto produto, decimal quantidade)[] itens)
        {
            var conta = new Conta { IdTipoConta = 1, Codigo = codigo };
            conta.Gravar();
            foreach (var (produto, quantidade) in itens)
                new ContaItem { IdConta = conta.Id, IdProduto = produto.Id, Preco = produto.Preco, Quantidade = quantidade }.Gravar();
            conta.AtualizaTotais();
            return new Conta().Consulta(conta.Id);
        }

        static Conta Receber(Conta conta, decimal valor)
        {
            new ContaRecebimento { IdConta = conta.Id, IdFormaPagamento = 1, TipoFormaPagamento = 1, Valor = valor }.Gravar();
            return new Conta().Consulta(conta.Id);
        }

        static decimal Estoque(Produto produto) => new ProdutoEstoque().Consultar(produto.Id, 1).Saldo;

        static int Movimentos() => new ProdutoMovimentacao().PesquisaDataTable().Rows.Count;

        [Fact]
        public void ContaRecebidaEmPartesComTrocoEncerraEBaixaEstoqueUmaVez()
        {
            new Turno().AbrirEncerrarTurno(usuario);
            Produto prato = Produto("10", 25.00M), suco = Produto("20", 10.00M);
            var conta = Conta("5", (prato, 2), (suco, 1));
            Assert.Equal(66.00M, conta.Saldo);

            conta = Receber(conta, 50.00M);
            conta = Receber(conta, 20.00M);
            Assert.Equal(-4.00M, conta.Saldo);
            conta.EncerrarContaComTroco(Ambiente.TipoDeTroco.Dinheiro);

            conta = new Conta().Consulta(conta.Id);
            Assert.Equal((long)Ambiente.StatusContaRestaurante.Encerrada, conta.IdStatus);
            Assert.Equal((60.00M, 6.00M, 70.00M, 4.00M, 0.00M), (conta.Total, conta.TotalServico, conta.TotalRecebido, conta.ValorTroco, conta.Saldo));
            Assert.Equal((-2M, -1M, 2), (Estoque(prato), Estoque(suco), Movimentos()));

            new Turno().AbrirEncerrarTurno(usuario);
            Assert.Equal((-2M, 2), (Estoque(prato), Movimentos()));
        }

        [Fact]
        public void TurnoEncerradoBaixaEstoqueDasContasEncerradasSemAsCanceladas()
        {
            // Com o estoque no encerramento do turno, ligado antes do primeiro turno.
            var configuracao = new ConfiguracaoSistema().Consulta();
            configuracao.MovimentoEstoqueNoEncerramentoTurno = true;
            configuracao.Gravar();
            Ambiente.configuracaoSistema = new ConfiguracaoSistema().Consulta();

            new Turno().AbrirEncerrarTurno(usuario);
            var turno = new Turno().ConsultaUltimoTurno();
            Produto prato = Produto("10", 25.00M);
            var paga = Receber(Conta("1", (prato, 2)), 55.00M);
            paga.EncerrarContaSemTroco();
            var cancelada = Conta("2", (prato, 3));
            cancelada.CancelarConta();
            Assert.Equal(0, Movimentos());
            var canceladas = new Conta().ConsultarDatatable(new Conta_Filtro { ListarCanceladas = true, IdTurno = turno.Id });
            Assert.Equal("2", canceladas.Rows.Cast<System.Data.DataRow>().Single()["Codigo"]);
            // A conta 1 com uma nota cancelada e a emitida de novo: listada uma vez, com a chave da nota válida.
            new NotaFiscal { ChaveAcesso = "CANCELADA", IdentificacaoRegistro = paga.Id.ToString(), DataCancelamento = DateTime.Now }.Gravar();
            new NotaFiscal { ChaveAcesso = "REEMITIDA", IdentificacaoRegistro = paga.Id.ToString() }.Gravar();
            var encerradas = new Conta().ConsultarDatatable(new Conta_Filtro { ListarCanceladas = false, IdTurno = turno.Id });
            Assert.Equal("1 REEMITIDA", string.Join("|", encerradas.Rows.Cast<System.Data.DataRow>().Select(r => r["Codigo"] + " " + r["NotaFiscal_ChaveAcesso"])));

            new Turno().AbrirEncerrarTurno(usuario);
            Assert.NotEqual(DateTime.MinValue, new Turno().Consulta(turno.Id).DataEncerramento);
            Assert.Equal((-2M, 1), (Estoque(prato), Movimentos()));
        }

        [Fact]
        public void ContaEPedidoImpressosNaImpressoraDeTextoENaFilaPdf()
        {
            new Turno().AbrirEncerrarTurno(usuario);
            var conta = Conta("7", (Produto("10", 25.00M), 2), (Produto("20", 10.00M), 1));
            string arquivo = SaidaImpressora.Arquivo(impressora);

            conta.ImprimirConta(conta.Id, true);
            string texto = File.ReadAllText(arquivo);
            Assert.Contains("SIMPLES CONFERENCIA", texto);
            Assert.Contains("PRODUTO 20", texto);
            Assert.Contains("66,00", texto);

            // O pedido leva só os seus itens.
            File.Delete(arquivo);
            long pedido = new ContaItem().ConsultarDatatable(new ContaItem_Filtro { ContaIdTurno = conta.IdTurno })
                .Rows.Cast<System.Data.DataRow>().Select(r => (long)r["IdPedido"]).Max();
            conta.ImprimirPedido(pedido);
            texto = File.ReadAllText(arquivo);
            Assert.Contains("20 x 1,00", texto);
            Assert.DoesNotContain("10 x", texto);

            // Gráfica na fila PDF (cups-pdf): os itens sem nome próprio saem com o nome do produto.
            string pasta = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            Ambiente.configuracaoEstacao.TipoImpressao = (int)Ambiente.TipoImpressao.Grafica80mm;
            Ambiente.configuracaoEstacao.ImpressoraCaixa = "PDF";
            conta.ImprimirConta(conta.Id, false);
            string pdf = null;
            for (int i = 0; i < 60 && pdf == null; i++, Thread.Sleep(500))
                pdf = Directory.Exists(pasta) ? Directory.GetFiles(pasta, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= inicio) : null;
            Assert.NotNull(pdf);
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"\"{pdf}\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            texto = pdftotext.StandardOutput.ReadToEnd();
            Assert.Contains("Conta: 7", texto);
            Assert.Contains("PRODUTO 10", texto);
        }

        [Fact]
        public void ItemDeFormaDePagamentoRecontaOsItensNaMesmaTransacao()
        {
            var forma = new FormaPagamento { Nome = "VOUCHER", Tipo = "Vale" };
            forma.Gravar();
            new FormaPagamentoItem { Nome = "ALELO", IdFormaPagamento = forma.Id }.Gravar();
            new FormaPagamentoItem { Nome = "TICKET", IdFormaPagamento = forma.Id }.Gravar();
            Assert.Equal(2, new FormaPagamento().Consulta(forma.Id).QuantidadeItens);
        }
    }
}
