/*
 * Extends ContaItem with columns joined from related tables, named in the Table_Column form, for
 * Produto, GrupoProduto, GrupoImpressao, Garcom, UsuarioPedido and Pedido, so query results can
 * fill them by alias.
 */
using System;

namespace DorsaTra.WeldeVan.Model
{
    public class ContaItem_View : ContaItem
    {
        public long Produto_Id { get; set; }
        public string Produto_Codigo { get; set; }
        public string Produto_Nome { get; set; }
        public long Produto_IdGrupo { get; set; }
        public string GrupoProduto_Nome { get; set; }
        public string GrupoImpressao_Impressora { get; set;}

        public long Conta_IdGarcom { get; set; }
        public string Garcom_Nome { get; set; }

        public string UsuarioPedido_Nome { get; set; }
        public DateTime Pedido_DataInc { get; set; }
        
        public long Pedido_IdUsuarioInc { get; set; }
    }
}
