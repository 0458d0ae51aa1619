/*
 * Runs a taxpayer registration query against SEFAZ through the UniNfe communication layer and
 * shows the answer on screen. The constructor fixes the environment flag, the UniNfe folder and an
 * optional MDI parent, and every query made through the instance uses them.
 * ConsultarDadosContribuinte shows a wait form, sends the query, closes the wait form and then
 * shows either an error text or the registration form.
 */
using ZenlaNix.Util;
using System;
using static ZenlaNix.Nfe.Ambiente;

namespace ZenlaNix.Nfe
{
    public class UniNfeService
    {
        bool _ambienteProducao;
        string _pastaUniNfe;
        System.Windows.Forms.Form _formMdi;
        public UniNfeService(bool ambienteProducao, string pastaUninfe, System.Windows.Forms.Form formMdi)
        {
            _ambienteProducao = ambienteProducao;
            _pastaUniNfe = pastaUninfe;
            _formMdi = formMdi;
        }
        public void ConsultarDadosContribuinte(String cnpjEmitente, string ufEmitente, String documentoContribuinte, TipoDocumentoEmpresaNfe tipoDocumento)
        {
            try
            {


            // The wait form is closed on every path: right after the send, and again in the catch,
            // in each case before any message box is shown.
            UtilitariosDevExpress.ShowLoading(typeof(WaitForm_EnvioNfe));

            // Only the issuer's CNPJ and UF are set on this object before it is sent.
            NfeEmitente objEmitente = new NfeEmitente();
            objEmitente.Cnpj =cnpjEmitente;
            objEmitente.Endereco.Uf = ufEmitente;

            bool enviouComSucesso;
            NfeRetornoCadastro retorno;
            String xmlEnvio;

            ZenlaNix.Nfe.UniNfeComunicacao.NotaFiscalEletroniaNFE sefaz = new ZenlaNix.Nfe.UniNfeComunicacao.NotaFiscalEletroniaNFE(_ambienteProducao, _pastaUniNfe);
              enviouComSucesso= sefaz.Enviar_ConsultaCadastro(objEmitente, documentoContribuinte, tipoDocumento, out retorno, out xmlEnvio);
                UtilitariosDevExpress.CloseLoading();
                if (!enviouComSucesso)
                {

                    // When the send fails, the xmlEnvio out value is the text shown to the user.
                    DevExpress.XtraEditors.XtraMessageBox.Show(xmlEnvio);
                    return;
                }
            
                if (retorno.ConsultaValida)
                {

                    frmCadastroContribuinte form = new frmCadastroContribuinte(retorno);
                    // With an MDI parent the result form opens as a non-modal child; without one
                    // it opens modally and blocks until it is closed.
                    if (_formMdi != null)
                    {
                        form.MdiParent = _formMdi;
                        form.Show();
                    }
                    else
                    {
                        form.ShowDialog();
                    }
                }
                else
                    DevExpress.XtraEditors.XtraMessageBox.Show(retorno.Motivo);
            }
            catch (Exception ex)
            {
                UtilitariosDevExpress.CloseLoading();
                ZenlaNixException.ShowMessageBox(ex);
            }
           
        }

    }
}
