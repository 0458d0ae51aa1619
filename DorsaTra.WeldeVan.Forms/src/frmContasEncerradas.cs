using System.Data;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Contas Encerradas: the closed bills of the current shift (Conta.ConsultaContasEncerradas), with the key of the
    /// fiscal note issued for them.
    /// </summary>
    public class frmContasEncerradas : frmContasAbertas
    {
        public frmContasEncerradas()
        {
            this.Text = "Contas Encerradas";
            AdicionarColuna("DataEncerramento", "Encerramento");
            AdicionarColuna("ValorTroco", "Troco");
            AdicionarColuna("TotalConta", "Total Conta");
            AdicionarColuna("NotaFiscal_ChaveAcesso", "Chave Nota Fiscal");
        }

        protected override DataTable Consultar()
        {
            return new Model.Conta().ConsultaContasEncerradas(TurnoAtual());
        }
    }
}
