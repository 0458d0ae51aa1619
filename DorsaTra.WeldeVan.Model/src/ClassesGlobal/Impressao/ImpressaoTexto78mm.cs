/*
 * Formats text slips and shift reports for an Epson receipt printer through Vip.Printer, at 48
 * normal, 55 condensed and 23 expanded columns. Most public methods share one sequence:
 * ImprimirCabecalho prints the company block, then the method lays out fixed-width columns with
 * the ConversaoObjetos alignment helpers, then ImprimirRodape prints the date, operator, shift and
 * version. After that, LinhasQuebraPagina blank lines are fed and PrintDocument(1) sends the page.
 * All output goes through the one _printer field, so alignment and bold set by one step stay in
 * force until changed again. That is why the methods switch AlignLeft, AlignCenter and BoldMode
 * back explicitly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Humanizer;
using DorsaTra.SydeLix;
using Vip.Printer.Enums;

namespace DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao
{
    /// <summary>
    /// Implements IImpressao for the 78 mm roll; the column counts set in the constructor decide
    /// every truncation width and table layout below.
    /// </summary>
    public class ImpressaoTexto78mm : IImpressao
    {
        /// <summary>
        /// Single printer object built once per instance; every method writes to it, and the
        /// accumulated content is sent by the PrintDocument(1) call that ends each method.
        /// </summary>
        private readonly Vip.Printer.Printer _printer;
        /// <summary>
        /// A line of '-' exactly _colsNormal (48) long, so a normal-mode separator fills one full
        /// printed line.
        /// </summary>
        private readonly string _separador;
        /// <summary>
        /// Character widths per print mode, passed both to the printer and to the Truncate calls so
        /// text never exceeds the line of its mode.
        /// </summary>
        private readonly int _colsNormal;
        private readonly int _colsExpandido;
        private readonly int _colsCondensado;

        /// <summary>
        /// nomeImpressora is handed straight to Vip.Printer as the target printer name.
        /// </summary>
        public ImpressaoTexto78mm(string nomeImpressora)
        {
            _colsNormal = 48;
            _colsExpandido = 23;
            _colsCondensado = 55;
            _separador = new string('-', _colsNormal);
            // Argument order is name, type, normal, condensed, expanded columns; the values must
            // match the fields so the library and the truncation helpers agree on line width.
            _printer = new Vip.Printer.Printer(nomeImpressora, PrinterType.Epson, _colsNormal, _colsCondensado, _colsExpandido);
        }

        /// <summary>
        /// Writes its 70-character test strings directly through _printer, bypassing the truncating
        /// helpers, so what the printer does with lines longer than the mode width can be seen on
        /// paper.
        /// </summary>
        private void ImprimirPaginaTeste()
        {
            // Text labels are fixed strings and do not use the column fields.
            _printer.WriteLine($"Modo Normal - 70 colunas");
            _printer.WriteLine("1234567890123456789012345678901234567890123456789012345678901234567890");
            _printer.CondensedMode("Modo condensado - 70 colunas");
            _printer.CondensedMode("1234567890123456789012345678901234567890123456789012345678901234567890");
            _printer.ExpandedMode("Modo Expandido - 70 colunas");
            _printer.ExpandedMode("12345678901234567890123456789012345678901234567890");

            // Local 70-dash separator, distinct from the 48-dash _separador field.
            string separador = new string('-', 70);

            _printer.WriteLine("Separdor Normal - 70 colunas");
            _printer.WriteLine(separador);
            _printer.CondensedMode("Separador Condensado - 70 colunas");
            _printer.CondensedMode(separador);
            _printer.ExpandedMode("Separador Expandido - 70 colunas");
            _printer.ExpandedMode(separador);

            _printer.ExpandedMode("6 linas avanco pagina");
            // Six line feeds before sending so the last test line clears the cutter.
            _printer.NewLines(6);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// Prints in the current mode and alignment; callers control both before calling it.
        /// </summary>
        private void ImprimirSeparador()
        {
            _printer.WriteLine(_separador);
        }

        /// <summary>
        /// Shared pattern of the three helpers: cut to the mode's column count, then write in that
        /// mode.
        /// </summary>
        private void ImprimirNormal(string dados)
        {
            // Humanizer's FixedLength truncator from the right keeps the start of the text and
            // cuts anything longer than 48 characters so the result fits the line; shorter text
            // passes through unchanged.
            string linha = dados.Truncate(_colsNormal, Humanizer.Truncator.FixedLength, Humanizer.TruncateFrom.Right);
            _printer.WriteLine(linha);
        }

        /// <summary>
        /// Condensed lines allow 55 characters; ImprimirRodape relies on this width to right-align
        /// its fields.
        /// </summary>
        private void ImprimirCondensado(string dados)
        {
            string linha = dados.Truncate(_colsCondensado, Humanizer.Truncator.FixedLength, Humanizer.TruncateFrom.Right);
            _printer.CondensedMode(linha);
        }

        /// <summary>
        /// Expanded lines allow only 23 characters, so titles such as "CONTA: " plus a code must
        /// stay within that.
        /// </summary>
        private void ImprimirExpandido(string dados)
        {
            string linha = dados.Truncate(_colsExpandido, Humanizer.Truncator.FixedLength, Humanizer.TruncateFrom.Right);
            _printer.ExpandedMode(linha);
        }

        /// <summary>
        /// Leaves the printer in centered alignment; callers that need left-aligned tables call
        /// AlignLeft afterwards.
        /// </summary>
        private void ImprimirCabecalho()
        {
            _printer.AlignCenter();
            ImprimirSeparador();
            ImprimirExpandido(Ambiente.empresaLogado.Apelido);
            // The street number is appended only when an address exists; a number without an
            // address prints nothing.
            if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Endereco))
            {
                string endereco = Ambiente.empresaLogado.Endereco;
                if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Numero))
                    endereco += $", {Ambiente.empresaLogado.Numero}";
                ImprimirNormal(endereco);
            }
            // The line prints when either Bairro or Cidade is set, so missing parts leave gaps.
            // For example, an empty Bairro with Cidade "X" and Uf "Y" gives " - X/Y".
            if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Bairro) || !string.IsNullOrEmpty(Ambiente.empresaLogado.Cidade))
            {
                string telefone = "";
                telefone += Ambiente.empresaLogado.Bairro;
                telefone += $" - {Ambiente.empresaLogado.Cidade}/{Ambiente.empresaLogado.Uf}";
                ImprimirNormal(telefone);
            }

            // Phone line is omitted entirely when the company has none.
            if (!string.IsNullOrEmpty(Ambiente.empresaLogado.Telefone))
                ImprimirNormal($"Telefone: {Ambiente.empresaLogado.Telefone}");
            ImprimirSeparador();
        }

        /// <summary>
        /// turno is nullable. The summary reports pass null, and the shift field is then left out
        /// of the operator line.
        /// </summary>
        private void ImprimirRodape(long? turno)
        {
            string linha = "";
            ImprimirSeparador();
            linha = $"Data: {Formatacoes.FormatarDataHora(DateTime.Now)}";
            // The right-hand text is aligned into the space left after the date on the 55-column
            // condensed line. For example, a 22-character date prefix leaves 33 columns.
            linha += ConversaoObjetos.AlinharDireta("Impresso por ZenlaNix", _colsCondensado - linha.Length);
            ImprimirCondensado(linha);
            // The operator name is limited to 55 - 13 = 42 characters, leaving room after
            // "Operador: " before the line reaches the condensed width.
            linha = $"Operador: {Formatacoes.MaxLength(Formatacoes.FormataNomes(Ambiente.usuarioLogado.Nome), (_colsCondensado - 13))}";
            // A lifted comparison with null yields false, so a null or non-positive turno leaves
            // only the operator name on this line.
            if ((turno > 0) && (turno != null))
                linha += ConversaoObjetos.AlinharDireta($"Turno: {ConversaoObjetos.GetSomenteNumero(turno, 6)}", _colsCondensado - linha.Length);
            ImprimirCondensado(linha);
            // Same layout as the first footer line: fixed text on the left and the version
            // right-aligned into the remaining condensed columns.
            linha = $"dorsatra.com.br";
            linha += ConversaoObjetos.AlinharDireta($"Versao: {UtilitariosSistema.GetVersionString()}", _colsCondensado - linha.Length);
            ImprimirCondensado(linha);
            ImprimirSeparador();
        }

        /// <summary>
        /// Prints the itemised bill. With simplesConferencia set, an extra "SIMPLES CONFERENCIA"
        /// banner marks it as a check copy rather than a final bill.
        /// </summary>
        public void ImprimirConta(Conta conta, List<ContaItem_View> lstItens, bool simplesConferencia)
        {
            string linha = "";
            ImprimirCabecalho();

            // The banner is printed while the header's centered alignment is still active.
            if (simplesConferencia)
            {
                ImprimirExpandido("SIMPLES CONFERENCIA");
                ImprimirSeparador();
            }

            // Alignment is set to centered again before the title, then switched to left for the
            // table.
            _printer.AlignCenter();
            ImprimirExpandido($"CONTA: {conta.Codigo}");

            _printer.AlignLeft();
            ImprimirSeparador();

            // Column widths 5 + 23 (_colsExpandido) + 4 + 8 + 8 add up to 48, exactly one normal
            // line, so header and item rows line up.
            linha = ConversaoObjetos.AlinharEsquerda("COD", 5);
            linha += ConversaoObjetos.AlinharEsquerda("DESCRICAO", _colsExpandido);
            linha += ConversaoObjetos.AlinharEsquerda("QTDE", 4);
            linha += ConversaoObjetos.AlinharEsquerda("PRECO", 8);
            linha += ConversaoObjetos.AlinharDireta("TOTAL", 8);

            ImprimirNormal(linha);
            ImprimirSeparador();
            // One normal-mode line per item in list order; each row is built with the same widths
            // as the header row.
            foreach (ContaItem_View item in lstItens)
            {
                linha = "";
                linha += ConversaoObjetos.AlinharEsquerda(item.Produto_Codigo, 5);
                linha += ConversaoObjetos.AlinharEsquerda(item.Produto_Nome, _colsExpandido);
                // Half portions show "1/2" in the 4-character quantity column instead of the
                // numeric quantity.
                if (item.MeiaPorcao)
                    linha += ConversaoObjetos.AlinharEsquerda("1/2", 4);
                else
                    linha += ConversaoObjetos.AlinharEsquerda($"{item.Quantidade:n0}", 4);
                linha += ConversaoObjetos.AlinharDireta(item.Preco.ToString("n2"), 8);
                linha += ConversaoObjetos.AlinharDireta(item.Total.ToString("n2"), 8);
                ImprimirNormal(linha);
            }
            ImprimirSeparador();
            // Amount still due. For example, Total 100, discount 10, service 10, received 50 and
            // change 0 give 100 - 10 + 10 - (50 - 0) = 50. Change is subtracted from the amount
            // received, so overpayment does not reduce the amount due further.
            decimal total = (conta.Total - conta.TotalDesconto + conta.TotalServico - (conta.TotalRecebido - conta.ValorTroco));
            ImprimirExpandido($"SUB-TOTAL.... {ConversaoObjetos.AlinharDireta(conta.Total.ToString("n2"), 9)}");
            ImprimirExpandido($"SERVICO...... {ConversaoObjetos.AlinharDireta(conta.TotalServico.ToString("n2"), 9)}");
            ImprimirExpandido($"RECEBIDO..... {ConversaoObjetos.AlinharDireta(conta.TotalRecebido.ToString("n2"), 9)}");
            ImprimirExpandido($"TOTAL........ {ConversaoObjetos.AlinharDireta(total.ToString("n2"), 9)}");
            ImprimirSeparador();
            // The head count printed here comes from the same GetDBInt32 call used as the divisor
            // below, so the two lines always agree.
            ImprimirExpandido($"QTDE PESSOAS. {ConversaoObjetos.AlinharDireta(ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1).ToString(), 9)}");
            // Splits the remaining total, not the subtotal. For example, 50.00 over 4 people gives
            // 12.50 after Arredondar.
            ImprimirExpandido($"POR PESSOA... {ConversaoObjetos.AlinharDireta(ConversaoObjetos.Arredondar(total / ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1)).ToString("n2"), 9)}");

            // IdTurno is passed through, so the shift number appears in the footer when it is set
            // and positive.
            ImprimirRodape(conta.IdTurno);
            // The number of blank lines before sending is a per-station setting, so each
            // installation can advance the paper past its own cutter.
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// Lists each payment on the account, then the same totals block as ImprimirConta.
        /// </summary>
        public void ImprimirRecebimento(Conta conta, List<ContaRecebimento_View> lstRecebimentos)
        {
            string linha = "";
            ImprimirCabecalho();
            // Printed while still centered from the header.
            ImprimirExpandido("EXTRATO RECEBIMENTO");
            ImprimirSeparador();
            _printer.AlignCenter();
            ImprimirExpandido($"CONTA: {conta.Codigo}");
            _printer.AlignLeft();
            ImprimirSeparador();
            // 38 + 10 = 48 columns for the payment-method and value headings.
            linha = ConversaoObjetos.AlinharEsquerda("FORMA PAGAMENTO", 38);
            linha += ConversaoObjetos.AlinharDireta("VALOR", 10);
            ImprimirNormal(linha);
            ImprimirSeparador();
            // Each row shows the payment method, the sub-item name when IdFormaPagamentoItem is
            // positive, and the value right-aligned into whatever columns remain.
            foreach (ContaRecebimento_View item in lstRecebimentos)
            {
                linha = "";
                linha += item.FormaPagamento_Nome;
                // A zero or negative sub-item id means there is no sub-item, so the " - " joiner
                // is not written.
                if (item.IdFormaPagamentoItem > 0)
                {
                    linha += " - ";
                    linha += item.FormaPagamentoItem_Nome;
                }
                // The value width is 48 minus the characters already used, which places the value
                // flush with the right edge.
                linha += ConversaoObjetos.AlinharDireta(item.Valor.ToString("n2"), _colsNormal - linha.Length);
                ImprimirNormal(linha);
            }
            ImprimirSeparador();
            // The same amount as in ImprimirConta, written as Total - Desconto + Servico -
            // Recebido + Troco.
            decimal total = (conta.Total - conta.TotalDesconto + conta.TotalServico - conta.TotalRecebido + conta.ValorTroco);
            ImprimirExpandido($"SUB-TOTAL.... {ConversaoObjetos.AlinharDireta(conta.Total.ToString("n2"), 9)}");
            ImprimirExpandido($"SERVICO...... {ConversaoObjetos.AlinharDireta(conta.TotalServico.ToString("n2"), 9)}");
            ImprimirExpandido($"RECEBIDO..... {ConversaoObjetos.AlinharDireta(conta.TotalRecebido.ToString("n2"), 9)}");
            ImprimirExpandido($"TOTAL........ {ConversaoObjetos.AlinharDireta(total.ToString("n2"), 9)}");
            ImprimirRodape(conta.IdTurno);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// Prints a voucher for the account's change amount (ValorTroco), with no item or payment
        /// lines.
        /// </summary>
        public void ImprimirVale(Conta conta)
        {
            ImprimirCabecalho();
            ImprimirExpandido("VALE");
            ImprimirSeparador();
            // Alignment stays centered through the voucher value, so the amount prints centered.
            _printer.AlignCenter();
            ImprimirExpandido($"CONTA: {conta.Codigo}");
            ImprimirExpandido(Formatacoes.FormatarDataHora(conta.DataAbertura));
            ImprimirSeparador();
            _printer.NewLines(3);
            // Bold and the double-width command frame only the amount line. Both are switched off
            // right after it so the footer prints normally.
            _printer.BoldMode(PrinterModeState.On);
            _printer.DoubleWidth3();
            // "c2" formats the amount as currency in the current culture. It then goes through the
            // 23-column expanded truncation.
            ImprimirExpandido(conta.ValorTroco.ToString("c2"));
            _printer.NormalWidth();
            _printer.BoldMode(PrinterModeState.Off);
            _printer.NewLines(3);
            ImprimirRodape(conta.IdTurno);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// Same layout as ImprimirConta, titled "CONTA CANCELADA" and without the check-copy
        /// option.
        /// </summary>
        public void ImprimirContaCancelada(Conta conta, List<ContaItem_View> lstItens)
        {
            string linha = "";
            ImprimirCabecalho();
            ImprimirExpandido("CONTA CANCELADA");
            ImprimirSeparador();
            _printer.AlignCenter();
            ImprimirExpandido($"CONTA: {conta.Codigo}");

            _printer.AlignLeft();
            ImprimirSeparador();

            // The description column is the literal 23, the same value as _colsExpandido in
            // ImprimirConta, so both tables share the 48-column layout.
            linha = ConversaoObjetos.AlinharEsquerda("COD", 5);
            linha += ConversaoObjetos.AlinharEsquerda("DESCRICAO", 23);
            linha += ConversaoObjetos.AlinharEsquerda("QTDE", 4);
            linha += ConversaoObjetos.AlinharEsquerda("PRECO", 8);
            linha += ConversaoObjetos.AlinharDireta("TOTAL", 8);

            ImprimirNormal(linha);
            ImprimirSeparador();
            foreach (ContaItem_View item in lstItens)
            {
                linha = "";
                linha += ConversaoObjetos.AlinharEsquerda(item.Produto_Codigo, 5);
                linha += ConversaoObjetos.AlinharEsquerda(item.Produto_Nome, 23);
                if (item.MeiaPorcao)
                    linha += ConversaoObjetos.AlinharEsquerda("1/2", 4);
                else
                    linha += ConversaoObjetos.AlinharEsquerda(item.Quantidade.ToString("n0"), 4);
                linha += ConversaoObjetos.AlinharDireta(item.Preco.ToString("n2"), 8);
                linha += ConversaoObjetos.AlinharDireta(item.Total.ToString("n2"), 8);
                ImprimirNormal(linha);
            }
            ImprimirSeparador();
            // The amount is computed as in ImprimirRecebimento.
            decimal total = (conta.Total - conta.TotalDesconto + conta.TotalServico - conta.TotalRecebido + conta.ValorTroco);
            ImprimirExpandido($"SUB-TOTAL.... {ConversaoObjetos.AlinharDireta(conta.Total.ToString("n2"), 9)}");
            ImprimirExpandido($"SERVICO...... {ConversaoObjetos.AlinharDireta(conta.TotalServico.ToString("n2"), 9)}");
            ImprimirExpandido($"RECEBIDO..... {ConversaoObjetos.AlinharDireta(conta.TotalRecebido.ToString("n2"), 9)}");
            ImprimirExpandido($"TOTAL........ {ConversaoObjetos.AlinharDireta(total.ToString("n2"), 9)}");
            ImprimirSeparador();
            ImprimirExpandido($"QTDE PESSOAS. {ConversaoObjetos.AlinharDireta(ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1).ToString(), 9)}");
            // Here the per-person amount divides conta.Total (the subtotal), not the computed
            // total printed above.
            ImprimirExpandido($"POR PESSOA... {ConversaoObjetos.AlinharDireta(ConversaoObjetos.Arredondar(conta.Total / ConversaoObjetos.GetDBInt32(conta.QuantidadePessoas, 1)).ToString("n2"), 9)}");
            ImprimirRodape(conta.IdTurno);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// Lists cancelled items taken as ContaItem entities, which lack the product code. The code
        /// is therefore looked up per item.
        /// </summary>
        public void ImprimirItensCancelados(Conta conta, List<ContaItem> lstItens)
        {
            string linha = "";
            ImprimirCabecalho();
            ImprimirExpandido("ITENS CANCELADOS");
            ImprimirSeparador();
            _printer.AlignCenter();
            ImprimirExpandido($"CONTA: {conta.Codigo}");

            _printer.AlignLeft();
            ImprimirSeparador();

            linha = ConversaoObjetos.AlinharEsquerda("COD", 5);
            linha += ConversaoObjetos.AlinharEsquerda("DESCRICAO", 23);
            linha += ConversaoObjetos.AlinharEsquerda("QTDE", 4);
            linha += ConversaoObjetos.AlinharEsquerda("PRECO", 8);
            linha += ConversaoObjetos.AlinharDireta("TOTAL", 8);

            ImprimirNormal(linha);
            ImprimirSeparador();

            // One Produto instance is reused only as the entry point for Consulta; each call
            // returns a separate product.
            Produto produto = new Produto();
            foreach (ContaItem item in lstItens)
            {
                // One lookup per item. The product code column depends on this result, while the
                // name comes from the item itself.
                Produto produtoItem = produto.Consulta(item.IdProduto);
                linha = "";
                linha += ConversaoObjetos.AlinharEsquerda(produtoItem.Codigo, 5);
                linha += ConversaoObjetos.AlinharEsquerda(item.Nome, 23);
                if (item.MeiaPorcao)
                    linha += ConversaoObjetos.AlinharEsquerda("1/2", 4);
                else
                    linha += ConversaoObjetos.AlinharEsquerda($"{item.Quantidade:n0}", 4);
                linha += ConversaoObjetos.AlinharDireta(item.Preco.ToString("n2"), 8);
                linha += ConversaoObjetos.AlinharDireta(item.Total.ToString("n2"), 8);
                ImprimirNormal(linha);
            }
            ImprimirSeparador();

            ImprimirRodape(conta.IdTurno);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// Order ticket: it has no company header and no footer, ends with a partial paper cut, and
        /// prints each item in expanded mode for readability.
        /// </summary>
        public void ImprimirPedido(Conta conta, Pedido pedido, IEnumerable<ContaItem_View> lstItens)
        {
            // The waiter shown is the user who created the order (IdUsuarioInc), looked up on each
            // call.
            Usuario usuario = new Usuario().Consulta(pedido.IdUsuarioInc);
            string linha = "";
            _printer.AlignCenter();
            ImprimirSeparador();
            ImprimirExpandido("PEDIDO");
            ImprimirExpandido($"CONTA: {conta.Codigo}");
            ImprimirSeparador();
            _printer.AlignLeft();
            ImprimirNormal($"PEDIDO: {pedido.Id}");
            // The name is padded to 48 before the 8-character "GARCOM: " prefix is added;
            // ImprimirNormal then cuts the whole line back to 48.
            ImprimirNormal("GARCOM: " + ConversaoObjetos.AlinharEsquerda($"{Formatacoes.FormataNomes(usuario.Nome)}", _colsNormal));
            ImprimirNormal($"DATA: {Formatacoes.FormatarDataHora(pedido.DataInc)}");
            ImprimirSeparador();

            Produto produto = new Produto();
            foreach (ContaItem_View item in lstItens)
            {
                Produto produtoPai = produto.Consulta(item.IdProduto);
                // Each item takes two expanded lines, code with quantity and then the name. Half
                // portions show "MEIA", and other quantities use two decimals, for example "12 x
                // 2.00" in an invariant-style culture.
                if (item.MeiaPorcao)
                    linha = $"{produtoPai.Codigo} x MEIA";
                else
                    linha = $"{produtoPai.Codigo} x {item.Quantidade:n2}";

                _printer.ExpandedMode(linha);
                linha = item.Nome;
                _printer.ExpandedMode(linha);
                // Notes are written only when present, in bold and indented by a 5-column blank
                // prefix. They go straight to WriteLine, so they are not truncated.
                if (!string.IsNullOrEmpty(item.Observacao))
                {
                    _printer.BoldMode(PrinterModeState.On);
                    linha = ConversaoObjetos.AlinharEsquerda($"", 5) + item.Observacao;
                    _printer.WriteLine(linha);
                    _printer.BoldMode(PrinterModeState.Off);
                }
            }
            ImprimirSeparador();
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            // The partial cut comes before PrintDocument so it is part of the same document.
            _printer.PartialPaperCut();
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// dtDados must have Nome, Formatacao, Quantidade and Total columns; rows are printed in
        /// table order.
        /// </summary>
        public void ImprimirResumoTurno(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            ImprimirCabecalho();
            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.On);
            ImprimirExpandido($"RESUMO TURNO");
            ImprimirSeparador();
            _printer.BoldMode(PrinterModeState.Off);
            _printer.AlignLeft();
            _printer.BoldMode(PrinterModeState.On);
            ImprimirNormal($"Turno: {idTurno}");
            ImprimirNormal($"Data Turno: {Formatacoes.FormatarData(dataTurno)}");
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirSeparador();

            string linha = "";
            // Each row becomes one 48-column line, or a blank line when Nome is empty, which the
            // data can use as a spacer.
            foreach (DataRow dr in dtDados.Rows)
            {
                // An empty Nome only advances one line; the Formatacao, Quantidade and Total
                // values are skipped.
                if (string.IsNullOrEmpty(ConversaoObjetos.GetDBString(dr["Nome"])))
                {
                    _printer.NewLine();
                    continue;
                }
                // Rows with Formatacao "N" set bold on and all others set it off, so the bold
                // state is set on every printed row.
                bool normal = (ConversaoObjetos.GetDBString(dr["Formatacao"]) == "N");
                _printer.BoldMode(normal ? PrinterModeState.On : PrinterModeState.Off);
                // With a quantity the layout is 28 + 10 + 10 = 48, and without one it is 38 + 10 =
                // 48, so the Total column is always the last 10 characters.
                if (dr["Quantidade"] != DBNull.Value)
                {
                    linha = ConversaoObjetos.AlinharEsquerda($"{ConversaoObjetos.GetDBString(dr["Nome"])}", _colsNormal - 20);
                    linha += ConversaoObjetos.AlinharDireta($"{ConversaoObjetos.GetDBString(dr["Quantidade"])}", 10);
                }
                else
                {
                    linha = ConversaoObjetos.AlinharEsquerda($"{ConversaoObjetos.GetDBString(dr["Nome"])}", _colsNormal - 10);
                }
                // Both layouts reserve the final 10 columns for the formatted money value.
                linha += ConversaoObjetos.AlinharDireta($"{Formatacoes.FormatarDinheiro(dr["Total"])}", 10);
                ImprimirNormal(linha);
            }
            // Resets bold because the last row may have left it on.
            _printer.BoldMode(PrinterModeState.Off);
            // Null leaves out the shift field in the footer, even though idTurno is already
            // printed in this report's heading.
            ImprimirRodape(null);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// Same row handling as ImprimirResumoTurno but with only name and total columns. It uses
        /// the library's own Separator() instead of the 48-dash _separador.
        /// </summary>
        public void ImprimirResumoTurnoGarcom(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            ImprimirCabecalho();
            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.On);
            ImprimirExpandido($"RESUMO TURNO GARCOM");
            // Separator() is the Vip.Printer built-in, so its width and character come from the
            // library, not from _separador.
            _printer.Separator();
            _printer.BoldMode(PrinterModeState.Off);
            _printer.AlignLeft();
            _printer.BoldMode(PrinterModeState.On);
            ImprimirNormal($"Turno: {idTurno}");
            ImprimirNormal($"Data Turno: {Formatacoes.FormatarData(dataTurno)}");
            _printer.BoldMode(PrinterModeState.Off);
            _printer.Separator();

            string linha = "";
            foreach (DataRow dr in dtDados.Rows)
            {
                if (string.IsNullOrEmpty(ConversaoObjetos.GetDBString(dr["Nome"])))
                {
                    _printer.NewLine();
                    continue;
                }
                bool normal = (ConversaoObjetos.GetDBString(dr["Formatacao"]) == "N");
                _printer.BoldMode(normal ? PrinterModeState.On : PrinterModeState.Off);
                // 38 + 10 = 48 columns: name and money total.
                linha = ConversaoObjetos.AlinharEsquerda($"{ConversaoObjetos.GetDBString(dr["Nome"])}", _colsNormal - 10);
                linha += ConversaoObjetos.AlinharDireta($"{Formatacoes.FormatarDinheiro(dr["Total"])}", 10);
                ImprimirNormal(linha);
            }
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirRodape(null);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// dtDados needs FormaPagamento_Nome, FormaPagamentoItem_Nome and Total columns.
        /// DateTime.MinValue for a date and 0 for idTurno mean "not given".
        /// </summary>
        public void ImprimirResumoRecebimento(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            ImprimirCabecalho();
            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.On);
            ImprimirExpandido($"RESUMO RECEBIMENTOS");
            ImprimirSeparador();
            _printer.BoldMode(PrinterModeState.Off);
            _printer.AlignLeft();
            // The filter block prints only when at least one filter is given, so an unfiltered
            // report goes straight to the rows.
            if ((dataInicial != DateTime.MinValue) || (dataFinal != DateTime.MinValue) || idTurno > 0)
            {

                _printer.BoldMode(PrinterModeState.On);
                // A shift filter takes precedence; when idTurno is positive the dates are not
                // printed even if set.
                if (idTurno > 0)
                {
                    // Written directly, not through ImprimirNormal, so this line is not truncated
                    // to 48 columns.
                    _printer.WriteLine($"Turno: {idTurno}");
                }
                else
                {
                    if (dataInicial != DateTime.MinValue)
                        ImprimirNormal($"Periodo Inicial: {Formatacoes.FormatarData(dataInicial)}");
                    if (dataFinal != DateTime.MinValue)
                        ImprimirNormal($"Periodo Final..: {Formatacoes.FormatarData(dataFinal)}");
                }
                _printer.BoldMode(PrinterModeState.Off);
                ImprimirSeparador();

            }
            string linha = "";
            _printer.AlignLeft();
            foreach (DataRow dr in dtDados.Rows)
            {
                if (string.IsNullOrEmpty(ConversaoObjetos.GetDBString(dr["FormaPagamento_Nome"])))
                {
                    _printer.NewLine();
                    continue;
                }
                // 19 + 19 + 10 = 48 columns: payment method, sub-item and total.
                linha = ConversaoObjetos.AlinharEsquerda($"{ConversaoObjetos.GetDBString(dr["FormaPagamento_Nome"])}", 19);
                linha += ConversaoObjetos.AlinharEsquerda($"{ConversaoObjetos.GetDBString(dr["FormaPagamentoItem_Nome"])}", 19);
                linha += ConversaoObjetos.AlinharDireta($"{Formatacoes.FormatarDinheiro(dr["Total"])}", 10);

                ImprimirNormal(linha);
            }

            ImprimirRodape(null);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }

        /// <summary>
        /// dtDados is converted to ContaItem_View objects first, so its columns must map onto that
        /// type's properties. Empty tables give no group sections.
        /// </summary>
        public void ImprimirResumoItens(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            // The list is enumerated several times below (grouping, filtering, summing), so it is
            // materialised once here.
            List<ContaItem_View> lstItens = ConversaoObjetos.ConverterParaLista<ContaItem_View>(dtDados);

            ImprimirCabecalho();
            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.On);
            ImprimirExpandido($"RESUMO PRODUTOS");
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirSeparador();

            // Same filter rules as ImprimirResumoRecebimento: a positive shift replaces the dates,
            // and MinValue dates are omitted.
            if ((dataInicial != DateTime.MinValue) || (dataFinal != DateTime.MinValue) || idTurno > 0)
            {
                _printer.AlignLeft();
                _printer.BoldMode(PrinterModeState.On);
                if (idTurno > 0)
                {
                    ImprimirNormal($"Turno: {idTurno}");
                }
                else
                {
                    if (dataInicial != DateTime.MinValue)
                        ImprimirNormal($"Periodo Inicial: {Formatacoes.FormatarData(dataInicial)}");
                    if (dataFinal != DateTime.MinValue)
                        ImprimirNormal($"Periodo Final: {Formatacoes.FormatarData(dataFinal)}");
                }
                _printer.BoldMode(PrinterModeState.Off);
                ImprimirSeparador();
            }
            string linha = "";
            _printer.AlignLeft();
            // 7 + 25 + 6 + 10 = 48 columns; group rows below use the same widths.
            linha = ConversaoObjetos.AlinharEsquerda($"CODIGO", 7);
            linha += ConversaoObjetos.AlinharEsquerda($"NOME", 25);
            linha += ConversaoObjetos.AlinharDireta($"QTDE", 6);
            linha += ConversaoObjetos.AlinharDireta($"TOTAL", 10);
            ImprimirNormal(linha);
            ImprimirSeparador();

            // GroupBy yields groups in the order each Produto_IdGrupo first appears in the list.
            foreach (var grpGrupo in lstItens.GroupBy(g => g.Produto_IdGrupo))
            {
                IEnumerable<ContaItem_View> lstItensGrupo = lstItens.Where(w => w.Produto_IdGrupo == grpGrupo.Key);
                // Each group is non-empty because it comes from GroupBy, so FirstOrDefault always
                // returns an item whose GrupoProduto_Nome titles the section.
                ImprimirExpandido($"{lstItensGrupo.FirstOrDefault().GrupoProduto_Nome}");

                // Within a group, items are sorted by product name. Quantities use two decimals,
                // so fractional amounts such as half portions remain visible.
                foreach (ContaItem_View item in lstItensGrupo.OrderBy(o => o.Produto_Nome))
                {
                    linha = ConversaoObjetos.AlinharEsquerda($"{item.Produto_Codigo}", 7);
                    linha += ConversaoObjetos.AlinharEsquerda($"{item.Produto_Nome}", 25);
                    linha += ConversaoObjetos.AlinharDireta($"{item.Quantidade:n2}", 6);
                    linha += ConversaoObjetos.AlinharDireta($"{item.Total:n2}", 10);
                    ImprimirNormal(linha);
                }
                _printer.BoldMode(PrinterModeState.On);
                // The group total sums Total over the group's items and is right-aligned in bold
                // across the full 48 columns.
                linha = $"Total >> {Formatacoes.FormatarDinheiro(lstItensGrupo.Sum(s => s.Total))}";
                ImprimirNormal(ConversaoObjetos.AlinharDireta(linha, _colsNormal));
                _printer.BoldMode(PrinterModeState.Off);
            }
            ImprimirRodape(null);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }
        /// <summary>
        /// Same as ImprimirResumoItens, with an outer grouping per waiter (the item's IdGarcom).
        /// Each waiter gets a bold name line, their product groups with group totals, and a
        /// bold waiter total.
        /// </summary>
        public void ImprimirResumoItensGarcom(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            // Uses the same conversion and header as ImprimirResumoItens, including the "RESUMO
            // PRODUTOS" title.
            List<ContaItem_View> lstItens = ConversaoObjetos.ConverterParaLista<ContaItem_View>(dtDados);

            ImprimirCabecalho();
            _printer.AlignCenter();
            _printer.BoldMode(PrinterModeState.On);
            ImprimirExpandido($"RESUMO PRODUTOS");
            _printer.BoldMode(PrinterModeState.Off);
            ImprimirSeparador();

            if ((dataInicial != DateTime.MinValue) || (dataFinal != DateTime.MinValue) || idTurno > 0)
            {
                _printer.AlignLeft();
                _printer.BoldMode(PrinterModeState.On);
                if (idTurno > 0)
                {
                    ImprimirNormal($"Turno: {idTurno}");
                }
                else
                {
                    if (dataInicial != DateTime.MinValue)
                        ImprimirNormal($"Periodo Inicial: {Formatacoes.FormatarData(dataInicial)}");
                    if (dataFinal != DateTime.MinValue)
                        ImprimirNormal($"Periodo Final: {Formatacoes.FormatarData(dataFinal)}");
                }
                _printer.BoldMode(PrinterModeState.Off);
                ImprimirSeparador();
            }

            string linha = "";
            _printer.AlignLeft();
            linha = ConversaoObjetos.AlinharEsquerda($"CODIGO", 7);
            linha += ConversaoObjetos.AlinharEsquerda($"NOME", 25);
            linha += ConversaoObjetos.AlinharDireta($"QTDE", 6);
            linha += ConversaoObjetos.AlinharDireta($"TOTAL", 10);
            ImprimirNormal(linha);
            ImprimirSeparador();

            // Waiters appear in the order their IdGarcom first occurs in the data, not sorted.
            foreach (var grpGarcom in lstItens.GroupBy(g => g.IdGarcom))
            {
                // All items for this waiter; the product grouping below works only on this subset.
                IEnumerable<ContaItem_View> lstItensGarcom = lstItens.Where(w => w.IdGarcom == grpGarcom.Key);
                _printer.BoldMode(PrinterModeState.On);
                // The waiter's name is taken from the first item, which exists because each group
                // is non-empty.
                linha = $"Garcom: {lstItensGarcom.FirstOrDefault().Garcom_Nome}";
                ImprimirNormal(ConversaoObjetos.AlinharEsquerda(linha, _colsNormal));
                _printer.BoldMode(PrinterModeState.Off);

                ImprimirSeparador();

                // Product groups are formed inside each waiter's items, so a product group can
                // appear once under each waiter.
                foreach (var grpGrupo in lstItensGarcom.GroupBy(g => g.Produto_IdGrupo))
                {
                    IEnumerable<ContaItem_View> lstItensGrupo = lstItensGarcom.Where(w => w.Produto_IdGrupo == grpGrupo.Key);
                    ImprimirExpandido($"{lstItensGrupo.FirstOrDefault().GrupoProduto_Nome}");

                    foreach (ContaItem_View item in lstItensGrupo.OrderBy(o => o.Produto_Nome))
                    {
                        linha = ConversaoObjetos.AlinharEsquerda($"{item.Produto_Codigo}", 7);
                        linha += ConversaoObjetos.AlinharEsquerda($"{item.Produto_Nome}", 25);
                        linha += ConversaoObjetos.AlinharDireta($"{item.Quantidade:n2}", 6);
                        linha += ConversaoObjetos.AlinharDireta($"{item.Total:n2}", 10);
                        ImprimirNormal(linha);
                    }
                    _printer.BoldMode(PrinterModeState.On);
                    linha = $"Total >> {Formatacoes.FormatarDinheiro(lstItensGrupo.Sum(s => s.Total))}";
                    ImprimirNormal(ConversaoObjetos.AlinharDireta(linha, _colsNormal));
                    _printer.BoldMode(PrinterModeState.Off);
                }

                _printer.BoldMode(PrinterModeState.On);
                // The waiter total sums all that waiter's items, so it equals the sum of the group
                // totals printed above it.
                linha = $"Total Garcom >> {Formatacoes.FormatarDinheiro(lstItensGarcom.Sum(s => s.Total))}";
                ImprimirNormal(ConversaoObjetos.AlinharDireta(linha, _colsNormal));
                _printer.BoldMode(PrinterModeState.Off);
            }

            // The footer prints without a shift; the shift, if any, appears only in the filter
            // block.
            ImprimirRodape(null);
            _printer.NewLines(Ambiente.configuracaoEstacao.LinhasQuebraPagina);
            _printer.PrintDocument(1);
        }
    }
}
