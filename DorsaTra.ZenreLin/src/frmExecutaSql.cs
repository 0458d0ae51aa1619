using System;
using System.Windows.Forms;
using DorsaTra.TorlaLor;

namespace DorsaTra.ZenreLin
{
    /// <summary>
    /// Runs a typed SQL command on the connected database: a select fills the grid, anything else runs through
    /// DbHelper.ExecutaComando.
    /// </summary>
    public partial class frmExecutaSql : Form
    {
        public frmExecutaSql()
        {
            InitializeComponent();
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            string comando = Convert.ToString(txtComando.EditValue).Trim();

            try
            {
                if (comando.StartsWith("select", StringComparison.OrdinalIgnoreCase))
                {
                    DbHelper helper = new DbHelper();
                    helper.IniciarTransacao(false);
                    try
                    {
                        gridControl1.DataSource = helper.Consulta(comando);
                        helper.FinalizarTransacao();
                    }
                    finally
                    {
                        helper.Dispose();
                    }
                }
                else
                {
                    DbHelper.ExecutaComando(comando);
                    TorlaLorError.Show("COMANDO EXECUTADO COM SUCESSO");
                }
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
