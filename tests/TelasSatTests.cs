using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DorsaTra.ObdaLin.Model;
using DorsaTra.ObdaLin.Sat;
using DorsaTra.WeldeVan.Forms;
using DorsaTra.WeldeVan.Model;
using WeldeVan.Dubles;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // "Testes SAT" (frmTesteSat) e "Imprimir Cupom SAT" (frmMenuCaixa) com a empresa logada num SAT Elgin: o dublê do
    // equipamento ($WELDEVAN_SAT, ativado e vinculado à empresa) responde, o dublê do UniDANFE imprime na impressora do caixa.
    public class TelasSatTests : Telas
    {
        const string Cnpj = "11222333000181", CnpjSH = "16716114000172";
        readonly string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sat", Guid.NewGuid().ToString("N"));
        readonly string impressora = "testesat-" + Guid.NewGuid().ToString("N");

        public TelasSatTests()
        {
            string assinatura = Convert.ToBase64String(new RSACryptoServiceProvider(2048).SignData(Encoding.ASCII.GetBytes(CnpjSH + Cnpj), "SHA256"));
            Directory.CreateDirectory(Path.Combine(pasta, "equipamento"));
            File.WriteAllText(Path.Combine(pasta, "equipamento", "estado.txt"), $"codigoAtivacao=123456789\ncnpj={Cnpj}\ncUF=35\nnserieSAT=900004019\n" +
                $"associacaoCnpj={CnpjSH}{Cnpj}\nassociacaoSignAC={assinatura}\n");
            Environment.SetEnvironmentVariable("WELDEVAN_SAT", Path.Combine(pasta, "equipamento"));
            // Pasta de trabalho própria, sem retorno do SAT de outro teste, preparada como a do iniciar.sh.
            ConfiguracaoBancoTests.PrepararPasta(pasta);
            Environment.CurrentDirectory = pasta;

            var empresa = new Empresa().Consulta(1);
            (empresa.Cnpj, empresa.InsEstadual, empresa.CnpjResponsavelTecnico) = ("11.222.333/0001-81", "111.111.111.111", CnpjSH);
            (empresa.CodigoAtivacaoSat, empresa.CertificadoSat, empresa.TipoEquipamentoSat) = ("123456789", assinatura, (long)ObdaLin.Ambiente.TipoEquipamentoSat.Elgin);
            empresa.Gravar();
            Startup.ConfigurarEmpresa(1);
            Ambiente.configuracaoEstacao = new ConfiguracaoEstacao { ImpressoraCaixa = impressora };
        }

        static string Retorno(Form tela, string botao, params Action<Form>[] respostas)
        {
            Assert.Empty(Clicar(tela, botao, respostas));
            return Convert.ToString(Valor(tela, "txtRetorno"));
        }

        static string Parte(string retorno, int indice) => retorno.Substring(retorno.IndexOf('\n') + 1).Split('|')[indice];

        static string Base64(string texto) => Encoding.UTF8.GetString(Convert.FromBase64String(texto));

        [Fact]
        public void TesteSatConsultaTestaExportaEExtraiLogDoEquipamento()
        {
            var tela = Abrir(new frmTesteSat());
            Assert.Equal("08000", Parte(Retorno(tela, "btnConsulta"), 1));
            string status = Retorno(tela, "simpleButton3");
            Assert.Equal(("10000", "900004019"), (Parte(status, 1), Parte(status, 5)));

            // A venda de teste (3 itens, 3,06) volta como CF-e de teste da empresa.
            string teste = Retorno(tela, "btnVenda");
            Assert.Equal("09000", teste.Split('|')[1]);
            string cfe = Base64(teste.Split('|')[5]);
            Assert.Contains("<emit><CNPJ>" + Cnpj + "</CNPJ>", cfe);
            Assert.Contains("<vCFe>3.06</vCFe>", cfe);

            string exportado = Retorno(tela, "simpleButton1");
            string arquivo = exportado.Substring(exportado.IndexOf("Arquivo Exportado: ") + 19);
            Assert.Contains("<xProd>LANCHE 300</xProd>", File.ReadAllText(arquivo.Replace('\\', '/')));

            string log = Retorno(tela, "simpleButton6");
            Assert.Equal("15000", Parte(log, 1));
            Assert.Contains("TesteFimAFim", Base64(Parte(log, 5)));
        }

        [Fact]
        public void CupomDaUltimaVendaTratadoVisualizadoEImpresso()
        {
            var tela = Abrir(new frmTesteSat());
            // Sem retorno gravado ainda, "Tratar Retorno" mostra o erro.
            Assert.Contains("retornosat.txt", Assert.Single(Clicar(tela, "simpleButton2")));
            var dados = (DadosVendaSAT)typeof(frmTesteSat).GetMethod("GetDocumentoFiscal", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tela, null);
            RetornoSAT venda = new EmissorSAT(Ambiente.empresaLogado.TipoEquipamentoSat).EnviarDadosVenda(dados, Path.Combine(pasta, "xml"));
            Assert.True(venda.EnviadoComSucesso, venda.MensagemRetorno);
            string chave = venda.ChaveAcesso.Substring(3);

            // "Tratar Retorno" lê o retorno da venda que o emissor gravou em c:\dorsatra\temp; o XML guardado da venda é
            // visualizado e impresso pela tela de testes e reimpresso pelo "Imprimir Cupom SAT" do caixa.
            Assert.Contains("Código: 6000", Retorno(tela, "simpleButton2"));

            string xml = UtilitariosSAT.MontaFileNameXml(Path.Combine(pasta, "xml"), chave, false).Replace('\\', '/');
            Action<Form> escolher = dialogo =>
            {
                var controles = dialogo.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c)).ToList();
                controles.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = xml;
                controles.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            Assert.Empty(Clicar(tela, "simpleButton4", escolher));
            Assert.Empty(Clicar(tela, "simpleButton5", escolher));
            // O menu do caixa sem mostrar (o Load pede o login); o item é clicado como na faixa "Fiscal".
            using (var menu = new frmMenuCaixa())
            {
                var item = (DevExpress.XtraBars.BarItem)typeof(frmMenuCaixa).GetField("barButtonItem52", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
                Assert.Empty(Com(item.PerformClick, escolher));
            }

            string saida = SaidaImpressora.Arquivo(impressora);
            int Vezes(string texto) => (File.Exists(saida) ? File.ReadAllText(saida) : "").Split(new[] { texto }, StringSplitOptions.None).Length - 1;
            for (int i = 0; i < 60 && Vezes("Chave: " + chave) < 3; i++) Thread.Sleep(500);
            Assert.Equal((3, 1, 3), (Vezes("Chave: " + chave), Vezes("UniDANFE (visualização)"), Vezes("Total: 3,06")));
        }
    }
}
