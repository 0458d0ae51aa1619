using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Forms;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Os cadastros de 006: Novo, Gravar, navegar pelo código (txtId), Pesquisa (frmPesquisaSimples), Excluir; as linhas
    // gravadas são lidas de volta do banco.
    public class TelasCadastroTests : Telas
    {
        [Theory]
        [InlineData(typeof(frmGrupoProduto), "GrupoProduto", null, null)]
        [InlineData(typeof(frmGrupoImpressao), "GrupoImpressao", "Impressora", "COZINHA")]
        [InlineData(typeof(frmLocalizacao), "Localizacao", null, null)]
        [InlineData(typeof(frmGrupoFiscal), "GrupoFiscal", "CfopVenda", 5102)]
        [InlineData(typeof(frmSerieNotaFiscal), "SerieNotaFiscal", "Serie", "2")]
        public void CadastroGravaNavegaPesquisaEExclui(Type tipo, string tabela, string campo, object valor)
        {
            var tela = Abrir((Form)Activator.CreateInstance(tipo));
            long Gravar(string nome)
            {
                Clicar(tela, "btnNovo");
                Preencher(tela, ("txtNome", nome));
                if (campo != null)
                    Preencher(tela, ("txt" + campo, valor));
                Assert.Equal(new[] { "REGISTRO GRAVADO COM SUCESSO" }, Clicar(tela, "btnGravar"));
                return Valor(tela, "txtId").GetDBInt64();
            }
            long primeiro = Gravar("PRIMEIRO"), segundo = Gravar("SEGUNDO");
            // O Id fica na tela depois de gravar: gravar de novo altera o mesmo registro.
            Preencher(tela, ("txtNome", "SEGUNDO ALTERADO"));
            Clicar(tela, "btnGravar");

            Preencher(tela, ("txtId", primeiro));
            Validar(tela, "txtId");
            Assert.Equal("PRIMEIRO", Valor(tela, "txtNome"));
            if (campo != null)
                Assert.Equal(Convert.ToString(valor), Convert.ToString(Valor(tela, "txt" + campo)));

            Clicar(tela, "btnLocalizar", Escolher("Nome", "SEGUNDO ALTERADO"));
            Assert.Equal(segundo, Valor(tela, "txtId").GetDBInt64());
            Assert.Equal(new[] { "REGISTRO EXCLUIDO COM SUCESSO" }, Clicar(tela, "btnExcluir"));

            var linha = Assert.Single(Linhas(tabela).Rows.Cast<DataRow>());
            Assert.Equal(primeiro, linha["Id"]);
            Assert.Equal("PRIMEIRO", linha["Nome"]);
            if (campo != null)
                Assert.Equal(Convert.ToString(valor), Convert.ToString(linha[campo]));
        }

        // frmTipoContaPesquisa lista os tipos de conta e abre o frmTipoConta (pelo código) para incluir e editar; só o
        // Enter na grade abre a edição.
        [Fact]
        public void TipoContaPelaListaDeTipos()
        {
            var lista = Abrir(new frmTipoContaPesquisa());
            frmTipoConta Aberta() => Application.OpenForms.OfType<frmTipoConta>().SingleOrDefault();
            foreach (var (codigo, nome) in new[] { (10L, "MESA"), (20L, "BALCAO") })
            {
                Clicar(lista, "btnNovo");
                Preencher(Aberta(), ("txtId", codigo), ("txtNome", nome), ("txtTaxaServico", 10m), ("cmbTipoTaxa", "P"));
                Assert.Equal(new[] { "REGISTRO GRAVADO COM SUCESSO" }, Clicar(Aberta(), "btnGravar"));
                Aberta().Close();
            }

            Preencher(lista, ("txtNome", "MESA"));
            Clicar(lista, "btnLocalizar");
            Disparar(lista, "gridView1_KeyDown", null, new KeyEventArgs(Keys.Down));
            Assert.Null(Aberta());
            Disparar(lista, "gridView1_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.Equal("MESA", Valor(Aberta(), "txtNome"));

            Clicar(Aberta(), "btnLocalizar", Escolher("Nome", "BALCAO"));
            Assert.Equal(20L, Valor(Aberta(), "txtId").GetDBInt64());
            Assert.Equal("BALCAO", Valor(Aberta(), "txtNome"));

            Clicar(lista, "simpleButton1");
            Clicar(lista, "btnLocalizar");
            Focar(lista, "Codigo", 20);
            Assert.Equal(new[] { "CONFIRMA A EXCLUSÃO DO REGISTRO SELECIONADO?" }, Clicar(lista, "btnExcluir"));

            var linha = Assert.Single(Linhas("RestauranteTipoConta").Rows.Cast<DataRow>());
            Assert.Equal(new object[] { 10L, "MESA", 10m, "P" }, new[] { linha["Codigo"], linha["Nome"], linha["TaxaServico"], linha["TipoTaxa"] });
        }
    }
}
