/*
 * Takes payments for one account in a DevExpress WinForms dialog, showing the account's totals
 * beside a grid of the payments already posted. The constructor keeps only the account Id. Load
 * then reads the account into _objConta and binds the grid. Pressing Enter in any of the six
 * amount fields goes through campos_KeyDown into LancarValor. That method may ask for a sub-type
 * and a change option, saves or merges a ContaRecebimento row, reloads both the account and the
 * grid, and closes with OK once the entry settles the balance. LancarValor depends on _objConta
 * and the grid's DataTable having been loaded first.
 */
using DevExpress.XtraGrid.Columns;
using DorsaTra.ZenreLin;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace DorsaTra.WeldeVan.Forms
{
    public class frmRecebimento : frmBase
    {


        /// <summary>
        /// Account key passed to every query and stamped on each saved payment row.
        /// </summary>
        long _idConta;
        /// <summary>
        /// Replaced by each successful CargaConta call, and stays null until the first one
        /// succeeds. LancarValor subtracts from its Saldo and closes the account through it.
        /// </summary>
        Conta _objConta;

        /// <summary>
        /// objConta must be non-null because its Id is read. InitializeComponent has to run before
        /// FormataForm, which works on the controls it creates.
        /// </summary>
        public frmRecebimento(Conta objConta)
        {
            InitializeComponent();
            // Only the Id is kept. The account is reloaded from storage in CargaConta, so the
            // passed object's totals are not used.
            _idConta = objConta.Id;
            // Runs after InitializeComponent, so whatever this applies to a control comes after
            // the designer's settings for it.
            FormataForm();

        }
        private void FormataForm()
        {
            

            // Each entry field is formatted as numeric with 2 decimals.
            UtilitariosDevExpress.FormataTextEditNumeric(txtDinheiro, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(txtCartao, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(txtCheque, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(txtVale, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(txtDesconto, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(txtPix, 2);
            
            // These read-only total fields get the same 2-decimal numeric formatting.
            UtilitariosDevExpress.FormataTextEditNumeric(lblSaldo, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotal, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotalDesconto, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotalRecebido, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotalServicos, 2);

           
        }

        /// <summary>
        /// The account must load before the grid. LancarValor reads the balance from _objConta and
        /// existing rows from the grid.
        /// </summary>
        private void frmRecebimento_Load(object sender, EventArgs e)
        {
            CargaConta();
            CargaGrid();
            // Focus starts in Dinheiro, the first field of the arrow-key cycle and of the tab
            // order.
            txtDinheiro.Focus();
        }

        /// <summary>
        /// Hooked to this form's KeyDown in InitializeComponent despite its name. DialogResult
        /// Cancel tells the caller the account was not closed here.
        /// </summary>
        public void frmBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels without undoing payments already saved, since each entry is stored as
            // soon as it is posted.
            if (e.KeyCode == Keys.Escape) { DialogResult = DialogResult.Cancel; this.Close(); }
        }
        /// <summary>
        /// Errors are shown and swallowed. The previous _objConta and total values then stay as
        /// they were, or _objConta stays null on the first load.
        /// </summary>
        private void CargaConta()
        {
            try
            {
                // A new Conta instance is used only to run the query. The returned object carries
                // the totals as stored, including every payment saved so far.
                _objConta = new Conta().Consulta(_idConta);

                lblSaldo.EditValue = _objConta.Saldo;
                lblTotal.EditValue = _objConta.Total;
                lblTotalDesconto.EditValue = _objConta.TotalDesconto;
                lblTotalRecebido.EditValue = _objConta.TotalRecebido;
                lblTotalServicos.EditValue = _objConta.TotalServico;

            }
            catch (Exception ex) { TorlaLor.TorlaLorError.Show(ex); }
        }

        private void CargaGrid()
        {
            try
            {
                // LancarValor and GetRecebimentos read this source back through a DataTable cast.
                // Whatever ConsultaPorConta returns is what they convert.
                gridControl1.DataSource = new ContaRecebimento().ConsultaPorConta(_idConta);
            }
            catch (Exception ex) { TorlaLor.TorlaLorError.Show(ex); }
        }

        /// <summary>
        /// Same outcome as Escape: Cancel, with saved payments left in place.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Shared by all entry fields. Selecting all lets a new amount replace the old one on
        /// entry.
        /// </summary>
        private void campos_Enter(object sender, EventArgs e)
        {
            try
            {

                (sender as DevExpress.XtraEditors.TextEdit).BackColor = Color.FromArgb(255, 255, 192);
                (sender as DevExpress.XtraEditors.TextEdit).SelectAll();


            }
            catch (Exception ex) { TorlaLor.TorlaLorError.Show(ex); }
        }

        /// <summary>
        /// Restores the white background after campos_Enter's highlight. The highlight uses the
        /// same yellow as the read-only total fields.
        /// </summary>
        private void campos_Leave(object sender, EventArgs e)
        {
            try
            {
                (sender as DevExpress.XtraEditors.TextEdit).BackColor = Color.White;
            }
            catch (Exception ex) { TorlaLor.TorlaLorError.Show(ex); }
        }
        /// <summary>
        /// Handles Down, Up and Return for the six amount fields, and other keys pass through
        /// untouched. The cycle Dinheiro, Cartão, Cheque, Vale, Pix, Desconto matches the fields'
        /// TabIndex 0 to 5.
        /// </summary>
        private void campos_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Focus moves first and then the sender's value is cleared, so leaving a field by
                // arrow discards any amount typed but not posted.
                if (e.KeyCode == Keys.Down)
                {
                    if (sender as Control == txtDinheiro)
                        txtCartao.Focus();
                    if (sender as Control == txtCartao)
                        txtCheque.Focus();
                    if (sender as Control == txtCheque)
                        txtVale.Focus();
                    if (sender as Control == txtVale)
                        txtPix.Focus();
                    if (sender as Control == txtPix)
                        txtDesconto.Focus();
                    
                    // Down from the last field, Desconto, wraps back to Dinheiro, and Up from
                    // Dinheiro wraps to Desconto.
                    if (sender as Control == txtDesconto)
                        txtDinheiro.Focus();
                    (sender as DevExpress.XtraEditors.TextEdit).EditValue = null;
                    return;
                }
                // Mirror of the Down branch, stepping backwards through the same cycle.
                if (e.KeyCode == Keys.Up)
                {
                    if (sender as Control == txtDinheiro)
                        txtDesconto.Focus();

                    if (sender as Control == txtCartao)
                        txtDinheiro.Focus();
                    if (sender as Control == txtCheque)
                        txtCartao.Focus();
                    if (sender as Control == txtVale)
                        txtCheque.Focus();
                    if (sender as Control == txtPix)
                        txtVale.Focus();
                    if (sender as Control == txtDesconto)
                        txtPix.Focus();

                    (sender as DevExpress.XtraEditors.TextEdit).EditValue = null;
                    return;
                }

                // The sender is fixed for the event, so only one of the six branches below
                // matches. Each one maps its field to the payment type LancarValor will post.
                if (e.KeyCode == Keys.Return)
                {


                    if (sender as Control == txtDinheiro)
                    {
                        // Enter on an empty or zero field only moves to the next field. Any other
                        // value is posted for that method, negative values included.
                        if ((sender as DevExpress.XtraEditors.TextEdit).EditValue.GetDBDecimal() == (decimal)0)
                            txtCartao.Focus();
                        else
                            LancarValor(Ambiente.TipoFormaPagamento.Dinheiro, sender as DevExpress.XtraEditors.TextEdit);
                    }

                    if (sender as Control == txtCartao)
                    {
                        if ((sender as DevExpress.XtraEditors.TextEdit).EditValue.GetDBDecimal() == (decimal)0)
                            txtCheque.Focus();
                        else
                            LancarValor(Ambiente.TipoFormaPagamento.Cartao, sender as DevExpress.XtraEditors.TextEdit);
                    }
                    if (sender as Control == txtCheque)
                    {
                        if ((sender as DevExpress.XtraEditors.TextEdit).EditValue.GetDBDecimal() == 0)
                            txtVale.Focus();
                        else
                            LancarValor(Ambiente.TipoFormaPagamento.Cheque, sender as DevExpress.XtraEditors.TextEdit);
                    }
                    if (sender as Control == txtVale)
                    {
                        if ((sender as DevExpress.XtraEditors.TextEdit).EditValue.GetDBDecimal() == 0)
                            txtPix.Focus();
                        else
                            LancarValor(Ambiente.TipoFormaPagamento.Vale, sender as DevExpress.XtraEditors.TextEdit);
                    }
                    if (sender as Control == txtPix)
                    {
                        if ((sender as DevExpress.XtraEditors.TextEdit).EditValue.GetDBDecimal() == 0)
                            txtDesconto.Focus();
                        else
                            LancarValor(Ambiente.TipoFormaPagamento.PixTransferencia, sender as DevExpress.XtraEditors.TextEdit);
                    }
                    if (sender as Control == txtDesconto)
                    {
                        if ((sender as DevExpress.XtraEditors.TextEdit).EditValue.GetDBDecimal() == 0)
                            txtDinheiro.Focus();
                        else
                            LancarValor(Ambiente.TipoFormaPagamento.Desconto, sender as DevExpress.XtraEditors.TextEdit);
                    }

                        (sender as DevExpress.XtraEditors.TextEdit).EditValue = null;
                    return;
                }
            }
            catch (Exception ex) { TorlaLor.TorlaLorError.Show(ex); }
        }

        /// <summary>
        /// Posts one amount for one payment type in this order: read value, compute troco, pick a
        /// sub-type, pick change handling, find or create a row, save or delete it, reload, then
        /// possibly close. Both dialogs come before any write, so cancelling either leaves storage
        /// untouched. Any exception is shown and ends the posting at the point it occurred.
        /// </summary>
        private void LancarValor(Ambiente.TipoFormaPagamento _FormaPagamento, DevExpress.XtraEditors.TextEdit _CampoValor)
        {
            try
            {
                // Read here and not cleared by this method; campos_KeyDown clears the field after
                // the call returns.
                decimal valor = _CampoValor.EditValue.GetDBDecimal();
                // troco is the remaining balance minus this entry, so a negative value means
                // overpayment. Example: Saldo 50.00 and 80.00 entered gives troco -30.00, which
                // opens the change dialog. Zero means the bill is exactly paid, and positive
                // leaves the bill open.
                decimal troco = _objConta.Saldo - valor;
                // Placeholder kept only until frmSelecionaTroco supplies the real choice on
                // overpayment.
                Ambiente.TipoDeTroco tipoTroco = Ambiente.TipoDeTroco.Dinheiro;

                // Stays 0 for types without sub-types. The accumulation match compares against
                // this same 0.
                long idFormaPagamentoItem = 0;
                // The method's numeric code doubles as its FormaPagamento Id. QuantidadeItens
                // above zero means a sub-type has to be chosen, and 0 is stored as the item when
                // there are none.
                FormaPagamento fp = new FormaPagamento().Consulta((int)_FormaPagamento);
                if (fp.QuantidadeItens > 0)
                {
                    // The picker gets the type's Id, and its idFormaPagamentoItem is read only
                    // after OK.
                    frmSelecionaFormaPagamento frm = new frmSelecionaFormaPagamento(fp.Id);
                    var res = frm.ShowDialog();
                    // Cancelling the sub-type picker drops the whole entry: nothing is saved and
                    // the typed value stays in the field.
                    if (res != DialogResult.OK) return;
                    idFormaPagamentoItem = frm.idFormaPagamentoItem;
                }


                if (troco < 0)
                {
                    // Receives troco as a negative amount, e.g. -30.00 when 80.00 is entered
                    // against a 50.00 balance.
                    frmSelecionaTroco frm = new frmSelecionaTroco(troco);

                    var res = frm.ShowDialog();
                    // Cancelling the change dialog also aborts before anything is saved. A
                    // sub-type chosen just before is discarded.
                    if (res != DialogResult.OK) return;
                    tipoTroco = frm.tipoTroco;
                }

                ContaRecebimento objContaRecebimento;
                // System setting that decides whether repeated entries of the same type and
                // sub-type merge into one row or each become a row of their own.
                if (Ambiente.configuracaoSistema.AcumulaFormaPagamento)
                {
                    // The existing rows come from the grid's DataTable rather than a fresh query,
                    // so CargaGrid must have run first. A matching method and sub-type pair has
                    // the new value added to its stored Valor.
                    List<ContaRecebimento> lstContaRecebimentos = (gridControl1.DataSource as DataTable).ConverterParaLista<ContaRecebimento>();

                    // Rows are matched on both the method and the sub-type. The same card method
                    // with two different sub-types stays as two separate rows.
                    objContaRecebimento = lstContaRecebimentos.Find(f => f.IdFormaPagamento == (int)_FormaPagamento && f.IdFormaPagamentoItem == idFormaPagamentoItem);
                    if (objContaRecebimento == null)
                        objContaRecebimento = new ContaRecebimento();
                }
                else
                {
                    // Without accumulation every posting makes a new row. Paying 10.00 cash twice
                    // gives two rows of 10.00.
                    objContaRecebimento = new ContaRecebimento();
                }

                // On a matched row these four assignments rewrite the values it was matched on. On
                // a new row they set its key fields before saving.
                objContaRecebimento.IdConta = _idConta;
                objContaRecebimento.IdFormaPagamento = (int)_FormaPagamento;
                objContaRecebimento.IdFormaPagamentoItem = idFormaPagamentoItem;
                // TipoFormaPagamento and IdFormaPagamento both receive the same enum code.
                objContaRecebimento.TipoFormaPagamento = (int)_FormaPagamento;
                // For a matched row the entry is added to the stored amount. For example, 20.00
                // stored plus 15.00 entered gives Valor 35.00.
                objContaRecebimento.Valor += valor; 
                // When amounts accumulate, a non-positive total deletes the existing row instead
                // of saving it. A negative entry can therefore cancel a method: 30.00 then -30.00
                // gives 0 and the row is removed. A new row with Id 0 is neither deleted nor
                // saved.
                if (Ambiente.configuracaoSistema.AcumulaFormaPagamento && objContaRecebimento.Valor <= 0)
                {
                    if (objContaRecebimento.Id > 0)
                        objContaRecebimento.Excluir(objContaRecebimento.Id);
                }
                else
                {
                    // Saves both new and merged rows. Without accumulation, a negative entry is
                    // saved as its own row.
                    objContaRecebimento.Gravar();
                }



                
                // Reloading here refreshes _objConta and the grid after saving. The closing calls
                // below then act on the reloaded account, while troco still holds the balance from
                // before this entry.
                CargaConta();
                CargaGrid();

                // troco reaching exactly zero closes the account without change. Any positive
                // remainder keeps the form open for more entries.
                if (troco == 0)
                {
                    // Acts on the _objConta just reloaded by CargaConta, not on the instance used
                    // to compute troco.
                    _objConta.EncerrarContaSemTroco();

                    // Printing is optional by system setting and is keyed only by the account Id,
                    // through a fresh Conta instance.
                    if (Ambiente.configuracaoSistema.ImprimirEncerramento)
                        new Conta().ImprimirRecebimento(_objConta.Id);

                    // OK is set only on the two closing paths here. Every other way out of the
                    // form returns Cancel.
                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

                // Overpayment closes the account with the change handling chosen in
                // frmSelecionaTroco. The default Dinheiro applies only if that dialog was skipped,
                // and it can't be skipped when troco is negative.
                if (troco < 0)
                {
                    // The tipoTroco passed here is the value read from frmSelecionaTroco after its
                    // OK.
                    _objConta.EncerrarContaComTroco(tipoTroco);
                    if (Ambiente.configuracaoSistema.ImprimirEncerramento)
                        new Conta().ImprimirRecebimento(_objConta.Id);

                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
            }
            catch (Exception ex) { TorlaLor.TorlaLorError.Show(ex); }
        }

        /// <summary>
        /// Returns the listed payments as converted from the grid's DataTable. On failure the error
        /// is shown and an empty list is returned.
        /// </summary>
        public List<ContaRecebimento> GetRecebimentos()
        {
            // Starting with an empty list means the return value is empty, not null, when the
            // conversion throws.
            List<ContaRecebimento> lst = new List<ContaRecebimento>();
            try
            {
                ContaRecebimento objModel = new ContaRecebimento();
                lst = (gridControl1.DataSource as DataTable).ConverterParaLista<ContaRecebimento>();
            }
            catch (Exception ex) { TorlaLor.TorlaLorError.Show(ex); }
            return lst;
        }

        /// <summary>
        /// Bound in CargaGrid. Its view shows the payment type name, the sub-type name and Valor,
        /// with a sum of Valor in the footer. Editing is turned off, so rows change only through
        /// LancarValor.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        /// <summary>
        /// The lbl* controls are read-only TextEdits, not labels. CargaConta fills them from
        /// _objConta, and TabStop is off so Tab skips them.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit lblSaldo;
        private DevExpress.XtraEditors.TextEdit lblTotalRecebido;
        private DevExpress.XtraEditors.TextEdit lblTotalServicos;
        private DevExpress.XtraEditors.TextEdit lblTotal;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit lblTotalDesconto;
        /// <summary>
        /// Amount fields for Desconto, Vale, Cheque, Cartão and Dinheiro, with txtPix declared
        /// further down. Each has its Enter, Leave and KeyDown events wired to the shared campos_
        /// handlers.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtDesconto;
        private DevExpress.XtraEditors.TextEdit txtVale;
        private DevExpress.XtraEditors.TextEdit txtCheque;
        private DevExpress.XtraEditors.TextEdit txtCartao;
        private DevExpress.XtraEditors.TextEdit txtDinheiro;
        private GridColumn gridColumn3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraEditors.TextEdit txtPix;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        /// <summary>
        /// Owns barManager1 and behaviorManager1, which are created with it. It is released in
        /// Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// form release everything else.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. Load goes to frmRecebimento_Load, the form's
        /// KeyDown to frmBase_KeyDown, and each amount field's Enter, Leave and KeyDown to the
        /// campos_ handlers. BeginInit and SuspendLayout before the settings, paired with EndInit
        /// and ResumeLayout after them, apply the properties as one batch. The status bar caption
        /// tells the user that Enter posts the amount. The total fields get a custom date-time
        /// DisplayFormat here, and FormataForm runs after this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtDesconto = new DevExpress.XtraEditors.TextEdit();
            this.txtVale = new DevExpress.XtraEditors.TextEdit();
            this.txtCheque = new DevExpress.XtraEditors.TextEdit();
            this.txtCartao = new DevExpress.XtraEditors.TextEdit();
            this.txtDinheiro = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lblSaldo = new DevExpress.XtraEditors.TextEdit();
            this.lblTotalRecebido = new DevExpress.XtraEditors.TextEdit();
            this.lblTotalDesconto = new DevExpress.XtraEditors.TextEdit();
            this.lblTotalServicos = new DevExpress.XtraEditors.TextEdit();
            this.lblTotal = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtPix = new DevExpress.XtraEditors.TextEdit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.txtDesconto.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtVale.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtCheque.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtCartao.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtDinheiro.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((ISupportInitialize)(this.lblSaldo.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblTotalRecebido.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblTotalDesconto.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblTotalServicos.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblTotal.Properties)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((ISupportInitialize)(this.txtPix.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.gridControl1.Location = new Point(432, 9);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(520, 471);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.TabStop = false;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.EvenRow.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.gridView1.Appearance.EvenRow.Options.UseFont = true;
            this.gridView1.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 192, 192);
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.Row.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Forma Pagamento";
            this.gridColumn1.FieldName = "FormaPagamento_Nome";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 159;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn2.Caption = "Valor";
            this.gridColumn2.DisplayFormat.FormatString = "n2";
            this.gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn2.FieldName = "Valor";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Valor", "{0:n2}")});
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 95;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Tipo";
            this.gridColumn3.FieldName = "FormaPagamentoItem_Nome";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 166;
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.txtDesconto);
            this.groupControl1.Controls.Add(this.txtPix);
            this.groupControl1.Controls.Add(this.txtVale);
            this.groupControl1.Controls.Add(this.txtCheque);
            this.groupControl1.Controls.Add(this.txtCartao);
            this.groupControl1.Controls.Add(this.txtDinheiro);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Location = new Point(6, 6);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(420, 252);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.TabStop = true;
            this.groupControl1.Text = "TIPO DE RECEBIMENTO";
            // 
            // txtDesconto
            // 
            this.txtDesconto.Location = new Point(222, 217);
            this.txtDesconto.Name = "txtDesconto";
            this.txtDesconto.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.txtDesconto.Properties.Appearance.Options.UseFont = true;
            this.txtDesconto.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDesconto.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDesconto.Size = new Size(183, 30);
            this.txtDesconto.TabIndex = 5;
            this.txtDesconto.Enter += new EventHandler(this.campos_Enter);
            this.txtDesconto.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.txtDesconto.Leave += new EventHandler(this.campos_Leave);
            // 
            // txtVale
            // 
            this.txtVale.Location = new Point(222, 143);
            this.txtVale.Name = "txtVale";
            this.txtVale.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.txtVale.Properties.Appearance.Options.UseFont = true;
            this.txtVale.Properties.Appearance.Options.UseTextOptions = true;
            this.txtVale.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtVale.Size = new Size(183, 30);
            this.txtVale.TabIndex = 3;
            this.txtVale.Enter += new EventHandler(this.campos_Enter);
            this.txtVale.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.txtVale.Leave += new EventHandler(this.campos_Leave);
            // 
            // txtCheque
            // 
            this.txtCheque.Location = new Point(222, 107);
            this.txtCheque.Name = "txtCheque";
            this.txtCheque.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.txtCheque.Properties.Appearance.Options.UseFont = true;
            this.txtCheque.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCheque.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCheque.Size = new Size(183, 30);
            this.txtCheque.TabIndex = 2;
            this.txtCheque.Enter += new EventHandler(this.campos_Enter);
            this.txtCheque.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.txtCheque.Leave += new EventHandler(this.campos_Leave);
            // 
            // txtCartao
            // 
            this.txtCartao.Location = new Point(222, 71);
            this.txtCartao.Name = "txtCartao";
            this.txtCartao.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.txtCartao.Properties.Appearance.Options.UseFont = true;
            this.txtCartao.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCartao.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCartao.Size = new Size(183, 30);
            this.txtCartao.TabIndex = 1;
            this.txtCartao.Enter += new EventHandler(this.campos_Enter);
            this.txtCartao.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.txtCartao.Leave += new EventHandler(this.campos_Leave);
            // 
            // txtDinheiro
            // 
            this.txtDinheiro.Location = new Point(222, 35);
            this.txtDinheiro.Name = "txtDinheiro";
            this.txtDinheiro.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.txtDinheiro.Properties.Appearance.Options.UseFont = true;
            this.txtDinheiro.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDinheiro.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDinheiro.Size = new Size(183, 30);
            this.txtDinheiro.TabIndex = 0;
            this.txtDinheiro.Enter += new EventHandler(this.campos_Enter);
            this.txtDinheiro.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.txtDinheiro.Leave += new EventHandler(this.campos_Leave);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new Point(12, 220);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(89, 23);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Desconto";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new Point(12, 146);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(41, 23);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Vale";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new Point(12, 110);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(71, 23);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Cheque";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new Point(12, 74);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(63, 23);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Cartão";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new Point(12, 38);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(81, 23);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Dinheiro";
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.Controls.Add(this.lblSaldo);
            this.groupControl2.Controls.Add(this.lblTotalRecebido);
            this.groupControl2.Controls.Add(this.lblTotalDesconto);
            this.groupControl2.Controls.Add(this.lblTotalServicos);
            this.groupControl2.Controls.Add(this.lblTotal);
            this.groupControl2.Location = new Point(6, 264);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(420, 215);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "TOTAIS DA CONTA";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new Point(11, 183);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(53, 23);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "Saldo";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new Point(11, 148);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(88, 23);
            this.labelControl8.TabIndex = 5;
            this.labelControl8.Text = "Recebido";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new Point(11, 112);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(89, 23);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Desconto";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new Point(11, 76);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new Size(80, 23);
            this.labelControl9.TabIndex = 5;
            this.labelControl9.Text = "Serviços";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Location = new Point(11, 40);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new Size(111, 23);
            this.labelControl10.TabIndex = 5;
            this.labelControl10.Text = "Total Conta";
            // 
            // lblSaldo
            // 
            this.lblSaldo.Location = new Point(185, 179);
            this.lblSaldo.Name = "lblSaldo";
            this.lblSaldo.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.lblSaldo.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.lblSaldo.Properties.Appearance.Options.UseBackColor = true;
            this.lblSaldo.Properties.Appearance.Options.UseFont = true;
            this.lblSaldo.Properties.Appearance.Options.UseTextOptions = true;
            this.lblSaldo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblSaldo.Properties.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.lblSaldo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.lblSaldo.Properties.ReadOnly = true;
            this.lblSaldo.Size = new Size(219, 30);
            this.lblSaldo.TabIndex = 4;
            this.lblSaldo.TabStop = false;
            // 
            // lblTotalRecebido
            // 
            this.lblTotalRecebido.Location = new Point(185, 144);
            this.lblTotalRecebido.Name = "lblTotalRecebido";
            this.lblTotalRecebido.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.lblTotalRecebido.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.lblTotalRecebido.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotalRecebido.Properties.Appearance.Options.UseFont = true;
            this.lblTotalRecebido.Properties.Appearance.Options.UseTextOptions = true;
            this.lblTotalRecebido.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblTotalRecebido.Properties.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.lblTotalRecebido.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.lblTotalRecebido.Properties.ReadOnly = true;
            this.lblTotalRecebido.Size = new Size(219, 30);
            this.lblTotalRecebido.TabIndex = 4;
            this.lblTotalRecebido.TabStop = false;
            // 
            // lblTotalDesconto
            // 
            this.lblTotalDesconto.Location = new Point(185, 108);
            this.lblTotalDesconto.Name = "lblTotalDesconto";
            this.lblTotalDesconto.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.lblTotalDesconto.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.lblTotalDesconto.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotalDesconto.Properties.Appearance.Options.UseFont = true;
            this.lblTotalDesconto.Properties.Appearance.Options.UseTextOptions = true;
            this.lblTotalDesconto.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblTotalDesconto.Properties.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.lblTotalDesconto.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.lblTotalDesconto.Properties.ReadOnly = true;
            this.lblTotalDesconto.Size = new Size(219, 30);
            this.lblTotalDesconto.TabIndex = 4;
            this.lblTotalDesconto.TabStop = false;
            // 
            // lblTotalServicos
            // 
            this.lblTotalServicos.Location = new Point(185, 72);
            this.lblTotalServicos.Name = "lblTotalServicos";
            this.lblTotalServicos.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.lblTotalServicos.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.lblTotalServicos.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotalServicos.Properties.Appearance.Options.UseFont = true;
            this.lblTotalServicos.Properties.Appearance.Options.UseTextOptions = true;
            this.lblTotalServicos.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblTotalServicos.Properties.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.lblTotalServicos.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.lblTotalServicos.Properties.ReadOnly = true;
            this.lblTotalServicos.Size = new Size(219, 30);
            this.lblTotalServicos.TabIndex = 4;
            this.lblTotalServicos.TabStop = false;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new Point(185, 36);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.lblTotal.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.lblTotal.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotal.Properties.Appearance.Options.UseFont = true;
            this.lblTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.lblTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblTotal.Properties.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.lblTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.lblTotal.Properties.ReadOnly = true;
            this.lblTotal.Size = new Size(219, 30);
            this.lblTotal.TabIndex = 4;
            this.lblTotal.TabStop = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 1;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem1.Caption = "<ENTER> ALTERA FORMA DE PAGAMENTO";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.ItemAppearance.Normal.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new Size(956, 49);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 486);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new Size(956, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 49);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new Size(0, 437);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(956, 49);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new Size(0, 437);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Location = new Point(12, 182);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new Size(174, 23);
            this.labelControl11.TabIndex = 3;
            this.labelControl11.Text = "PIX/Transferencia";
            // 
            // txtPix
            // 
            this.txtPix.Location = new Point(222, 179);
            this.txtPix.Name = "txtPix";
            this.txtPix.Properties.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.txtPix.Properties.Appearance.Options.UseFont = true;
            this.txtPix.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPix.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPix.Size = new Size(183, 30);
            this.txtPix.TabIndex = 4;
            this.txtPix.Enter += new EventHandler(this.campos_Enter);
            this.txtPix.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.txtPix.Leave += new EventHandler(this.campos_Leave);
            // 
            // frmRecebimento
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(956, 509);
            this.ControlBox = false;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmRecebimento";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recebimento";
            this.Load += new EventHandler(this.frmRecebimento_Load);
            this.KeyDown += new KeyEventHandler(this.frmBase_KeyDown);
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.txtDesconto.Properties)).EndInit();
            ((ISupportInitialize)(this.txtVale.Properties)).EndInit();
            ((ISupportInitialize)(this.txtCheque.Properties)).EndInit();
            ((ISupportInitialize)(this.txtCartao.Properties)).EndInit();
            ((ISupportInitialize)(this.txtDinheiro.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((ISupportInitialize)(this.lblSaldo.Properties)).EndInit();
            ((ISupportInitialize)(this.lblTotalRecebido.Properties)).EndInit();
            ((ISupportInitialize)(this.lblTotalDesconto.Properties)).EndInit();
            ((ISupportInitialize)(this.lblTotalServicos.Properties)).EndInit();
            ((ISupportInitialize)(this.lblTotal.Properties)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((ISupportInitialize)(this.txtPix.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
