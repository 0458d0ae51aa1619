/*
 * Empty subclass passed to ConsultarDataTable, which reads only its inherited Id as the filter.
 */
using Humanizer;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using System.Data.SqlClient;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
    public class DiarioMovimentoEstoque_Filtro : DiarioMovimentoEstoque
    {
    }
}
