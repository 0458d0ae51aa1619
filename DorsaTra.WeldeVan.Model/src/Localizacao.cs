using System;
using System.Data;
using DorsaTra.ZenreLin;

namespace DorsaTra.WeldeVan.Model
{
	/// <summary>
	/// Data access for the Localizacao table; each operation joins the caller's transaction or
	/// opens and closes its own.
	/// </summary>
	public class Localizacao : FuncoesCadastro
	{
		#region Constructors
		public Localizacao()
		{
			this.SetTabelaNome("Localizacao");
		}

		public Localizacao(DbHelper dbHelper)
		{
			this.SetTabelaNome("Localizacao");

			Helper = dbHelper;
		}

		#endregion
		#region Properties
		public long Id
		{
			get;
			set;
		}

		public string Nome
		{
			get;
			set;
		}
		#endregion
		#region Methods
		public DataTable ConsultarDataTable(Localizacao_Filtro filtro)
		{
			var consultouAgora = false;
			var ret = new DataTable();
			try
			{
				// consultouAgora records that this call owns the transaction, so only it commits,
				// rolls back or disposes the helper.
				if (!Helper.ExisteTransacaoAtiva())
				{
					Helper.IniciarTransacao(false);
					consultouAgora = true;
				}

				var comando = Helper.GetCommand();
				comando.CommandText = @"
select * from (
select 
    * 
from Localizacao
) as t
where
    (id = @id or @id = 0)
";
				// @id = 0 disables the id filter, so Id 0 lists every location.
				comando.Parameters.AddWithValue("@id", filtro.Id);
				// Blank or whitespace-only names add no name filter; otherwise a substring match,
				// e.g. "al" matches "Salao".
				if (!string.IsNullOrWhiteSpace(filtro.Nome))
				{
					comando.CommandText += " AND Nome LIKE '%'+@Nome+'%'";
					comando.Parameters.AddWithValue("@Nome", filtro.Nome);
				}
				ret = Helper.ExecutarConsultaDataTable(comando);

				if (consultouAgora)
					Helper.FinalizarTransacao();
			}
			catch (DorsaTra.TorlaLor.TorlaLorError)		// Não está ligada com o banco de dados, propaga o erro para a tela
			{
				if (consultouAgora)
					Helper.CancelarTransacao();					// Desfaz o que foi feito e vai para a exceção

				throw;
			}
			catch (Exception)
			{
				if (consultouAgora)
					Helper.CancelarTransacao();					// Desfaz o que foi feito e vai para a exceção

				throw;
			}
			finally
			{
				if (consultouAgora)
					Helper.Dispose();
			}

			return ret;
		}

		/// <summary>
		/// Returns an empty Localizacao, with Id 0, when no row matches rather than null.
		/// </summary>
		public Localizacao Consultar(long id)
		{
			var consultouAgora = false;
			var ret = new Localizacao();
			try
			{
				if (!Helper.ExisteTransacaoAtiva())
				{
					Helper.IniciarTransacao(false);
					consultouAgora = true;
				}

				// Id 0 would match every row through the filter; -1 makes a missing id find
				// nothing.
				if (id == 0)
					id = -1;

				var filtro = new Localizacao_Filtro
				{
					Id = id
				};
				var dt = ConsultarDataTable(filtro);
				if (dt.Rows.Count > 0)
					ret = DorsaTra.SydeLix.ConversaoObjetos.ConverterParaLista<Localizacao>(dt)[0];

				if (consultouAgora)
					Helper.FinalizarTransacao();
			}
			catch (DorsaTra.TorlaLor.TorlaLorError)		// Não está ligada com o banco de dados, propaga o erro para a tela
			{
				if (consultouAgora)
					Helper.CancelarTransacao();					// Desfaz o que foi feito e vai para a exceção

				throw;
			}
			catch (Exception)
			{
				if (consultouAgora)
					Helper.CancelarTransacao();					// Desfaz o que foi feito e vai para a exceção

				throw;
			}
			finally
			{
				if (consultouAgora)
					Helper.Dispose();
			}

			return ret;
		}

		public override void Gravar()
		{
			var consultouAgora = false;
			try
			{
				var colunas = new System.Collections.Generic.List<string>()
				{
							"Nome",
				};
				var valores = new System.Collections.Generic.List<object>()
				{
							Nome,
				};

				if (!Helper.ExisteTransacaoAtiva())
				{
					Helper.IniciarTransacao();
					consultouAgora = true;
				}

				// Id above zero updates the row; otherwise a new row is inserted and its generated
				// id stored in Id.
				if (Id > 0)
				{
					Helper.AlterarNovo(colunas, valores, varTabela, Id.ToString());
				}
				else
				{
					Id = Helper.InserirNovo(colunas, valores, varTabela);
				}

				if (consultouAgora)
					Helper.FinalizarTransacao();
			}
			catch (DorsaTra.TorlaLor.TorlaLorError)		// Não está ligada com o banco de dados, propaga o erro para a tela
			{
				if (consultouAgora)
					Helper.CancelarTransacao();					// Desfaz o que foi feito e vai para a exceção

				throw;
			}
			catch (Exception)
			{
				if (consultouAgora)
					Helper.CancelarTransacao();					// Desfaz o que foi feito e vai para a exceção

				throw;
			}
			finally
			{
				if (consultouAgora)
					Helper.Dispose();
			}
		}
		#endregion
	}
	#region Filtro


	public class Localizacao_Filtro : Localizacao
	{
		#region Constructors
		public Localizacao_Filtro()
		{
		}

		#endregion
	}
	#endregion
}
