/*
 * Lets the user view and edit the print settings of the current terminal. On load it looks up the
 * record by the terminal name and fills the editors. On save it fetches that record again, copies
 * the editor values into it, saves it and replaces Ambiente.configuracaoEstacao. The printer
 * field's button opens a print dialog to pick a printer. Errors during load or save go to
 * TorlaLorError.Show instead of propagating.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin;
using DorsaTra.ZenreLin;
using DorsaTra.WeldeVan.Forms.Properties;
using DorsaTra.WeldeVan.Model;
using static DorsaTra.WeldeVan.Model.Ambiente;
using DorsaTra.WeldeVan.Services;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmConfiguracaoEstacao : frmBase
    {
        public frmConfiguracaoEstacao()
        {
            InitializeComponent();
            FormataForm();
        }

        private void FormataForm()
        {
            // The enum items are added in the constructor, before Load runs, so the load handler
            // can select an entry by casting the stored int to TipoImpressao.
            cmbTipoImpressao.Properties.Items.AddEnum(typeof(TipoImpressao));
        }

        private void frmEmpresa_Load(object sender, EventArgs e)
        {
            try
            {
                var vEstacao = UtilitariosSistema.GetTerminalName();
                var oCon = new ConfiguracaoEstacao().ConsultaPorEstacao(vEstacao);

                txtImpressoraCaixa.EditValue = oCon.ImpressoraCaixa;
                txtLinhasQuebraPagina.EditValue = oCon.LinhasQuebraPagina;
                cmbFonteCaixa.EditValue = oCon.TipoFonteCaixa;
                chkImprimirPedidoCaixa.Checked = oCon.ImprimirPedidoCaixa;
                // The record holds an int, so it is cast to TipoImpressao to match the enum items
                // in the combo.
                cmbTipoImpressao.EditValue = (TipoImpressao)oCon.TipoImpressao;
                chkImpressoraGrafica.Checked = oCon.ImpressoraGrafica;    
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                var vEstacao = UtilitariosSistema.GetTerminalName();
                var oCon = new ConfiguracaoEstacao().ConsultaPorEstacao(vEstacao);

                // Estacao is set explicitly on the fetched record, so the saved record always
                // carries the current terminal name.
                oCon.Estacao = vEstacao;
                oCon.ImpressoraCaixa = txtImpressoraCaixa.EditValue.GetDBString();
                oCon.LinhasQuebraPagina = txtLinhasQuebraPagina.EditValue.GetDBInt32();
                // The font items carry the values 8, 7 and 6, so choosing "Fonte 7" stores 7.
                oCon.TipoFonteCaixa = cmbFonteCaixa.EditValue.GetDBInt32();
                oCon.ImprimirPedidoCaixa = chkImprimirPedidoCaixa.Checked;
                oCon.TipoImpressao = cmbTipoImpressao.EditValue.GetDBInt32();
                oCon.ImpressoraGrafica = chkImpressoraGrafica.Checked;
                oCon.Gravar();
                // The settings in use by this terminal change at once, not only at the next start.
                Ambiente.configuracaoEstacao = oCon;

                // A caller using ShowDialog gets OK only after a successful save; the Sair button
                // returns Cancel.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void txtImpressoraCaixa_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var dlg = new PrintDialog();
            var resultado = dlg.ShowDialog();

            // Cancelling the dialog leaves the printer field unchanged.
            if (resultado != DialogResult.OK)
                return;

            if (sender as Control == txtImpressoraCaixa)
                txtImpressoraCaixa.EditValue = dlg.PrinterSettings.PrinterName;
        }
    }
}
