/*
 * Edits the one company record that the form reads with Consulta(1). On Load, each property of
 * that record is copied into a matching editor. On Gravar, the record is read again, each editor
 * value is converted back through ConversaoObjetos and the whole object is persisted. The
 * constructor fills the two enum combos and formats the rate editors, so both are ready before
 * Load assigns values. The Funções button opens a context menu with one item, which builds an
 * EmissorSAT from the chosen equipment type and sends it the on-screen activation code, both CNPJs
 * and the certificate text. Each handler passes its exceptions to TorlaLorError.Show.
 */
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin.Ambiente;
using static ZenlaNix.Nfe.Ambiente;
using DorsaTra.ObdaLin.Sat;
using DorsaTra.ZenreLin;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;
using System;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Edit screen for the single company record, always stored under Id 1. The first tab holds
    /// general data. The second holds the fiscal device, the tax rates and regime, the NFC-e CSC
    /// token and the A1 certificate.
    /// </summary>
    public class frmEmpresa : frmBase
    {
        /// <summary>
        /// InitializeComponent creates and places every label and editor below. Load fills each
        /// editor and btnGravar_Click reads it back, so a new field has to be added to both
        /// handlers.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.TextEdit txtUf;
        private DevExpress.XtraEditors.TextEdit txtCidade;
        private DevExpress.XtraEditors.TextEdit txtCep;
        private DevExpress.XtraEditors.TextEdit txtBairro;
        private DevExpress.XtraEditors.TextEdit txtComplemento;
        private DevExpress.XtraEditors.TextEdit txtEndereco;
        private DevExpress.XtraEditors.TextEdit txtNome;
        private DevExpress.XtraEditors.TextEdit txtTelefone;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit txtApelido;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        /// <summary>
        /// Unlike most controls here, the toolbar and its buttons are public, so code outside the
        /// form can reach them.
        /// </summary>
        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
        public DevExpress.XtraEditors.SimpleButton btnGravar;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtCnpj;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.TextEdit txtTributosFederal;
        private DevExpress.XtraEditors.TextEdit txtCodigoAtivacao;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.MemoEdit txtCertificadoSat;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtInsEstadual;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txtCodigoIbge;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        /// <summary>
        /// Holds the TipoEquipamentoSat items added in the constructor. Its value is saved as
        /// TipoEquipamentoSat and also picks the EmissorSAT that the association handler builds.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoEquipamentoSat;
        private DevExpress.XtraEditors.TextEdit txtNumeroSerieSat;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        /// <summary>
        /// The ButtonEdit's single button opens a file dialog in txtLogotipo_ButtonClick, and the
        /// text holds the chosen path.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit txtLogotipo;
        private DevExpress.XtraEditors.TextEdit txtCnpjResponsavel;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit txtTributosMunicipal;
        private DevExpress.XtraEditors.TextEdit txtTributosEstadual;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        public DevExpress.XtraEditors.SimpleButton simpleButton1;
        /// <summary>
        /// The Funções button shows this menu at the mouse position; its only item runs the SAT
        /// signature association.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem associarAssinaturaSATToolStripMenuItem;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoTributacao;
        private DevExpress.XtraEditors.TextEdit txtCscToken;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.TextEdit txtCscTokenId;
        /// <summary>
        /// InitializeComponent masks this field with '#'. Its value is still loaded and saved
        /// through GetDBString like every other text field.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtSenhaCertificado;
        private DevExpress.XtraEditors.TextEdit txtCertificado;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl24;

        /// <summary>
        /// InitializeComponent must run first, because every control field stays null until it
        /// creates them. FormataForm then configures those controls.
        /// </summary>
        public frmEmpresa()
        {
            this.InitializeComponent();
            // Enum items must be added before frmEmpresa_Load runs. Load sets the combo to an enum
            // value, which shows only if a matching item already exists.
            this.cmbTipoEquipamentoSat.Properties.Items.AddEnum(typeof(TipoEquipamentoSat));

            FormataForm();
        }
        /// <summary>
        /// Runs once, from the constructor. It applies numeric formatting to the three rate
        /// editors, adds a delete button to the equipment combo and loads the regime enum items.
        /// </summary>
        private void FormataForm()
        {
            // These three fields are tax percentages, per their labels.
            UtilitariosDevExpress.FormataTextEditNumeric(this.txtTributosEstadual, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(this.txtTributosFederal, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(this.txtTributosMunicipal, 2);
            UtilitariosDevExpress.InsertBotaoDelete_ImageComboBoxEdit(this.cmbTipoEquipamentoSat);
            // Same ordering rule as the equipment combo: the regime items must exist before Load
            // assigns the stored value.
            this.cmbTipoTributacao.Properties.Items.AddEnum(typeof(RegimeTributarioNfe));

        }
        /// <summary>
        /// Runs when the form is first shown. If Consulta or any assignment throws, the remaining
        /// editors keep their designer defaults and the catch reports the error.
        /// </summary>
        private void frmEmpresa_Load(object sender, EventArgs e)
        {
            try
            {
                // The save path treats a null result, or one with Id 0, as no stored record yet.
                Empresa empresa = new Empresa().Consulta(1);
                // Each editor takes the matching property directly. The reverse mapping in
                // btnGravar_Click has to stay in step with this list.
                this.txtNome.EditValue = empresa.Nome;
                this.txtApelido.EditValue = empresa.Apelido;
                this.txtTelefone.EditValue = empresa.Telefone;
                this.txtEndereco.EditValue = empresa.Endereco;
                this.txtNumero.EditValue = empresa.Numero;
                this.txtComplemento.EditValue = empresa.Complemento;
                this.txtBairro.EditValue = empresa.Bairro;
                this.txtCep.EditValue = empresa.Cep;
                this.txtCidade.EditValue = empresa.Cidade;
                this.txtUf.EditValue = empresa.Uf;
                this.txtCnpj.EditValue = empresa.Cnpj;
                this.txtEmail.EditValue = empresa.Email;
                this.txtInsEstadual.EditValue = empresa.InsEstadual;
                // Saved back through GetDBInt64, so the IBGE code is kept as a number rather than
                // text.
                this.txtCodigoIbge.EditValue = empresa.CodigoIbgeCidade;
                // The stored value is numeric. It is narrowed to int and cast to the enum because
                // the combo items hold enum values, and a plain number would not match any item.
                this.cmbTipoEquipamentoSat.EditValue = (TipoEquipamentoSat)(int)empresa.TipoEquipamentoSat;
                this.txtNumeroSerieSat.EditValue = empresa.NumeroSerieSat;
                this.txtCnpjResponsavel.EditValue = empresa.CnpjResponsavelTecnico;
                // These editors carry the numeric format set in FormataForm, and the values are
                // stored as decimals on save.
                this.txtTributosFederal.EditValue = empresa.TributosFederal;
                this.txtTributosEstadual.EditValue = empresa.TributosEstadual;
                this.txtTributosMunicipal.EditValue = empresa.TributosMunicipal;
                // Same enum cast as the equipment type, for the tax regime.
                this.cmbTipoTributacao.EditValue = (RegimeTributarioNfe)(int)empresa.TipoTributacao;
                this.txtCodigoAtivacao.EditValue = empresa.CodigoAtivacaoSat;
                this.txtCertificadoSat.EditValue = empresa.CertificadoSat;
                // The stored logo value is a file path chosen through txtLogotipo_ButtonClick, not
                // image data.
                this.txtLogotipo.EditValue = empresa.Logotipo;
                // The A1 certificate file is typed into a plain text field, which has no picker,
                // unlike the logo.
                this.txtCertificado.EditValue = empresa.CertificadoDigital;
                this.txtSenhaCertificado.EditValue = empresa.SenhaCertificadoDigital;
                // The names cross here: txtCscToken maps to TokenCSCNFCe, and txtCscTokenId maps
                // to TokenNFCe.
                this.txtCscToken.EditValue = empresa.TokenCSCNFCe;
                this.txtCscTokenId.EditValue = empresa.TokenNFCe;


            }
            catch (Exception ex)
            {
                // The exception is reported here and does not escape the Load event, so the form
                // still opens.
                TorlaLorError.Show(ex);
            }

        }

        /// <summary>
        /// Copies every editor back onto the record in roughly the order Load used, then persists
        /// it with one Gravar call. Any exception skips the success message.
        /// </summary>
        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // The record is re-read rather than built fresh, so any field this form does not
                // edit keeps its stored value.
                Empresa empresa = new Empresa().Consulta(1);

                // An Id of 0 is handled the same as null. In either case a fresh Empresa is filled
                // instead of the returned object.
                if (empresa == null || empresa.Id == 0)
                    empresa = new Empresa();

                // Without a stored record Id stays 0, so Gravar inserts it; on an empty table it gets
                // the Id 1 that Load and later saves look up.
                empresa.Nome = ConversaoObjetos.GetDBString(this.txtNome.EditValue);
                // Each text editor goes through GetDBString, so the record always receives a
                // string conversion of EditValue rather than the raw object.
                empresa.Apelido = ConversaoObjetos.GetDBString(this.txtApelido.EditValue);
                empresa.Telefone = ConversaoObjetos.GetDBString(this.txtTelefone.EditValue);
                empresa.Endereco = ConversaoObjetos.GetDBString(this.txtEndereco.EditValue);
                empresa.Numero = ConversaoObjetos.GetDBString(this.txtNumero.EditValue);
                empresa.Complemento = ConversaoObjetos.GetDBString(this.txtComplemento.EditValue);
                empresa.Bairro = ConversaoObjetos.GetDBString(this.txtBairro.EditValue);
                empresa.Cep = ConversaoObjetos.GetDBString(this.txtCep.EditValue);
                empresa.Cidade = ConversaoObjetos.GetDBString(this.txtCidade.EditValue);
                empresa.Uf = ConversaoObjetos.GetDBString(this.txtUf.EditValue);
                empresa.Cnpj = ConversaoObjetos.GetDBString(this.txtCnpj.EditValue);
                empresa.Email = ConversaoObjetos.GetDBString(this.txtEmail.EditValue);
                empresa.InsEstadual = ConversaoObjetos.GetDBString(this.txtInsEstadual.EditValue);
                // The IBGE code is stored as a 64-bit integer through GetDBInt64.
                empresa.CodigoIbgeCidade = ConversaoObjetos.GetDBInt64(this.txtCodigoIbge.EditValue);
                // The combo's EditValue is an enum value, converted to Int64 here. Load reverses
                // this by casting through int back to the enum, so both ends must use the same
                // enum type.
                empresa.TipoEquipamentoSat = ConversaoObjetos.GetDBInt64(this.cmbTipoEquipamentoSat.EditValue);
                empresa.NumeroSerieSat = ConversaoObjetos.GetDBString(this.txtNumeroSerieSat.EditValue);
                // 14 is the digit length of a CNPJ.
                empresa.CnpjResponsavelTecnico = ConversaoObjetos.GetDBString(this.txtCnpjResponsavel.EditValue, 14);
                // Rates are converted with GetDBDecimal, which matches the decimal properties that
                // Load assigns back to these editors.
                empresa.TributosFederal = ConversaoObjetos.GetDBDecimal(this.txtTributosFederal.EditValue);
                empresa.TributosEstadual = ConversaoObjetos.GetDBDecimal(this.txtTributosEstadual.EditValue);
                empresa.TributosMunicipal = ConversaoObjetos.GetDBDecimal(this.txtTributosMunicipal.EditValue);
                // Line breaks are removed from the activation code, so "12\r\n34" is stored as
                // "1234".
                empresa.CodigoAtivacaoSat = ConversaoObjetos.GetDBString(this.txtCodigoAtivacao.EditValue).Replace("\r\n", "");
                // The certificate memo is saved with its line breaks. They are removed only when
                // it is sent to the device during association.
                empresa.CertificadoSat = ConversaoObjetos.GetDBString(this.txtCertificadoSat.EditValue);
                empresa.Logotipo = ConversaoObjetos.GetDBString(this.txtLogotipo.EditValue);
                // Same enum-to-Int64 round trip as the equipment type, but using
                // RegimeTributarioNfe.
                empresa.TipoTributacao = ConversaoObjetos.GetDBInt64(this.cmbTipoTributacao.EditValue);
                empresa.TokenCSCNFCe = ConversaoObjetos.GetDBString(this.txtCscToken.EditValue);
                // The CSC ID is stored as an integer, while the CSC token itself stays a string.
                empresa.TokenNFCe = ConversaoObjetos.GetDBInt32(this.txtCscTokenId.EditValue);
                // The certificate path and its password are saved as strings alongside the rest of
                // the record.
                empresa.CertificadoDigital = ConversaoObjetos.GetDBString(this.txtCertificado.EditValue);
                empresa.SenhaCertificadoDigital = ConversaoObjetos.GetDBString(this.txtSenhaCertificado.EditValue);

                // Called only after every property is set, so an exception in any conversion above
                // leaves the stored record unchanged.
                empresa.Gravar();

                // The same helper used for errors shows this confirmation, so a save is reported
                // only when Gravar returns without throwing.
                TorlaLorError.Show("REGISTRO GRAVADO COM SUCESSO");

            }
            catch (Exception ex)
            {
                // Errors from Consulta, from any conversion or from Gravar all end up here, and
                // the success message is not shown.
                TorlaLorError.Show(ex);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Closes without saving; edits that were never written by Gravar are discarded.
            this.Close();
        }

        /// <summary>
        /// Lets the user pick the logo file through the ButtonEdit's button.
        /// </summary>
        private void txtLogotipo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // No filter is set, so the dialog accepts any file type.
            System.Windows.Forms.OpenFileDialog of = new System.Windows.Forms.OpenFileDialog();

            // Cancelling the dialog leaves the current logo value unchanged.
            var res = of.ShowDialog();

            if (res != System.Windows.Forms.DialogResult.OK)
                return;

            // Only the file path is kept; the image is not read here.
            this.txtLogotipo.EditValue = of.FileName;

        }

        /// <summary>
        /// Runs the SAT signature association from the Funções menu, but only after a Yes/No
        /// confirmation.
        /// </summary>
        private void associarAssinaturaSATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // This warning is appended to the confirmation question. It tells the user the
                // procedure may take a long time, needs an internet connection and may block
                // invoice issuing while it runs.
                string advertencia = "Este procedimento pode levar ate 30min para atualização\r\nEste procedimento depende da conexão de internet e o sistema pode\r\nficar indisponivel para emissão de nota fiscal";

                // Yes/No buttons with a question icon. The caption is a single space, so the title
                // bar shows no text.
                var result = XtraMessageBox.Show("CONFIRMA A ASSOCIAÇÃO DA ASSINATURA AO SAT?\r\n\r\n" + advertencia, " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                // Any answer other than Yes aborts before the device is touched.
                if (result != System.Windows.Forms.DialogResult.Yes)
                    return;

                // Association reads the values on screen, not the saved record, so unsaved edits
                // are what get sent.
                EmissorSAT emissorSAT = new EmissorSAT(ConversaoObjetos.GetDBInt64(this.cmbTipoEquipamentoSat.EditValue));

                // The signature data is the responsible party's (software house) CNPJ followed by the
                // company CNPJ, the order the signAC signs, each passed through GetDBString with 14.
                // Two full CNPJs give a 28-character string.
                bool result2 = emissorSAT.AssociarAssinatura(ConversaoObjetos.GetDBString(this.txtCodigoAtivacao.EditValue),
                                                            ConversaoObjetos.GetDBString(this.txtCnpjResponsavel.EditValue, 14) +
                                                            ConversaoObjetos.GetDBString(this.txtCnpj.EditValue, 14),
                                                            ConversaoObjetos.GetDBString(this.txtCertificadoSat.EditValue).Replace("\r\n", ""));

                // A false return and a thrown exception are reported separately: the first by this
                // message, the second by the catch below.
                if (result2)
                    XtraMessageBox.Show("Associação de assinatura realizada com sucesso!");
                else
                    XtraMessageBox.Show("Associação de assinatura não realizada");

            }
            catch (Exception ex)
            {

                // Exceptions from building the EmissorSAT or from AssociarAssinatura are shown
                // here, separately from the not-done message above.
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Control.MousePosition is in screen coordinates, which is what
        /// ContextMenuStrip.Show(Point) expects.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The Funções button has no dropdown of its own, so its menu is opened at the cursor
            // position.
            this.contextMenuStrip1.Show(System.Windows.Forms.Control.MousePosition);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// contextMenuStrip1 was created with the components container, so disposing that container
        /// also disposes the menu. This happens only on an explicit Dispose, after which the base
        /// form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and wraps setup in BeginInit/SuspendLayout pairs so layout runs
        /// once at the end. It places the controls on the Dados Gerais and Dados Fiscais tabs and
        /// wires the Click, ButtonClick and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.txtUf = new DevExpress.XtraEditors.TextEdit();
            this.txtCidade = new DevExpress.XtraEditors.TextEdit();
            this.txtCep = new DevExpress.XtraEditors.TextEdit();
            this.txtBairro = new DevExpress.XtraEditors.TextEdit();
            this.txtComplemento = new DevExpress.XtraEditors.TextEdit();
            this.txtEndereco = new DevExpress.XtraEditors.TextEdit();
            this.txtNome = new DevExpress.XtraEditors.TextEdit();
            this.txtTelefone = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtCodigoIbge = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtCnpj = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtApelido = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.btnGravar = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtInsEstadual = new DevExpress.XtraEditors.TextEdit();
            this.txtLogotipo = new DevExpress.XtraEditors.ButtonEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.txtTributosMunicipal = new DevExpress.XtraEditors.TextEdit();
            this.txtTributosEstadual = new DevExpress.XtraEditors.TextEdit();
            this.txtTributosFederal = new DevExpress.XtraEditors.TextEdit();
            this.txtSenhaCertificado = new DevExpress.XtraEditors.TextEdit();
            this.txtCscTokenId = new DevExpress.XtraEditors.TextEdit();
            this.txtCertificado = new DevExpress.XtraEditors.TextEdit();
            this.txtCscToken = new DevExpress.XtraEditors.TextEdit();
            this.txtNumeroSerieSat = new DevExpress.XtraEditors.TextEdit();
            this.txtCnpjResponsavel = new DevExpress.XtraEditors.TextEdit();
            this.txtCodigoAtivacao = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTipoEquipamentoSat = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtCertificadoSat = new DevExpress.XtraEditors.MemoEdit();
            this.cmbTipoTributacao = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.associarAssinaturaSATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCidade.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBairro.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComplemento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndereco.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoIbge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApelido.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).BeginInit();
            this.grpToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsEstadual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogotipo.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTributosMunicipal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTributosEstadual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTributosFederal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenhaCertificado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCscTokenId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCscToken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroSerieSat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpjResponsavel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoAtivacao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoEquipamentoSat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificadoSat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoTributacao.Properties)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(6, 85);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(50, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "Cidade/UF";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(6, 60);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(51, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Bairro/CEP";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(6, 36);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(65, 13);
            this.labelControl8.TabIndex = 3;
            this.labelControl8.Text = "Complemento";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(45, 13);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Endereço";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(27, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Nome";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 106);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Telefone";
            // 
            // txtNumero
            // 
            this.txtNumero.EnterMoveNextControl = true;
            this.txtNumero.Location = new System.Drawing.Point(393, 7);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.ValidateOnEnterKey = true;
            this.txtNumero.Size = new System.Drawing.Size(102, 20);
            this.txtNumero.TabIndex = 1;
            // 
            // txtUf
            // 
            this.txtUf.EnterMoveNextControl = true;
            this.txtUf.Location = new System.Drawing.Point(393, 80);
            this.txtUf.Name = "txtUf";
            this.txtUf.Properties.ValidateOnEnterKey = true;
            this.txtUf.Size = new System.Drawing.Size(102, 20);
            this.txtUf.TabIndex = 6;
            // 
            // txtCidade
            // 
            this.txtCidade.EnterMoveNextControl = true;
            this.txtCidade.Location = new System.Drawing.Point(81, 80);
            this.txtCidade.Name = "txtCidade";
            this.txtCidade.Properties.ValidateOnEnterKey = true;
            this.txtCidade.Size = new System.Drawing.Size(309, 20);
            this.txtCidade.TabIndex = 5;
            // 
            // txtCep
            // 
            this.txtCep.EnterMoveNextControl = true;
            this.txtCep.Location = new System.Drawing.Point(393, 55);
            this.txtCep.Name = "txtCep";
            this.txtCep.Properties.ValidateOnEnterKey = true;
            this.txtCep.Size = new System.Drawing.Size(102, 20);
            this.txtCep.TabIndex = 4;
            // 
            // txtBairro
            // 
            this.txtBairro.EnterMoveNextControl = true;
            this.txtBairro.Location = new System.Drawing.Point(81, 55);
            this.txtBairro.Name = "txtBairro";
            this.txtBairro.Properties.ValidateOnEnterKey = true;
            this.txtBairro.Size = new System.Drawing.Size(309, 20);
            this.txtBairro.TabIndex = 3;
            // 
            // txtComplemento
            // 
            this.txtComplemento.EnterMoveNextControl = true;
            this.txtComplemento.Location = new System.Drawing.Point(81, 31);
            this.txtComplemento.Name = "txtComplemento";
            this.txtComplemento.Properties.ValidateOnEnterKey = true;
            this.txtComplemento.Size = new System.Drawing.Size(414, 20);
            this.txtComplemento.TabIndex = 2;
            // 
            // txtEndereco
            // 
            this.txtEndereco.EnterMoveNextControl = true;
            this.txtEndereco.Location = new System.Drawing.Point(81, 7);
            this.txtEndereco.Name = "txtEndereco";
            this.txtEndereco.Properties.ValidateOnEnterKey = true;
            this.txtEndereco.Size = new System.Drawing.Size(309, 20);
            this.txtEndereco.TabIndex = 0;
            // 
            // txtNome
            // 
            this.txtNome.EnterMoveNextControl = true;
            this.txtNome.Location = new System.Drawing.Point(84, 6);
            this.txtNome.Name = "txtNome";
            this.txtNome.Properties.ValidateOnEnterKey = true;
            this.txtNome.Size = new System.Drawing.Size(414, 20);
            this.txtNome.TabIndex = 0;
            // 
            // txtTelefone
            // 
            this.txtTelefone.EnterMoveNextControl = true;
            this.txtTelefone.Location = new System.Drawing.Point(84, 104);
            this.txtTelefone.Name = "txtTelefone";
            this.txtTelefone.Properties.ValidateOnEnterKey = true;
            this.txtTelefone.Size = new System.Drawing.Size(204, 20);
            this.txtTelefone.TabIndex = 5;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl14);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.txtEndereco);
            this.panelControl1.Controls.Add(this.txtComplemento);
            this.panelControl1.Controls.Add(this.txtBairro);
            this.panelControl1.Controls.Add(this.txtNumero);
            this.panelControl1.Controls.Add(this.txtCep);
            this.panelControl1.Controls.Add(this.txtUf);
            this.panelControl1.Controls.Add(this.txtCodigoIbge);
            this.panelControl1.Controls.Add(this.txtCidade);
            this.panelControl1.Location = new System.Drawing.Point(5, 173);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(499, 139);
            this.panelControl1.TabIndex = 7;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(6, 111);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(59, 13);
            this.labelControl14.TabIndex = 3;
            this.labelControl14.Text = "Codigo IBGE";
            // 
            // txtCodigoIbge
            // 
            this.txtCodigoIbge.EnterMoveNextControl = true;
            this.txtCodigoIbge.Location = new System.Drawing.Point(81, 106);
            this.txtCodigoIbge.Name = "txtCodigoIbge";
            this.txtCodigoIbge.Properties.ValidateOnEnterKey = true;
            this.txtCodigoIbge.Size = new System.Drawing.Size(98, 20);
            this.txtCodigoIbge.TabIndex = 7;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(9, 82);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(25, 13);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Text = "CNPJ";
            // 
            // txtCnpj
            // 
            this.txtCnpj.EnterMoveNextControl = true;
            this.txtCnpj.Location = new System.Drawing.Point(84, 80);
            this.txtCnpj.Name = "txtCnpj";
            this.txtCnpj.Properties.ValidateOnEnterKey = true;
            this.txtCnpj.Size = new System.Drawing.Size(204, 20);
            this.txtCnpj.TabIndex = 3;
            // 
            // txtEmail
            // 
            this.txtEmail.EnterMoveNextControl = true;
            this.txtEmail.Location = new System.Drawing.Point(84, 55);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.ValidateOnEnterKey = true;
            this.txtEmail.Size = new System.Drawing.Size(414, 20);
            this.txtEmail.TabIndex = 2;
            // 
            // txtApelido
            // 
            this.txtApelido.EnterMoveNextControl = true;
            this.txtApelido.Location = new System.Drawing.Point(84, 31);
            this.txtApelido.Name = "txtApelido";
            this.txtApelido.Properties.ValidateOnEnterKey = true;
            this.txtApelido.Size = new System.Drawing.Size(414, 20);
            this.txtApelido.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(9, 57);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(24, 13);
            this.labelControl9.TabIndex = 3;
            this.labelControl9.Text = "Email";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(9, 32);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(35, 13);
            this.labelControl5.TabIndex = 3;
            this.labelControl5.Text = "Apelido";
            // 
            // grpToolbar
            // 
            this.grpToolbar.Controls.Add(this.simpleButton1);
            this.grpToolbar.Controls.Add(this.btnSair);
            this.grpToolbar.Controls.Add(this.btnGravar);
            this.grpToolbar.Location = new System.Drawing.Point(6, 6);
            this.grpToolbar.Name = "grpToolbar";
            this.grpToolbar.Size = new System.Drawing.Size(507, 34);
            this.grpToolbar.TabIndex = 0;
            // 
            // simpleButton1
            // 
            this.simpleButton1.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.ide_16x16;
            this.simpleButton1.Location = new System.Drawing.Point(86, 7);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(71, 22);
            this.simpleButton1.TabIndex = 8;
            this.simpleButton1.Text = "&Funções";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnSair
            // 
            this.btnSair.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.door_in_icon_16x16;
            this.btnSair.Location = new System.Drawing.Point(444, 6);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(55, 22);
            this.btnSair.TabIndex = 1;
            this.btnSair.Text = "Sai&r";
            this.btnSair.ToolTip = "Encerra a função atual e fecha";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnGravar
            // 
            this.btnGravar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.save_16x16;
            this.btnGravar.Location = new System.Drawing.Point(9, 6);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(71, 22);
            this.btnGravar.TabIndex = 0;
            this.btnGravar.Text = "&Gravar";
            this.btnGravar.ToolTip = "Atualiza o registro em edição";
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(6, 46);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(514, 375);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.txtNome);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this.panelControl1);
            this.xtraTabPage1.Controls.Add(this.labelControl13);
            this.xtraTabPage1.Controls.Add(this.labelControl7);
            this.xtraTabPage1.Controls.Add(this.labelControl5);
            this.xtraTabPage1.Controls.Add(this.labelControl18);
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Controls.Add(this.labelControl9);
            this.xtraTabPage1.Controls.Add(this.txtInsEstadual);
            this.xtraTabPage1.Controls.Add(this.txtApelido);
            this.xtraTabPage1.Controls.Add(this.txtCnpj);
            this.xtraTabPage1.Controls.Add(this.txtEmail);
            this.xtraTabPage1.Controls.Add(this.txtTelefone);
            this.xtraTabPage1.Controls.Add(this.txtLogotipo);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(508, 369);
            this.xtraTabPage1.Text = "Dados Gerais";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(294, 82);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(59, 13);
            this.labelControl13.TabIndex = 3;
            this.labelControl13.Text = "Ins Estadual";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(9, 131);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(41, 13);
            this.labelControl18.TabIndex = 3;
            this.labelControl18.Text = "Logotipo";
            // 
            // txtInsEstadual
            // 
            this.txtInsEstadual.EnterMoveNextControl = true;
            this.txtInsEstadual.Location = new System.Drawing.Point(359, 80);
            this.txtInsEstadual.Name = "txtInsEstadual";
            this.txtInsEstadual.Properties.ValidateOnEnterKey = true;
            this.txtInsEstadual.Size = new System.Drawing.Size(139, 20);
            this.txtInsEstadual.TabIndex = 4;
            // 
            // txtLogotipo
            // 
            this.txtLogotipo.Location = new System.Drawing.Point(84, 128);
            this.txtLogotipo.Name = "txtLogotipo";
            this.txtLogotipo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLogotipo.Properties.ValidateOnEnterKey = true;
            this.txtLogotipo.Size = new System.Drawing.Size(414, 20);
            this.txtLogotipo.TabIndex = 6;
            this.txtLogotipo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtLogotipo_ButtonClick);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.txtTributosMunicipal);
            this.xtraTabPage2.Controls.Add(this.txtTributosEstadual);
            this.xtraTabPage2.Controls.Add(this.txtTributosFederal);
            this.xtraTabPage2.Controls.Add(this.txtSenhaCertificado);
            this.xtraTabPage2.Controls.Add(this.txtCscTokenId);
            this.xtraTabPage2.Controls.Add(this.txtCertificado);
            this.xtraTabPage2.Controls.Add(this.txtCscToken);
            this.xtraTabPage2.Controls.Add(this.txtNumeroSerieSat);
            this.xtraTabPage2.Controls.Add(this.txtCnpjResponsavel);
            this.xtraTabPage2.Controls.Add(this.txtCodigoAtivacao);
            this.xtraTabPage2.Controls.Add(this.labelControl20);
            this.xtraTabPage2.Controls.Add(this.labelControl15);
            this.xtraTabPage2.Controls.Add(this.labelControl11);
            this.xtraTabPage2.Controls.Add(this.labelControl24);
            this.xtraTabPage2.Controls.Add(this.labelControl23);
            this.xtraTabPage2.Controls.Add(this.labelControl16);
            this.xtraTabPage2.Controls.Add(this.labelControl22);
            this.xtraTabPage2.Controls.Add(this.labelControl21);
            this.xtraTabPage2.Controls.Add(this.labelControl17);
            this.xtraTabPage2.Controls.Add(this.labelControl19);
            this.xtraTabPage2.Controls.Add(this.labelControl12);
            this.xtraTabPage2.Controls.Add(this.labelControl10);
            this.xtraTabPage2.Controls.Add(this.cmbTipoEquipamentoSat);
            this.xtraTabPage2.Controls.Add(this.txtCertificadoSat);
            this.xtraTabPage2.Controls.Add(this.cmbTipoTributacao);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(508, 347);
            this.xtraTabPage2.Text = "Dados Fiscais";
            // 
            // txtTributosMunicipal
            // 
            this.txtTributosMunicipal.EnterMoveNextControl = true;
            this.txtTributosMunicipal.Location = new System.Drawing.Point(380, 217);
            this.txtTributosMunicipal.Name = "txtTributosMunicipal";
            this.txtTributosMunicipal.Properties.ValidateOnEnterKey = true;
            this.txtTributosMunicipal.Size = new System.Drawing.Size(70, 20);
            this.txtTributosMunicipal.TabIndex = 7;
            // 
            // txtTributosEstadual
            // 
            this.txtTributosEstadual.EnterMoveNextControl = true;
            this.txtTributosEstadual.Location = new System.Drawing.Point(251, 217);
            this.txtTributosEstadual.Name = "txtTributosEstadual";
            this.txtTributosEstadual.Properties.ValidateOnEnterKey = true;
            this.txtTributosEstadual.Size = new System.Drawing.Size(70, 20);
            this.txtTributosEstadual.TabIndex = 6;
            // 
            // txtTributosFederal
            // 
            this.txtTributosFederal.EnterMoveNextControl = true;
            this.txtTributosFederal.Location = new System.Drawing.Point(124, 217);
            this.txtTributosFederal.Name = "txtTributosFederal";
            this.txtTributosFederal.Properties.ValidateOnEnterKey = true;
            this.txtTributosFederal.Size = new System.Drawing.Size(70, 20);
            this.txtTributosFederal.TabIndex = 5;
            // 
            // txtSenhaCertificado
            // 
            this.txtSenhaCertificado.EnterMoveNextControl = true;
            this.txtSenhaCertificado.Location = new System.Drawing.Point(124, 321);
            this.txtSenhaCertificado.Name = "txtSenhaCertificado";
            this.txtSenhaCertificado.Properties.PasswordChar = '#';
            this.txtSenhaCertificado.Properties.ValidateOnEnterKey = true;
            this.txtSenhaCertificado.Size = new System.Drawing.Size(182, 20);
            this.txtSenhaCertificado.TabIndex = 4;
            // 
            // txtCscTokenId
            // 
            this.txtCscTokenId.EnterMoveNextControl = true;
            this.txtCscTokenId.Location = new System.Drawing.Point(455, 269);
            this.txtCscTokenId.Name = "txtCscTokenId";
            this.txtCscTokenId.Properties.ValidateOnEnterKey = true;
            this.txtCscTokenId.Size = new System.Drawing.Size(43, 20);
            this.txtCscTokenId.TabIndex = 4;
            // 
            // txtCertificado
            // 
            this.txtCertificado.EnterMoveNextControl = true;
            this.txtCertificado.Location = new System.Drawing.Point(124, 295);
            this.txtCertificado.Name = "txtCertificado";
            this.txtCertificado.Properties.ValidateOnEnterKey = true;
            this.txtCertificado.Size = new System.Drawing.Size(374, 20);
            this.txtCertificado.TabIndex = 4;
            // 
            // txtCscToken
            // 
            this.txtCscToken.EnterMoveNextControl = true;
            this.txtCscToken.Location = new System.Drawing.Point(124, 269);
            this.txtCscToken.Name = "txtCscToken";
            this.txtCscToken.Properties.ValidateOnEnterKey = true;
            this.txtCscToken.Size = new System.Drawing.Size(325, 20);
            this.txtCscToken.TabIndex = 4;
            // 
            // txtNumeroSerieSat
            // 
            this.txtNumeroSerieSat.EnterMoveNextControl = true;
            this.txtNumeroSerieSat.Location = new System.Drawing.Point(124, 191);
            this.txtNumeroSerieSat.Name = "txtNumeroSerieSat";
            this.txtNumeroSerieSat.Properties.ValidateOnEnterKey = true;
            this.txtNumeroSerieSat.Size = new System.Drawing.Size(120, 20);
            this.txtNumeroSerieSat.TabIndex = 4;
            // 
            // txtCnpjResponsavel
            // 
            this.txtCnpjResponsavel.EnterMoveNextControl = true;
            this.txtCnpjResponsavel.Location = new System.Drawing.Point(124, 35);
            this.txtCnpjResponsavel.Name = "txtCnpjResponsavel";
            this.txtCnpjResponsavel.Properties.ValidateOnEnterKey = true;
            this.txtCnpjResponsavel.Size = new System.Drawing.Size(120, 20);
            this.txtCnpjResponsavel.TabIndex = 1;
            // 
            // txtCodigoAtivacao
            // 
            this.txtCodigoAtivacao.EnterMoveNextControl = true;
            this.txtCodigoAtivacao.Location = new System.Drawing.Point(124, 9);
            this.txtCodigoAtivacao.Name = "txtCodigoAtivacao";
            this.txtCodigoAtivacao.Properties.ValidateOnEnterKey = true;
            this.txtCodigoAtivacao.Size = new System.Drawing.Size(120, 20);
            this.txtCodigoAtivacao.TabIndex = 0;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(327, 220);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(47, 13);
            this.labelControl20.TabIndex = 5;
            this.labelControl20.Text = "Municipal:";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(200, 220);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(45, 13);
            this.labelControl15.TabIndex = 5;
            this.labelControl15.Text = "Estadual:";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(22, 220);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(96, 13);
            this.labelControl11.TabIndex = 5;
            this.labelControl11.Text = "% Tributos Federal:";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(17, 324);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(101, 13);
            this.labelControl24.TabIndex = 5;
            this.labelControl24.Text = "Senha Certificado A1";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(10, 298);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(108, 13);
            this.labelControl23.TabIndex = 5;
            this.labelControl23.Text = "Arquivo Certificado A1";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(85, 169);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(33, 13);
            this.labelControl16.TabIndex = 5;
            this.labelControl16.Text = "Marca:";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(45, 272);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(73, 13);
            this.labelControl22.TabIndex = 5;
            this.labelControl22.Text = "CSC Token / ID";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(40, 245);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(78, 13);
            this.labelControl21.TabIndex = 5;
            this.labelControl21.Text = "Tipo Tributação:";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(50, 194);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(68, 13);
            this.labelControl17.TabIndex = 5;
            this.labelControl17.Text = "Numero Serie:";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(25, 37);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(93, 13);
            this.labelControl19.TabIndex = 5;
            this.labelControl19.Text = "CNPJ Responsavel:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(9, 63);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(109, 13);
            this.labelControl12.TabIndex = 5;
            this.labelControl12.Text = "Certificado Vinculação:";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(36, 11);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(82, 13);
            this.labelControl10.TabIndex = 5;
            this.labelControl10.Text = "Codigo Ativação:";
            // 
            // cmbTipoEquipamentoSat
            // 
            this.cmbTipoEquipamentoSat.Location = new System.Drawing.Point(124, 167);
            this.cmbTipoEquipamentoSat.Name = "cmbTipoEquipamentoSat";
            this.cmbTipoEquipamentoSat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoEquipamentoSat.Properties.ValidateOnEnterKey = true;
            this.cmbTipoEquipamentoSat.Size = new System.Drawing.Size(216, 20);
            this.cmbTipoEquipamentoSat.TabIndex = 3;
            // 
            // txtCertificadoSat
            // 
            this.txtCertificadoSat.Location = new System.Drawing.Point(124, 61);
            this.txtCertificadoSat.Name = "txtCertificadoSat";
            this.txtCertificadoSat.Size = new System.Drawing.Size(374, 100);
            this.txtCertificadoSat.TabIndex = 2;
            // 
            // cmbTipoTributacao
            // 
            this.cmbTipoTributacao.Location = new System.Drawing.Point(124, 243);
            this.cmbTipoTributacao.Name = "cmbTipoTributacao";
            this.cmbTipoTributacao.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoTributacao.Properties.ValidateOnEnterKey = true;
            this.cmbTipoTributacao.Size = new System.Drawing.Size(216, 20);
            this.cmbTipoTributacao.TabIndex = 8;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.associarAssinaturaSATToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(200, 26);
            // 
            // associarAssinaturaSATToolStripMenuItem
            // 
            this.associarAssinaturaSATToolStripMenuItem.Name = "associarAssinaturaSATToolStripMenuItem";
            this.associarAssinaturaSATToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.associarAssinaturaSATToolStripMenuItem.Text = "Associar Assinatura SAT";
            this.associarAssinaturaSATToolStripMenuItem.Click += new System.EventHandler(this.associarAssinaturaSATToolStripMenuItem_Click);
            // 
            // frmEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 424);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.grpToolbar);
            this.LookAndFeel.SkinName = "DevExpress Style";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmEmpresa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Empresa";
            this.Load += new System.EventHandler(this.frmEmpresa_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCidade.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBairro.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComplemento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndereco.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoIbge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApelido.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).EndInit();
            this.grpToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsEstadual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogotipo.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTributosMunicipal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTributosEstadual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTributosFederal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenhaCertificado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCscTokenId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCscToken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroSerieSat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpjResponsavel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoAtivacao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoEquipamentoSat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificadoSat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoTributacao.Properties)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
