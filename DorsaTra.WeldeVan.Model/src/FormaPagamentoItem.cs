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
	/// Classe que implementa ações especidícas de FormaPagamentoItem
	/// </summary>
	public class FormaPagamentoItem : FuncoesCadastro
	{
		#region Construtores
		public FormaPagamentoItem()
		{
			this.SetTabelaNome("FormaPagamentoItem");
		}

		public FormaPagamentoItem(DbHelper objHelper)
		{
			this.SetTabelaNome("FormaPagamentoItem");
			this.SetHelper(objHelper);

		}

		#endregion

		#region Propridades
		public long Id { get; set; }
		public string Nome { get; set; }
		public long IdFormaPagamento { get; set; }
		public long FormaPagamentoSat { get; set; }
		public long FormaPagamentoNFe { get; set; }
		#endregion

		#region Métodos

		/// <summary>
		/// Regula operação de consulta
		/// </summary>
		/// <param name="_Idregistro">Id a ser consultado</param>
		public FormaPagamentoItem Consulta(long _Idregistro)
		{
			var objRet = new FormaPagamentoItem();

			if (string.IsNullOrEmpty(this.varTabela))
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

				cmd.CommandText = "select * from FormaPagamentoItem where id = @id";

				cmd.Parameters.AddWithValue("@id", _Idregistro);

				/// Chama a execução da query disponível na classe helper de exeução de query
				var dtb = Helper.Consulta(cmd);

				//Carrega memória
				if (dtb.Rows.Count > 0)
				{
					objRet = ConversaoObjetos.ConverterParaLista<FormaPagamentoItem>(dtb)[0];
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
		/// Regula operação de consulta
		/// </summary>

		public DataTable ConsultaPorFormaPagamento(long _IdFormaPagamento)
		{
			var tabRet = new DataTable();

			if (string.IsNullOrEmpty(this.varTabela))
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

				cmd.CommandText = "select * from FormaPagamentoItem where idformapagamento = @idformapagamento";

				cmd.Parameters.AddWithValue("@idformapagamento", _IdFormaPagamento);

				/// Chama a execução da query disponível na classe helper de exeução de query
				tabRet = Helper.Consulta(cmd);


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

			return tabRet;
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
				var colunas = new List<string>() { "Nome", "IdFormaPagamento", "FormaPagamentoSat", "FormaPagamentoNFe" };
				var valores = new List<object>() { this.Nome, this.IdFormaPagamento, this.FormaPagamentoSat, this.FormaPagamentoNFe };

				// varIniciouOperacao marks ownership of the transaction: only the opener commits,
				// rolls back or disposes.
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



				// After saving, the parent's item count is recomputed inside the same transaction,
				// so a failure there also rolls back the item write when this call owns the
				// transaction.
				var dados = new FormaPagamento(Helper).Consulta(IdFormaPagamento);
				dados.SetHelper(Helper);
				dados.AtualizaQuantidadeItens();
				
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
		/// The parent whose count is refreshed comes from this instance's IdFormaPagamento, not
		/// from the deleted row, so it must be loaded with the item's parent before calling.
		/// </summary>
		public override void Excluir(long _IdRegistro)
		{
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

				//Exclui item
				Helper.Excluir(varTabela, _IdRegistro.ToString());

				//Atualiza cabeçalho com quantidade de itens
				var dados = new FormaPagamento(Helper).Consulta(IdFormaPagamento);
				dados.SetHelper(Helper);
				dados.AtualizaQuantidadeItens();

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
		/// <returns>Cópia do objeto FormaPagamentoItem</returns>
		public FormaPagamentoItem Clonar()
		{
			return (FormaPagamentoItem)MemberwiseClone();
		}

		#endregion
	}
}
