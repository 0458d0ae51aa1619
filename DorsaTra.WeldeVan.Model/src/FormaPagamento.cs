using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DorsaTra.ZenreLin;
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
	/// <summary>
	/// Classe que implementa ações especidícas de FormaPagamento
	/// </summary>
	public class FormaPagamento : FuncoesCadastro
	{
		#region Construtores
		public FormaPagamento()
		{
			this.SetTabelaNome("FormaPagamento");
		}

		public FormaPagamento(DbHelper objHelper)
		{
			this.SetTabelaNome("FormaPagamento");
			this.SetHelper(objHelper);

		}

		#endregion

		#region Propridades
		public long Id { get; set; }
		public string Nome { get; set; }
		public string Tipo { get; set; }
		public long QuantidadeItens { get; set; }
		public long FormaPagamentoSat { get; set; }
		public long FormaPagamentoNFe { get; set; }
		#endregion

		#region Métodos

		/// <summary>
		/// Regula operação de consulta
		/// </summary>
		/// <param name="_Idregistro">Id a ser consultado</param>
		public FormaPagamento Consulta(long _Idregistro)
		{
			var objRet = new FormaPagamento();

			// The table name set by the constructor is required before any database work.
			if (string.IsNullOrEmpty(this.varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			var varIniciouOperacao = false;
			try
			{
				// varIniciouOperacao marks that this call opened the transaction, so only then
				// does it commit, roll back or dispose the helper.
				if (!Helper.ExisteTransacaoAtiva())
				{
					varIniciouOperacao = true;
					Helper.IniciarTransacao();
				}

				/// Cria e aplica as configurações da DbCommand (objeto que vai ser utilizado do helper para execução no banco)
				var cmd = Helper.GetCommand();

				cmd.CommandText = "select * from FormaPagamento where id = @id";

				cmd.Parameters.AddWithValue("@id", _Idregistro);

				/// Chama a execução da query disponível na classe helper de exeução de query
				var dtb = Helper.Consulta(cmd);

				//Carrega memória
				if (dtb.Rows.Count > 0)
				{
					objRet = ConversaoObjetos.ConverterParaLista<FormaPagamento>(dtb)[0];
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
				var colunas = new List<string>() { "Nome", "Tipo", "QuantidadeItens", "FormaPagamentoSat", "FormaPagamentoNFe" };
				var valores = new List<object>() { this.Nome, this.Tipo, this.QuantidadeItens, this.FormaPagamentoSat, this.FormaPagamentoNFe };

				if (!Helper.ExisteTransacaoAtiva())
				{
					varIniciouOperacao = true;
					Helper.IniciarTransacao();
				}

				// Id above zero is an update of an existing row; otherwise a new row is inserted
				// and the generated id is stored back into Id.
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
		/// Atualiza a quantidade de itens com valor do banco de dados
		/// </summary>
		public void AtualizaQuantidadeItens()
		{
			if (string.IsNullOrEmpty(this.varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			var varIniciouOperacao = false;
			try
			{
				// The item lookup shares this helper, so it runs in the same transaction and sees
				// uncommitted item changes.
				var tabela = new FormaPagamentoItem(this.Helper).ConsultaPorFormaPagamento(this.Id);

				// A null table is treated as zero items.
				if (tabela == null)
					this.QuantidadeItens = 0;
				else
					this.QuantidadeItens = tabela.Rows.Count;

				//Cria e preenche array com informações a serem alteradas
				var colunas = new List<string>() { "QuantidadeItens" };
				var valores = new List<object>() { this.QuantidadeItens };

				if (!Helper.ExisteTransacaoAtiva())
				{
					varIniciouOperacao = true;
					Helper.IniciarTransacao();
				}

				Helper.Alterar(colunas, valores, varTabela, this.Id.ToString());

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
		/// <returns>Cópia do objeto FormaPagamento</returns>
		public FormaPagamento Clonar()
		{
			return (FormaPagamento)MemberwiseClone();
		}

		#endregion
	}
}
