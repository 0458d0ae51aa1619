/*
 * WinForms dialog that drives three SAT operations against an NotaFiscalEletronicaSAT object: an
 * end-to-end test, a sale and cancelling the last sale. Each button handler builds the SAT object
 * from the signature and serial number boxes. It builds a document, either the fixed sample from
 * CriaXMl or a minimal one with only an access key, and passes it by ref to one EnviarDados_ call.
 * A DevExpress wait form is shown around each call and closed on both success and failure. Errors
 * go to ZenlaNixException.ShowMessageBox.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ZenlaNix.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// Controls are created in InitializeComponent; the handlers read only txtAssinatura and
    /// txtNumeroSerie.
    /// </summary>
    public class frmConfiguracaoSat : frmBase
    {
        private TextEdit txtCodigoAtivacao;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        /// <summary>
        /// Multi-line box whose text is passed as the first NotaFiscalEletronicaSAT constructor
        /// argument; its initial text comes from the form resources.
        /// </summary>
        private MemoEdit txtAssinatura;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        /// <summary>
        /// Starts with the designer default value and is passed as the second constructor argument.
        /// </summary>
        private TextEdit txtNumeroSerie;
        private LabelControl labelControl3;

        /// <summary>
        /// Container for designer components, released in Dispose when non-null.
        /// </summary>
        private IContainer components = null;

        public frmConfiguracaoSat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// End-to-end test. It shows the wait form, builds the SAT object and the sample document,
        /// sends it, closes the wait form and then reports success. The wait form is closed before
        /// the message box, so the box is not hidden behind it.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreenManager.ShowForm(typeof(WaitForm_EnvioNfe), false, false);

                // A new SAT object is built on every click, so edits to the signature or serial
                // boxes take effect on the next press.
                NotaFiscalEletronicaSAT nfce = new NotaFiscalEletronicaSAT(txtAssinatura.Text, this.txtNumeroSerie.Text);
                NfeDocumentoFiscal xmlnfe = CriaXMl();
                // The document is passed by ref, so the call may fill in or replace xmlnfe; the
                // returned string is kept in conteudo.
                string conteudo = nfce.EnviarDados_TesteFimAFim(ref xmlnfe);
                SplashScreenManager.CloseForm();

                XtraMessageBox.Show("TESTE REALIZADO COM SUCESSO");
            }
            catch (System.Exception ex)
            {
                // Any exception closes the wait form first; otherwise it would stay open over the
                // error message.
                SplashScreenManager.CloseForm();
                ZenlaNixException.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// Same flow as the end-to-end test, but it sends the sample document as a sale through
        /// EnviarDados_ENviarVenda.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreenManager.ShowForm(typeof(WaitForm_EnvioNfe), false, false);

                NotaFiscalEletronicaSAT nfce = new NotaFiscalEletronicaSAT(txtAssinatura.Text, this.txtNumeroSerie.Text);
                NfeDocumentoFiscal xmlnfe = CriaXMl();
                string conteudo = nfce.EnviarDados_ENviarVenda(ref xmlnfe);

                SplashScreenManager.CloseForm();

                XtraMessageBox.Show("VENDA REALIZADA COM SUCESSO");
            }
            catch (System.Exception ex)
            {
                SplashScreenManager.CloseForm();
                ZenlaNixException.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// Cancels the last sale. Instead of the full sample, it sends a fresh document with only
        /// the access key and issuer CNPJ set, both fixed strings.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreenManager.ShowForm(typeof(WaitForm_EnvioNfe), false, false);

                NotaFiscalEletronicaSAT nfce = new NotaFiscalEletronicaSAT(txtAssinatura.Text, this.txtNumeroSerie.Text);
                NfeDocumentoFiscal xmlnfe = new NfeDocumentoFiscal();

                xmlnfe.ChaveAcesso = "35200124443849000106599000000000011560698862";
                xmlnfe.Emitente.Cnpj = "24443849000106";

                string conteudo = nfce.EnviarDados_CancelarUltimaVenda(ref xmlnfe);

                SplashScreenManager.CloseForm();

                XtraMessageBox.Show("VENDA REALIZADA COM SUCESSO");
            }
            catch (System.Exception ex)
            {
                SplashScreenManager.CloseForm();
                ZenlaNixException.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// Builds a fixed sample document with issuer, recipient, one item and one payment, used by
        /// the test and sale buttons. Each call returns a new document, so a send that changes it
        /// through ref does not affect the next click.
        /// </summary>
        public NfeDocumentoFiscal CriaXMl()
        {
            NfeDocumentoFiscal response = new NfeDocumentoFiscal();

            // Header fields: record id, additional data, note number 1 and a fixed issue date.
            response.IdRegistroIdentificacao = 1;
            response.DadosAdicionais = "Empresa Optante pelo Simples Nacional";
            response.NotaFiscal = 1;
            response.DataEmissao = new DateTime(2019, 01, 02);

            // Issuer data plus its address. The address is set through Emitente.Endereco, which
            // NfeEmitente creates in its constructor.
            response.Emitente.Cnpj = "24443849000106";
            response.Emitente.InsEstadual = "795700359115";
            response.Emitente.Nome = "EMPRESA EXEMPLO";
            response.Emitente.AliquotaCofins = 0.00M;
            response.Emitente.AliquotaPis = 0.00M;
            response.Emitente.AliquotaTributos = 20.85M;
            response.Emitente.Endereco.Bairro = "BAIRRO EMITENTE";
            response.Emitente.Endereco.Cep = "13100000";
            response.Emitente.Endereco.Cidade = "CIDADE EMITENTE";
            response.Emitente.Endereco.CodigoCidadeIbge = 3509502;
            response.Emitente.Endereco.CodigoPaisIbge = 1058;
            response.Emitente.Endereco.CodigoUfIbge = 35;
            response.Emitente.Endereco.Logradouro = "AVENIDA EMITENTE";
            response.Emitente.Endereco.Numero = "999";
            response.Emitente.Endereco.Pais = "BRASIL";
            response.Emitente.Endereco.Uf = "SP";

            // The recipient is identified by CPF with a full address; EnderecoEntrega is left
            // empty.
            response.Destinatario.Documento = "12345678909";
            response.Destinatario.TipoDocumento = Ambiente.TipoDocumentoEmpresaNfe.Cpf;
            response.Destinatario.Nome = "DESTINATARIO TESTE SAT";
            response.Destinatario.Endereco.Bairro = "BAIRRO DESTINATARO";
            response.Destinatario.Endereco.Cep = "13100000";
            response.Destinatario.Endereco.Cidade = "CIDADE DESTINATARIO";
            response.Destinatario.Endereco.CodigoCidadeIbge = 3509502;
            response.Destinatario.Endereco.CodigoPaisIbge = 1058;
            response.Destinatario.Endereco.CodigoUfIbge = 35;
            response.Destinatario.Endereco.Logradouro = "AVENIDA DESTINATARIO";
            response.Destinatario.Endereco.Numero = "999";
            response.Destinatario.Endereco.Pais = "BRASIL";
            response.Destinatario.Endereco.Uf = "SP";

            // A single item with quantity 1.00 at unit value 0.01, so the item amounts to 1.00 ×
            // 0.01 = 0.01. ValorTotal itself is left at 0.
            NfeProduto pro1 = new NfeProduto();
            pro1.Codigo = "1010";
            pro1.Nome = "PRODUTO TESTE 1010";
            pro1.Cfop = "5102";

            pro1.Unidade = "UN";
            pro1.Quantidade = 1.00M;
            pro1.ValorUnitario = 0.01M;
            pro1.ValorDesconto = 0.00M;
            pro1.ValorOutrasDespesas = 0.00M;

            pro1.DadosAdicionais = "DADOS ADICIONAIS 1010";
            // The tax codes are set as plain numbers; all tax bases, rates and values stay at 0.
            pro1.CstIcm = 400;
            pro1.CstPis = 4;
            pro1.CstCofins = 4;
            pro1.OrigemMercadoria = 0;

            response.Produtos.Add(pro1);

            // A single debit card payment of 0.01, matching the 1.00 × 0.01 item value above.
            NfeDuplicata pag1 = new NfeDuplicata();
            pag1.FormaPagamento = Ambiente.FormaPagamentoNfe.CartaoDebito;
            pag1.TipoValor = Ambiente.TipoValorDuplicata.Duplicata;
            pag1.Valor = 0.01M;

            response.Duplicatas.Add(pag1);

            return response;
        }

        /// <summary>
        /// Releases designer components when disposing, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It pre-fills the activation code and serial number boxes and loads the
        /// signature text from resources. It places the three buttons on one row and wires each to
        /// its Click handler. BeginInit and EndInit bracket the editor property setup, and layout
        /// is suspended until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfiguracaoSat));
            this.txtCodigoAtivacao = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtAssinatura = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.txtNumeroSerie = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoAtivacao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssinatura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroSerie.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCodigoAtivacao
            // 
            this.txtCodigoAtivacao.EditValue = "12345678";
            this.txtCodigoAtivacao.Location = new System.Drawing.Point(8, 26);
            this.txtCodigoAtivacao.Name = "txtCodigoAtivacao";
            this.txtCodigoAtivacao.Size = new System.Drawing.Size(100, 20);
            this.txtCodigoAtivacao.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(78, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Codigo Ativação";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 48);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Assinatura AC";
            // 
            // txtAssinatura
            // 
            this.txtAssinatura.EditValue = resources.GetString("txtAssinatura.EditValue");
            this.txtAssinatura.Location = new System.Drawing.Point(8, 63);
            this.txtAssinatura.Name = "txtAssinatura";
            this.txtAssinatura.Size = new System.Drawing.Size(494, 140);
            this.txtAssinatura.TabIndex = 2;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(8, 231);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(100, 23);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "Teste Fim a Fim";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(114, 231);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 4;
            this.simpleButton2.Text = "Venda";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(195, 231);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(131, 23);
            this.simpleButton3.TabIndex = 5;
            this.simpleButton3.Text = "Cancelar Ultima Venda";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // txtNumeroSerie
            // 
            this.txtNumeroSerie.EditValue = "49177400";
            this.txtNumeroSerie.Location = new System.Drawing.Point(114, 26);
            this.txtNumeroSerie.Name = "txtNumeroSerie";
            this.txtNumeroSerie.Size = new System.Drawing.Size(100, 20);
            this.txtNumeroSerie.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(114, 11);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 13);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Numero Serie";
            // 
            // frmConfiguracaoSat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 266);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtNumeroSerie);
            this.Controls.Add(this.txtCodigoAtivacao);
            this.Controls.Add(this.txtAssinatura);
            this.Name = "frmConfiguracaoSat";
            this.Text = "Configuração SAT";
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoAtivacao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssinatura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroSerie.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
