using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DorsaTra.ObdaLin.Ambiente;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Forms;
using DorsaTra.WeldeVan.Model;
using DorsaTra.ZenreLin;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Empresa, configurações geral e da estação, cliente da conta e escolha da conta (telas de 006), lidas de volta do banco.
    public class TelasConfiguracaoTests : Telas
    {
        // A primeira gravação numa tabela Empresa vazia cria a empresa 1, que as aberturas seguintes mostram e alteram.
        [Fact]
        public void EmpresaCriadaNaPrimeiraGravacaoEAlteradaNasSeguintes()
        {
            DbHelper.ExecutaComando("DELETE FROM Empresa");
            DbHelper.ExecutaComando("DBCC CHECKIDENT ('Empresa', RESEED, 0)");
            var tela = Abrir(new frmEmpresa());
            Preencher(tela, ("txtNome", "RESTAURANTE EXEMPLO LTDA"), ("txtApelido", "EXEMPLO"), ("txtTributosFederal", 4.5m));
            Assert.Equal(new[] { "REGISTRO GRAVADO COM SUCESSO" }, Clicar(tela, "btnGravar"));

            tela = Abrir(new frmEmpresa());
            Assert.Equal("EXEMPLO", Valor(tela, "txtApelido"));
            Preencher(tela, ("txtApelido", "EXEMPLO CENTRO"));
            Clicar(tela, "btnGravar");

            var linha = Assert.Single(Linhas("Empresa").Rows.Cast<DataRow>());
            Assert.Equal(new object[] { 1L, "RESTAURANTE EXEMPLO LTDA", "EXEMPLO CENTRO", 4.5m },
                new[] { linha["Id"], linha["Nome"], linha["Apelido"], linha["TributosFederal"] });
        }

        // "Associar Assinatura SAT" manda ao equipamento (dublê, $WELDEVAN_SAT; a resposta passa por c:\dorsatra\temp) o
        // que está na tela: o CNPJ da software house seguido do da empresa e a assinatura.
        [Fact]
        public void EmpresaAssociaAssinaturaNoSat()
        {
            const string codigo = "123456789", cnpj = "11222333000181", cnpjSH = "16716114000172";
            string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sat", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(pasta, "estado.txt"), $"codigoAtivacao={codigo}\ncnpj={cnpj}\ncUF=35\n");
            Environment.SetEnvironmentVariable("WELDEVAN_SAT", pasta);
            string assinatura = Convert.ToBase64String(new RSACryptoServiceProvider(2048).SignData(Encoding.ASCII.GetBytes(cnpjSH + cnpj), "SHA256"));

            var tela = Abrir(new frmEmpresa());
            Preencher(tela, ("cmbTipoEquipamentoSat", TipoEquipamentoSat.Bematech), ("txtCodigoAtivacao", codigo),
                ("txtCnpj", cnpj), ("txtCnpjResponsavel", cnpjSH), ("txtCertificadoSat", assinatura.Insert(100, "\r\n")));
            var item = (ToolStripMenuItem)typeof(frmEmpresa).GetField("associarAssinaturaSATToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tela);
            Preencher(tela, ("txtCertificadoSat", "c2hvcnQ="));
            Assert.Equal("Associação de assinatura não realizada", Com(item.PerformClick)[1]);
            Preencher(tela, ("txtCertificadoSat", assinatura.Insert(100, "\r\n")));
            var mensagens = Com(item.PerformClick);

            Assert.StartsWith("CONFIRMA A ASSOCIAÇÃO DA ASSINATURA AO SAT?", mensagens[0]);
            Assert.Equal("Associação de assinatura realizada com sucesso!", mensagens[1]);
            Assert.Contains("associacaoCnpj=" + cnpjSH + cnpj, File.ReadAllText(Path.Combine(pasta, "estado.txt")));
        }

        [Fact]
        public void ConfiguracaoGeralGravaImpressoraDoCaixaESerieDaPesquisa()
        {
            var serie = new SerieNotaFiscal { Nome = "NFC-E", Modelo = 65, Serie = "1" };
            serie.Gravar();
            var tela = Abrir(new frmConfiguracaoGeral());
            Preencher(tela, ("txtImpressoraCaixa", "CAIXA01"), ("txtImpressoraAlimentos", "COZINHA"));
            ClicarEditor(tela, "txtIdSerieNotaFiscal", Escolher("Nome", "NFC-E"));
            Assert.Equal("NFC-E", Valor(tela, "lblSerieNotaFiscal"));
            Clicar(tela, "btnGravar");
            Assert.Equal(DialogResult.OK, tela.DialogResult);

            tela = Abrir(new frmConfiguracaoGeral());
            Assert.Equal("CAIXA01", Valor(tela, "txtImpressoraCaixa"));
            var linha = Assert.Single(Linhas("ConfiguracaoSistema").Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "CAIXA01", "COZINHA", serie.Id }, new[] { linha["ImpressoraCaixa"], linha["ImpressoraAlimentos"], linha["IdSerieVenda"] });
        }

        // Com um turno aberto, a baixa de estoque no encerramento não muda: a gravação é recusada com a mensagem.
        [Fact]
        public void ConfiguracaoGeralRecusaMudarBaixaDeEstoqueComTurnoAberto()
        {
            DbHelper.ExecutaComando("INSERT INTO RestauranteTurno (DataAbertura, IdUsuarioAbertura) VALUES ('2025-01-10 08:00:00', 1)");
            var tela = Abrir(new frmConfiguracaoGeral());
            Campo<DevExpress.XtraEditors.CheckEdit>(tela, "chkMovimentoEstoqueNoEncerramentoTurno").Checked = true;

            Assert.Contains("turno encerrado", Assert.Single(Clicar(tela, "btnGravar")));
            Assert.NotEqual(DialogResult.OK, tela.DialogResult);
            Assert.Equal(false, Linhas("ConfiguracaoSistema").Rows[0]["MovimentoEstoqueNoEncerramentoTurno"]);
        }

        // A estação grava a sua linha (pelo nome do terminal) e passa a valer já, sem reiniciar.
        [Fact]
        public void ConfiguracaoEstacaoGravaEValeNaHora()
        {
            var tela = Abrir(new frmConfiguracaoEstacao());
            Preencher(tela, ("txtImpressoraCaixa", "PDF"), ("txtLinhasQuebraPagina", 5), ("cmbFonteCaixa", 7));
            Clicar(tela, "btnGravar");

            Assert.Equal(DialogResult.OK, tela.DialogResult);
            Assert.Equal("PDF", Ambiente.configuracaoEstacao.ImpressoraCaixa);
            Assert.Equal("PDF", Valor(Abrir(new frmConfiguracaoEstacao()), "txtImpressoraCaixa"));
            var linha = Assert.Single(Linhas("ConfiguracaoEstacao").Rows.Cast<DataRow>());
            Assert.Equal(new object[] { UtilitariosSistema.GetTerminalName(), "PDF", 5, 7 },
                new[] { linha["Estacao"], linha["ImpressoraCaixa"], linha["LinhasQuebraPagina"], linha["TipoFonteCaixa"] });
        }

        // Sem nome o cliente não é gravado: a mensagem aparece e a tela continua aberta (nada escapa do clique).
        [Fact]
        public void ClienteDaContaSemNomeRecusado()
        {
            var tela = Abrir(new frmClienteConta(""));
            Preencher(tela, ("txtCodigo", "C1"));
            Assert.Contains("NOME INVALIDO", Assert.Single(Clicar(tela, "simpleButton1")));
            Assert.NotEqual(DialogResult.OK, tela.DialogResult);
            Assert.Empty(Linhas("Cliente").Rows);

            Preencher(tela, ("txtNome", "JOSE"));
            Clicar(tela, "simpleButton1");
            Assert.Equal(DialogResult.OK, tela.DialogResult);
            Assert.Equal("JOSE", Assert.Single(Linhas("Cliente").Rows.Cast<DataRow>())["Nome"]);
        }

        // O tipo de conta padrão (um Id) aparece pelo seu código e continua ao entrar no campo; o Enter devolve o Id.
        [Fact]
        public void EscolhaDaContaComTipoPadrao()
        {
            new TipoConta { Codigo = 5, Nome = "VAGO" }.Gravar();
            var mesa = new TipoConta { Codigo = 7, Nome = "MESA" };
            mesa.Gravar();
            Ambiente.configuracaoSistema.IdTipoContaPadrao = mesa.Id;
            var tela = Abrir(new frmGetConta());
            var tipo = Campo<Control>(tela, "txtIdTipoConta");

            Disparar(tela, "campos_Enter", tipo, EventArgs.Empty);
            Assert.Equal(7L, Valor(tela, "txtIdTipoConta").GetDBInt64());
            Assert.Equal("MESA", Valor(tela, "lblTipoConta"));
            // o código antes do Enter no tipo não devolve uma conta sem tipo
            Preencher(tela, ("txtCodigoConta", "10"));
            Assert.Equal(new[] { "TIPO DE CONTA NÃO CADASTRADA" }, Disparar(tela, "campos_KeyDown", Campo<Control>(tela, "txtCodigoConta"), new KeyEventArgs(Keys.Enter)));
            Assert.NotEqual(DialogResult.OK, tela.DialogResult);
            Disparar(tela, "campos_KeyDown", tipo, new KeyEventArgs(Keys.Enter));
            Assert.Equal(mesa.Id, tela.idTipoConta);
        }
    }
}
