/*
 * Carries query criteria; ConsultarDataTable reads only Id, and a zero Id matches every row.
 */
namespace ZenlaNix.Nfe
{
    public class NfeStatusDocumentoFiscalManager_Filtro : NfeStatusDocumentoFiscalManager
    {
        public NfeStatusDocumentoFiscalManager_Filtro()
        {
        }
    }
}
