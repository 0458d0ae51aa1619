using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Login: the typed login is looked up with Usuario.ConsultaPorLogin and the password compared with the stored one
    /// (kept encrypted). On OK objUsuarioAutenticado holds the user; an unknown login or a wrong password is refused with
    /// a message and the dialog stays open. With _EncerrarAoCancelar, cancelling closes the application.
    /// </summary>
    public partial class frmLogin : frmBase
    {
        public Usuario objUsuarioAutenticado;
        private readonly bool encerrarAoCancelar;

        public frmLogin(bool _EncerrarAoCancelar)
        {
            InitializeComponent();
            encerrarAoCancelar = _EncerrarAoCancelar;
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            try
            {
                Usuario usuario = new Usuario().ConsultaPorLogin(txtLogin.EditValue.GetDBString());

                if (usuario.Id == 0 || ConversaoObjetos.Descriptografar(usuario.Senha) != txtSenha.EditValue.GetDBString())
                {
                    XtraMessageBox.Show("USUÁRIO OU SENHA INVÁLIDOS", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtSenha.EditValue = null;
                    txtSenha.Focus();
                    return;
                }

                objUsuarioAutenticado = usuario;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();

            if (encerrarAoCancelar)
                Application.Exit();
        }
    }
}
