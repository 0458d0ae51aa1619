using System;
using System.Data;
using DorsaTra.SydeLix;
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Base of the three summaries of the Resumos menu (frmResumoTurno, frmResumoVendaItens, frmResumoRecebimentos):
    /// the figures of one shift (the current one, Turno.ConsultaUltimoTurno, when the form opens; 0 for every shift)
    /// in a grid, and Imprimir prints them on the station's cashier printer (Impressao, as Conta prints the bill).
    /// </summary>
    public partial class frmResumo : frmBase
    {
        public frmResumo()
        {
            InitializeComponent();
        }

        protected virtual DataTable Consultar(long idTurno)
        {
            return new DataTable();
        }

        protected virtual void Imprimir(Impressao impressao, DataTable dados, int idTurno)
        {
        }

        /// <summary>
        /// Shows one more field of the summary in the grid.
        /// </summary>
        protected void AdicionarColuna(string campo, string titulo)
        {
            var coluna = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = campo, Caption = titulo, Name = "col" + campo };
            gridView1.Columns.Add(coluna);
            coluna.VisibleIndex = gridView1.Columns.Count - 1;
        }

        private void frmResumo_Load(object sender, EventArgs e)
        {
            try
            {
                txtIdTurno.EditValue = new Model.Turno().ConsultaUltimoTurno().Id;
                gridControl1.DataSource = Consultar(txtIdTurno.EditValue.GetDBInt64());
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            try
            {
                gridControl1.DataSource = Consultar(txtIdTurno.EditValue.GetDBInt64());
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                long idTurno = txtIdTurno.EditValue.GetDBInt64();
                DataTable dados = Consultar(idTurno);
                gridControl1.DataSource = dados;

                Model.Ambiente.TipoImpressao impressaoSaida = (Model.Ambiente.TipoImpressao)Model.Ambiente.configuracaoEstacao.TipoImpressao;
                Imprimir(new Impressao(impressaoSaida, Model.Ambiente.configuracaoEstacao.ImpressoraCaixa), dados, (int)idTurno);
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
