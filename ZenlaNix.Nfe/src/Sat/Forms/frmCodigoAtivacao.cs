/*
 * Generates a Base64 RSA signature over the software-house and contributor CNPJs and shows it in
 * the memo box; the exit button closes the form.
 */
using ZenlaNix.Util;
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZenlaNix.Nfe.Sat.Forms
{
    public partial class frmCodigoAtivacao : frmBase
    {
        public frmCodigoAtivacao()
        {
            InitializeComponent();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                string saida = "";
                // Each box is reduced to digits with a target length of 14, with the
                // software-house number first; the signature covers this exact order, so swapping
                // the boxes changes it.
                string cnpjSoftware = UtilitariosConversao.GetSomenteNumero(this.txtCnpjSoftwarehouse.EditValue, 14);
                string cnpjContribuinte = UtilitariosConversao.GetSomenteNumero(this.txtCnpjContribuinte.EditValue, 14);
                string stringToSign = cnpjSoftware + cnpjContribuinte;

                ASCIIEncoding encoding = new ASCIIEncoding();

                // Provider type 1 is PROV_RSA_FULL, and the key comes from the named provider's
                // default container; if either is absent, the error reaches the catch below.
                CspParameters cspParams = new CspParameters(1, "eToken Base Cryptographic Provider");
                cspParams.Flags = CspProviderFlags.UseDefaultKeyContainer;

                RSACryptoServiceProvider rsaSignature = new RSACryptoServiceProvider(cspParams);
                byte[] assinatura = rsaSignature.SignData(encoding.GetBytes(stringToSign), "SHA256");
                string codigoAtivacao = Convert.ToBase64String(assinatura);
                saida = codigoAtivacao;

                // Now, we call the VerifyData function with the data
                // and the computed hash value.
                Boolean verifica = rsaSignature.VerifyData(encoding.GetBytes(stringToSign), "SHA256", assinatura);
                // A signature that fails verification against the same key is replaced by an error
                // message instead of being shown.
                if (verifica) saida = codigoAtivacao;
                else saida = "Não foi possível validar a assinatura gerada";

                this.txtCodigo.EditValue = saida;
            }
            catch (Exception ex)
            {
                ZenlaNixException.ShowMessageBox(ex);
            }

        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
