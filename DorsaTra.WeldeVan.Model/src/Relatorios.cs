/*
 * Prints text reports on the cash-register printer through the static printer helpers imported by
 * the using static directive. Each report must run IniciarImpressao first to open the station's
 * port, then the header, title and body lines, and end with FinalizarImpressao to cut and close
 * the port. Lines are laid out as fixed 67-character columns to match the separator width. Company
 * data comes from Ambiente.empresaLogado and the port from Ambiente.configuracaoEstacao, so both
 * must already be loaded.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin.Sat;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Data;
using static DorsaTra.ObdaLin.Sat.ImpressaoBematech;

namespace DorsaTra.WeldeVan.Model
{
    public class Relatorios
    {
        /// <summary>
        /// 67 dashes. Every report row is built to this same width.
        /// </summary>
        private string separador = "-".PadRight(67, '-');
        /// <summary>
        /// Scratch buffer shared by the report methods for the row being printed.
        /// </summary>
        private string linha = string.Empty; 

        private void IniciarImpressao()
        {
            try
            {
                ConfiguraModeloImpressora(7);
                IniciaPorta(Ambiente.configuracaoEstacao.ImpressoraCaixa);
                AjustaLarguraPapel(76);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Cut mode is chosen by the flag: AcionaGuilhotina(1) when true, 0 otherwise. The port is
        /// closed afterwards.
        /// </summary>
        private void FinalizarImpressao(bool guilhotinaTotal)
        {
            try
            {
                if (guilhotinaTotal)
                    AcionaGuilhotina(1);
                else
                    AcionaGuilhotina(0);
                FechaPorta();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The address adds the number and " - complemento" only when each is non-empty. For
        /// example, "Rua A" with number "10" and no complement prints "Rua A 10" centered.
        /// </summary>
        private void ImprimirCabecalho()
        {
            try
            {
                ImprimiTexto(separador, TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                ImprimiTexto(Ambiente.empresaLogado.Nome.AlinharCentro(67), TipoFonte.A_Fonte_Normal, 0, 0, 0, 1);
                string endereco = Ambiente.empresaLogado.Endereco.TrimEnd();
                if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Numero))
                    endereco = endereco + ' ' + Ambiente.empresaLogado.Numero;
                if(!string.IsNullOrEmpty(Ambiente.empresaLogado.Complemento))
                    endereco = endereco + " - "+Ambiente.empresaLogado.Complemento;
                ImprimiTexto(endereco.AlinharCentro(67), TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                string bairroCidadeUf = Ambiente.empresaLogado.Bairro + " - " + Ambiente.empresaLogado.Cidade + "/" + Ambiente.empresaLogado.Uf;
                ImprimiTexto(bairroCidadeUf.AlinharCentro(67), TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                string telefoneEmail = "Telefone: " + Ambiente.empresaLogado.Telefone + " -  Email: " + Ambiente.empresaLogado.Email;
                ImprimiTexto(telefoneEmail.AlinharCentro(67), TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                string agora = DateTime.Now.ToString("dd/MM/yyyy - HH:mm:ss");
                ImprimiTexto(agora.AlinharCentro(67), TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                ImprimiTexto(separador, TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void ImprimirTitulo(string titulo)
        {
            try
            {
                ImprimiTexto(separador, TipoFonte.A_Fonte_Normal, 0, 0, 0, 1);
                ImprimiTexto(titulo.AlinharCentro(67), TipoFonte.A_Fonte_Normal, 0, 0, 0, 1);
                ImprimiTexto(separador, TipoFonte.A_Fonte_Normal, 0, 0, 0, 1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void ImprimirResumoVendas(DataTable dataTable, DateTime dataInicial, DateTime dataFinal, long idTurno)
        {
            try
            {
                IniciarImpressao();
                ImprimirCabecalho();
                //PERIODO
                if (dataInicial != DateTime.MinValue || dataFinal != DateTime.MinValue)
                {
                    linha = string.Empty;
                    linha = "PERIODO: " + dataInicial.ToString("dd/MM/yyyy") + " a " + dataFinal.ToString("dd/MM/yyyy");
                    ImprimiTexto(linha, TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                }

                //TURNO
                if (idTurno > 0)
                {
                    linha = string.Empty;
                    linha = "TURNO: " + idTurno;
                    ImprimiTexto(linha, TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                }

                ImprimirTitulo("RESUMO VENDA PRODUTOS");

                // Header widths are 7 + 42 + 8 + 10 = 67. Data rows use 6 + 1 + 41 + 1 + 8 + 10 to
                // keep the same columns with explicit spaces between them.
                linha = Formatacoes.SetEspaco("CODIGO", 7) + Formatacoes.SetEspaco("NOME", 42) +
                    ConversaoObjetos.AlinharDireta("QTDE", 8) + ConversaoObjetos.AlinharDireta("TOTAL", 10);
                ImprimiTexto(linha, TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                decimal totalResumo = 0;
                foreach (DataRow dtrDados in dataTable.Rows)
                {
                    linha = string.Empty;
                    linha = Formatacoes.SetEspaco(dtrDados["Produto_Codigo"].ToString(), 6) + " "+
                        Formatacoes.SetEspaco(dtrDados["Produto_Nome"].ToString(), 41) + " " +
                        Formatacoes.FormatarDinheiro(dtrDados["Quantidade"].GetDBDecimal()).AlinharDireta(8) +
                        Formatacoes.FormatarDinheiro(dtrDados["Total"].GetDBDecimal()).AlinharDireta(10);
                    // Sums the Total column, which is printed under the table as the grand total.
                    totalResumo += dtrDados["Total"].GetDBDecimal();
                    ImprimiTexto(linha, TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                }
                ImprimiTexto(separador, TipoFonte.A_Fonte_Normal, 0, 0, 0, 0);
                linha = string.Empty;
                // 57 blank characters push the 10-character total under the TOTAL column, giving
                // 57 + 10 = 67.
                linha = Formatacoes.SetEspaco(" ", 57) + Formatacoes.FormatarDinheiro(totalResumo).AlinharDireta(10);
                ImprimiTexto(linha, TipoFonte.A_Fonte_Normal, 0, 0, 0, 1);

                FinalizarImpressao(false);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
