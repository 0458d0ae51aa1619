/*
 * Lays out receipts and reports for a text-mode thermal printer that has 32 normal, 16 expanded
 * and 42 condensed columns, all written through one Vip.Printer object made in the constructor.
 * Each public method builds one document in order. Most open with ImprimirCabecalho, which prints
 * company data from Ambiente.empresaLogado, then add a title and a body, and most close with
 * ImprimirRodape. Every public method then feeds Ambiente.configuracaoEstacao.LinhasQuebraPagina
 * blank lines and calls PrintDocument. The private Imprimir* helpers cut text to the column count
 * of their mode before writing. Alignment and bold set on the shared printer stay in force until
 * changed, so the order of these calls decides how later lines look.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DorsaTra.SydeLix;
using Vip.Printer;
using Vip.Printer.Enums;
using Humanizer;

namespace DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao
{
    /// <summary>
    /// Implements IImpressao. An instance is bound to one printer name, and every public method
    /// writes to the same _printer.
    /// </summary>
    public class ImpressaoTexto58mm : IImpressao
    {
        #region Atributos

        /// <summary>
        /// Receives every write in this class. Alignment and bold set on it carry over from one
        /// call to the next.
        /// </summary>
        private readonly Printer _printer;
        /// <summary>
        /// A row of dashes as wide as the 32 normal columns, used by ImprimirSeparador as a
        /// full-width rule.
        /// </summary>
        private readonly string _separador;
        /// <summary>
        /// Column counts for normal, expanded and condensed text. The Imprimir* helpers truncate to
        /// these, and the fixed field widths in the layouts below are sized to add up to them.
        /// </summary>
        private readonly int _colsNormal;
        private readonly int _colsExpandido;
        private readonly int _colsCondensado;

        #endregion

        #region Construtores

        public ImpressaoTexto58mm(string nomeImpressora)
        {
            //As colunas de impressão representam a quantidade maxima de caracteres que o modelo de impressão suporta por linha.
            //Todo processo de impressão é feito através das colunas de caracteres possiveis e nunca por tamanho de papel.
            //O tamanho do papel é somente para scroll de "avanço de folha"
            _colsNormal = 32;
            // Expanded mode has half the normal columns (16 against 32). This is why the totals
            // lines use an 8-character label plus an 8-wide value.
            _colsExpandido = 16;
            _colsCondensado = 42;

            _separador = new string('-', _colsNormal);
            _printer = new Printer(nomeImpressora, PrinterType.Text, _colsNormal, _colsCondensado, _colsExpandido);
        }

        #endregion

        #region Metodos Privados

        /// <summary>
        /// Prints 70-character samples of digits and dashes in each mode, then six line feeds, so
        /// each mode's column limit can be checked on paper. It writes to _printer directly, so
        /// nothing here is truncated, and it leaves sending the output to a later PrintDocument
        /// call.
        /// </summary>
        private void ImprimirPaginaTeste()
        {
            _printer.WriteLine("Modo Normal - 70 colunas");
            _printer.WriteLine("1234567890123456789012345678901234567890123456789012345678901234567890");

            _printer.CondensedMode("Modo condensado - 70 colunas");
            _printer.CondensedMode("1234567890123456789012345678901234567890123456789012345678901234567890");

            _printer.ExpandedMode("Modo Expandido - 70 colunas");
            _printer.ExpandedMode("12345678901234567890123456789012345678901234567890");

            var Sep = new string('-', 70);

            _printer.WriteLine("Separdor Normal - 70 colunas");
            _printer.WriteLine(Sep);

            _printer.CondensedMode("Separador Condensado - 70 colunas");
            _printer.CondensedMode(Sep);

            _printer.ExpandedMode("Separador Expandido - 70 colunas");
            _printer.ExpandedMode(Sep);

            _printer.ExpandedMode("6 linas avanco pagina");
            _printer.NewLines(6);
        }

        /// <summary>
        /// Written in normal mode, so the rule is exactly 32 dashes wide.
        /// </summary>
        private void ImprimirSeparador()
        {
            _printer.WriteLine(_separador);
        }

        /// <summary>
        /// Humanizer's Truncate shortens text longer than 32 characters before writing, so a field
        /// never wraps onto a second line; shorter text passes unchanged.
        /// </summary>
        private void ImprimirNormal(string dados)
        {
            string texto = dados.Truncate(_colsNormal);
            _printer.WriteLine(texto);
        }

        /// <summary>
        /// Same as ImprimirNormal, but limited to the 42 condensed columns.
        /// </summary>
        private void ImprimirCondensado(string dados)
        {
            string campo = dados.Truncate(_colsCondensado);
            _printer.CondensedMode(campo);
        }

        /// <summary>
        /// Limited to 16 columns, so for example "CONTA: " plus a long code is cut at the 16th
        /// character.
        /// </summary>
        private void ImprimirExpandido(string dados)
        {
            string campo = dados.Truncate(_colsExpandido);
            _printer.ExpandedMode(campo);
        }

        /// <summary>
        /// Centers the output and prints the company block between two rules. Alignment is left
        /// centered afterwards, so callers that want left-aligned lines must call AlignLeft.
        /// </summary>
        private void ImprimirCabecalho()
        {
            _printer.AlignCenter();
            ImprimirSeparador();
            ImprimirExpandido(Ambiente.empresaLogado.Apelido);

            // The address line prints only when Endereco is set. The number is appended as ", n"
            // only when it is present too.
            if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Endereco))
            {
                var dados = Ambiente.empresaLogado.Endereco;
                if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Numero))
                    dados += ", " + Ambiente.empresaLogado.Numero;

                ImprimirCondensado(dados);
            }

            // Printed when either Bairro or Cidade is set. Because the " - " and "/" parts are
            // always added, an empty Bairro with Cidade "X" and Uf "Y" gives " - X/Y".
            if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Bairro) || !string.IsNullOrEmpty(Ambiente.empresaLogado.Cidade))
            {
                var dados = "";
                dados += Ambiente.empresaLogado.Bairro;
                dados += " - " + Ambiente.empresaLogado.Cidade + "/" + Ambiente.empresaLogado.Uf;
                ImprimirCondensado(dados);
            }

            if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Telefone))
                ImprimirCondensado("Telefone: " + Ambiente.empresaLogado.Telefone);

            ImprimirSeparador();
        }

        /// <summary>
        /// Prints three condensed lines between rules. Each line is a left part plus a right part
        /// padded into the rest of the 42 columns. turno is compared with &gt; 0, which is false
        /// for null, so callers passing null never get the Turno field.
        /// </summary>
        private void ImprimirRodape(long? turno)
        {
            string campo = "";
            ImprimirSeparador();
            campo = "Data: " + Formatacoes.FormatarDataHora(DateTime.Now);
            // The space for the right text is 42 minus the left part's length. If the right text
            // is longer than that space, ImprimirCondensado still cuts the whole line to 42.
            campo += ConversaoObjetos.AlinharDireta("Impresso por ZenlaNix", _colsCondensado - campo.Length);
            ImprimirCondensado(campo);

            campo = "Operador: " + Formatacoes.FormataNomes(Ambiente.usuarioLogado.Nome);
            if (turno > 0)
                campo += ConversaoObjetos.AlinharDireta("Turno: " + turno, _colsCondensado - campo.Length);
            ImprimirCondensado(campo);

            campo = "dorsatra.example";
            campo += ConversaoObjetos.AlinharDireta("Versao: " + UtilitariosSistema.GetVersionString(), _colsCondensado - campo.Length);
            ImprimirCondensado(campo);

            ImprimirSeparador();
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Prints the bill. It gives the header, an optional SIMPLES CONFERENCIA banner, the
        /// account code, two lines per item, the totals, a per-person split and the footer with the
        /// account's turno.
        /// </summary>
        public void ImprimirConta(Conta conta, List<ContaItem_View> lstItens, bool simplesConferencia)
        {
            string campo = "";
            ImprimirCabecalho();

            if (simplesConferencia)
            {
                ImprimirExpandido("SIMPLES CONFERENCIA");

                ImprimirSeparador();
            }
            _printer.AlignCenter();
            ImprimirExpandido("CONTA: " + conta.Codigo);
            // Left alignment set here holds for the item table, the totals and the footer.
            _printer.AlignLeft();

            ImprimirSeparador();

            campo = "COD | NOME | QTD | PRECO | TOTAL";
            ImprimirNormal(campo);

            ImprimirSeparador();

            // Each item takes two normal lines: the code padded to 5 plus the name on the first,
            // and quantity x price = total on the second.
            foreach (var item in lstItens)
            {
                campo = "";
                campo += ConversaoObjetos.AlinharEsquerda(item.Produto_Codigo, 5);
                campo += " ";
                // Whatever MaxLength returns, ImprimirNormal cuts this line to 32 characters.
                campo += Formatacoes.MaxLength(item.Produto_Nome, _colsNormal + campo.Length);

                ImprimirNormal(campo);

                campo = "";

                // Half portions print "1/2" in place of the quantity. Otherwise the quantity
                // prints with no decimals, padded to 4, so 2 becomes "2" plus three spaces.
                if (item.MeiaPorcao)
                    campo += ConversaoObjetos.AlinharEsquerda("1/2", 4);
                else
                    campo += ConversaoObjetos.AlinharEsquerda(item.Quantidade.ToString("n0"), 4);

                // The fields add up to 4 + 3 + 8 + 3 + 8 = 26 characters, which fits inside the 32
                // normal columns.
                campo += " x ";
                campo += ConversaoObjetos.AlinharDireta(item.Preco.ToString("n2"), 8);
                campo += " = ";
                campo += ConversaoObjetos.AlinharDireta(item.Total.ToString("n2"), 8);

                ImprimirNormal(campo);
            }

            ImprimirSeparador();

            // Amount still due. For example, Total 100.00 minus discount 10.00 plus service 9.00,
            // minus net received (50.00 received - 0.00 change), gives 49.00.
            var totalFinal = conta.Total - conta.TotalDesconto + conta.TotalServico - (conta.TotalRecebido - conta.ValorTroco);

            // Each totals line is an 8-character label plus an 8-wide value, filling the 16
            // expanded columns. The RECEBIDO line shows the amount received net of change.
            ImprimirExpandido("SUBTOTAL" + ConversaoObjetos.AlinharDireta(conta.Total.ToString("n2"), 8));
            ImprimirExpandido("SERVICO " + ConversaoObjetos.AlinharDireta(conta.TotalServico.ToString("n2"), 8));
            ImprimirExpandido("RECEBIDO" + ConversaoObjetos.AlinharDireta((conta.TotalRecebido - conta.ValorTroco).ToString("n2"), 8));
            ImprimirExpandido("TOTAL   " + ConversaoObjetos.AlinharDireta(totalFinal.ToString("n2"), 8));

            ImprimirSeparador();

            // Per-person split of the remaining amount. For example, totalFinal 49.00 across 2
            // people gives 24.50, passed through Arredondar before formatting.
            ImprimirExpandido("PESSOAS " + ConversaoObjetos.AlinharDireta(ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1).ToString(), 8));
            ImprimirExpandido("VALOR   " + ConversaoObjetos.AlinharDireta(ConversaoObjetos.Arredondar(totalFinal / ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1)).ToString("n2"), 8));


            // Passes the account's IdTurno, so the footer shows Turno whenever that value is above
            // zero.
            ImprimirRodape(conta.IdTurno);

            // Feeds the configured number of blank lines after the footer. PrintDocument then
            // sends everything written above, so it must be the last call.
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Prints the payment statement. It gives the header, a title, the account code, one normal
        /// line per payment, and a totals block with no per-person split.
        /// </summary>
        public void ImprimirRecebimento(Conta conta, List<ContaRecebimento_View> lstRecebimentos)
        {
            var campo = "";
            ImprimirCabecalho();
            ImprimirExpandido("EXTRATO RECEBIMENTO");
            ImprimirSeparador();
            _printer.AlignCenter();

            ImprimirExpandido("CONTA: " + conta.Codigo);

            _printer.AlignLeft();
            ImprimirSeparador();

            campo = "FORMA PAGAMENTO | VALOR";
            ImprimirNormal(campo);

            ImprimirSeparador();

            foreach (var item in lstRecebimentos)
            {
                campo = "";
                campo += item.FormaPagamento_Nome;
                // The sub-item name is appended only for a positive IdFormaPagamentoItem, giving
                // "name - subitem".
                if (item.IdFormaPagamentoItem > 0)
                {
                    campo += " - ";
                    campo += item.FormaPagamentoItem_Nome;
                }

                // The value is right-aligned in the columns left after the name, so it ends at
                // column 32. For example, a 20-character name leaves 12 columns for the amount.
                campo += ConversaoObjetos.AlinharDireta(item.Valor.ToString("n2"), _colsNormal - campo.Length);

                ImprimirNormal(campo);
            }

            ImprimirSeparador();

            // Gives the same result as ImprimirConta's formula, written with the change added back
            // as a separate term.
            var totalFinal = conta.Total - conta.TotalDesconto + conta.TotalServico - conta.TotalRecebido + conta.ValorTroco;

            ImprimirExpandido("SUBTOTAL" + ConversaoObjetos.AlinharDireta(conta.Total.ToString("n2"), 8));
            ImprimirExpandido("SERVICO " + ConversaoObjetos.AlinharDireta(conta.TotalServico.ToString("n2"), 8));
            // Here RECEBIDO shows TotalRecebido before change is taken off, while TOTAL above
            // still counts the change.
            ImprimirExpandido("RECEBIDO" + ConversaoObjetos.AlinharDireta(conta.TotalRecebido.ToString("n2"), 8));
            ImprimirExpandido("TOTAL   " + ConversaoObjetos.AlinharDireta(totalFinal.ToString("n2"), 8));

            ImprimirRodape(conta.IdTurno);

            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Prints a voucher for conta.ValorTroco with the account code and opening date, then the
        /// amount between blank lines. AlignLeft is never called, so everything after the header
        /// stays centered.
        /// </summary>
        public void ImprimirVale(Conta conta)
        {
            ImprimirCabecalho();
            ImprimirExpandido("VALE");

            ImprimirSeparador();
            _printer.AlignCenter();
            ImprimirExpandido("CONTA: " + conta.Codigo);
            ImprimirExpandido(Formatacoes.FormatarDataHora(conta.DataAbertura));

            ImprimirSeparador();
            _printer.NewLines(3);

            // Bold off and DoubleWidth3 apply only around the amount. Normal width and bold on are
            // restored afterwards, so the footer prints as in the other documents.
            _printer.BoldMode(PrinterModeState.Off);
            _printer.DoubleWidth3();
            // "c2" gives the value as currency with two decimals in the current culture.
            ImprimirExpandido(conta.ValorTroco.ToString("c2"));
            _printer.NormalWidth();
            _printer.BoldMode(PrinterModeState.On);


            _printer.NewLines(3);

            ImprimirRodape(conta.IdTurno);

            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Uses the same layout as ImprimirConta under a CONTA CANCELADA title, with no conference
        /// banner.
        /// </summary>
        public void ImprimirContaCancelada(Conta conta, List<ContaItem_View> lstItens)
        {
            string campo = "";
            ImprimirCabecalho();
            ImprimirExpandido("CONTA CANCELADA");

            ImprimirSeparador();
            _printer.AlignCenter();
            ImprimirExpandido("CONTA: " + conta.Codigo);

            _printer.AlignLeft();
            ImprimirSeparador();

            campo = "COD | NOME | QTD | PRECO | TOTAL";
            ImprimirNormal(campo);

            ImprimirSeparador();

            foreach (var item in lstItens)
            {
                campo = "";
                campo += ConversaoObjetos.AlinharEsquerda(item.Produto_Codigo, 5);
                campo += " ";
                campo += Formatacoes.MaxLength(item.Produto_Nome, _colsNormal + campo.Length);

                ImprimirNormal(campo);

                campo = "";

                if (item.MeiaPorcao)
                    campo += ConversaoObjetos.AlinharEsquerda("1/2", 4);
                else
                    campo += ConversaoObjetos.AlinharEsquerda(item.Quantidade.ToString("n0"), 4);

                campo += " x ";
                campo += ConversaoObjetos.AlinharDireta(item.Preco.ToString("n2"), 8);
                campo += " = ";
                campo += ConversaoObjetos.AlinharDireta(item.Total.ToString("n2"), 8);

                ImprimirNormal(campo);
            }

            ImprimirSeparador();

            // Same balance formula as in ImprimirRecebimento.
            var totalFinal = conta.Total - conta.TotalDesconto + conta.TotalServico - conta.TotalRecebido + conta.ValorTroco;

            ImprimirExpandido("SUBTOTAL" + ConversaoObjetos.AlinharDireta(conta.Total.ToString("n2"), 8));
            ImprimirExpandido("SERVICO " + ConversaoObjetos.AlinharDireta(conta.TotalServico.ToString("n2"), 8));
            ImprimirExpandido("RECEBIDO" + ConversaoObjetos.AlinharDireta(conta.TotalRecebido.ToString("n2"), 8));
            ImprimirExpandido("TOTAL   " + ConversaoObjetos.AlinharDireta(totalFinal.ToString("n2"), 8));

            ImprimirSeparador();

            ImprimirExpandido("PESSOAS " + ConversaoObjetos.AlinharDireta(ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1).ToString(), 8));
            // Unlike ImprimirConta, the per-person value here divides conta.Total, not totalFinal.
            // For example, Total 100.00 for 4 people prints 25.00 whatever was received.
            ImprimirExpandido("VALOR   " + ConversaoObjetos.AlinharDireta(ConversaoObjetos.Arredondar(conta.Total / ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1)).ToString("n2"), 8));

            ImprimirRodape(conta.IdTurno);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Lists cancelled items in the same two-line layout but from ContaItem records. The name
        /// comes from the item, and the product code comes from a Produto lookup for each item. No
        /// totals block is printed.
        /// </summary>
        public void ImprimirItensCancelados(Conta conta, List<ContaItem> lstItens)
        {
            string campo = "";
            ImprimirCabecalho();
            ImprimirExpandido("ITENS CANCELADOS");

            ImprimirSeparador();
            _printer.AlignCenter();
            ImprimirExpandido("CONTA: " + conta.Codigo);

            _printer.AlignLeft();
            ImprimirSeparador();

            campo = "COD | NOME | QTD | PRECO | TOTAL";
            ImprimirNormal(campo);

            ImprimirSeparador();

            // One Produto instance serves every lookup in the loop; each pass queries it by the
            // item's IdProduto.
            Produto produtos = new Produto();

            foreach (var item in lstItens)
            {
                var produto = produtos.Consulta(item.IdProduto);

                campo = "";
                campo += ConversaoObjetos.AlinharEsquerda(produto.Codigo, 5);
                campo += " ";
                campo += Formatacoes.MaxLength(item.Nome, _colsNormal + campo.Length);

                ImprimirNormal(campo);

                campo = "";

                if (item.MeiaPorcao)
                    campo += ConversaoObjetos.AlinharEsquerda("1/2", 4);
                else
                    campo += ConversaoObjetos.AlinharEsquerda(item.Quantidade.ToString("n0"), 4);

                campo += " x ";
                campo += ConversaoObjetos.AlinharDireta(item.Preco.ToString("n2"), 8);
                campo += " = ";
                campo += ConversaoObjetos.AlinharDireta(item.Total.ToString("n2"), 8);

                ImprimirNormal(campo);
            }

            ImprimirRodape(conta.IdTurno);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Prints an order ticket with no company header or footer. It gives the title and account,
        /// order id, waiter name, order date, then each item in expanded mode with its observation
        /// below, and ends with a partial cut.
        /// </summary>
        public void ImprimirPedido(Conta conta, Pedido pedido, IEnumerable<ContaItem_View> lstItens)
        {
            // The waiter shown is the user who created the order, looked up by
            // pedido.IdUsuarioInc.
            var dbUsuario = new Usuario().Consulta(pedido.IdUsuarioInc);
            string campo = "";

            _printer.AlignCenter();
            ImprimirSeparador();
            ImprimirExpandido("PEDIDO");
            ImprimirExpandido("CONTA: " + conta.Codigo);
            ImprimirSeparador();

            _printer.AlignLeft();
            ImprimirNormal("PEDIDO: " + pedido.Id.ToString());
            ImprimirNormal("GARCOM: " + ConversaoObjetos.AlinharEsquerda(Formatacoes.FormataNomes(dbUsuario.Nome), _colsNormal));
            ImprimirNormal("DATA: " + Formatacoes.FormatarDataHora(pedido.DataInc));
            ImprimirSeparador();

            Produto produto = new Produto();

            foreach (var item in lstItens)
            {
                var dbProd = produto.Consulta(item.IdProduto);

                // Half portions print "MEIA" after the code. Otherwise the quantity prints with
                // two decimals, so code 15 with quantity 2 reads "15 x 2.00", using the culture's
                // separator.
                if (item.MeiaPorcao)
                    campo = dbProd.Codigo + " x MEIA";
                else
                    campo = dbProd.Codigo + " x " + item.Quantidade.ToString("n2");

                // Calls _printer.ExpandedMode directly instead of ImprimirExpandido, so code and
                // name lines are not cut to 16 columns here.
                _printer.ExpandedMode(campo);

                campo = item.Nome;
                _printer.ExpandedMode(campo);

                if (!string.IsNullOrEmpty(item.Observacao))
                {
                    // Observations print in normal width without bold, indented by 5 spaces made
                    // by padding an empty string. Bold is turned back on after each one.
                    _printer.BoldMode(PrinterModeState.Off);
                    campo = ConversaoObjetos.AlinharEsquerda("", 5) + item.Observacao;
                    _printer.WriteLine(campo);
                    _printer.BoldMode(PrinterModeState.On);
                }
            }

            ImprimirSeparador();

            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            // The cut comes after the feed lines and before PrintDocument, so it falls below the
            // ticket.
            _printer.PartialPaperCut();
            _printer.PrintDocument();
        }

        /// <summary>
        /// Prints a shift summary. Each row of dtDados needs Nome, Formatacao, Quantidade and Total
        /// columns. A row with an empty Nome becomes a blank line. Any other row sets bold from
        /// Formatacao ("N" turns it off) and prints on one 32-column line.
        /// </summary>
        public void ImprimirResumoTurno(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            string campo;
            ImprimirCabecalho();

            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirExpandido("RESUMO TURNO");
            ImprimirSeparador();
            _printer.BoldMode(PrinterModeState.On);

            _printer.AlignLeft();
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirNormal("Turno: " + idTurno.ToString());
            ImprimirNormal("Data Turno: " + Formatacoes.FormatarData(dataTurno));
            _printer.BoldMode(PrinterModeState.On);

            ImprimirSeparador();

            campo = "";
            foreach (DataRow myRow2 in dtDados.Rows)
            {
                if (string.IsNullOrEmpty(myRow2["Nome"].GetDBString()))
                {
                    _printer.NewLine();
                }
                else
                {
                    _printer.BoldMode(myRow2["Formatacao"].GetDBString() == "N" ? PrinterModeState.Off : PrinterModeState.On);

                    if (myRow2["Quantidade"] != DBNull.Value)
                    {
                        // 12 + 10 + 10 = 32 characters, the normal columns.
                        campo = myRow2["Nome"].GetDBString().AlinharEsquerda(12);
                        campo += myRow2["Quantidade"].GetDBString().AlinharDireta(10);
                    }
                    else
                    {
                        // Without a quantity, the name takes the 12 + 10 columns, so the total
                        // stays in the same last 10 columns.
                        campo = myRow2["Nome"].GetDBString().AlinharEsquerda(22);
                    }

                    campo += myRow2["Total"].FormatarDinheiro().AlinharDireta(10);
                    ImprimirNormal(campo);
                }
            }
            // Bold is forced back on because the last row may have turned it off.
            _printer.BoldMode(PrinterModeState.On);
            // With a null turno, the footer leaves out the Turno field.
            ImprimirRodape(null);

            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Same as ImprimirResumoTurno without the quantity column. The rules come from the
        /// Printer's own Separator instead of _separador.
        /// </summary>
        public void ImprimirResumoTurnoGarcom(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            string campo;
            ImprimirCabecalho();

            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirExpandido("RESUMO TURNO GARCOM");
            _printer.Separator();
            _printer.BoldMode(PrinterModeState.On);

            _printer.AlignLeft();
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirNormal("Turno: " + idTurno.ToString());
            ImprimirNormal("Data Turno: " + Formatacoes.FormatarData(dataTurno));
            _printer.BoldMode(PrinterModeState.On);

            _printer.Separator();

            campo = "";
            foreach (DataRow myRow2 in dtDados.Rows)
            {
                if (string.IsNullOrEmpty(myRow2["Nome"].GetDBString()))
                {
                    _printer.NewLine();
                }
                else
                {
                    _printer.BoldMode(myRow2["Formatacao"].GetDBString() == "N" ? PrinterModeState.Off : PrinterModeState.On);

                    // 22 + 10 = 32, the normal column count.
                    campo = myRow2["Nome"].GetDBString().AlinharEsquerda(22);
                    campo += myRow2["Total"].FormatarDinheiro().AlinharDireta(10);
                    ImprimirNormal(campo);
                }
            }
            _printer.BoldMode(PrinterModeState.On);
            ImprimirRodape(null);

            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Each row needs FormaPagamento_Nome, FormaPagamentoItem_Nome and Total. The filter block
        /// prints only when a date or turno is given, with DateTime.MinValue meaning no date. A
        /// positive idTurno wins, and then the dates are not printed.
        /// </summary>
        public void ImprimirResumoRecebimento(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            ImprimirCabecalho();

            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirExpandido("RESUMO RECEBIMENTOS");
            ImprimirSeparador();
            _printer.BoldMode(PrinterModeState.On);

            _printer.AlignLeft();

            if (dataInicial != DateTime.MinValue || dataFinal != DateTime.MinValue || idTurno > 0)
            {
                _printer.BoldMode(PrinterModeState.Off);

                if (idTurno > 0)
                {
                    // Written without ImprimirNormal, so this line is not truncated. It is at most
                    // 7 + 10 = 17 characters for a positive int.
                    _printer.WriteLine("Turno: " + idTurno.ToString());
                }
                else
                {
                    if (dataInicial != DateTime.MinValue)
                        ImprimirNormal("Periodo Inicial: " + Formatacoes.FormatarData(dataInicial));

                    if (dataFinal != DateTime.MinValue)
                        ImprimirNormal("Periodo Final..: " + Formatacoes.FormatarData(dataFinal));
                }

                _printer.BoldMode(PrinterModeState.On);
                ImprimirSeparador();
            }

            string campo = "";

            _printer.AlignLeft();
            foreach (DataRow myRow2 in dtDados.Rows)
            {
                if (string.IsNullOrEmpty(myRow2["FormaPagamento_Nome"].GetDBString()))
                {
                    _printer.NewLine();
                }
                else
                {
                    // 11 + 11 + 10 = 32: the payment name, sub-item name and total share one
                    // normal line.
                    campo = myRow2["FormaPagamento_Nome"].GetDBString().AlinharEsquerda(11);
                    campo += myRow2["FormaPagamentoItem_Nome"].GetDBString().AlinharEsquerda(11);
                    campo += myRow2["Total"].FormatarDinheiro().AlinharDireta(10);
                    ImprimirNormal(campo);
                }
            }

            ImprimirRodape(null);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        /// <summary>
        /// Converts the rows to ContaItem_View and prints them grouped by Produto_IdGrupo. Each
        /// group gets an expanded heading, condensed item lines sorted by name, and a group total.
        /// Groups appear in the order their first item appears in the table, since GroupBy keeps
        /// source order.
        /// </summary>
        public void ImprimirResumoItens(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            var lstProdutos = dtDados.ConverterParaLista<ContaItem_View>();

            ImprimirCabecalho();

            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirExpandido("RESUMO PRODUTOS");
            _printer.BoldMode(PrinterModeState.On);
            ImprimirSeparador();

            if (dataInicial != DateTime.MinValue || dataFinal != DateTime.MinValue || idTurno > 0)
            {
                _printer.AlignLeft();
                _printer.BoldMode(PrinterModeState.Off);

                if (idTurno > 0)
                {
                    ImprimirNormal("Turno: " + idTurno.ToString());
                }
                else
                {
                    if (dataInicial != DateTime.MinValue)
                        ImprimirNormal("Periodo Inicial: " + Formatacoes.FormatarData(dataInicial));

                    if (dataFinal != DateTime.MinValue)
                        ImprimirNormal("Periodo Final: " + Formatacoes.FormatarData(dataFinal));
                }
                _printer.BoldMode(PrinterModeState.On);
                ImprimirSeparador();
            }
            string campo = "";

            _printer.AlignLeft();
            campo = "COD|NOME|QTD|TOTAL";
            ImprimirNormal(campo);

            ImprimirSeparador();

            foreach (var grpGrupo in lstProdutos.GroupBy(g => g.Produto_IdGrupo))
            {
                // Selects the group's items again from the full list; this gives the same items as
                // grpGrupo.
                var selectGrupo = lstProdutos.Where(w => w.Produto_IdGrupo == grpGrupo.Key);

                // The heading is the GrupoProduto_Nome of the group's first item.
                ImprimirExpandido(selectGrupo.FirstOrDefault().GrupoProduto_Nome);

                foreach (var item in selectGrupo.OrderBy(o => o.Produto_Nome))
                {
                    // 5 + 21 + 6 + 10 = 42, the condensed column count.
                    campo = item.Produto_Codigo.AlinharEsquerda(5);
                    campo += item.Produto_Nome.AlinharEsquerda(21);
                    campo += item.Quantidade.ToString("n2").AlinharDireta(6);
                    campo += item.Total.ToString("n2").AlinharDireta(10);

                    ImprimirCondensado(campo);
                }

                _printer.BoldMode(PrinterModeState.Off);
                // The group total prints without bold, right-aligned across all 42 condensed
                // columns, and bold is restored after it.
                campo = "Total >> " + Formatacoes.FormatarDinheiro(selectGrupo.Sum(s => s.Total));
                ImprimirCondensado(campo.AlinharDireta(_colsCondensado));
                _printer.BoldMode(PrinterModeState.On);
            }

            ImprimirRodape(null);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument();
        }

        #endregion
    }
}
