/*
 * Base form for record-maintenance screens, driven by the status held in varStatusCadastro
 * (Navegacao, Pesquisa, Inclusao or Alteracao). Each toolbar handler calls a virtual hook (Novo,
 * Gravar, Excluir, Cancelar, Alterar, Navegacao), and only when the hook returns true does it move
 * to the next status and call HabilitaComponentes. HabilitaComponentes turns that status into
 * enabled buttons and read-only fields. The current record's key lives in txtId, which Navegacao
 * and Alterar both read and Pesquisa is expected to load from. Derived forms override the hooks,
 * and most base versions just return true.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using DorsaTra.ObdaLin;
using DorsaTra.WeldeVan.Services;

namespace DorsaTra.WeldeVan.Forms {
    public partial class frmCadastro : frmBase {
        /// <summary>
        /// Table name handed to DbHelper.Navegar and to Localizar; only the second constructor sets
        /// it, so the parameterless one leaves it null.
        /// </summary>
        public string varTabelaNome;
        public AmbienteHelper.StatusCadastro varStatusCadastro = AmbienteHelper.StatusCadastro.Navegacao;
        /// <summary>
        /// Caption captured at load so AtualizaCaptionForm can append the record to it and later
        /// restore it.
        /// </summary>
        private string varCaptionForm = "";

        public frmCadastro() {
            InitializeComponent();
        }
        public frmCadastro( string _TabelaNome ) {
            InitializeComponent();
            varTabelaNome = _TabelaNome;
        }
        /// <summary>
        /// Because ValidateOnEnterKey is on, pressing Enter in txtId also lands here; a failed
        /// Pesquisa leaves the status and button states untouched.
        /// </summary>
        public void txtId_Validated( object sender, EventArgs e ) {
            if ( Pesquisa() ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Pesquisa;
                HabilitaComponentes( this );
            }
        }
        private void frmCadastro_Load( object sender, EventArgs e ) {
            FormataForm();
        }
        /// <summary>
        /// Runs from Load. The caption is stored before anything changes Text, and the status is
        /// reset before HabilitaComponentes so the buttons match Navegacao.
        /// </summary>
        public virtual void FormataForm() {
            varCaptionForm = Text;
            varStatusCadastro = AmbienteHelper.StatusCadastro.Navegacao;
            HabilitaComponentes( this );
            UtilitariosDevExpress.LimpaControles( this );
            UtilitariosDevExpress.FormataTextEditNumeric( txtId, 0 );
        }

        /// <summary>
        /// Clearing the key means a following Gravar sees no existing id; btnNovo_Click then clears
        /// the remaining controls.
        /// </summary>
        public virtual bool Novo() {
            txtId.EditValue = null;
            return true;
        }
        public virtual bool Gravar() {
            return true;
        }
        public virtual bool Excluir() {
            return true;
        }
        public virtual bool Cancelar() {
            return true;
        }
        public virtual bool Alterar() {
            // An id that converts to 0 enters edit mode without a lookup; otherwise the record is
            // reloaded through Pesquisa so editing starts from stored values, and a false result
            // keeps the form out of Alteracao.
            if ( ConversaoObjetos.GetDBInt64( txtId.EditValue ) == 0 ) return true;
            return Pesquisa();
        }
        /// <summary>
        /// Joins a transaction the caller already opened, and only starts one when none is active.
        /// Only the call that started it commits, rolls back or disposes the helper.
        /// </summary>
        public virtual bool Navegacao( AmbienteHelper.TipoNavegacao _TipoNavegacao ) {
            bool _Sucesso = false;
            DbHelper _DbHelper = new DbHelper();
            bool _IniciarTransacao = false;

            try {
                if ( !_DbHelper.ExisteTransacaoAtiva() ) {
                    _IniciarTransacao = true;
                    _DbHelper.IniciarTransacao();
                }

                // The current key is passed as a string together with the direction; the helper
                // returns the id of the target row.
                object _Id = _DbHelper.Navegar( varTabelaNome , "id" , ConversaoObjetos.GetDBString( txtId.EditValue ) , _TipoNavegacao );
                // Only a positive id is loaded. Otherwise _Sucesso stays false and the calling
                // button handler leaves the status as it was.
                if ( ConversaoObjetos.GetDBInt64( _Id ) > 0 ) {
                    txtId.EditValue = _Id;
                    _Sucesso = Pesquisa();
                }
                if ( _IniciarTransacao )
                    _DbHelper.FinalizarTransacao();
            }
            catch ( Exception ) {
                if ( _IniciarTransacao )
                    _DbHelper.CancelarTransacao();
                // Rethrown after rollback so the caller still sees the original exception.
                throw;
            }
            finally {
                if ( _IniciarTransacao )
                    _DbHelper.Dispose();
            }

            return _Sucesso;
        }
        public virtual void Localizar( string _Tabela , object _CampoReceptor ) {
        }
        public virtual bool Pesquisa() {
            return true;
        }
        public virtual void Funcoes() {
        }
        public virtual void Imprimir() {
        }
        /// <summary>
        /// Button rules: Navegacao enables Novo, the four navigation buttons and Localizar.
        /// Pesquisa also enables Excluir, Alterar, Funcoes and Imprimir. Inclusao and Alteracao
        /// enable only Gravar and Cancelar. The buttons are recomputed on every recursive call,
        /// with the same result each time.
        /// </summary>
        public virtual void HabilitaComponentes( Control _Control ) {
            btnNovo.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Navegacao || varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnGravar.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Inclusao || varStatusCadastro == AmbienteHelper.StatusCadastro.Alteracao );
            btnExcluir.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnCancelar.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Inclusao || varStatusCadastro == AmbienteHelper.StatusCadastro.Alteracao );
            btnAlterar.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnPrimeiro.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Navegacao || varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnAnterior.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Navegacao || varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnProximo.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Navegacao || varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnUltimo.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Navegacao || varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnLocalizar.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Navegacao || varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnFuncoes.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );
            btnImprimir.Enabled = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Pesquisa );

            bool _Editando = ( varStatusCadastro == AmbienteHelper.StatusCadastro.Inclusao || varStatusCadastro == AmbienteHelper.StatusCadastro.Alteracao );
            foreach ( Control item in _Control.Controls ) {
                // The toolbar is skipped so its buttons keep the enabled states set above instead
                // of being treated as data fields.
                if ( item is PanelControl && item.Name == "grpToolbar" ) continue;

                // The key panel is disabled while editing so the id cannot change mid-edit. It is
                // not recursed into, so txtId's ReadOnly flag is never altered here.
                if ( item is PanelControl && item.Name == "grpKey" ) {
                    item.Enabled = !_Editando;
                    continue;
                }

                if ( item is ToolStrip ) continue;

                // Containers are walked first, then the control itself is matched against each
                // editor type; all field editors become read-only outside Inclusao and Alteracao.
                if ( item.HasChildren ) HabilitaComponentes( item );
                if ( item is TextBoxMaskBox ) ( item as TextBoxMaskBox ).ReadOnly = !_Editando;
                if ( item is TextEdit ) ( item as TextEdit ).Properties.ReadOnly = !_Editando;
                if ( item is CheckEdit ) ( item as CheckEdit ).Properties.ReadOnly = !_Editando;
                if ( item is ImageComboBoxEdit ) ( item as ImageComboBoxEdit ).Properties.ReadOnly = !_Editando;
                if ( item is ButtonEdit ) ( item as ButtonEdit ).Properties.ReadOnly = !_Editando;
            }
        }
        /// <summary>
        /// Receives a row chosen in a search and writes its Id column into whichever editor type
        /// the receptor is. With a null receptor, as btnLocalizar passes, no type matches and only
        /// Pesquisa runs. A null row does nothing.
        /// </summary>
        public virtual void GetRegistroPesquisa( DataRow _DataRow , object _CampoReceptor ) {
            if ( _DataRow == null ) return;

            //Seta o id
            long _Id = ConversaoObjetos.GetDBInt64( _DataRow["Id"] );
            if ( _CampoReceptor is TextEdit ) ( _CampoReceptor as TextEdit ).EditValue = _Id;
            if ( _CampoReceptor is ButtonEdit ) ( _CampoReceptor as ButtonEdit ).EditValue = _Id;
            if ( _CampoReceptor is TextBox ) ( _CampoReceptor as TextBox ).Text = _Id.ToString();
            if ( _CampoReceptor is MaskedTextBox ) ( _CampoReceptor as MaskedTextBox ).Text = _Id.ToString();

            if ( Pesquisa() ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Pesquisa;
                HabilitaComponentes( this );
            }
        }
        /// <summary>
        /// Fills a related-record field rather than the form's own key, so it refreshes labels
        /// instead of calling Pesquisa and leaves the status unchanged.
        /// </summary>
        public virtual void GetRegistroPesquisaRelacionamento( DataRow _DataRow , object _CampoReceptor ) {
            if ( _DataRow == null ) return;
            //Seta o id
            long _Id = ConversaoObjetos.GetDBInt64( _DataRow["Id"] );
            long _Nome = ConversaoObjetos.GetDBInt64( _DataRow["Nome"] );
            if ( _CampoReceptor is TextEdit ) ( _CampoReceptor as TextEdit ).EditValue = _Id;
            if ( _CampoReceptor is ButtonEdit ) ( _CampoReceptor as ButtonEdit ).EditValue = _Id;
            if ( _CampoReceptor is TextBox ) ( _CampoReceptor as TextBox ).Text = _Id.ToString();
            if ( _CampoReceptor is MaskedTextBox ) ( _CampoReceptor as MaskedTextBox ).Text = _Id.ToString();
            AtualizaLabels();
        }

        /// <summary>
        /// Novo runs before the controls are cleared, so an override can still read the previous
        /// values.
        /// </summary>
        private void btnNovo_Click( object sender, EventArgs e ) {
            if ( Novo() ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Inclusao;
                UtilitariosDevExpress.LimpaControles( this );
                HabilitaComponentes( this );
            }
        }
        private void btnGravar_Click( object sender, EventArgs e ) {
            if ( Gravar() ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Pesquisa;
                HabilitaComponentes( this );
            }
        }
        /// <summary>
        /// The record must first reload successfully and the user must answer Yes. After a
        /// successful delete the form returns to Navegacao with empty fields.
        /// </summary>
        private void btnExcluir_Click( object sender, EventArgs e ) {
            if ( !Pesquisa() ) return;
            DialogResult _Confirmacao = XtraMessageBox.Show( "Confirma a exclusão do registro selecionado?" , "Confirme Exclusão" , MessageBoxButtons.YesNo , MessageBoxIcon.Question );
            if ( _Confirmacao == DialogResult.No ) return;

            if ( Excluir() ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Navegacao;
                UtilitariosDevExpress.LimpaControles( this );
                HabilitaComponentes( this );
            }
        }
        private void btnCancelar_Click( object sender, EventArgs e ) {
            if ( Cancelar() ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Navegacao;
                UtilitariosDevExpress.LimpaControles( this );
                HabilitaComponentes( this );
            }
        }
        /// <summary>
        /// Only reachable in Pesquisa, where btnAlterar is enabled; a false result from Alterar
        /// keeps the record read-only.
        /// </summary>
        private void btnAlterar_Click( object sender , EventArgs e ) {
            if ( Alterar() ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Alteracao;
                HabilitaComponentes( this );
            }
        }
        /// <summary>
        /// All four navigation handlers share this pattern: Pesquisa status only when a row was
        /// found and loaded.
        /// </summary>
        private void btnPrimeiro_Click( object sender, EventArgs e ) {
            if ( Navegacao( AmbienteHelper.TipoNavegacao.Primeiro ) ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Pesquisa;
                HabilitaComponentes( this );
            }
        }
        private void btnAnterior_Click( object sender, EventArgs e ) {
            if ( Navegacao( AmbienteHelper.TipoNavegacao.Anterior ) ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Pesquisa;
                HabilitaComponentes( this );
            }
        }
        private void btnProximo_Click( object sender, EventArgs e ) {
            if ( Navegacao( AmbienteHelper.TipoNavegacao.Proximo ) ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Pesquisa;
                HabilitaComponentes( this );
            }
        }
        private void btnUltimo_Click( object sender, EventArgs e ) {
            if ( Navegacao( AmbienteHelper.TipoNavegacao.Ultimo ) ) {
                varStatusCadastro = AmbienteHelper.StatusCadastro.Pesquisa;
                HabilitaComponentes( this );
            }
        }
        /// <summary>
        /// The null receptor makes GetRegistroPesquisa load the chosen row as the form's own
        /// record.
        /// </summary>
        private void btnLocalizar_Click( object sender, EventArgs e ) {
            Localizar( varTabelaNome , null );
        }
        private void btnSair_Click( object sender, EventArgs e ) {
            Close();
        }
        private void btnFuncoes_Click( object sender, EventArgs e ) {
            Funcoes();
        }
        private void btnImprimir_Click( object sender, EventArgs e ) {
            Imprimir();
        }

        public virtual void AtualizaLabels() {

        }
        /// <summary>
        /// In the base form only the editor named txtGrupoUsuarioId opens a search, on
        /// GrupoUsuarios; clicks from any other editor do nothing unless overridden.
        /// </summary>
        public virtual void PesquisaRelacionamento_ButtonClick( object sender, ButtonPressedEventArgs e ) {
            if ( ( sender as Control ).Name == "txtGrupoUsuarioId" ) Localizar( "GrupoUsuarios" , sender );
        }
        public virtual void ValidateCampos_Validated( object sender, EventArgs e ) {
            AtualizaLabels();
        }

        /// <summary>
        /// Id 0 restores the stored caption. Otherwise, for example, caption "Usuários", name
        /// "Admin" and id 12 give "Usuários - Admin (12)".
        /// </summary>
        public void AtualizaCaptionForm( long _RegistroId, string _RegistroNome ) {
            if ( _RegistroId == 0 )
                Text = varCaptionForm;
            else
                Text = varCaptionForm + " - " + _RegistroNome + " (" + _RegistroId.ToString() + ")";
        }

    }
}
