using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Forms;
using DorsaTra.WeldeVan.Model;
using NfeRetornoEnvio = ZenlaNix.Nfe.NfeRetornoEnvio;
using WeldeVan.Dubles;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Turno, listas de contas, notas fiscais e resumos, abertos pelos itens do frmMenuCaixa (criado como o Program.Main
    // "caixa" o cria depois da licença; o login entra como o frmLogin o faz). As contas são lançadas, encerradas e
    // canceladas pelos métodos de 007 que a tela da conta chama.
    public class TelasTurnoTests : Telas
    {
        readonly string impressora = "caixa-" + Guid.NewGuid().ToString("N");
        readonly frmMenuCaixa menu;

        public TelasTurnoTests()
        {
            new ConfiguracaoEstacao { Estacao = UtilitariosSistema.GetTerminalName(), ImpressoraCaixa = impressora, TipoImpressao = (int)Ambiente.TipoImpressao.ESCPOS80mm }.Gravar();
            new TipoConta { Codigo = 1, Nome = "MESA", TaxaServico = 10, TipoTaxa = "P" }.Gravar();
            // O Load do menu pede o login (frmLogin, aqui fechado); o usuário e a empresa entram como o Login() do menu os põe.
            menu = new frmMenuCaixa();
            Com(menu.Show, login => login.Close());
            Startup.ConfigurarUsuario(1);
            Startup.ConfigurarEmpresa(1);
        }

        [Fact]
        public void TurnoRecusaEncerrarComContaAbertaEAsTelasListamContasENotas()
        {
            var turno = Item<frmTurno>("barButtonItem25");
            Assert.Equal(new[] { "CONFIRMA A ABERTURA DO TURNO?" }, Clicar(turno, "btnAbrirEncerrar"));
            Conta[] contas = Lancar();
            Assert.Equal(new[] { "CONFIRMA O ENCERRAMENTO DO TURNO?", "EXITEM CONTAS EM ABERTO, É NECESSÁRIO ENCERRA-LAS ANTES DE ENCERRAR O TURNO" },
                Clicar(turno, "btnAbrirEncerrar").Select(m => m.Trim()));
            Assert.Equal(DBNull.Value, Grade(turno).Rows[0]["DataEncerramento"]);
            Assert.Equal(new[] { "1 66,00", "2 11,00", "3 27,50" }, Linhas(Item<frmContasAbertas>("barButtonItem26"), "Codigo", "Saldo"));

            // A conta 1 com a NFC-e autorizada, gravada como o envio a grava (NotaFiscal.AtualizarNotaFiscalNFCeXML).
            Encerrar(contas);
            const string chave = "35240312345678000195650010000000121123456780";
            string xml = $"<nfeProc xmlns=\"http://www.portalfiscal.inf.br/nfe\"><NFe><infNFe Id=\"NFe{chave}\"><ide><mod>65</mod><nNF>12</nNF></ide>" +
                $"<total><ICMSTot><vNF>66.00</vNF></ICMSTot></total></infNFe></NFe><protNFe><infProt><chNFe>{chave}</chNFe>" +
                $"<dhRecbto>{DateTime.Now:yyyy-MM-ddTHH:mm:ss}-03:00</dhRecbto><nProt>135240000000012</nProt></infProt></protNFe></nfeProc>";
            new NotaFiscal().AtualizarNotaFiscalNFCeXML(new NfeRetornoEnvio { ChaveDeAcesso = chave, ConteudoXml = xml }, contas[0].Id.ToString());
            Assert.Equal(new[] { "1 " + chave, "3 " }, Linhas(Item<frmContasEncerradas>("barButtonItem27"), "Codigo", "NotaFiscal_ChaveAcesso"));
            Assert.Equal(new[] { "2 ADMINISTRADOR" }, Linhas(Item<frmContasCanceladas>("barButtonItem28"), "Codigo", "UsuarioCancelamento_Nome"));

            Assert.Equal(new[] { "CONFIRMA O ENCERRAMENTO DO TURNO?" }, Clicar(turno, "btnAbrirEncerrar"));
            Assert.NotEqual(DBNull.Value, Grade(turno).Rows[0]["DataEncerramento"]);

            var notas = Item<frmConsultaNotasFiscais>("barButtonItem51");
            Assert.Equal(new[] { $"NFCe 12 {chave} 66,00" }, Linhas(notas, "TipoDocumento", "Documento", "ChaveAcesso", "Valor"));
            Focar(notas, "ChaveAcesso", chave);
            Assert.Empty(Clicar(notas, "btnImprimir"));
            string texto = null;
            for (int i = 0; i < 100 && texto == null; i++, Thread.Sleep(100))
                try { texto = Impresso(); } catch (IOException) { }
            Assert.Contains("Chave: " + chave, texto);
        }

        // Cada resumo abre no turno atual (o 2, sem contas) e mostra e imprime o turno escolhido (o 1).
        [Fact]
        public void ResumosDoTurnoEscolhidoBatemComAsContasNaTelaENaImpressora()
        {
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
            Encerrar(Lancar());
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
            void Resumo<T>(string item, string[] campos, string[] linhas, params string[] impressos) where T : Form
            {
                var tela = Item<T>(item);
                Assert.Equal(2L, Valor(tela, "txtIdTurno"));
                Preencher(tela, ("txtIdTurno", 1L));
                Clicar(tela, "btnLocalizar");
                Assert.Equal(linhas, Linhas(tela, campos));
                Assert.Empty(Clicar(tela, "btnImprimir"));
                string texto = Impresso();
                foreach (string impresso in impressos)
                    Assert.Matches(impresso, texto);
            }

            Resumo<frmResumoVendaItens>("barButtonItem59", new[] { "Produto_Codigo", "Quantidade", "Total" }, new[] { "10 3,00 75,00", "20 1,00 10,00" },
                @"RESUMO PRODUTOS\s+-+\s+Turno: 1", @"PRODUTO 10\s+3,00\s+75,00", @"PRODUTO 20\s+1,00\s+10,00");
            Resumo<frmResumoRecebimentos>("barButtonItem45", new[] { "FormaPagamento_Nome", "FormaPagamentoItem_Nome", "Total" },
                new[] { "CARTÃO  27,50", "DINHEIRO  70,00" }, @"RESUMO RECEBIMENTOS", @"CARTÃO\s+27,50", @"DINHEIRO\s+70,00");
            Resumo<frmResumoTurno>("barButtonItem58", new[] { "Nome", "Quantidade", "Total" }, new[] { "  ", "CARTÃO  27,50", "CONSUMO  85,00",
                "CONTAS CANCELADAS 1 10,00", "CONTAS ENCERRADAS 2 93,50", "DESCONTOS  0,00", "DINHEIRO  70,00", "RECEBIMENTOS  97,50", "SERVIÇO  8,50", "TROCO  4,00" },
                @"CONTAS ENCERRADAS\s+2\s+93,50\s+CONSUMO\s+85,00", @"CONTAS CANCELADAS\s+1\s+10,00\s+RECEBIMENTOS\s+97,50",
                @"RESUMO TURNO GARCOM[\s\S]+ADMINISTRADOR\s+85,00");
        }

        // Clica o item do menu e devolve a tela (filha MDI) que ele abriu.
        T Item<T>(string item) where T : Form
        {
            ((BarItem)typeof(frmMenuCaixa).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu)).PerformClick();
            return (T)menu.MdiChildren.Single(f => f.GetType() == typeof(T));
        }

        static DataTable Grade(Form tela) => (DataTable)Campo<GridControl>(tela, "gridControl1").DataSource;

        static string[] Linhas(Form tela, params string[] campos) =>
            Grade(tela).Rows.Cast<DataRow>().Select(r => string.Join(" ", campos.Select(c => Convert.ToString(r[c])))).OrderBy(l => l).ToArray();

        string Impresso()
        {
            string arquivo = SaidaImpressora.Arquivo(impressora), texto = File.ReadAllText(arquivo);
            File.Delete(arquivo);
            return texto;
        }

        static Conta Conta(string codigo, params (Produto produto, decimal quantidade)[] itens)
        {
            var conta = new Conta { IdTipoConta = 1, Codigo = codigo };
            conta.Gravar();
            foreach (var (produto, quantidade) in itens)
                new ContaItem { IdConta = conta.Id, IdProduto = produto.Id, Preco = produto.Preco, Quantidade = quantidade, IdGarcom = 1 }.Gravar();
            conta.AtualizaTotais();
            return new Conta().Consulta(conta.Id);
        }

        // Contas do turno aberto, com itens do garçom 1: 1 (60,00 + 10% de serviço), 2 (11,00) e 3 (27,50).
        static Conta[] Lancar()
        {
            Produto prato = ModelTests.Produto("10", 25.00M), suco = ModelTests.Produto("20", 10.00M);
            return new[] { Conta("1", (prato, 2), (suco, 1)), Conta("2", (suco, 1)), Conta("3", (prato, 1)) };
        }

        static Conta Receber(Conta conta, long forma, decimal valor)
        {
            new ContaRecebimento { IdConta = conta.Id, IdFormaPagamento = forma, TipoFormaPagamento = forma, Valor = valor }.Gravar();
            return new Conta().Consulta(conta.Id);
        }

        // A 1 paga com 70,00 em dinheiro (troco 4,00), a 2 cancelada, a 3 paga no cartão.
        static void Encerrar(Conta[] contas)
        {
            Receber(contas[0], 1, 70.00M).EncerrarContaComTroco(Ambiente.TipoDeTroco.Dinheiro);
            contas[1].CancelarConta();
            Receber(contas[2], 2, 27.50M).EncerrarContaSemTroco();
        }
    }
}
