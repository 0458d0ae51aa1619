/*
 * Stores the print settings of one workstation in the ConfiguracaoEstacao table. Settings are
 * looked up by station name and saved with the helper's AlterarNovo or InserirNovo, depending on
 * whether Id is already set. Gravar follows the owner-only transaction pattern: it opens, commits,
 * rolls back and disposes only a transaction it started itself.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;

namespace DorsaTra.WeldeVan.Model
{
    public class ConfiguracaoEstacao : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public String Estacao { get; set; }
        public String ImpressoraCaixa { get; set; }
        public Int32 LinhasQuebraPagina { get; set; }
        public Int32 TipoFonteCaixa { get; set; }
        public bool ImpressoraGrafica { get; set; }
        public bool ImprimirPedidoCaixa { get; set; }
        public Int32 TipoImpressao { get; set; }

        public ConfiguracaoEstacao()
        {
            SetTabelaNome("ConfiguracaoEstacao");
        }

        public ConfiguracaoEstacao(DbHelper objHelper)
        {
            SetTabelaNome("ConfiguracaoEstacao");
            SetHelper(objHelper);
        }

        public ConfiguracaoEstacao ConsultaPorEstacao(string estacao)
        {
            // Single quotes in the name are doubled so that the value stays inside the SQL string
            // literal. A null name searches for the empty string.
            var filtro = "estacao = '" + (estacao ?? string.Empty).Replace("'", "''") + "'";
            var dt = PesquisaDataTable(filtro, "");
            // When no row exists, an empty configuration with Id 0 is returned, and a later Gravar
            // on it inserts a new row.
            if (dt.Rows.Count > 0)
                return ConversaoObjetos.ConverterParaLista<ConfiguracaoEstacao>(dt)[0];
            else
                return new ConfiguracaoEstacao();
        }

        public override void Gravar()
        {
            var trans = false;

            try
            {
                // Column names and values are matched by position, so both lists must change
                // together.
                List<string> cmp = new List<string> { "Estacao", "ImpressoraCaixa", "LinhasQuebraPagina", "TipoFonteCaixa", "impressoraGrafica", "ImprimirPedidoCaixa", "TipoImpressao" };
                List<object> vals = new List<object>() { Estacao, ImpressoraCaixa, LinhasQuebraPagina, TipoFonteCaixa, ImpressoraGrafica, ImprimirPedidoCaixa, TipoImpressao };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    trans = true;
                }

                if (Id > 0)
                {
                    Helper.AlterarNovo(cmp, vals, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.InserirNovo(cmp, vals, varTabela);
                }

                if (trans) Helper.FinalizarTransacao();

            }
            catch (TorlaLorError)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (trans) Helper.Dispose();
            }
        }

    }


}
