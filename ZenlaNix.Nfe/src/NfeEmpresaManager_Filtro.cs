/*
 * Carries query criteria; ConsultarDataTable ignores a zero Id and an empty Cnpj.
 */
namespace ZenlaNix.Nfe
{
    public class NfeEmpresaManager_Filtro : NfeEmpresaManager
    {
        public NfeEmpresaManager_Filtro()
        {
        }
    }
}
