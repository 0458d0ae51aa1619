using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DorsaTra.SydeLix;
using ZenlaNix.Nfe;
using static ZenlaNix.Nfe.Ambiente;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Data of a stand-alone receipt: the recipient (CPF for a person, CNPJ for a company, with its name), the one item's
    /// description and value, and the payment method. The payment offered is the FormaPagamento Id (TipoFormaPagamento),
    /// which the caller consults for the document's payment code. Emitir returns OK once description and value are
    /// filled in.
    /// </summary>
    public partial class frmCupomAvulso : frmBase
    {
        public string DescricaoItem;
        public decimal ValorTotal;
        public long IdFormaPagamento;

        public frmCupomAvulso(bool _IdentificarDestinatario)
        {
            InitializeComponent();
            grpDestinatario.Enabled = _IdentificarDestinatario;

            cmbTipoDocumento.Properties.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("CPF", TipoDocumentoEmpresaNfe.Cpf, -1),
                new ImageComboBoxItem("CNPJ", TipoDocumentoEmpresaNfe.Cnpj, -1) });
            cmbTipoDocumento.EditValue = TipoDocumentoEmpresaNfe.Cpf;
            cmbFormaPagamento.Properties.Items.AddEnum(typeof(Model.Ambiente.TipoFormaPagamento));
            cmbFormaPagamento.EditValue = Model.Ambiente.TipoFormaPagamento.Dinheiro;
            UtilitariosDevExpress.FormataTextEditNumeric(txtValorTotal, 2);
        }

        public NfeEmitente GetDestinatario()
        {
            // The document goes in Cnpj for both kinds, as the caller reads it.
            NfeEmitente destinatario = new NfeEmitente();
            destinatario.TipoDocumento = (TipoDocumentoEmpresaNfe)cmbTipoDocumento.EditValue;
            destinatario.Cnpj = txtDocumento.EditValue.GetDBString();
            destinatario.Nome = txtNome.EditValue.GetDBString();
            return destinatario;
        }

        private void btnEmitir_Click(object sender, EventArgs e)
        {
            DescricaoItem = txtDescricaoItem.EditValue.GetDBString();
            ValorTotal = txtValorTotal.EditValue.GetDBDecimal();
            IdFormaPagamento = cmbFormaPagamento.EditValue.GetDBInt64();

            if (string.IsNullOrEmpty(DescricaoItem) || ValorTotal <= 0)
            {
                XtraMessageBox.Show("INFORME A DESCRIÇÃO E O VALOR DO ITEM", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
