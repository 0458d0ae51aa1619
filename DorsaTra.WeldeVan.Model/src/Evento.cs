using System;
using System.Data;
using DorsaTra.ZenreLin;

namespace DorsaTra.WeldeVan.Model
{
	/// <summary>
	/// Data access for the Evento table; each operation joins the caller's transaction or opens and
	/// closes its own.
	/// </summary>
	public class Evento : FuncoesCadastro
	{
		#region Constructors
		public Evento()
		{
			this.SetTabelaNome("Evento");
		}

		public Evento(DbHelper dbHelper)
		{
			this.SetTabelaNome("Evento");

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
		public DataTable ConsultarDataTable(Evento_Filtro filtro)
		{
			var consultouAgora = false;
			var ret = new DataTable();
			try
			{
				// Only opens a transaction when none is active, so the call can run inside a
				// caller's unit of work; consultouAgora marks ownership so only the opener
				// commits, rolls back or disposes.
				if (!Helper.ExisteTransacaoAtiva())
				{
					// Passing false here, unlike Gravar, is how this read-only path asks the
					// helper for its transaction.
					Helper.IniciarTransacao(false);
					consultouAgora = true;
				}

				// The filter treats @id = 0 as "any id", so a filter with Id 0 returns every row.
				var comando = Helper.GetCommand();
				comando.CommandText = @"
select * from (
select 
    * 
from Evento
) as t
where
    (id = @id or @id = 0)
";
				comando.Parameters.AddWithValue("@id", filtro.Id);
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
				// The helper is disposed only when this call opened the transaction; a caller's
				// helper stays usable.
				if (consultouAgora)
					Helper.Dispose();
			}

			return ret;
		}

		/// <summary>
		/// Returns an empty Evento, with Id 0, when no row matches rather than null.
		/// </summary>
		public Evento Consultar(long id)
		{
			var consultouAgora = false;
			var ret = new Evento();
			try
			{
				if (!Helper.ExisteTransacaoAtiva())
				{
					Helper.IniciarTransacao(false);
					consultouAgora = true;
				}

				// Id 0 would hit the "all rows" branch of the filter and return the first record;
				// -1 forces a lookup that matches nothing.
				if (id == 0)
					id = -1;

				var filtro = new Evento_Filtro
				{
					Id = id
				};
				var dt = ConsultarDataTable(filtro);
				if (dt.Rows.Count > 0)
					ret = DorsaTra.SydeLix.ConversaoObjetos.ConverterParaLista<Evento>(dt)[0];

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

				// Id above zero means an existing row to update; zero or negative means insert,
				// and the generated id is written back.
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


	public class Evento_Filtro : Evento
	{
		#region Constructors
		public Evento_Filtro()
		{
		}

		#endregion
	}
	#endregion
}
