using System;
using System.Windows.Forms;
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Lists the items of one payment method (FormaPagamentoItem.ConsultaPorFormaPagamento, e.g. the card brands); the
    /// chosen row returns OK with its Id in idFormaPagamentoItem.
    /// </summary>
    public partial class frmSelecionaFormaPagamento : frmBase
    {
        public long idFormaPagamentoItem;
        private readonly long idFormaPagamento;

        public frmSelecionaFormaPagamento(long _IdFormaPagamento)
        {
            InitializeComponent();
            idFormaPagamento = _IdFormaPagamento;
        }

        private void frmSelecionaFormaPagamento_Load(object sender, EventArgs e)
        {
            try
            {
                gridControl1.DataSource = new FormaPagamentoItem().ConsultaPorFormaPagamento(idFormaPagamento);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void Selecionar()
        {
            idFormaPagamentoItem = gridView1.GetFocusedRowCellValue("Id").GetDBInt64();
            if (idFormaPagamentoItem == 0)
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSelecionar_Click(object sender, EventArgs e)
        {
            Selecionar();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            Selecionar();
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Selecionar();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
