/*
 * Extends ContaItem with criteria for item queries: shift, product code, date range and the
 * cancellation and insumo flags.
 */
using System;

namespace DorsaTra.WeldeVan.Model
{
    public class ContaItem_Filtro : ContaItem
    {
        public long ContaIdTurno;

        public string ProdutoCodigo;
        public DateTime DataInicial;
        public DateTime DataFinal;
        public bool? ListarContasCanceladas;
        public bool? ListarItensCancelados;

        public bool? ListarInsumos;
    }
}
