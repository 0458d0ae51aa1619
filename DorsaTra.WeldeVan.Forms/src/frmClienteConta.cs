/*
 * Edits one customer record found by a typed code. The constructor with a code and the code
 * field's validation both run Pesquisa, which clears the data group, looks the code up through
 * Cliente.ConsultaPorCodigo and copies the result into the editors. Saving repeats the lookup on
 * the same trimmed code, so it updates the found record or starts a new one. It copies every
 * editor back, reduces the phone and document to digits, calls Gravar, then reloads objCliente and
 * closes with OK. Errors in loading or saving go to TorlaLorError.Show and are not rethrown.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.EditForm.Helpers;
using DorsaTra.ZenreLin;
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Dialog that loads, edits and saves one customer by code; after an OK result, objCliente
    /// holds the saved record.
    /// </summary>
    public class frmClienteConta : frmBase
    {
        /// <summary>
        /// Set by every lookup and after each save; may be null or have Id 0 when the code has no
        /// record.
        /// </summary>
        public Cliente objCliente;
        #region Componentes
        /// <summary>
        /// Parent of every editor that Pesquisa clears. The code field is added to the form, not to
        /// this group, so clearing never erases the code being looked up.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl grpDados;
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
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.MemoEdit txtPontoReferencia;
        /// <summary>
        /// The GRAVAR button; InitializeComponent wires it to btnGravar_Click, so the handler name
        /// does not match the control name.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        /// <summary>
        /// The CANCELAR button, wired to simpleButton2_Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        /// <summary>
        /// Key field: its Validated event triggers the reload, and both loading and saving remove
        /// its spaces before querying.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtCodigo;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtDocumento;
        /// <summary>
        /// Its items carry the values "F" and "J", which are stored in TipoDocumento and compared
        /// when saving.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoDocumento;
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the check in Dispose skips
        /// it.
        /// </summary>
        private IContainer components = null;

        #region Construtor
        /// <summary>
        /// Opens with every field empty and objCliente null until the code field validates.
        /// </summary>
        public frmClienteConta()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs the lookup right after the controls are built, so the dialog can open already
        /// filled for a known code.
        /// </summary>
        public frmClienteConta(string _Codigo)
        {
            InitializeComponent();

            // An empty code skips the lookup, so the dialog opens with blank fields.
            if (!string.IsNullOrEmpty(_Codigo))
            {
                // Set before Pesquisa because the lookup reads the code from this editor, not from
                // the parameter.
                txtCodigo.EditValue = _Codigo;
                this.Pesquisa();
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Stores the lookup result in objCliente even when nothing is found, so callers see null
        /// or Id 0 for an unknown code.
        /// </summary>
        private void Pesquisa()
        {
            try
            {
                // Cleared before the lookup so that a code with no record never shows the previous
                // customer's values.
                UtilitariosDevExpress.LimpaControles(grpDados);

                // Saving uses the same space removal, so loading and saving query the same record
                // for a given entry.
                string codigo = ConversaoObjetos.RemoveEspacos(ConversaoObjetos.GetDBString(txtCodigo.EditValue));

                objCliente = new Cliente().ConsultaPorCodigo(codigo);

                // Null or Id 0 means not found; the cleared fields stay empty so a new customer
                // can be typed in.
                if (objCliente == null || objCliente.Id == 0)
                    return;

                //Preenche os Campos
                txtTelefone.EditValue = objCliente.Telefone;
                txtNome.EditValue = objCliente.Nome;
                txtEndereco.EditValue = objCliente.Endereco;
                txtNumero.EditValue = objCliente.Numero;
                txtComplemento.EditValue = objCliente.Complemento;
                txtBairro.EditValue = objCliente.Bairro;
                txtCidade.EditValue = objCliente.Cidade;
                txtUf.EditValue = objCliente.Uf;
                txtCep.EditValue = objCliente.Cep;
                txtPontoReferencia.EditValue = objCliente.PontoReferencia;
                // Takes the stored "F" or "J" value, which the combo matches to its CPF or CNPJ
                // item.
                cmbTipoDocumento.EditValue = objCliente.TipoDocumento;
                // Shown formatted here; saving strips it back to digits.
                txtDocumento.EditValue = Formatacoes.FormatarDocumento(objCliente.Documento);
            }
            catch (Exception ex)
            {

                // If the lookup throws, objCliente keeps its value from before the call while the
                // fields may already be cleared.
                TorlaLorError.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// Looks the code up again instead of reusing objCliente, so a code changed after the last
        /// lookup saves to the record matching the code now typed.
        /// </summary>
        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                var codigo = ConversaoObjetos.RemoveEspacos(ConversaoObjetos.GetDBString(txtCodigo.EditValue));

                var cliente = new Cliente().ConsultaPorCodigo(codigo);

                // No record for this code, so saving creates a new customer under it.
                if (cliente == null || cliente.Id == 0)
                    cliente = new Cliente();

                // Set on both paths so that a new record gets the typed code.
                cliente.Codigo = codigo;
                // The phone is stored as digits only.
                cliente.Telefone = ConversaoObjetos.GetSomenteNumero(ConversaoObjetos.GetDBString(txtTelefone.EditValue));
                cliente.Nome = ConversaoObjetos.GetDBString(txtNome.EditValue);
                cliente.Endereco = ConversaoObjetos.GetDBString(txtEndereco.EditValue);
                cliente.Numero = ConversaoObjetos.GetDBString(txtNumero.EditValue);
                cliente.Complemento = ConversaoObjetos.GetDBString(txtComplemento.EditValue);
                cliente.Bairro = ConversaoObjetos.GetDBString(txtBairro.EditValue);
                cliente.Cidade = ConversaoObjetos.GetDBString(txtCidade.EditValue);
                cliente.Uf = ConversaoObjetos.GetDBString(txtUf.EditValue);
                cliente.Cep = ConversaoObjetos.GetDBString(txtCep.EditValue);
                cliente.PontoReferencia = ConversaoObjetos.GetDBString(txtPontoReferencia.EditValue);
                cliente.TipoDocumento = ConversaoObjetos.GetDBString(cmbTipoDocumento.EditValue);

                // "F" is the CPF item in the combo and gets 11; "J" and an empty selection both
                // take the 14 branch.
                if (cliente.TipoDocumento == "F")
                    cliente.Documento = ConversaoObjetos.GetSomenteNumero(txtDocumento.EditValue, 11);
                else
                    cliente.Documento = ConversaoObjetos.GetSomenteNumero(txtDocumento.EditValue, 14);

                // If Gravar throws, control jumps to the catch, skipping the reload and the OK
                // result below.
                cliente.Gravar();

                // Reloaded after saving so the caller reads the stored record instead of the
                // edited copy.
                this.objCliente = new Cliente().ConsultaPorCodigo(codigo);

                // Only reached when Gravar succeeds; on failure the error is shown and the dialog
                // is not closed here.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open with the user's edits, so the save can be tried again.
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Cancel leaves objCliente as the last lookup set it, so it may still hold a found record
        /// after the dialog is cancelled.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs each time the code field validates and reloads the record, discarding unsaved edits
        /// in the group.
        /// </summary>
        private void textEdit1_Validated(object sender, EventArgs e)
        {
            this.Pesquisa();
        }

        private void frmClienteConta_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape behaves the same as the cancel button.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Disposes the container when it exists, then lets the base class release the form and its
        /// controls.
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
        /// Builds the layout and wires the two handlers that drive loading and saving:
        /// txtCodigo.Validated and the GRAVAR button's Click. Inside the group, the tab order runs
        /// from the phone at 0 to the document at 11.
        /// </summary>
        private void InitializeComponent()
        {
            grpDados = new DevExpress.XtraEditors.GroupControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            txtNumero = new DevExpress.XtraEditors.TextEdit();
            txtUf = new DevExpress.XtraEditors.TextEdit();
            txtDocumento = new DevExpress.XtraEditors.TextEdit();
            txtCidade = new DevExpress.XtraEditors.TextEdit();
            txtCep = new DevExpress.XtraEditors.TextEdit();
            txtBairro = new DevExpress.XtraEditors.TextEdit();
            txtComplemento = new DevExpress.XtraEditors.TextEdit();
            txtEndereco = new DevExpress.XtraEditors.TextEdit();
            txtNome = new DevExpress.XtraEditors.TextEdit();
            txtTelefone = new DevExpress.XtraEditors.TextEdit();
            txtPontoReferencia = new DevExpress.XtraEditors.MemoEdit();
            cmbTipoDocumento = new DevExpress.XtraEditors.ImageComboBoxEdit();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            txtCodigo = new DevExpress.XtraEditors.TextEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)grpDados).BeginInit();
            grpDados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtNumero.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUf.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDocumento.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCidade.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCep.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBairro.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtComplemento.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndereco.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtNome.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTelefone.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPontoReferencia.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbTipoDocumento.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCodigo.Properties).BeginInit();
            SuspendLayout();
            // 
            // grpDados
            // 
            grpDados.AppearanceCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            grpDados.AppearanceCaption.Options.UseFont = true;
            grpDados.Controls.Add(labelControl5);
            grpDados.Controls.Add(labelControl9);
            grpDados.Controls.Add(labelControl6);
            grpDados.Controls.Add(labelControl4);
            grpDados.Controls.Add(labelControl8);
            grpDados.Controls.Add(labelControl3);
            grpDados.Controls.Add(labelControl2);
            grpDados.Controls.Add(labelControl1);
            grpDados.Controls.Add(txtNumero);
            grpDados.Controls.Add(txtUf);
            grpDados.Controls.Add(txtDocumento);
            grpDados.Controls.Add(txtCidade);
            grpDados.Controls.Add(txtCep);
            grpDados.Controls.Add(txtBairro);
            grpDados.Controls.Add(txtComplemento);
            grpDados.Controls.Add(txtEndereco);
            grpDados.Controls.Add(txtNome);
            grpDados.Controls.Add(txtTelefone);
            grpDados.Controls.Add(txtPontoReferencia);
            grpDados.Controls.Add(cmbTipoDocumento);
            grpDados.Location = new Point(9, 48);
            grpDados.Name = "grpDados";
            grpDados.Size = new Size(696, 397);
            grpDados.TabIndex = 1;
            grpDados.Text = "DADOS DO CLIENTE";
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl5.Appearance.Options.UseFont = true;
            labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl5.Location = new Point(9, 249);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(135, 46);
            labelControl5.TabIndex = 3;
            labelControl5.Text = "Ponto de Referencia";
            // 
            // labelControl9
            // 
            labelControl9.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl9.Appearance.Options.UseFont = true;
            labelControl9.Location = new Point(9, 365);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(97, 23);
            labelControl9.TabIndex = 3;
            labelControl9.Text = "CPF/CNPJ";
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl6.Appearance.Options.UseFont = true;
            labelControl6.Location = new Point(9, 212);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(101, 23);
            labelControl6.TabIndex = 3;
            labelControl6.Text = "Cidade/UF";
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl4.Appearance.Options.UseFont = true;
            labelControl4.Location = new Point(9, 176);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(106, 23);
            labelControl4.TabIndex = 3;
            labelControl4.Text = "Bairro/CEP";
            // 
            // labelControl8
            // 
            labelControl8.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl8.Appearance.Options.UseFont = true;
            labelControl8.Location = new Point(9, 140);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(133, 23);
            labelControl8.TabIndex = 3;
            labelControl8.Text = "Complemento";
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new Point(9, 104);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(124, 23);
            labelControl3.TabIndex = 3;
            labelControl3.Text = "Endereço/Nº";
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Location = new Point(9, 68);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(56, 23);
            labelControl2.TabIndex = 3;
            labelControl2.Text = "Nome";
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(9, 32);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(82, 23);
            labelControl1.TabIndex = 3;
            labelControl1.Text = "Telefone";
            // 
            // txtNumero
            // 
            txtNumero.EnterMoveNextControl = true;
            txtNumero.Location = new Point(594, 99);
            txtNumero.Name = "txtNumero";
            txtNumero.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtNumero.Properties.Appearance.Options.UseFont = true;
            txtNumero.Properties.ValidateOnEnterKey = true;
            txtNumero.Size = new Size(96, 32);
            txtNumero.TabIndex = 3;
            // 
            // txtUf
            // 
            txtUf.EnterMoveNextControl = true;
            txtUf.Location = new Point(606, 207);
            txtUf.Name = "txtUf";
            txtUf.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtUf.Properties.Appearance.Options.UseFont = true;
            txtUf.Properties.ValidateOnEnterKey = true;
            txtUf.Size = new Size(84, 32);
            txtUf.TabIndex = 8;
            // 
            // txtDocumento
            // 
            txtDocumento.EnterMoveNextControl = true;
            txtDocumento.Location = new Point(390, 356);
            txtDocumento.Name = "txtDocumento";
            txtDocumento.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtDocumento.Properties.Appearance.Options.UseFont = true;
            txtDocumento.Properties.ValidateOnEnterKey = true;
            txtDocumento.Size = new Size(297, 32);
            txtDocumento.TabIndex = 11;
            // 
            // txtCidade
            // 
            txtCidade.EnterMoveNextControl = true;
            txtCidade.Location = new Point(150, 207);
            txtCidade.Name = "txtCidade";
            txtCidade.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtCidade.Properties.Appearance.Options.UseFont = true;
            txtCidade.Properties.ValidateOnEnterKey = true;
            txtCidade.Size = new Size(453, 32);
            txtCidade.TabIndex = 7;
            // 
            // txtCep
            // 
            txtCep.EnterMoveNextControl = true;
            txtCep.Location = new Point(537, 171);
            txtCep.Name = "txtCep";
            txtCep.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtCep.Properties.Appearance.Options.UseFont = true;
            txtCep.Properties.ValidateOnEnterKey = true;
            txtCep.Size = new Size(153, 32);
            txtCep.TabIndex = 6;
            // 
            // txtBairro
            // 
            txtBairro.EnterMoveNextControl = true;
            txtBairro.Location = new Point(150, 171);
            txtBairro.Name = "txtBairro";
            txtBairro.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtBairro.Properties.Appearance.Options.UseFont = true;
            txtBairro.Properties.ValidateOnEnterKey = true;
            txtBairro.Size = new Size(384, 32);
            txtBairro.TabIndex = 5;
            // 
            // txtComplemento
            // 
            txtComplemento.EnterMoveNextControl = true;
            txtComplemento.Location = new Point(150, 135);
            txtComplemento.Name = "txtComplemento";
            txtComplemento.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtComplemento.Properties.Appearance.Options.UseFont = true;
            txtComplemento.Properties.ValidateOnEnterKey = true;
            txtComplemento.Size = new Size(540, 32);
            txtComplemento.TabIndex = 4;
            // 
            // txtEndereco
            // 
            txtEndereco.EnterMoveNextControl = true;
            txtEndereco.Location = new Point(150, 99);
            txtEndereco.Name = "txtEndereco";
            txtEndereco.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtEndereco.Properties.Appearance.Options.UseFont = true;
            txtEndereco.Properties.ValidateOnEnterKey = true;
            txtEndereco.Size = new Size(441, 32);
            txtEndereco.TabIndex = 2;
            // 
            // txtNome
            // 
            txtNome.EnterMoveNextControl = true;
            txtNome.Location = new Point(150, 63);
            txtNome.Name = "txtNome";
            txtNome.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtNome.Properties.Appearance.Options.UseFont = true;
            txtNome.Properties.ValidateOnEnterKey = true;
            txtNome.Size = new Size(540, 32);
            txtNome.TabIndex = 1;
            // 
            // txtTelefone
            // 
            txtTelefone.EnterMoveNextControl = true;
            txtTelefone.Location = new Point(150, 27);
            txtTelefone.Name = "txtTelefone";
            txtTelefone.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtTelefone.Properties.Appearance.Options.UseFont = true;
            txtTelefone.Properties.ValidateOnEnterKey = true;
            txtTelefone.Size = new Size(204, 32);
            txtTelefone.TabIndex = 0;
            // 
            // txtPontoReferencia
            // 
            txtPontoReferencia.EnterMoveNextControl = true;
            txtPontoReferencia.Location = new Point(150, 243);
            txtPontoReferencia.Name = "txtPontoReferencia";
            txtPontoReferencia.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtPontoReferencia.Properties.Appearance.Options.UseFont = true;
            txtPontoReferencia.Properties.ValidateOnEnterKey = true;
            txtPontoReferencia.Size = new Size(540, 111);
            txtPontoReferencia.TabIndex = 9;
            // 
            // cmbTipoDocumento
            // 
            cmbTipoDocumento.EnterMoveNextControl = true;
            cmbTipoDocumento.Location = new Point(150, 356);
            cmbTipoDocumento.Name = "cmbTipoDocumento";
            cmbTipoDocumento.Properties.Appearance.Font = new Font("Tahoma", 16F);
            cmbTipoDocumento.Properties.Appearance.Options.UseFont = true;
            cmbTipoDocumento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbTipoDocumento.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CPF", "F", -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CNPJ", "J", -1) });
            cmbTipoDocumento.Properties.ValidateOnEnterKey = true;
            cmbTipoDocumento.Size = new Size(234, 32);
            cmbTipoDocumento.TabIndex = 10;
            // 
            // simpleButton1
            // 
            simpleButton1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            simpleButton1.Appearance.Options.UseFont = true;
            simpleButton1.Location = new Point(543, 451);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(75, 23);
            simpleButton1.TabIndex = 2;
            simpleButton1.Text = "GRAVAR";
            simpleButton1.Click += btnGravar_Click;
            // 
            // simpleButton2
            // 
            simpleButton2.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            simpleButton2.Appearance.Options.UseFont = true;
            simpleButton2.Location = new Point(621, 451);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new Size(75, 23);
            simpleButton2.TabIndex = 3;
            simpleButton2.Text = "CANCELAR";
            simpleButton2.Click += simpleButton2_Click;
            // 
            // txtCodigo
            // 
            txtCodigo.EnterMoveNextControl = true;
            txtCodigo.Location = new Point(156, 9);
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Properties.Appearance.BackColor = Color.FromArgb(192, 192, 255);
            txtCodigo.Properties.Appearance.Font = new Font("Tahoma", 16F);
            txtCodigo.Properties.Appearance.Options.UseBackColor = true;
            txtCodigo.Properties.Appearance.Options.UseFont = true;
            txtCodigo.Properties.ValidateOnEnterKey = true;
            txtCodigo.Size = new Size(204, 32);
            txtCodigo.TabIndex = 0;
            txtCodigo.Validated += textEdit1_Validated;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControl7.Appearance.Options.UseFont = true;
            labelControl7.Location = new Point(15, 14);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new Size(67, 23);
            labelControl7.TabIndex = 3;
            labelControl7.Text = "Codigo";
            // 
            // frmClienteConta
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(718, 486);
            Controls.Add(simpleButton2);
            Controls.Add(simpleButton1);
            Controls.Add(grpDados);
            Controls.Add(txtCodigo);
            Controls.Add(labelControl7);
            Name = "frmClienteConta";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Cliente";
            KeyDown += frmClienteConta_KeyDown;
            ((System.ComponentModel.ISupportInitialize)grpDados).EndInit();
            grpDados.ResumeLayout(false);
            grpDados.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtNumero.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUf.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDocumento.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCidade.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCep.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBairro.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtComplemento.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndereco.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtNome.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTelefone.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPontoReferencia.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbTipoDocumento.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCodigo.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
