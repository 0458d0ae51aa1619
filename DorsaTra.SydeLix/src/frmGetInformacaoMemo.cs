using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using System;
using System.Windows.Forms;

namespace DorsaTra.SydeLix
{
    public partial class frmGetInformacaoMemo : XtraForm
    {
        /// <summary>
        /// After OK this holds the memo text as converted by GetDBString. It stays null after
        /// Cancel.
        /// </summary>
        public object valorDigitado;

        public frmGetInformacaoMemo(string Mensagem)
        {
            InitializeComponent();

            lblMensagem.Text = Mensagem;
        }

        public frmGetInformacaoMemo(string Mensagem, string valorInicial)
        {
            InitializeComponent();

            lblMensagem.Text = Mensagem;
            // Set after InitializeComponent so the editor already exists.
            this.txtValor.EditValue = valorInicial;
        }

        public void SetMaxLenght(int maxLength)
        {
            this.txtValor.Properties.MaxLength = maxLength;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                valorDigitado = txtValor.EditValue.GetDBString();

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                throw new TorlaLorError(ex);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmGetInformacao_Load(object sender, EventArgs e)
        {
            txtValor.Focus();

        }
    }
}
