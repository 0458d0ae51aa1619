/*
 * A dialog where the user picks a certificate file and types its password; the form then loads the
 * certificate and exposes the results through public fields. Callers should read
 * fileNameCertficado, certificadoBase64, senhaCertificado and certificado only after the form
 * closes with DialogResult.OK. That result is set only once the certificate has loaded.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenlaNix.Util;
using System;
using System.Windows.Forms;



namespace ZenlaNix.Nfe.UniNfe
{
    public partial class frmGetCertificadoA1 : XtraForm
    {
        public string fileNameCertficado;
        public string certificadoBase64;
        public string senhaCertificado;
        public System.Security.Cryptography.X509Certificates.X509Certificate2 certificado;
        public frmGetCertificadoA1()
        {
            InitializeComponent();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                fileNameCertficado = this.txtCertificado.EditValue.GetDBString();
                senhaCertificado = this.txtSenha.EditValue.GetDBString();
                this.certificadoBase64 = CertificadoUniNfeService.ConvertCertificadoToBase64(fileNameCertficado, senhaCertificado);

                // If the certificate cannot be rebuilt, the message is shown and the method
                // returns with the form still open, so the user can retry. The text fields and
                // certificadoBase64 keep what was just read.
                try
                {
                    this.certificado= CertificadoUniNfeService.GetCertificadoBase64(this.certificadoBase64, senhaCertificado);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message);
                    return;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Errors while reading the inputs or converting the file also leave the form open,
                // with no dialog result set.
                ZenlaNixException.ShowMessageBox(ex);
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txtCertificado_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // No filter is set, so any file can be chosen; cancelling leaves the current path
            // unchanged.
            OpenFileDialog file = new OpenFileDialog();
            DialogResult resp = file.ShowDialog();
            if (resp != DialogResult.OK)
                return;

            this.txtCertificado.EditValue = file.FileName;
        }
    }
}
