/*
 * Extends Conta with a start date, an end date and a nullable flag.
 */
using System;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Model
{
    public class Conta_Filtro : Conta
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }

        /// <summary>
        /// Nullable, so it can be true, false or unset.
        /// </summary>
        public bool? ListarCanceladas { get; set; }
    }

}
