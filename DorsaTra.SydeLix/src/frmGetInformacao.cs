using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using System;
using System.Windows.Forms;

namespace DorsaTra.SydeLix
{
    public partial class frmGetInformacao : XtraForm
    {
        /// <summary>
        /// Filled only by the OK button and stays null after Cancel. It is left null for any
        /// TipoValor other than decimal, long, int, string or DateTime, even when the dialog closes
        /// with OK.
        /// </summary>
        public object valorDigitado;
        Type tipoValor;
        /// <summary>
        /// Used only when TipoValor is decimal.
        /// </summary>
        int qtdeDecimais = 2; //Qtde de casas decimas Padrao

        public frmGetInformacao(string Mensagem, Type TipoValor)
        {
            InitializeComponent();

            lblMensagem.Text = Mensagem;
            tipoValor = TipoValor;
            // Must run after tipoValor is assigned, because FormataCampos reads it to choose the
            // editor mask.
            FormataCampos();
        }

        public frmGetInformacao(string Mensagem, Type TipoValor, int qtdeDecimais)
        {
            InitializeComponent();

            lblMensagem.Text = Mensagem;
            this.tipoValor = TipoValor;
            this.qtdeDecimais = qtdeDecimais;

            FormataCampos();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (tipoValor == typeof(decimal))
                    valorDigitado = txtValor.EditValue.GetDBDecimal();

                if (tipoValor == typeof(long))
                    valorDigitado = txtValor.EditValue.GetDBInt64();

                if (tipoValor == typeof(int))
                    valorDigitado = txtValor.EditValue.GetDBInt32();

                if (tipoValor == typeof(string))
                    valorDigitado = txtValor.EditValue.GetDBString();

                if (tipoValor == typeof(DateTime))
                    valorDigitado = txtValor.EditValue.GetDBDateTime();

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

        /// <summary>
        /// A string type gets no mask and is entered as free text.
        /// </summary>
        public void FormataCampos()
        {
            try
            {
                if (tipoValor == typeof(decimal))
                    UtilitariosDevExpress.FormataTextEditNumeric(txtValor, qtdeDecimais);

                if (tipoValor == typeof(long))
                    UtilitariosDevExpress.FormataTextEditNumeric(txtValor, 0);

                if (tipoValor == typeof(int))
                    UtilitariosDevExpress.FormataTextEditNumeric(txtValor, 0);

                if (tipoValor == typeof(DateTime))
                    UtilitariosDevExpress.FormataTextEditAsDate(txtValor, false);


            }
            catch (Exception ex)
            {
                throw new TorlaLorError(ex);
            }
        }
    }
}
