using System;
using System.Windows.Forms;
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// User search over Usuario.Pesquisa, filtered by part of the name. In selection mode the chosen row
    /// (Selecionar, double click or Enter) returns OK with its Id in idRegistroSelecionado.
    /// </summary>
    public partial class frmUsuarioPesquisa : frmBase
    {
        public long idRegistroSelecionado;

        private readonly bool selecao;

        public frmUsuarioPesquisa(bool _Selecao)
        {
            InitializeComponent();
            selecao = _Selecao;
            btnSelecionar.Visible = _Selecao;
        }

        private void frmUsuarioPesquisa_Load(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void Pesquisa()
        {
            try
            {
                gridControl1.DataSource = new Usuario().Pesquisa(new Usuario { Nome = txtNome.EditValue.GetDBString() });
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void Selecionar()
        {
            // Nothing happens while no row is focused or when the form only lists.
            if (!selecao || gridView1.GetFocusedRowCellValue("Id") == null)
                return;

            idRegistroSelecionado = gridView1.GetFocusedRowCellValue("Id").GetDBInt64();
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
