/*
 * Lays out and prints account receipts on the station's cash printer using
 * System.Drawing.Printing. Each public Imprimir* method stores its inputs in instance fields,
 * builds a new PrintDocument wired to one page handler, and calls Imprimir. The handler then reads
 * those fields back and builds a single page from shared sections: header, client, items, totals,
 * people split, payments, footer and paper feed. Every section draws through the
 * ImpressaoGraficaUtilitarios helper and moves the shared vertical cursor offSetY by reference.
 * Order, shift, receipt and item reports are handed to ImpressaoTexto78mm instead of being drawn
 * here.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using DorsaTra;
using DorsaTra.SydeLix;
using System.Drawing;

namespace DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao
{
    /// <summary>
    /// Implements IImpressao. The fields below carry data from a public call to the page handler
    /// that Print raises, so they are valid only for the document currently being printed.
    /// </summary>
    public class ImpressaoGrafica : IImpressao
    {
        /// <summary>
        /// Drawing helper that holds the Graphics, fonts and paper width. Each page handler gives
        /// it a fresh Graphics, because the Graphics in PrintPageEventArgs only belongs to that one
        /// event.
        /// </summary>
        private readonly ImpressaoGraficaUtilitarios _utilitariosImpressao;
        /// <summary>
        /// Running x position for the item and payment columns. It is reset from GetLarguraProduto
        /// at the start of each row and grows by 40 for each numeric column drawn.
        /// </summary>
        private int larguraNome = 0;
        /// <summary>
        /// Vertical drawing cursor. Every page handler sets it to 0, and every helper call gets it
        /// by ref, so the helper decides how far each printed line moves it down.
        /// </summary>
        private int offSetY = 0;
        /// <summary>
        /// A new document is built on each public call, so page handlers from earlier calls are
        /// never attached to the document being printed.
        /// </summary>
        private PrintDocument _print = null;
        /// <summary>
        /// Account whose code, dates, shift and totals are read by almost every section. It must be
        /// set before Imprimir runs.
        /// </summary>
        private Conta _objConta = null;
        /// <summary>
        /// Items read by ImprimirItens. Only ImprimirConta and ImprimirContaCancelada set it, and
        /// the other public methods leave it as it was.
        /// </summary>
        private List<ContaItem_View> _lstItens = null;
        private List<ContaRecebimento_View> _lstRecebimentos = null;
        /// <summary>
        /// Cancelled items set by ImprimirItensCancelados and read only by the section of the same
        /// name.
        /// </summary>
        private List<ContaItem> _lstItensCancelados = null;
        /// <summary>
        /// Read only by metodoPrintConta. Only ImprimirConta sets it, so its value stays whatever
        /// the last ImprimirConta call passed.
        /// </summary>
        private Boolean _simplesConferencia = false;
        /// <summary>
        /// Passed to AjustarLarguraPapel on every page. It also chooses the product column width in
        /// GetLarguraProduto: this value of 80 gives 160, and only 57 gives 100.
        /// </summary>
        private int medidaCupom = 80;

        /// <summary>
        /// The helper is created once and reused for every document this instance prints.
        /// </summary>
        public ImpressaoGrafica()
        {
            _utilitariosImpressao = new ImpressaoGraficaUtilitarios();
        }

        /// <summary>
        /// Prints the full account with its items. When simplesConferencia is true, a "SIMPLES
        /// CONFERENCIA" banner goes under the header. Printing finishes inside Imprimir before this
        /// method returns.
        /// </summary>
        public void ImprimirConta(Conta conta, List<ContaItem_View> lstItens, Boolean simplesConferencia)
        {
            _simplesConferencia = simplesConferencia;
            _objConta = conta;
            _lstItens = lstItens;
            _print = new PrintDocument();
            _print.PrintPage += new PrintPageEventHandler(metodoPrintConta);
            Imprimir();
        }
        /// <summary>
        /// Prints the account closing: totals, the split per person and the list of payments, but
        /// no item list.
        /// </summary>
        public void ImprimirRecebimento(Conta conta, List<ContaRecebimento_View> lstRecebimentos)
        {
            _objConta = conta;
            _lstRecebimentos = lstRecebimentos;
            _print = new PrintDocument();
            _print.PrintPage += new PrintPageEventHandler(metodoPrintRecebimento);
            Imprimir();
        }

        /// <summary>
        /// Prints a slip for the account's ValorTroco amount. It uses only the account, so no list
        /// field is touched.
        /// </summary>
        public void ImprimirVale(Conta conta)
        {
            _objConta = conta;
            _print = new PrintDocument();
            _print.PrintPage += new PrintPageEventHandler(metodoPrintVale);
            Imprimir();
        }

        /// <summary>
        /// Prints the whole account, items included, under a "CONTA CANCELADA" banner with the
        /// current user and time.
        /// </summary>
        public void ImprimirContaCancelada(Conta conta, List<ContaItem_View> lstItens)
        {
            _objConta = conta;
            _lstItens = lstItens;
            _print = new PrintDocument();
            _print.PrintPage += new PrintPageEventHandler(metodoPrintContaCancelada);
            Imprimir();
        }

        /// <summary>
        /// Prints only the cancelled items given, under an "ITENS CANCELADOS" banner. Each item's
        /// product is queried while the page is drawn.
        /// </summary>
        public void ImprimirItensCancelados(Conta conta, List<ContaItem> lstItensCancelados)
        {
            _objConta = conta;
            _lstItensCancelados = lstItensCancelados;
            _print = new PrintDocument();
            _print.PrintPage += new PrintPageEventHandler(metodoPrintItensCancelados);
            Imprimir();
        }

        /// <summary>
        /// The order slip and the shift, receipt and item reports skip the graphic layout. Each
        /// builds an ImpressaoTexto78mm for the same cash printer and hands it the data unchanged.
        /// </summary>
        public void ImprimirPedido(Conta conta, Pedido pedido, IEnumerable<ContaItem_View> lstItens)
        {
            ImpressaoTexto78mm impressaoTexto = new ImpressaoTexto78mm(Ambiente.configuracaoEstacao.ImpressoraCaixa);
            impressaoTexto.ImprimirPedido(conta, pedido, lstItens);
        }
        /// <summary>
        /// Forwards the shift summary table, date and shift id to the text printer.
        /// </summary>
        public void ImprimirResumoTurno(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            ImpressaoTexto78mm impressaoTexto = new ImpressaoTexto78mm(Ambiente.configuracaoEstacao.ImpressoraCaixa);
            impressaoTexto.ImprimirResumoTurno(dtDados, dataTurno, idTurno);
        }

        /// <summary>
        /// Same forwarding as the shift summary, calling the per-waiter variant.
        /// </summary>
        public void ImprimirResumoTurnoGarcom(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            ImpressaoTexto78mm impressaoTexto = new ImpressaoTexto78mm(Ambiente.configuracaoEstacao.ImpressoraCaixa);
            impressaoTexto.ImprimirResumoTurnoGarcom(dtDados, dataTurno, idTurno);
        }

        /// <summary>
        /// Forwards a receipt summary for the date range and shift to the text printer.
        /// </summary>
        public void ImprimirResumoRecebimento(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            ImpressaoTexto78mm impressaoTexto = new ImpressaoTexto78mm(Ambiente.configuracaoEstacao.ImpressoraCaixa);
            impressaoTexto.ImprimirResumoRecebimento(dtDados, dataInicial, dataFinal, idTurno);
        }

        /// <summary>
        /// Forwards an item summary for the date range and shift to the text printer.
        /// </summary>
        public void ImprimirResumoItens(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            ImpressaoTexto78mm impressaoTexto = new ImpressaoTexto78mm(Ambiente.configuracaoEstacao.ImpressoraCaixa);
            impressaoTexto.ImprimirResumoItens(dtDados, dataInicial, dataFinal, idTurno);
        }

        /// <summary>
        /// PrintPage handler for ImprimirConta. The order of the calls below is the order on paper,
        /// because each section starts at the offSetY left by the one before.
        /// </summary>
        private void metodoPrintConta(object send, PrintPageEventArgs e)
        {
            // The helper must get this event's Graphics before any drawing, and the paper width
            // must be set before any centred or right-aligned text uses larguraPapel.
            _utilitariosImpressao.graphics = e.Graphics;
            _utilitariosImpressao.AjustarLarguraPapel(medidaCupom);
            // Starting at 0 puts the header at the top. Without the reset, the cursor would keep
            // the height reached on an earlier page.
            offSetY = 0;
            ImprimirCabecalho();
            if (_simplesConferencia == true)
            {
                _utilitariosImpressao.ImprimirCentralizado("SIMPLES CONFERENCIA", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
                _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            }
            // The account code goes at the left and the opening date at the right, both on the
            // full paper width starting at x 0.
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("Conta: " + _objConta.Codigo, _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita(_objConta.DataAbertura.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            ImprimirCliente();
            ImprimirVendedor();
            ImprimirItens();
            ImprimirTotais();
            ImprimirQtdePessoas();
            ImprimirRodape();
            ImprimirQuebra();
            // A single page is printed. All content is drawn in this one event, however long the
            // item list is.
            e.HasMorePages = false;
        }

        /// <summary>
        /// PrintPage handler for ImprimirRecebimento. It prints no item list, and it adds the
        /// payments section after the per-person split.
        /// </summary>
        private void metodoPrintRecebimento(object send, PrintPageEventArgs e)
        {
            _utilitariosImpressao.graphics = e.Graphics;
            _utilitariosImpressao.AjustarLarguraPapel(medidaCupom);
            offSetY = 0;
            ImprimirCabecalho();
            _utilitariosImpressao.ImprimirCentralizado("ENCERRAMENTO CONTA", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("Conta: " + _objConta.Codigo, _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita(_objConta.DataAbertura.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);

            // The closing user and time come from the logged-in user and the clock when the page
            // is drawn, not from the account.
            _utilitariosImpressao.ImprimirEsquerda("Usuario Encerramento: " + Formatacoes.FormataNomes(Ambiente.usuarioLogado.Nome), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerda("Data Encerramento: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            ImprimirCliente();
            ImprimirVendedor();
            ImprimirTotais();
            ImprimirQtdePessoas();
            ImprimirRecebimentos();
            ImprimirRodape();
            ImprimirQuebra();
            e.HasMorePages = false;
        }

        /// <summary>
        /// PrintPage handler for ImprimirVale. It prints the header, the amount, the account id,
        /// the client and the footer, with no totals.
        /// </summary>
        private void metodoPrintVale(object send, PrintPageEventArgs e)
        {
            _utilitariosImpressao.graphics = e.Graphics;
            _utilitariosImpressao.AjustarLarguraPapel(medidaCupom);
            offSetY = 0;
            ImprimirCabecalho();
            // The empty centred strings printed with fonte8Bold add spacing above and below the
            // amount line.
            _utilitariosImpressao.ImprimirCentralizado("", _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirCentralizado("VALE - R$ " + Formatacoes.FormatarDinheiro(_objConta.ValorTroco), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirCentralizado("", _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            // Unlike the other layouts, this one shows the account Id passed through
            // GetSomenteNumero with 6, not the Codigo property.
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("Conta: " + ConversaoObjetos.GetSomenteNumero(_objConta.Id, 6), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita(_objConta.DataAbertura.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            ImprimirCliente();
            ImprimirRodape();
            ImprimirQuebra();
            e.HasMorePages = false;
        }

        /// <summary>
        /// PrintPage handler for ImprimirContaCancelada. It follows the same section order as
        /// metodoPrintConta, adding a cancellation banner and the user/time lines.
        /// </summary>
        private void metodoPrintContaCancelada(object send, PrintPageEventArgs e)
        {
            _utilitariosImpressao.graphics = e.Graphics;
            _utilitariosImpressao.AjustarLarguraPapel(medidaCupom);
            offSetY = 0;
            ImprimirCabecalho();
            _utilitariosImpressao.ImprimirCentralizado("CONTA CANCELADA", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("Conta: " + _objConta.Codigo, _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita(_objConta.DataAbertura.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);

            _utilitariosImpressao.ImprimirEsquerda("Usuario Cancelamento: " + Formatacoes.FormataNomes(Ambiente.usuarioLogado.Nome), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerda("Data Cancelamento: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            ImprimirCliente();
            ImprimirVendedor();
            ImprimirItens();
            ImprimirTotais();
            ImprimirQtdePessoas();
            ImprimirRodape();
            ImprimirQuebra();
            e.HasMorePages = false;
        }

        /// <summary>
        /// PrintPage handler for ImprimirItensCancelados. The normal item list and totals are
        /// replaced by the cancelled item list taken from _lstItensCancelados.
        /// </summary>
        private void metodoPrintItensCancelados(object send, PrintPageEventArgs e)
        {
            _utilitariosImpressao.graphics = e.Graphics;
            _utilitariosImpressao.AjustarLarguraPapel(medidaCupom);
            offSetY = 0;
            ImprimirCabecalho();
            _utilitariosImpressao.ImprimirCentralizado("ITENS CANCELADOS", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("Conta: " + _objConta.Codigo, _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita(_objConta.DataAbertura.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);

            _utilitariosImpressao.ImprimirEsquerda("Usuario Cancelamento: " + Formatacoes.FormataNomes(Ambiente.usuarioLogado.Nome), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerda("Data Cancelamento: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
            ImprimirCliente();
            ImprimirVendedor();
            ImprimirItensCancelados();
            ImprimirRodape();
            ImprimirQuebra();
            e.HasMorePages = false;
        }

        /// <summary>
        /// Sends _print to the printer named in the station's cash-printer setting.
        /// </summary>
        private void Imprimir()
        {
            _print.PrinterSettings.PrinterName = Ambiente.configuracaoEstacao.ImpressoraCaixa;
            _print.OriginAtMargins = false;
            // StandardPrintController prints without the progress dialog that the default WinForms
            // print controller shows.
            _print.PrintController = new StandardPrintController();
            // Print raises PrintPage on this thread, so the page handler runs and reads the fields
            // before this call returns.
            _print.Print();
        }

        /// <summary>
        /// Shows the document in a maximised preview window at zoom 1, using the printer returned
        /// by GetImpressoraPadrao instead of the cash printer.
        /// </summary>
        private void Visualizar()
        {
            _print.PrinterSettings.PrinterName = ImpressaoGraficaUtilitarios.GetImpressoraPadrao();
            _print.OriginAtMargins = false;
            _print.PrintController = new StandardPrintController();
            PrintPreviewDialog print = new PrintPreviewDialog { WindowState = FormWindowState.Maximized };

            print.PrintPreviewControl.Zoom = 1;
            print.Document = _print;
            print.ShowDialog();
        }

        /// <summary>
        /// Width of the name column, which is also where the first numeric column starts. With 160,
        /// the columns sit at 160, 200 and 240, each 40 wide, so the last one ends at 280. With 100
        /// they end at 220.
        /// </summary>
        private int GetLarguraProduto()
        {
            if (medidaCupom == 57) return 100;
            else return 160;
        }

        /// <summary>
        /// Header block with the logged-in company's nickname, address, district/city/state and
        /// phone/email, each centred, followed by a separator line.
        /// </summary>
        private void ImprimirCabecalho()
        {
            _utilitariosImpressao.ImprimirCentralizado(Ambiente.empresaLogado.Apelido, _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirCentralizado(Ambiente.empresaLogado.Endereco + " Nº " + Ambiente.empresaLogado.Numero + " " + Ambiente.empresaLogado.Complemento, _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirCentralizado(Ambiente.empresaLogado.Bairro + " - " + Ambiente.empresaLogado.Cidade + "/" + Ambiente.empresaLogado.Uf, _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirCentralizado("Telefone: " + Ambiente.empresaLogado.Telefone + " " + Ambiente.empresaLogado.Email, _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        /// <summary>
        /// Footer rows pair a left text with a right text: print time with a fixed label, operator
        /// with the account's shift, and a fixed web address with the running product version.
        /// </summary>
        private void ImprimirRodape()
        {
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("Data: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita("Impresso por ZenlaNix", _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("Operador: " + Formatacoes.FormataNomes(Ambiente.usuarioLogado.Nome), _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita("Turno: " + _objConta.IdTurno.ToString(), _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("www.sistema-restaurante.example", _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita("Versão: " + Application.ProductVersion, _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        /// <summary>
        /// Feeds blank lines so the printed part clears the printer. The count comes from the
        /// station setting LinhasQuebraPagina, and 0 or a negative value prints none.
        /// </summary>
        private void ImprimirQuebra()
        {
            int linhas = Ambiente.configuracaoEstacao.LinhasQuebraPagina;
            for (int i = 0; i < linhas; i++)
            {
                // Each blank line is an empty centred string, so its height comes from fonte8Bold.
                _utilitariosImpressao.ImprimirCentralizado("", _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            }
        }

        /// <summary>
        /// Client block. It queries the client by the account's IdCliente each time a page is
        /// drawn.
        /// </summary>
        private void ImprimirCliente()
        {
            Cliente cliente = new Model.Cliente().Consulta(_objConta.IdCliente);
            // If the query returns nothing, or returns a client with Id 0, the whole block and its
            // separator line are left out.
            if (cliente == null) return;
            if (cliente.Id == 0) return;
            _utilitariosImpressao.ImprimirEsquerda("Nome: " + cliente.Nome, _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerda("Telefone: " + cliente.Telefone, _utilitariosImpressao.fonte8Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            // The address grows in pieces, for example "Rua X, 10 - Apto 2", then a CRLF and the
            // district, then a CRLF and "City/UF". Empty pieces are left out along with their
            // separators.
            String endereco = cliente.Endereco + ", " + cliente.Numero;
            if (!string.IsNullOrEmpty(cliente.Complemento)) endereco += " - " + cliente.Complemento;
            if (!string.IsNullOrEmpty(cliente.Bairro)) endereco += "\r\n" + cliente.Bairro;
            if (!string.IsNullOrEmpty(cliente.Cidade)) endereco += "\r\n" + cliente.Cidade + "/" + cliente.Uf;
            _utilitariosImpressao.ImprimirEsquerda("Endereco: " + endereco, _utilitariosImpressao.fonte7Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerda("Bairro: " + cliente.Bairro + " - " + cliente.Cidade + "/" + cliente.Uf, _utilitariosImpressao.fonte7Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        private void ImprimirVendedor()
        {
        }

        /// <summary>
        /// Variant of ImprimirItens that merges items of the same product into one row. The names
        /// come from a product query, not from the items.
        /// </summary>
        private void ImprimirItensAgrupado()
        {
            Produto objProduto = new Model.Produto();
            Font fonte = _utilitariosImpressao.fonte8Regular;
            // TipoFonteCaixa 7 or 6 picks the matching smaller regular font. Any other value keeps
            // fonte8Regular.
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 7) fonte = _utilitariosImpressao.fonte7Regular;
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 6) fonte = _utilitariosImpressao.fonte6Regular;

            // The column headers use the same x positions as the data rows, so the numbers line up
            // under QTDE, PRECO and TOTAL.
            larguraNome = GetLarguraProduto();
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("PRODUTO", _utilitariosImpressao.fonte7Bold, 0, ref offSetY, larguraNome, false);
            _utilitariosImpressao.ImprimirDireitaSemAvanco("QTDE", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            larguraNome += 40;
            _utilitariosImpressao.ImprimirDireitaSemAvanco("PRECO", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            larguraNome += 40;
            _utilitariosImpressao.ImprimirDireita("TOTAL", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);

            // GroupBy keeps the order in which each product first appears in the list, so the rows
            // follow the original item order.
            foreach (var grpIdProduto in _lstItens.GroupBy(g => g.IdProduto))
            {
                larguraNome = GetLarguraProduto();
                // The price shown comes from the first item of the product. For example, items
                // with qty 1/total 10 and qty 2/total 20 print qty 3 and total 30, with the first
                // item's Preco.
                ContaItem_View prodAgrup = _lstItens.Find(f => f.IdProduto == grpIdProduto.Key);
                decimal quantidade = _lstItens.Where(w => w.IdProduto == grpIdProduto.Key).Sum(s => s.Quantidade);
                decimal total = _lstItens.Where(w => w.IdProduto == grpIdProduto.Key).Sum(s => s.Total);
                // One product query runs per group. A product the query cannot find would leave
                // itemProduto without a usable Nome for the lines below.
                Produto itemProduto = objProduto.Consulta(prodAgrup.IdProduto);
                if (Ambiente.configuracaoSistema.ImprimirItemEmUmaLinha)
                {
                    // In one-line mode, names longer than 46 characters are cut to their first 43
                    // plus "...". A 50-character name therefore prints as 46 characters.
                    string sNome = itemProduto.Nome.Length > 46 ? itemProduto.Nome.Substring(0, 43) + "..." : itemProduto.Nome;
                    _utilitariosImpressao.ImprimirEsquerdaSemAvanco(sNome, fonte, 0, ref offSetY, larguraNome, false);
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(quantidade), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(prodAgrup.Preco), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(total), fonte, larguraNome, ref offSetY, 40, false);
                }
                else
                {
                    // In two-line mode, the name takes its own line via ImprimirEsquerda and the
                    // cut is at 76 (73 plus "..."). The numbers then go on the row below.
                    string sNome = itemProduto.Nome.Length > 76 ? itemProduto.Nome.Substring(0, 73) + "..." : itemProduto.Nome;
                    _utilitariosImpressao.ImprimirEsquerda(sNome, fonte, 0, ref offSetY, larguraNome, false);
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(quantidade), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(prodAgrup.Preco), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(total), fonte, larguraNome, ref offSetY, 40, false);
                }
            }
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        /// <summary>
        /// Prints one row per account item in list order, with quantity, unit price and total taken
        /// straight from the item.
        /// </summary>
        private void ImprimirItens()
        {
            Font fonte = _utilitariosImpressao.fonte8Regular;
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 7) fonte = _utilitariosImpressao.fonte7Regular;
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 6) fonte = _utilitariosImpressao.fonte6Regular;

            // Header row built with the same column positions that every data row below uses.
            larguraNome = GetLarguraProduto();
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("PRODUTO", _utilitariosImpressao.fonte7Bold, 0, ref offSetY, larguraNome, false);
            _utilitariosImpressao.ImprimirDireitaSemAvanco("QTDE", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            larguraNome += 40;
            _utilitariosImpressao.ImprimirDireitaSemAvanco("PRECO", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            larguraNome += 40;
            _utilitariosImpressao.ImprimirDireita("TOTAL", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);

            foreach (ContaItem_View rw in _lstItens)
            {
                // Each row restarts at the name column width, because the previous row left
                // larguraNome 80 further to the right.
                larguraNome = GetLarguraProduto();
                // An item without its own name prints its product's name.
                if (string.IsNullOrEmpty(rw.Nome)) rw.Nome = rw.Produto_Nome;
                if (Ambiente.configuracaoSistema.ImprimirItemEmUmaLinha)
                {
                    // Single-row layout. The name is cut to 46 characters so it fits in the name
                    // column next to the three numeric columns.
                    string sNome = rw.Nome.Length > 46 ? rw.Nome.Substring(0, 43) + "..." : rw.Nome;
                    _utilitariosImpressao.ImprimirEsquerdaSemAvanco(sNome, fonte, 0, ref offSetY, larguraNome, false);
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Quantidade), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Preco), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(rw.Total), fonte, larguraNome, ref offSetY, 40, false);
                }
                else
                {
                    // Two-row layout. ImprimirEsquerda prints the name before the numbers, so
                    // quantity, price and total appear on the next row, in the same columns.
                    string sNome = rw.Nome.Length > 76 ? rw.Nome.Substring(0, 73) + "..." : rw.Nome;
                    _utilitariosImpressao.ImprimirEsquerda(sNome, fonte, 0, ref offSetY, larguraNome, false);
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Quantidade), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Preco), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(rw.Total), fonte, larguraNome, ref offSetY, 40, false);
                }
            }
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        /// <summary>
        /// Same layout as ImprimirItens, fed from _lstItensCancelados (ContaItem rather than
        /// ContaItem_View).
        /// </summary>
        private void ImprimirItensCancelados()
        {
            Font fonte = _utilitariosImpressao.fonte8Regular;
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 7) fonte = _utilitariosImpressao.fonte7Regular;
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 6) fonte = _utilitariosImpressao.fonte6Regular;

            larguraNome = GetLarguraProduto();
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("PRODUTO", _utilitariosImpressao.fonte7Bold, 0, ref offSetY, larguraNome, false);
            _utilitariosImpressao.ImprimirDireitaSemAvanco("QTDE", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            larguraNome += 40;
            _utilitariosImpressao.ImprimirDireitaSemAvanco("PRECO", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            larguraNome += 40;
            _utilitariosImpressao.ImprimirDireita("TOTAL", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 40, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);

            Produto objProduto = new Produto();
            // Columns and truncation match ImprimirItens. The name printed comes from the
            // cancelled item itself, or from its product when the item has none.
            foreach (ContaItem rw in _lstItensCancelados)
            {
                // The product is queried for every item, even when the item already has its own
                // name.
                Produto itemProduto = objProduto.Consulta(rw.IdProduto);
                if (string.IsNullOrEmpty(rw.Nome)) rw.Nome = itemProduto.Nome;
                // Reset for each row so that the three numeric columns start again at 160, 200 and
                // 240.
                larguraNome = GetLarguraProduto();
                if (Ambiente.configuracaoSistema.ImprimirItemEmUmaLinha)
                {
                    string sNome = rw.Nome.Length > 46 ? rw.Nome.Substring(0, 43) + "..." : rw.Nome;
                    _utilitariosImpressao.ImprimirEsquerdaSemAvanco(sNome, fonte, 0, ref offSetY, larguraNome, false);
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Quantidade), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Preco), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(rw.Total), fonte, larguraNome, ref offSetY, 40, false);
                }
                else
                {
                    string sNome = rw.Nome.Length > 76 ? rw.Nome.Substring(0, 73) + "..." : rw.Nome;
                    _utilitariosImpressao.ImprimirEsquerda(sNome, fonte, 0, ref offSetY, larguraNome, false);
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Quantidade), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireitaSemAvanco(Formatacoes.FormatarDinheiro(rw.Preco), fonte, larguraNome, ref offSetY, 40, false);
                    larguraNome += 40;
                    _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(rw.Total), fonte, larguraNome, ref offSetY, 40, false);
                }
            }
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        /// <summary>
        /// Prints the people count and the amount still owed per person.
        /// </summary>
        private void ImprimirQtdePessoas()
        {
            // A count of 0 or 1 skips the section, so the division below never runs with a zero
            // divisor.
            if (_objConta.QuantidadePessoas <= 1) return;
            // Total owed is items minus discount plus service. For example, 100 − 10 + 9 = 99.
            Decimal totalComServico = _objConta.Total - _objConta.TotalDesconto + _objConta.TotalServico;
            // Amount received net of change is subtracted. With 50 received and 0 change, 49
            // remains. If change exceeds the amount received, the remaining amount goes up.
            Decimal totalRestante = totalComServico - (_objConta.TotalRecebido - _objConta.ValorTroco);
            // The remaining amount is divided evenly and passed through Arredondar. With 49 and 2
            // people, 24.5 goes into the rounding.
            Decimal totalPorPessoa = ConversaoObjetos.Arredondar(totalRestante / _objConta.QuantidadePessoas);
            _utilitariosImpressao.ImprimirEsquerda("QTDE PESSOAS: " + ConversaoObjetos.GetSomenteNumero(_objConta.QuantidadePessoas), _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerda("VALOR POR PESSOA R$: " + Formatacoes.FormatarDinheiro(totalPorPessoa), _utilitariosImpressao.fonte7Regular, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        /// <summary>
        /// Totals block with four label/value pairs: subtotal, service, received and what is still
        /// owed.
        /// </summary>
        private void ImprimirTotais()
        {
            Decimal totalPedido = _objConta.Total - _objConta.TotalDesconto + _objConta.TotalServico;
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("SUB-TOTAL R$: ", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            // SUB-TOTAL shows Total as stored, before the discount or the service is applied.
            _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(_objConta.Total), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("SERVIÇO R$: ", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(_objConta.TotalServico), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("RECEBIDO R$: ", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            // Received is shown net of change. For example, 120 paid with 21 returned shows 99.
            _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(_objConta.TotalRecebido - _objConta.ValorTroco), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            // Same formula as in ImprimirQtdePessoas, written out in full. Continuing the example,
            // 100 − 10 + 9 − 120 + 21 = 0, so the account prints as fully paid.
            Decimal totalRestante = _objConta.Total - _objConta.TotalDesconto + _objConta.TotalServico - _objConta.TotalRecebido + _objConta.ValorTroco;
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("TOTAL R$: ", _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(totalRestante), _utilitariosImpressao.fonte10Bold, 0, ref offSetY, _utilitariosImpressao.larguraPapel, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }

        /// <summary>
        /// Payments list with each payment's method and sub-method names on the left and its amount
        /// in a 120-wide column to the right of the name column.
        /// </summary>
        private void ImprimirRecebimentos()
        {
            Font fonte = _utilitariosImpressao.fonte8Regular;
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 7) fonte = _utilitariosImpressao.fonte7Regular;
            if (Ambiente.configuracaoEstacao.TipoFonteCaixa == 6) fonte = _utilitariosImpressao.fonte6Regular;

            larguraNome = GetLarguraProduto();
            _utilitariosImpressao.ImprimirEsquerdaSemAvanco("FORMA PAGAMENTO", _utilitariosImpressao.fonte7Bold, 0, ref offSetY, larguraNome, false);
            // The value column starts where the name column ends: at 160 and reaching 280 with the
            // current width, matching the right edge of the item TOTAL column.
            _utilitariosImpressao.ImprimirDireita("VALOR", _utilitariosImpressao.fonte7Bold, larguraNome, ref offSetY, 120, false);
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);

            foreach (ContaRecebimento_View rw in _lstRecebimentos)
            {
                larguraNome = GetLarguraProduto();
                // The method and sub-method names are joined with a space. If the sub-method is
                // empty, a trailing space is all that remains.
                _utilitariosImpressao.ImprimirEsquerdaSemAvanco(rw.FormaPagamento_Nome + " " + rw.FormaPagamentoItem_Nome, fonte, 0, ref offSetY, larguraNome, false);
                _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(rw.Valor), fonte, larguraNome, ref offSetY, 120, false);
            }
            // Change, tip or voucher gets its own row only when ValorTroco is non-zero. After the
            // loop, larguraNome still equals GetLarguraProduto, which puts this row in the same
            // columns as the payment rows.
            if (_objConta.ValorTroco != 0)
            {
                string sValor = "";
                // The label depends on TipoTroco: 2 prints the "Vale" label, 3 the "Caixinha"
                // label and 1 the "Troco" label. Any other value leaves the label empty but still
                // prints the amount.
                if (_objConta.TipoTroco == 2) sValor = "*** Vale ***";
                if (_objConta.TipoTroco == 3) sValor = "*** Caixinha ***";
                if (_objConta.TipoTroco == 1) sValor = "*** Troco ***";
                _utilitariosImpressao.ImprimirEsquerdaSemAvanco(sValor, fonte, 0, ref offSetY, larguraNome, false);
                // The amount is negated so it reads as a deduction from the payments. A ValorTroco
                // of 21 is formatted as −21.
                _utilitariosImpressao.ImprimirDireita(Formatacoes.FormatarDinheiro(_objConta.ValorTroco * -1), fonte, larguraNome, ref offSetY, 120, false);
            }
            _utilitariosImpressao.ImprimirLinha(0, ref offSetY);
        }
    }
}
