/*
 * Carries query criteria; ConsultarDataTable ignores zero Id, IdDocumentoFiscal, TipoEvento and
 * Sequencia, and an empty ChaveAcesso.
 */
namespace ZenlaNix.Nfe
{
    public class NfeEventoDocumentoFiscalManager_Filtro : NfeEventoDocumentoFiscalManager
    {
        public NfeEventoDocumentoFiscalManager_Filtro()
        {
        }
    }
}
