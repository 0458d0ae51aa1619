using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DorsaTra.ZenreLin;
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
	/// <summary>
	/// Classe que implementa ações especidícas de GrupoFiscal
	/// </summary>
	public class GrupoFiscal : FuncoesCadastro
	{
		#region Construtores
		public GrupoFiscal()
		{
			this.SetTabelaNome("GrupoFiscal");
		}

		public GrupoFiscal(DbHelper objHelper)
		{
			this.SetTabelaNome("GrupoFiscal");
			this.SetHelper(objHelper);

		}

		#endregion
		#region Propridades
		public long Id { get; set; }
		public string Nome { get; set; }
		public string CstIcm { get; set; }
		public string CstPis { get; set; }
		public string CstCofins { get; set; }
		public string CstIpi { get; set; }
		public string ClassificacaoFiscal { get; set; }
		public int CfopVenda { get; set; }
		public decimal AliquotaIcms { get; set; }
		public decimal AliquotaPis { get; set; }
		public decimal AliquotaCofins { get; set; }
		public decimal AliquotaIpi { get; set; }
		public string ClassificacaoTributaria { get; set; }
		public string CstReforma{ get; set; }
		#endregion
		#region Métodos

		/// <summary>
		/// Regula operação de consulta
		/// </summary>
		/// <returns>DataTable com os registro</returns>

		public DataTable Pesquisa(GrupoFiscal objFiltro)
		{
			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			var varIniciouOperacao = false;
			var objRet = new DataTable();
			try
			{
				// varIniciouOperacao marks that this call opened the transaction, so only then
				// does it commit, roll back or dispose.
				if (!Helper.ExisteTransacaoAtiva())
				{
					varIniciouOperacao = true;
					Helper.IniciarTransacao();
				}

				/// Cria e aplica as configurações da DbCommand (objeto que vai ser utilizado do helper para execução no banco)
				var cmd = Helper.GetCommand();

				cmd.CommandText = "select * from GrupoFiscal where (id = @id or @id = 0)";

				cmd.Parameters.AddWithValue("@id", objFiltro.Id);

				if (!string.IsNullOrEmpty(objFiltro.Nome))
				{
					// The name is passed as a parameter and joined to the wildcards in SQL, e.g.
					// "Ali" becomes '%Ali%'.
					cmd.CommandText += " and nome like '%'+@nome+'%'";
					cmd.Parameters.AddWithValue("@nome", objFiltro.Nome);
				}

				/// Chama a execução da query disponível na classe helper de exeução de query
				objRet = Helper.Consulta(cmd);


				if (varIniciouOperacao)
					Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (varIniciouOperacao)
					Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (varIniciouOperacao)
					Helper.Dispose();
			}

			return objRet;
		}

		/// <summary>
		/// Regula operação de consulta
		/// </summary>
		/// <param name="_Idregistro">Id a ser consultado</param>

		public GrupoFiscal Consulta(long _Idregistro)
		{
			var objRet = new GrupoFiscal();

			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			var varIniciouOperacao = false;
			try
			{
				if (!Helper.ExisteTransacaoAtiva())
				{
					varIniciouOperacao = true;
					Helper.IniciarTransacao();
				}

				/// Cria e aplica as configurações da DbCommand (objeto que vai ser utilizado do helper para execução no banco)
				var cmd = Helper.GetCommand();

				cmd.CommandText = "select * from GrupoFiscal where id = @id";

				cmd.Parameters.AddWithValue("@id", _Idregistro);

				/// Chama a execução da query disponível na classe helper de exeução de query
				var dtb = Helper.Consulta(cmd);

				//Carrega memória
				if (dtb.Rows.Count > 0)
				{
					objRet = ConversaoObjetos.ConverterParaLista<GrupoFiscal>(dtb)[0];
				}

				if (varIniciouOperacao)
					Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (varIniciouOperacao)
					Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (varIniciouOperacao)
					Helper.Dispose();
			}

			return objRet;
		}

		/// <summary>
		/// Regula operação de inclusão e alteração
		/// </summary>
		public override void Gravar()
		{
			if (string.IsNullOrEmpty(this.varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			var varIniciouOperacao = false;
			try
			{
				//Cria e preenche array com informações a serem alteradas
				var colunas = new List<string>() { "Nome", "CstIcm", "CstPis", "CstCofins", "CstIpi", "ClassificacaoFiscal", "CfopVenda", "AliquotaIcms", "AliquotaPis", "AliquotaCofins", "AliquotaIpi", "ClassificacaoTributaria", "CstReforma" };
				var valores = new List<object>() { this.Nome, this.CstIcm, this.CstPis, this.CstCofins, this.CstIpi, this.ClassificacaoFiscal, this.CfopVenda, this.AliquotaIcms, this.AliquotaPis, this.AliquotaCofins, this.AliquotaIpi, this.ClassificacaoTributaria, this.CstReforma };

				if (!Helper.ExisteTransacaoAtiva())
				{
					varIniciouOperacao = true;
					Helper.IniciarTransacao();
				}

				// Id above zero updates the row; otherwise a new row is inserted and its generated
				// id stored in Id.
				if (this.Id > 0)			// Alteração
				{
					this.ValidarAlteracao();

					Helper.Alterar(colunas, valores, varTabela, this.Id.ToString());
				}
				else								// Inclusão
				{
					this.ValidarInclusao();

					//Insere o registro e retorna o id gerado

					this.Id = Helper.Inserir(colunas, valores, varTabela);
				}

				if (varIniciouOperacao)
					Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (varIniciouOperacao)
					Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (varIniciouOperacao)
					Helper.Dispose();
			}
		}
		/// <summary>
		/// Clona o objeto preenchido em outro sem apontar para o mesmo espaço de memória (retorna uma cópia exata)
		/// </summary>
		/// <returns>Cópia do objeto GrupoFiscal</returns>
		public GrupoFiscal Clonar()
		{
			return (GrupoFiscal)MemberwiseClone();
		}

		#endregion
	}
}
