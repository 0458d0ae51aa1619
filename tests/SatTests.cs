using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DorsaTra.ObdaLin;
using DorsaTra.ObdaLin.Ambiente;
using DorsaTra.ObdaLin.Model;
using DorsaTra.ObdaLin.Sat;
using DorsaTra.SydeLix;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // 004 (DorsaTra.ObdaLin) com o dublê do equipamento SAT (stubs/Sat, via DorsaTra.ObdaLin.dll.config). Cada teste
    // tem um SAT novo ($WELDEVAN_SAT) ativado e vinculado à empresa; c:\dorsatra\temp e C:\DorsaTra\Temp ficam na pasta atual.
    public class SatTests : IDisposable
    {
        const string Codigo = "123456789", Cnpj = "11222333000181", CnpjSH = "16716114000172";
        readonly string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sat", Guid.NewGuid().ToString("N"));
        readonly string anterior = Environment.CurrentDirectory;
        readonly string assinatura = Convert.ToBase64String(new RSACryptoServiceProvider(2048).SignData(Encoding.ASCII.GetBytes(CnpjSH + Cnpj), "SHA256"));

        public SatTests()
        {
            Directory.CreateDirectory(Path.Combine(pasta, "equipamento"));
            File.WriteAllText(Path.Combine(pasta, "equipamento", "estado.txt"), $"codigoAtivacao={Codigo}\ncnpj={Cnpj}\ncUF=35\nnserieSAT=900004019\n" +
                $"associacaoCnpj={CnpjSH}{Cnpj}\nassociacaoSignAC={assinatura}\n");
            Environment.SetEnvironmentVariable("WELDEVAN_SAT", Path.Combine(pasta, "equipamento"));
            ConfiguracaoBancoTests.PrepararPasta(pasta);
            Environment.CurrentDirectory = pasta;
        }

        public void Dispose() => Environment.CurrentDirectory = anterior;

        DadosVendaSAT Venda(string codigoAtivacao)
        {
            var dados = new DadosVendaSAT { CodigoAtivacao = codigoAtivacao, Certificado = assinatura, CnpjResponsavelTecnico = CnpjSH };
            dados.Emitente = new EmpresaEmitenteSAT { Cnpj = Cnpj, InsEstadual = "111111111111", Nome = "EMPRESA", AliquotaPis = 0.65M, AliquotaCofins = 3.00M };
            dados.Destinatario.Cnpj = "12345678909";
            dados.Destinatario.TipoDocumento = "F";
            dados.Destinatario.Nome = "CONSUMIDOR";
            dados.Produtos.Add(new ProdutoSAT { Codigo = "0010", Nome = "PRATO", Cfop = 5102, Unidade = "UN", Quantidade = 2, PrecoUnitario = 50.00M, CstIcm = "102", CstPis = "01", CstCofins = "01" });
            dados.Produtos.Add(new ProdutoSAT { Codigo = "0020", Nome = "SUCO", Cfop = 5102, Unidade = "UN", Quantidade = 1, PrecoUnitario = 1.06M, CstIcm = "102", CstPis = "08", CstCofins = "08" });
            dados.Duplicatas.Add(new DuplicataSAT { FormaPagamento = FormaPagamentoSat.Dinheiro, Valor = 100.00M });
            dados.Duplicatas.Add(new DuplicataSAT { FormaPagamento = FormaPagamentoSat.CartaoCredito, Valor = 1.06M });
            dados.ValorTotal = 101.06M;
            return dados;
        }

        [Fact]
        public void VendaEmitidaPeloSatDaEmpresaViraNotaFiscal()
        {
            var sat = new EmissorSAT((long)TipoEquipamentoSat.Tanca);
            string consulta = sat.ConsultarSAT();
            Assert.Equal(8000, sat.TratarRetorno(consulta, TipoFuncaoSat.ConsultarSat).CodigoRetorno);
            Assert.Contains("|10000|", sat.ConsultarStatusOperacional(Codigo));
            Assert.Contains("|09000|", sat.TesteFimAFim(Venda(Codigo)));

            Assert.Equal(6001, sat.EnviarDadosVenda(Venda("000"), pasta).CodigoRetorno);
            RetornoSAT retorno = sat.EnviarDadosVenda(Venda(Codigo), pasta);

            Assert.True(retorno.EnviadoComSucesso, retorno.MensagemRetorno);
            string chave = retorno.ChaveAcesso.Substring(3);
            Assert.Equal(chave[43] - '0', ConversaoObjetos.DigitoModulo11(chave.Substring(0, 43)));
            Assert.Equal(101.06M, retorno.ValorTotal);
            var cfe = new XmlDocument();
            cfe.LoadXml(retorno.DadosXmlAssinado);
            // PIS 0,65% e COFINS 3% sobre 100,00 (CST 01); o suco (CST 08) não tem.
            Assert.Equal("0.65", cfe.SelectSingleNode("//total/ICMSTot/vPIS").InnerText);
            Assert.Equal("3.00", cfe.SelectSingleNode("//total/ICMSTot/vCOFINS").InnerText);
            Assert.True(File.Exists(UtilitariosSAT.MontaFileNameXml(pasta, chave, false).Replace('\\', '/')));

            NotaFiscal nota = UtilitariosSAT.ConverteParaNotaFiscal(retorno.FileName, Cnpj);
            Assert.Equal(101.06M, nota.Valor);
            Assert.Equal(chave.Substring(37, 6), nota.IdentificacaoRegistro);
            Assert.Equal(long.Parse(chave.Substring(31, 6)), nota.Documento);
            Assert.Equal("12345678909", nota.DocumentoEmpresa);

            // CST 03: PIS e COFINS pela quantidade vendida vezes o valor por unidade (1 x 0,65 e 1 x 3,00).
            var venda = Venda(Codigo);
            venda.Produtos[1].CstPis = venda.Produtos[1].CstCofins = "03";
            cfe.LoadXml(sat.EnviarDadosVenda(venda, pasta).DadosXmlAssinado);
            Assert.Equal("0.65", cfe.SelectSingleNode("//det[@nItem='2']/imposto/PIS/PISQtde/vPIS").InnerText);
            Assert.Equal("3.00", cfe.SelectSingleNode("//det[@nItem='2']/imposto/COFINS/COFINSQtde/vCOFINS").InnerText);
        }
    }
}
