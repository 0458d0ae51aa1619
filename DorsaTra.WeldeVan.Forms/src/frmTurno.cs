using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Abertura e Encerramento: shows the last shift (Turno.ConsultaUltimoTurno) and opens a new one or closes it with
    /// Turno.AbrirEncerrarTurno and the logged user. The refusal while bills are open and the stock movement at closing
    /// (ConfiguracaoSistema.MovimentoEstoqueNoEncerramentoTurno) are Turno's; its errors are shown.
    /// </summary>
    public partial class frmTurno : frmBase
    {
        private bool turnoAberto;

        public frmTurno()
        {
            InitializeComponent();
        }

        private void frmTurno_Load(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void Pesquisa()
        {
            try
            {
                Model.Turno ultimo = new Model.Turno().ConsultaUltimoTurno();
                turnoAberto = ultimo.Id > 0 && ultimo.DataEncerramento == DateTime.MinValue;
                // Id 0 in the filter lists every shift, so with no shift yet nothing (-1) is listed.
                gridControl1.DataSource = new Model.Turno().ConsultarDatatable(new Model.Turno_Filtro { Id = ultimo.Id > 0 ? ultimo.Id : -1 });
                btnAbrirEncerrar.Text = turnoAberto ? "&Encerrar Turno" : "&Abrir Turno";
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnAbrirEncerrar_Click(object sender, EventArgs e)
        {
            try
            {
                var result = XtraMessageBox.Show(turnoAberto ? "CONFIRMA O ENCERRAMENTO DO TURNO?" : "CONFIRMA A ABERTURA DO TURNO?", "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes) return;

                new Model.Turno().AbrirEncerrarTurno(Model.Ambiente.usuarioLogado);
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
            Pesquisa();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
