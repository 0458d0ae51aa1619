/*
 * Maps the CaixaLancamento table to an object that can be read by id and saved, with each field
 * written as one column. The read and write methods open a transaction through Helper only when
 * none is active. A method that opened one also commits it, rolls it back on any exception and
 * disposes the helper. A method that found one already open leaves it to its owner. Consultar
 * reads through ConsultarDataTable, so the inner call finds the transaction active and does not
 * close it early.
 */
using DorsaTra.SydeLix;
using System.Data;
using System.Collections.Generic;
using System;

namespace DorsaTra.WeldeVan.Model
{
    public class CaixaLancamento : ZenreLin.FuncoesCadastro
    {
        public long Id { get; set; }
        public long IdCaixa { get; set; }
        public DateTime Data { get; set; }
        public long Sequencia { get; set; }
        public long IdConta { get; set; }
        public string EntradaSaida { get; set; }
        /// <summary>
        /// Gravar stores Valor, ValorEntrada and ValorSaida exactly as they are set; nothing in
        /// this class derives one from another.
        /// </summary>
        public decimal Valor { get; set; }
        public decimal ValorEntrada { get; set; }
        public decimal ValorSaida { get; set; }
        public string Historico { get; set; }
        public string Documento { get; set; }

        public CaixaLancamento()
        {
            SetTabelaNome("CaixaLancamento");
        }

        public CaixaLancamento(ZenreLin.DbHelper dbHelper)
        {
            SetTabelaNome("CaixaLancamento");
            this.Helper = dbHelper;
        }

        /// <summary>
        /// Only filtro.Id reaches the query. A value of 0 returns every entry, and any other value
        /// returns only the entry with that id.
        /// </summary>
        public DataTable ConsultarDataTable(CaixaLancamento_Filtro filtro)
        {
            // Marks that this call owns the transaction. The commit, the rollback in either catch
            // block, and the dispose all depend on it.
            bool cancelarTransacao = false;
            DataTable dt = new DataTable();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    cancelarTransacao = true;
                }

                var cmd = Helper.GetCommand();

                cmd.CommandText = @"
select * from (
select 
    * 
from CaixaLancamento
) as t
where
    (id = @id or @id = 0)
";

                cmd.Parameters.AddWithValue("@id", filtro.Id);

                dt = Helper.ExecutarConsultaDataTable(cmd);

                if (cancelarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLor.TorlaLorError)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (System.Exception)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                // Disposing only when this call opened the transaction keeps an outer caller's
                // transaction open.
                if (cancelarTransacao)
                    Helper.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// Returns a fresh CaixaLancamento with Id 0 when nothing is found, so callers test Id
        /// rather than null.
        /// </summary>
        public CaixaLancamento Consultar(long id)
        {
            bool cancelarTransacao = false;
            CaixaLancamento retorno = new CaixaLancamento();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    cancelarTransacao = true;
                }

                // With 0 the SQL condition "@id = 0" holds for every row and the whole table would
                // come back; -1 disables it. For example, Consultar(0) returns the empty object
                // instead of the first entry in the table.
                if (id == 0)
                    id = -1;

                var filtro = new CaixaLancamento_Filtro();
                filtro.Id = id;

                var dt = ConsultarDataTable(filtro);
                // When rows are found, only the first converted row is kept.
                if (dt.Rows.Count > 0)
                    retorno = ConversaoObjetos.ConverterParaLista<CaixaLancamento>(dt)[0];

                if (cancelarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLor.TorlaLorError)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (System.Exception)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (cancelarTransacao)
                    Helper.Dispose();
            }

            return retorno;
        }

        /// <summary>
        /// Updates the row keyed by Id when Id is positive. Otherwise it inserts a row and writes
        /// the new key back into Id, so calling Gravar again updates that row instead of inserting
        /// a duplicate.
        /// </summary>
        public override void Gravar()
        {
            bool cancelarTransacao = false;

            try
            {
                // Both lists must stay the same length and in the same order, since each name is
                // paired with the value at its index.
                List<string> colunas = new List<string>() { "IdCaixa", "Data", "Sequencia", "IdConta", "EntradaSaida", "Valor", "ValorEntrada", "ValorSaida", "Historico", "Documento" };
                List<object> valores = new List<object>() { this.IdCaixa, this.Data, this.Sequencia, this.IdConta, this.EntradaSaida, this.Valor, this.ValorEntrada, this.ValorSaida, this.Historico, this.Documento };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    cancelarTransacao = true;
                }

                if (this.Id > 0)
                {
                    Helper.AlterarNovo(colunas, valores, this.varTabela, this.Id.ToString());
                }
                else
                {
                    this.Id = Helper.InserirNovo(colunas, valores, this.varTabela);
                }

                if (cancelarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLor.TorlaLorError)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (System.Exception)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (cancelarTransacao)
                    Helper.Dispose();
            }
        }
    }

    /// <summary>
    /// Serves only as the filter argument of ConsultarDataTable, which reads just its Id.
    /// </summary>
    public class CaixaLancamento_Filtro : CaixaLancamento
    {
        public CaixaLancamento_Filtro() { }
    }
}
