/*
 * A test screen for a SAT fiscal device. Each button builds an EmissorSAT from the logged-in
 * company's equipment type, runs one operation and writes the reply as text into the read-only
 * memo. The two sale buttons share GetDocumentoFiscal, which combines the logged-in company as
 * emitter with a fixed recipient, fixed payments and three fixed products. Handlers that contact
 * the device or export data open a wait form, update its description between steps, and close it
 * on both the success path and in the catch, so an exception does not leave the wait form open.
 * State is read from Ambiente.empresaLogado and Ambiente.configuracaoEstacao, and errors are shown
 * through TorlaLorError.Show.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin;
using DorsaTra.ObdaLin.Ambiente;
using DorsaTra.ObdaLin.Model;
using DorsaTra.ObdaLin.Sat;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;

#endregion

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmTesteSat : frmBase
    {
        public frmTesteSat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the emitter by copying address and tax fields from Ambiente.empresaLogado into
        /// new SAT objects. It reads the company on every call, so a change to the logged-in
        /// company is picked up on the next sale built.
        /// </summary>
        private EmpresaEmitenteSAT GetEmitente()
        {
            var e = new EnderecoSAT();
            e.Logradouro = Ambiente.empresaLogado.Endereco;
            e.Numero = Ambiente.empresaLogado.Numero;
            e.Complemento = Ambiente.empresaLogado.Complemento;
            e.Bairro = Ambiente.empresaLogado.Bairro;
            e.Cidade = Ambiente.empresaLogado.Cidade;
            e.CodigoCidadeIbge = Ambiente.empresaLogado.CodigoIbgeCidade;
            e.Uf = Ambiente.empresaLogado.Uf;

            var empresa = new EmpresaEmitenteSAT();
            empresa.Cnpj = Ambiente.empresaLogado.Cnpj;
            // The state registration is reduced to its digits before it is sent, while the CNPJ is
            // copied as it is stored.
            empresa.InsEstadual = ConversaoObjetos.GetSomenteNumero(Ambiente.empresaLogado.InsEstadual);
            empresa.Nome = Ambiente.empresaLogado.Nome;
            empresa.Endereco = e;
            empresa.AliquotaTributosEstaduais = Ambiente.empresaLogado.TributosEstadual;
            empresa.AliquotaTributosFederais = Ambiente.empresaLogado.TributosFederal;
            // The PIS and COFINS rates are fixed here and do not come from the company record,
            // unlike the state and federal tax rates above.
            empresa.AliquotaPis = 0.65M;
            empresa.AliquotaCofins = 3.60M;
            return empresa;
        }

        /// <summary>
        /// Produces the same test sale on every call: the current company's emitter and SAT
        /// credentials, a fixed recipient, two payments and three products. ValorTotal is summed
        /// from the products as they are added: 1.01 + 1.02 + 1.03 = 3.06. This matches the payment
        /// total 2.00 + 1.06 = 3.06.
        /// </summary>
        private DadosVendaSAT GetDocumentoFiscal()
        {
            var dadosVenda = new DadosVendaSAT();
            dadosVenda.Emitente = GetEmitente();
            dadosVenda.Certificado = Ambiente.empresaLogado.CertificadoSat;
            dadosVenda.CnpjResponsavelTecnico = Ambiente.empresaLogado.CnpjResponsavelTecnico;
            dadosVenda.CodigoAtivacao = Ambiente.empresaLogado.CodigoAtivacaoSat;

            // Destinatario is filled in directly and is not created here. Only its Endereco is
            // created, on the line below.
            dadosVenda.Destinatario.Cnpj = "12345678909";
            dadosVenda.Destinatario.InsEstadual = "";
            dadosVenda.Destinatario.Nome = "CONSUMIDOR HOMOLOGACAO";
            dadosVenda.Destinatario.TipoDocumento = "F";
            dadosVenda.Destinatario.TipoTributacao = 2;
            dadosVenda.Destinatario.Endereco = new EnderecoSAT();
            dadosVenda.Destinatario.Endereco.Logradouro = "RUA EXEMPLO";
            dadosVenda.Destinatario.Endereco.Numero = "100";
            dadosVenda.Destinatario.Endereco.Complemento = "SALA 1";
            dadosVenda.Destinatario.Endereco.Bairro = "CENTRO";
            dadosVenda.Destinatario.Endereco.Cidade = "CAMPINAS";
            dadosVenda.Destinatario.Endereco.Uf = "SP";
            dadosVenda.Destinatario.Endereco.CodigoCidadeIbge = 3509502;

            // The payment values are literals and are not derived from the products. Changing a
            // product's price or quantity changes ValorTotal but leaves these two amounts
            // unchanged.
            dadosVenda.Duplicatas.Add(new DuplicataSAT
            {
                FormaPagamento = FormaPagamentoSat.Dinheiro,
                Valor = 2.00M
            });
            dadosVenda.Duplicatas.Add(new DuplicataSAT
            {
                FormaPagamento = FormaPagamentoSat.CartaoCredito,
                Valor = 1.06M
            });

            // The three products differ only in code, name, price and ICMS base. They share the
            // same tax codes, CFOP, classification and unit.
            var p1 = new ProdutoSAT();
            p1.AliquotaIcm = 18.00M;
            p1.BaseIcm = 1000.00M;
            p1.CstIcm = "102";
            p1.Cfop = 5102;
            p1.ClassificacaoFiscal = "39232100";
            p1.Codigo = "0010";
            p1.CstCofins = "08";
            p1.CstIpi = "99";
            p1.CstPis = "08";
            p1.Nome = "LANCHE 100";
            p1.OrigemMercadoria = 0;
            p1.PrecoUnitario = 1.01M;
            p1.Quantidade = 1.00M;
            p1.Unidade = "UN";
            dadosVenda.Produtos.Add(p1);
            // Each product adds price × quantity to the running total. For example, 1.01 × 1.00
            // gives 1.01 here.
            dadosVenda.ValorTotal += p1.PrecoUnitario*p1.Quantidade;

            var p2 = new ProdutoSAT();
            p2.AliquotaIcm = 18.00M;
            p2.BaseIcm = 1500.32M;
            p2.CstIcm = "102";
            p2.Cfop = 5102;
            p2.ClassificacaoFiscal = "39232100";
            p2.Codigo = "0020";
            p2.CstCofins = "08";
            p2.CstIpi = "99";
            p2.CstPis = "08";
            p2.Nome = "LANCHE 200";
            p2.OrigemMercadoria = 0;
            p2.PrecoUnitario = 1.02M;
            p2.Quantidade = 1.00M;
            p2.Unidade = "UN";
            dadosVenda.Produtos.Add(p2);
            dadosVenda.ValorTotal += p2.PrecoUnitario*p2.Quantidade;

            var p3 = new ProdutoSAT();
            p3.AliquotaIcm = 18.00M;
            p3.BaseIcm = 1002.00M;
            p3.CstIcm = "102";
            p3.Cfop = 5102;
            p3.ClassificacaoFiscal = "39232100";
            p3.Codigo = "0030";
            p3.CstCofins = "08";
            p3.CstIpi = "99";
            p3.CstPis = "08";
            p3.Nome = "LANCHE 300";
            p3.OrigemMercadoria = 0;
            p3.PrecoUnitario = 1.03M;
            p3.Quantidade = 1.00M;
            p3.Unidade = "UN";
            dadosVenda.Produtos.Add(p3);
            dadosVenda.ValorTotal += p3.PrecoUnitario*p3.Quantidade;
            return dadosVenda;
        }

        /// <summary>
        /// Asks the device for its status without passing the activation code, unlike the
        /// operational-status and log handlers. The reply is shown as a single message.
        /// </summary>
        private void btnConsulta_Click(object sender, EventArgs e)
        {
            try
            {
                UtilitariosDevExpress.ShowLoading(typeof(WaitForm_EnvioNfe));
                UtilitariosDevExpress.SetWaitCaption("Consulta de Status");
                UtilitariosDevExpress.SetWaitDescription("Enviando dados ao SAT");

                var sat = new EmissorSAT(Ambiente.empresaLogado.TipoEquipamentoSat);
                var retorno = sat.ConsultarSAT();

                UtilitariosDevExpress.SetWaitDescription("Processando retorno do SAT");
                var texto = "Retorno:" + Environment.NewLine +
                            "Mensagem: " + retorno;
                txtRetorno.EditValue = texto;
                // CloseLoading is the last step of the try and is repeated in the catch, so the
                // wait form closes whether or not ConsultarSAT throws.
                UtilitariosDevExpress.CloseLoading();
            }
            catch (Exception erro)
            {
                UtilitariosDevExpress.CloseLoading();
                TorlaLorError.Show(erro);
            }
        }

        /// <summary>
        /// Builds the test sale and sends it through TesteFimAFim. The returned value is placed in
        /// the memo as it is, without the "Retorno:" heading used by the other handlers.
        /// </summary>
        private void btnTesteFimAFim_Click(object sender, EventArgs e)
        {
            try
            {
                UtilitariosDevExpress.ShowLoading(typeof(WaitForm_EnvioNfe));
                UtilitariosDevExpress.SetWaitCaption("Teste Fim a Fim");
                UtilitariosDevExpress.SetWaitDescription("Exportando Dados");
                var dados = GetDocumentoFiscal();
                UtilitariosDevExpress.SetWaitDescription("Enviando dados ao SAT");
                var emiter = new EmissorSAT(Ambiente.empresaLogado.TipoEquipamentoSat);
                var retorno = emiter.TesteFimAFim(dados);
                UtilitariosDevExpress.SetWaitDescription("Processando retorno do SAT");
                txtRetorno.EditValue = retorno;
                UtilitariosDevExpress.CloseLoading();
            }
            catch (Exception erro)
            {
                UtilitariosDevExpress.CloseLoading();
                TorlaLorError.Show(erro);
            }
        }

        /// <summary>
        /// Exports the test sale without creating an EmissorSAT. The name of the generated file
        /// comes back through the out parameter and is shown in the memo.
        /// </summary>
        private void btnGerarXml_Click(object sender, EventArgs e)
        {
            try
            {
                UtilitariosDevExpress.ShowLoading(typeof(WaitForm_EnvioNfe));
                UtilitariosDevExpress.SetWaitCaption("Gerar dados venda XML");
                UtilitariosDevExpress.SetWaitDescription("Exportando Dados");
                var dados = GetDocumentoFiscal();
                string arquivoGerado;
                UtilitariosSAT.ExportaDadosVenda(dados, out arquivoGerado);
                var texto = "Retorno:" + Environment.NewLine +
                            "Arquivo Exportado: " + arquivoGerado;
                txtRetorno.EditValue = texto;
                UtilitariosDevExpress.CloseLoading();
            }
            catch (Exception erro)
            {
                UtilitariosDevExpress.CloseLoading();
                TorlaLorError.Show(erro);
            }
        }

        /// <summary>
        /// Requests the operational status, passing the company's SAT activation code. It otherwise
        /// follows the same wait-form and error pattern as the plain status query.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            try
            {
                UtilitariosDevExpress.ShowLoading(typeof(WaitForm_EnvioNfe));
                UtilitariosDevExpress.SetWaitCaption("Consulta de Status Operacional");
                UtilitariosDevExpress.SetWaitDescription("Enviando dados ao SAT");

                var sat = new EmissorSAT(Ambiente.empresaLogado.TipoEquipamentoSat);
                var retorno = sat.ConsultarStatusOperacional(Ambiente.empresaLogado.CodigoAtivacaoSat);

                UtilitariosDevExpress.SetWaitDescription("Processando retorno do SAT");

                var texto = "Retorno:" + Environment.NewLine +
                            "Mensagem: " + retorno;
                txtRetorno.EditValue = texto;
                UtilitariosDevExpress.CloseLoading();
            }
            catch (Exception erro)
            {
                UtilitariosDevExpress.CloseLoading();
                TorlaLorError.Show(erro);
            }
        }

        /// <summary>
        /// Closes the form. Control disposal then goes through the designer's Dispose override.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reads a saved reply from a fixed path and hands it to TratarRetorno as if it came from a
        /// ConsultarSat call, then shows the code and message it parsed. A missing file or a parse
        /// error is shown like the other handlers' errors.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // This handler opens no wait form, so neither the success path nor the catch calls
            // CloseLoading.
            try
            {
                var sr = new StreamReader("c:\\dorsatra\\temp\\retornosat.txt");
                var retorno = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();

                var sat = new EmissorSAT(Ambiente.empresaLogado.TipoEquipamentoSat);
                // The text is parsed as a ConsultarSat reply whatever call produced the saved
                // file. Only the code and message taken from the parsed result are shown.
                var tratado = sat.TratarRetorno(retorno, TipoFuncaoSat.ConsultarSat);
                txtRetorno.EditValue = "Retorno:" + Environment.NewLine + "Código: " + tratado.CodigoRetorno +
                                       Environment.NewLine + "Mensagem: " + tratado.MensagemRetorno;
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        /// <summary>
        /// Lets the user pick a file and passes its path, the station's cashier printer and the
        /// company logo to the viewer. A cancelled dialog returns without any call. The last
        /// argument is always an empty string.
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            var dialogo = new OpenFileDialog();
            var dr = dialogo.ShowDialog();
            if (dr != DialogResult.OK) return;
            // No try/catch surrounds this call, so an exception from the viewer is not routed to
            // TorlaLorError.Show as in the device handlers.
            UtilitariosSAT.VisualizarCupomUnidandeXml(dialogo.FileName, Ambiente.configuracaoEstacao.ImpressoraCaixa,
                Ambiente.empresaLogado.Logotipo, "");
        }

        /// <summary>
        /// Same flow as the view button but calls the print routine. It takes the same arguments,
        /// including the trailing empty string, and also runs without a try/catch.
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            var dialogo = new OpenFileDialog();
            var dr = dialogo.ShowDialog();
            if (dr != DialogResult.OK) return;
            UtilitariosSAT.ImprimirCupomUnidanfeXml(dialogo.FileName, Ambiente.configuracaoEstacao.ImpressoraCaixa,
                Ambiente.empresaLogado.Logotipo, "");
        }

        /// <summary>
        /// Extracts the device logs using the company's activation code. The result is shown in the
        /// memo with the same wait-form handling as the status queries.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            try
            {
                UtilitariosDevExpress.ShowLoading(typeof(WaitForm_EnvioNfe));
                UtilitariosDevExpress.SetWaitCaption("Extrai Log");
                UtilitariosDevExpress.SetWaitDescription("Consultando Dados no SAT");

                var sat = new EmissorSAT(Ambiente.empresaLogado.TipoEquipamentoSat);
                var retorno = sat.ExtrairLogs(Ambiente.empresaLogado.CodigoAtivacaoSat);

                UtilitariosDevExpress.SetWaitDescription("Processando retorno do SAT");

                var texto = "Retorno:" + Environment.NewLine +
                            "Mensagem: " + retorno;
                txtRetorno.EditValue = texto;
                UtilitariosDevExpress.CloseLoading();
            }
            catch (Exception erro)
            {
                UtilitariosDevExpress.CloseLoading();
                TorlaLorError.Show(erro);
            }
        }
    }
}
