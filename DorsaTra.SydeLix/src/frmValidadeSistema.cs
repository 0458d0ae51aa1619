using System;
using DevExpress.XtraEditors;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// System validity: shows the stored validity date (Autenticacao.VerificaValidadeSistema) and the serial to ask a key
    /// for (GerarValidadeSistema); a key that ValidaValidadeSistema accepts for that serial stores its date
    /// (GravaValidadeSistema).
    /// </summary>
    public partial class frmValidadeSistema : XtraForm
    {
        public frmValidadeSistema()
        {
            InitializeComponent();
        }

        private void frmValidadeSistema_Load(object sender, EventArgs e)
        {
            MostrarValidade();
            txtSerial.EditValue = Autenticacao.GerarValidadeSistema();
        }

        private void MostrarValidade()
        {
            DateTime dataLicenca;
            lblSituacao.Text = Autenticacao.VerificaValidadeSistema(out dataLicenca)
                ? "SISTEMA VÁLIDO ATÉ " + dataLicenca.ToString("dd/MM/yyyy") : "SISTEMA SEM VALIDADE";
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            string chave = ConversaoObjetos.GetDBString(txtChave.EditValue);

            if (!Autenticacao.ValidaValidadeSistema(chave, ConversaoObjetos.GetDBString(txtSerial.EditValue)))
            {
                XtraMessageBox.Show("CHAVE INVÁLIDA");
                return;
            }

            if (Autenticacao.GravaValidadeSistema(chave))
                MostrarValidade();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
