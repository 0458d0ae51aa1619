using System;
using DevExpress.XtraEditors;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Station registration: shows whether this station is registered (Autenticacao.ChecarRegistroEstacao) and its
    /// serial (GerarSerialEstacao); a key that ValidaChaveEstacao accepts for that serial registers it
    /// (GravaRegistroEstacao).
    /// </summary>
    public partial class frmRegistroEstacao : XtraForm
    {
        public frmRegistroEstacao()
        {
            InitializeComponent();
        }

        private void frmRegistroEstacao_Load(object sender, EventArgs e)
        {
            lblSituacao.Text = Autenticacao.ChecarRegistroEstacao() ? "ESTAÇÃO REGISTRADA" : "ESTAÇÃO NÃO REGISTRADA";
            txtSerial.EditValue = Autenticacao.GerarSerialEstacao();
        }

        private void btnRegistrar_Click(object sender, EventArgs e)
        {
            if (!Autenticacao.ValidaChaveEstacao(ConversaoObjetos.GetDBString(txtChave.EditValue), ConversaoObjetos.GetDBString(txtSerial.EditValue)))
            {
                XtraMessageBox.Show("CHAVE INVÁLIDA");
                return;
            }

            if (Autenticacao.GravaRegistroEstacao())
                lblSituacao.Text = "ESTAÇÃO REGISTRADA";
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
