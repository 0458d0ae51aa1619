using System.Data;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Contas Canceladas: the cancelled bills of the current shift (Conta.ConsultaContasCanceladas), with who cancelled
    /// them and when.
    /// </summary>
    public class frmContasCanceladas : frmContasAbertas
    {
        public frmContasCanceladas()
        {
            this.Text = "Contas Canceladas";
            AdicionarColuna("DataCancelamento", "Cancelamento");
            AdicionarColuna("UsuarioCancelamento_Nome", "Cancelada Por");
        }

        protected override DataTable Consultar()
        {
            return new Model.Conta().ConsultaContasCanceladas(TurnoAtual());
        }
    }
}
