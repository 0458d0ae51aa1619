using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Forms;
using DorsaTra.WeldeVan.Model;
using WeldeVan.Dubles;
using Xunit;
using static ZenlaNix.Nfe.Ambiente;

namespace DorsaTra.WeldeVan.Tests
{
    // Documentos fiscais do caixa (frmMenuCaixa criado como o Program.Main "caixa" o cria, login cancelado, usuário e empresa
    // postos como o login os põe): a empresa com o certificado A1 feito pelo openssl, a SEFAZ do dublê do Unimake
    // ($WELDEVAN_SEFAZ) e a pasta de trabalho com C:\Temp\UniNfe (como em NfeEmissaoTests) e o UniDANFE onde o código os procura.
    public class TelasFiscalTests : Telas
    {
        const string Cnpj = "11222333000181";
        readonly string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fiscal", Guid.NewGuid().ToString("N"));
        readonly string impressora = "fiscal-" + Guid.NewGuid().ToString("N");
        readonly frmMenuCaixa menu = new frmMenuCaixa();

        public TelasFiscalTests()
        {
            new ConfiguracaoEstacao { Estacao = UtilitariosSistema.GetTerminalName(), ImpressoraCaixa = impressora, TipoImpressao = (int)Ambiente.TipoImpressao.ESCPOS80mm }.Gravar();
            Com(menu.Show, login => Campo<SimpleButton>(login, "btnCancelar").PerformClick());
            ConfiguracaoBancoTests.PrepararPasta(pasta);
            Environment.CurrentDirectory = pasta;
            Environment.SetEnvironmentVariable("WELDEVAN_SEFAZ", Path.Combine(pasta, "sefaz"));
            var bash = Process.Start(new ProcessStartInfo("bash", "-e") { UseShellExecute = false, RedirectStandardInput = true });
            bash.StandardInput.Write(@"openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=EMPRESA:" + Cnpj + @" -keyout a1.key -out a1.crt 2>/dev/null
                openssl pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -in a1.crt -inkey a1.key -out a1.pfx -passout pass:1234");
            bash.StandardInput.Close();
            bash.WaitForExit();
            Assert.Equal(0, bash.ExitCode);

            var empresa = new Empresa().Consulta(1);
            (empresa.Cnpj, empresa.InsEstadual, empresa.Endereco, empresa.Numero, empresa.Bairro, empresa.Cidade, empresa.Uf, empresa.Cep) =
                (Cnpj, "111111111111", "RUA A", "1", "CENTRO", "SAO PAULO", "SP", "01001000");
            (empresa.CodigoIbgeCidade, empresa.TokenCSCNFCe, empresa.TokenNFCe, empresa.CertificadoDigital, empresa.SenhaCertificadoDigital) =
                (3550308, "CSC-TESTE", 1, Path.Combine(pasta, "a1.pfx"), "1234");
            empresa.Gravar();
            Startup.ConfigurarUsuario(1);
            Startup.ConfigurarEmpresa(1);
            Ambiente.configuracaoSistema.PastaArmazenamento = Path.Combine(pasta, "xml");
            new SerieNotaFiscal { Nome = "NFC-e", Serie = "1", Modelo = 65, UltimaNotaFiscal = 6 }.Gravar();
            new SerieNotaFiscal { Nome = "NF-e", Serie = "1", Modelo = 55, UltimaNotaFiscal = 20 }.Gravar();
        }

        static void Produto(string codigo, decimal preco, bool diversos = false)
        {
            var fiscal = new GrupoFiscal { Nome = "SIMPLES", CstIcm = "102", CstPis = "01", CstCofins = "01", CfopVenda = 5102 };
            fiscal.Gravar();
            new Produto { Codigo = codigo, Nome = "PRODUTO " + codigo, Preco = preco, IdGrupo = 1, IdGrupoFiscal = fiscal.Id, Unidade = "UN", ClassificacaoFiscal = "21069090", SolicitaValor = diversos }.Gravar();
        }

        BarItem Item(string nome) => (BarItem)typeof(frmMenuCaixa).GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);

        // "Emitir SAT (Avulso)": o diálogo preenchido e emitido; devolve as mensagens (a pergunta de impressão é respondida com Sim).
        List<string> Avulso(TipoDocumentoEmpresaNfe tipo, string documento, decimal valor, Ambiente.TipoFormaPagamento forma = Ambiente.TipoFormaPagamento.Dinheiro)
        {
            return Com(Item("barButtonItem60").PerformClick, dialogo =>
            {
                Preencher(dialogo, ("cmbTipoDocumento", tipo), ("txtDocumento", documento), ("txtNome", "CONSUMIDOR"), ("txtDescricaoItem", "REFEICAO"), ("txtValorTotal", valor),
                    ("cmbFormaPagamento", forma));
                Campo<SimpleButton>(dialogo, "btnEmitir").PerformClick();
            });
        }

        string Impresso(string chave)
        {
            string arquivo = SaidaImpressora.Arquivo(impressora);
            for (int i = 0; i < 60 && !(File.Exists(arquivo) && File.ReadAllText(arquivo).Contains(chave)); i++) Thread.Sleep(250);
            return File.ReadAllText(arquivo);
        }

        [Fact]
        public void AvulsoNfceAoCpfENfeAoCnpjCadastradoAutorizadasGravadasGuardadasEImpressas()
        {
            // Sem produto SOLICITA VALOR e com CNPJ sem cliente, a mensagem do código e nada enviado.
            Assert.Contains("SOLICITA VALOR", Assert.Single(Avulso(TipoDocumentoEmpresaNfe.Cpf, "123.456.789-09", 50)));
            Produto("99", 0, true);
            Assert.Equal("CLIENTE NÃO CADASTRADO", Assert.Single(Avulso(TipoDocumentoEmpresaNfe.Cnpj, "11.444.777/0001-61", 80)).Trim());
            Assert.Empty(Linhas("NotaFiscal").Rows);

            Assert.Equal(new[] { "DESEJA IMPRIMIR O DOCUMENTO?" }, Avulso(TipoDocumentoEmpresaNfe.Cpf, "123.456.789-09", 50, Ambiente.TipoFormaPagamento.PixTransferencia));
            new Cliente { Codigo = "1", Nome = "CLIENTE", TipoDocumento = "J", Documento = "11444777000161", Endereco = "RUA B", Numero = "2", Bairro = "CENTRO",
                Cidade = "SAO PAULO", Uf = "SP", Cep = "01002000", CodigoIbge = 3550308, TipoContribuinte = 1, InsEstadual = "222222222222" }.Gravar();
            Assert.Equal(new[] { "DESEJA IMPRIMIR O DOCUMENTO?" }, Avulso(TipoDocumentoEmpresaNfe.Cnpj, "11.444.777/0001-61", 80));

            var notas = Linhas("NotaFiscal").Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "NFCe 7 F 12345678909 50,00", "NFe 21 J 11444777000161 80,00" },
                notas.Select(n => string.Join(" ", new[] { "TipoDocumento", "Documento", "TipoDocumentoEmpresa", "DocumentoEmpresa", "Valor" }.Select(c => Convert.ToString(n[c])))));
            Assert.Equal((7L, 21L), (new SerieNotaFiscal().ConsultorPorModelo(65).UltimaNotaFiscal, new SerieNotaFiscal().ConsultorPorModelo(55).UltimaNotaFiscal));
            // O pagamento vai pelo código NF-e da forma escolhida (PIX: 17); a fatura da NF-e leva o número da nota (não "001").
            Assert.Contains("<tPag>17</tPag>", Convert.ToString(notas[0]["XmlNotaFiscal"]));
            Assert.Contains("<nFat>00000021</nFat>", Convert.ToString(notas[1]["XmlNotaFiscal"]));
            foreach (var (nota, modelo) in notas.Zip(new[] { "nfce", "nfe" }, (n, m) => (n, m)))
            {
                string chave = Convert.ToString(nota["ChaveAcesso"]);
                Assert.True(File.Exists(Path.Combine(pasta, "xml", Cnpj, modelo, DateTime.Now.ToString("yyyyMM"), chave + "-procNFe.xml")), chave);
                Assert.Contains("Chave: " + chave, Impresso(chave));
            }
        }

        // "Cupom Fiscal" da tela de contas (item Contas do menu) para contas recebidas: NFC-e com a empresa sem SAT, CF-e no
        // SAT Bematech (dublê em $WELDEVAN_SAT, ativado e vinculado à empresa) depois; uma nota por conta, na lista das notas.
        [Fact]
        public void CupomFiscalDaContaEncerradaPorNfceOuSatUmaVez()
        {
            var mesa = new TipoConta { Codigo = 1, Nome = "MESA" };
            mesa.Gravar();
            Ambiente.configuracaoSistema.IdTipoContaPadrao = mesa.Id;
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
            Produto("1", 25.00M);
            Produto("99", 0, true);
            Item("barButtonItem14").PerformClick();
            var tela = Application.OpenForms.OfType<frmLancamentoConta>().Single();
            List<string> Cupom(string conta, bool receber = true)
            {
                Clicar(tela, "btnConta", TelasContaTests.Conta(conta));
                TelasContaTests.Lancar(tela, "1", 2);
                if (receber)
                    Clicar(tela, "btnReceber", recebimento => TelasContaTests.Digitar(recebimento, "txtDinheiro", 50m));
                return Clicar(tela, "btnCupomFiscal");
            }

            Assert.Contains("CONTA ENCERRADA", Assert.Single(Cupom("30", false)));
            Assert.Empty(Cupom("31"));
            Assert.Contains("JÁ POSSUI CUPOM FISCAL", Assert.Single(Clicar(tela, "btnCupomFiscal")));

            const string CnpjSH = "16716114000172";
            string assinatura = Convert.ToBase64String(new RSACryptoServiceProvider(2048).SignData(Encoding.ASCII.GetBytes(CnpjSH + Cnpj), "SHA256"));
            Directory.CreateDirectory("sat");
            File.WriteAllText("sat/estado.txt", $"codigoAtivacao=123456789\ncnpj={Cnpj}\ncUF=35\nnserieSAT=900004019\nassociacaoCnpj={CnpjSH}{Cnpj}\nassociacaoSignAC={assinatura}\n");
            Environment.SetEnvironmentVariable("WELDEVAN_SAT", Path.Combine(pasta, "sat"));
            var empresa = new Empresa().Consulta(1);
            (empresa.CnpjResponsavelTecnico, empresa.CodigoAtivacaoSat, empresa.CertificadoSat, empresa.TipoEquipamentoSat) = (CnpjSH, "123456789", assinatura, (long)ObdaLin.Ambiente.TipoEquipamentoSat.Bematech);
            empresa.Gravar();
            Startup.ConfigurarEmpresa(1);
            Assert.Empty(Cupom("32"));

            var notas = new NotaFiscal().ConsultarDataTable(new NotaFiscal_Filtro()).Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "NFCe 2 50,00", "SAT 3 50,00" }, notas.Select(n => $"{n["TipoDocumento"]} {n["IdentificacaoRegistro"]} {n["Valor"]}"));
            foreach (string chave in notas.Select(n => Convert.ToString(n["ChaveAcesso"]).Replace("CFe", "")))
                Assert.Contains("Chave: " + chave, Impresso(chave));
        }
    }
}
