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
	/// Classe que implementa ações especidícas de GrupoImpressao
	/// </summary>
	public class GrupoImpressao : FuncoesCadastro
	{
		#region Construtores
		public GrupoImpressao()
		{
			this.SetTabelaNome("GrupoImpressao");
		}

		public GrupoImpressao(DbHelper objHelper)
		{
			this.SetTabelaNome("GrupoImpressao");
			this.SetHelper(objHelper);

		}

		#endregion
		#region Propridades
		public long Id { get; set; }
		public string Nome { get; set; }
		public string Impressora { get; set; }
		public bool ImpressoraGrafica { get; set; }
		public bool AgruparImpressao { get; set; }
		#endregion
		#region Métodos

		/// <summary>
		/// Regula operação de consulta
		/// </summary>
		/// <returns>DataTable com os registro</returns>

		public DataTable Pesquisa(GrupoImpressao objFiltro)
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

				cmd.CommandText = "select * from grupoimpressao where (id = @id or @id = 0)";

				cmd.Parameters.AddWithValue("@id", objFiltro.Id);

				if (!string.IsNullOrEmpty(objFiltro.Nome))
				{
					// The name is passed as a parameter and joined to the wildcards in SQL, e.g.
					// "Coz" becomes '%Coz%'.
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

		public GrupoImpressao Consulta(long _Idregistro)
		{
			var objRet = new GrupoImpressao();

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

				cmd.CommandText = "select * from GrupoImpressao where id = @id";

				cmd.Parameters.AddWithValue("@id", _Idregistro);

				/// Chama a execução da query disponível na classe helper de exeução de query
				var dtb = Helper.Consulta(cmd);

				//Carrega memória
				if (dtb.Rows.Count > 0)
				{
					objRet = ConversaoObjetos.ConverterParaLista<GrupoImpressao>(dtb)[0];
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
				var colunas = new List<string>() { "Nome", "Impressora", "ImpressoraGrafica", "AgruparImpressao" };
				var valores = new List<object>() { this.Nome, this.Impressora, this.ImpressoraGrafica, this.AgruparImpressao };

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
		/// <returns>Cópia do objeto GrupoImpressao</returns>
		public GrupoImpressao Clonar()
		{
			return (GrupoImpressao)MemberwiseClone();
		}

		#endregion
	}
}
