using System;
using System.Data;
using DorsaTra.TorlaLor;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Contas Abertas: the bills of Conta.ConsultaContasAbertas (open or closed for payment, any shift). The same form
    /// lists the closed and the cancelled bills of the current shift under the names frmContasEncerradas and
    /// frmContasCanceladas, which change only the query and add their own columns.
    /// </summary>
    public partial class frmContasAbertas : frmBase
    {
        public frmContasAbertas()
        {
            InitializeComponent();
        }

        protected virtual DataTable Consultar()
        {
            return new Model.Conta().ConsultaContasAbertas();
        }

        /// <summary>
        /// The current shift is the last one (Turno.ConsultaUltimoTurno), open or already closed.
        /// </summary>
        protected static long TurnoAtual()
        {
            return new Model.Turno().ConsultaUltimoTurno().Id;
        }

        /// <summary>
        /// Shows one more field after the columns of the Designer.
        /// </summary>
        protected void AdicionarColuna(string campo, string titulo)
        {
            var coluna = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = campo, Caption = titulo, Name = "col" + campo };
            gridView1.Columns.Add(coluna);
            coluna.VisibleIndex = gridView1.Columns.Count - 1;
        }

        private void frmContasAbertas_Load(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void Pesquisa()
        {
            try
            {
                gridControl1.DataSource = Consultar();
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
