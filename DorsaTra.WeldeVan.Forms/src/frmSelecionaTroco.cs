using System;
using System.Windows.Forms;
using DorsaTra.WeldeVan.Model;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Shows the change of an overpaid bill (the troco comes negative, as frmRecebimento computes it) and asks what is
    /// done with it: each button returns OK with its Ambiente.TipoDeTroco in tipoTroco.
    /// </summary>
    public partial class frmSelecionaTroco : frmBase
    {
        public Ambiente.TipoDeTroco tipoTroco;

        public frmSelecionaTroco(decimal _Troco)
        {
            InitializeComponent();
            lblTroco.Text = Math.Abs(_Troco).ToString("n2");
        }

        private void Selecionar(Ambiente.TipoDeTroco _TipoTroco)
        {
            tipoTroco = _TipoTroco;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnDinheiro_Click(object sender, EventArgs e)
        {
            Selecionar(Ambiente.TipoDeTroco.Dinheiro);
        }

        private void btnVale_Click(object sender, EventArgs e)
        {
            Selecionar(Ambiente.TipoDeTroco.Vale);
        }

        private void btnCaixinha_Click(object sender, EventArgs e)
        {
            Selecionar(Ambiente.TipoDeTroco.Caixinha);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
