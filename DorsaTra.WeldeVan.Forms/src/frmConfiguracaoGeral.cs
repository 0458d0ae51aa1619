/*
 * Loads the system configuration record into a settings form, lets the user edit printers, print
 * options, default ids, a storage folder and an API endpoint, and writes every field back on save.
 * Load takes the first configuration row, or a blank object when there is none, and fills each
 * editor. Save re-reads the record with Consulta, copies each editor into it, calls Gravar and
 * closes with OK. The lookup buttons open search, printer or folder dialogs, and campos_Validated
 * refreshes the read-only name boxes beside the client, series and product editors. Product
 * editors hold a product code, while the configuration stores the product id, so both load and
 * save convert between the two.
 */
using DevExpress.XtraEditors.Controls;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;
using System;
using System.Linq;
using System.Windows.Forms;
using static DorsaTra.WeldeVan.Model.Ambiente;
namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmConfiguracaoGeral : frmBase
    {
        
        //--------------------------------------------------------------------------------------------
        public frmConfiguracaoGeral()
        {
            // InitializeComponent must run first, because FormataForm works on the editors it
            // creates.
            InitializeComponent();
            FormataForm();
        }
        //--------------------------------------------------------------------------------------------
        private void FormataForm()
        {
           UtilitariosDevExpress.FormataTextEditNumeric(txtCodigoMeiaPorcao, 0);
           UtilitariosDevExpress.FormataTextEditNumeric(txtIdClientePdv, 0);
           UtilitariosDevExpress.FormataTextEditNumeric(txtPercentualMeiaPorcao, 2);
            // The three type combos list the TipoImpressoraCupom members, so Load can select an
            // item by casting the stored integer to that enum.
            cmbTipoImpressoraAlimentos.Properties.Items.AddEnum(typeof(TipoImpressoraCupom));
            cmbTipoImpressoraBebidas.Properties.Items.AddEnum(typeof(TipoImpressoraCupom));
            cmbTipoImpressoraCaixa.Properties.Items.AddEnum(typeof(TipoImpressoraCupom));
            UtilitariosDevExpress.InsertBotaoDelete_ImageComboBoxEdit(cmbTipoImpressoraAlimentos);
            UtilitariosDevExpress.InsertBotaoDelete_ImageComboBoxEdit(cmbTipoImpressoraBebidas);
            UtilitariosDevExpress.InsertBotaoDelete_ImageComboBoxEdit(cmbTipoImpressoraCaixa);
        }
        //--------------------------------------------------------------------------------------------
        private void frmEmpresa_Load(object sender, EventArgs e)
        {
            try
            {
                // Every configuration row is converted to a list, but only the first one is used;
                // on an empty table a new ConfiguracaoSistema is used instead, so the form still
                // opens with default values.
                var list = ConversaoObjetos.ConverterParaLista<ConfiguracaoSistema>(new ConfiguracaoSistema().PesquisaDataTable());
                ConfiguracaoSistema c = list.FirstOrDefault() ?? new ConfiguracaoSistema();

                txtImpressoraCaixa.EditValue = c.ImpressoraCaixa;
                txtImpressoraAlimentos.EditValue = c.ImpressoraAlimentos;
                txtImpressoraBebidas.EditValue = c.ImpressoraBebidas;

                // Casting the stored int to the enum lets the combo match one of the items added
                // in FormataForm; a number with no matching member still casts, but it selects no
                // listed item.
                cmbTipoImpressoraAlimentos.EditValue = (TipoImpressoraCupom)c.TipoImpressoraAlimentos;
                cmbTipoImpressoraBebidas.EditValue  = (TipoImpressoraCupom)c.TipoImpressoraBebidas;
                cmbTipoImpressoraCaixa.EditValue = (TipoImpressoraCupom)c.TipoImpressoraCaixa;
                chkAgrupaFormaPagamento.EditValue = c.AcumulaFormaPagamento;
                chkAgrupaItemImpressao.EditValue = c.AgrupoItensImpressao;
                chkImprimirItemUnitario.EditValue = c.ImprimirItemUnitario;
                chkInformarGarcom.EditValue = c.InformarGarcom;
                // The database version is only displayed here; btnGravar_Click never writes it
                // back.
                lblVersao.Text = "DB Version: " + c.VersaoBanco;
                txtCodigoMeiaPorcao.EditValue = c.CodigoMeiaPorcao;
                txtPercentualMeiaPorcao.EditValue = c.PercentualMeiaPorcao;

                chkImprimirCancelamentoConta.Checked = c.ImprimirCancelamentoConta;
                chkImprimirCancelamentoItem.Checked = c.ImprimirCancelamentoItem;
                chkImprimirEncerramento.Checked = c.ImprimirEncerramento;
                txtIdTipoContaPadrao.EditValue = c.IdTipoContaPadrao;
                chkImprimirEmUmaLinha.EditValue = c.ImprimirItemEmUmaLinha;
                txtIdClientePdv.EditValue = c.IdClientePdv;
                txtPastaArmazenamento.EditValue = c.PastaArmazenamento;
                chkPermiteTransferirComMesaAberta.Checked = c.PermiteTransferirComMesaAberta;
                chkUtilizarApi.Checked = c.AplicativoMovelAtivo;
                chkMovimentoEstoqueNoEncerramentoTurno.Checked = c.MovimentoEstoqueNoEncerramentoTurno;
                txtEndPoint.EditValue = c.EndPointCaixa;
                txtIdSerieNotaFiscal.EditValue = c.IdSerieVenda;
                chkAtivoReformaTributaria.Checked = c.ReformaTributariaAtiva;
                chkEnviarDadosReforma.Checked = c.EnviarDadosReforma;
                // The stored product ids are turned into code and name here. The editors keep the
                // code because save and validation both look products up by code.
                Produto prod = new Produto().Consulta(c.IdProdutoTaxaServico);
                txtItemServico.EditValue = prod.Codigo;
                lblItemServico.EditValue = prod.Nome;
                Produto prod1 = new Produto().Consulta(c.IdProdutoFrete);
                txtItemFrete.EditValue = prod1.Codigo;
                lblItemFrete.EditValue = prod1.Nome;
                // Called with null sender and args to fill the client and series name boxes, which
                // nothing above fills. It also queries the two product names again.
                campos_Validated(null, null);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
        //--------------------------------------------------------------------------------------------
        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // Save fetches the record through Consulta rather than the list used by Load. When
                // that returns null or an Id of 0, a new object is written instead, and any field
                // not set below keeps its default.
                ConfiguracaoSistema cs = new ConfiguracaoSistema().Consulta();
                if (cs == null || cs.Id == 0)
                    cs = new ConfiguracaoSistema();

                cs.ImpressoraCaixa = ConversaoObjetos.GetDBString(txtImpressoraCaixa.EditValue);
                cs.ImpressoraAlimentos = ConversaoObjetos.GetDBString(txtImpressoraAlimentos.EditValue);
                cs.ImpressoraBebidas = ConversaoObjetos.GetDBString(txtImpressoraBebidas.EditValue);
                cs.AcumulaFormaPagamento = chkAgrupaFormaPagamento.Checked;
                cs.AgrupoItensImpressao =  chkAgrupaItemImpressao.Checked;
                cs.ImprimirItemUnitario = chkImprimirItemUnitario.Checked;

                cs.TipoImpressoraAlimentos = ConversaoObjetos.GetDBInt32(cmbTipoImpressoraAlimentos.EditValue);
                cs.TipoImpressoraBebidas = ConversaoObjetos.GetDBInt32(cmbTipoImpressoraBebidas.EditValue);
                cs.TipoImpressoraCaixa= ConversaoObjetos.GetDBInt32(cmbTipoImpressoraCaixa.EditValue);
                cs.PercentualMeiaPorcao = ConversaoObjetos.GetDBDecimal(txtPercentualMeiaPorcao.EditValue);
                cs.CodigoMeiaPorcao = ConversaoObjetos.GetDBInt64(txtCodigoMeiaPorcao.EditValue);

                cs.ImprimirCancelamentoConta = chkImprimirCancelamentoConta.Checked;
                cs.ImprimirCancelamentoItem = chkImprimirCancelamentoItem.Checked;
                cs.ImprimirEncerramento = chkImprimirEncerramento.Checked;
                cs.IdTipoContaPadrao = ConversaoObjetos.GetDBInt64(txtIdTipoContaPadrao.EditValue);
                cs.ImprimirItemEmUmaLinha = chkImprimirEmUmaLinha.Checked;
                cs.IdClientePdv = ConversaoObjetos.GetDBInt64(txtIdClientePdv.EditValue);
                cs.PastaArmazenamento = ConversaoObjetos.GetDBString(txtPastaArmazenamento.EditValue);
                cs.InformarGarcom = chkInformarGarcom.Checked;
                cs.PermiteTransferirComMesaAberta = chkPermiteTransferirComMesaAberta.Checked;
                cs.AplicativoMovelAtivo = chkUtilizarApi.Checked;
                cs.MovimentoEstoqueNoEncerramentoTurno = chkMovimentoEstoqueNoEncerramentoTurno.Checked;
                cs.EndPointCaixa = ConversaoObjetos.GetDBString(txtEndPoint.EditValue);
                cs.IdSerieVenda = ConversaoObjetos.GetDBInt64(txtIdSerieNotaFiscal.EditValue);
                cs.ReformaTributariaAtiva = chkAtivoReformaTributaria.Checked;
                cs.EnviarDadosReforma = chkEnviarDadosReforma.Checked;
                // The code typed or picked in each product editor is resolved back to a product,
                // and its Id is what the configuration stores.
                Produto prod = new Produto().ConsultaPorCodigo(ConversaoObjetos.GetDBString(txtItemServico.EditValue));
                cs.IdProdutoTaxaServico = prod.Id;
                Produto prod1 = new Produto().ConsultaPorCodigo(ConversaoObjetos.GetDBString(txtItemFrete.EditValue));
                cs.IdProdutoFrete = prod1.Id;
                // DialogResult is set to OK and the form closes only after Gravar returns. If
                // anything throws, the error is shown and the form stays open with the user's
                // edits.
                cs.Gravar();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
        //--------------------------------------------------------------------------------------------
        private void btnSair_Click(object sender, EventArgs e)
        {
            // Closes with Cancel and saves nothing, so all edits are discarded.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        //--------------------------------------------------------------------------------------------
        private void txtNome_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The same handler serves all three printer editors. Only when the dialog returns OK
            // is the chosen printer name copied into whichever editor raised the click, found by
            // comparing sender by reference.
            PrintDialog printDialog = new PrintDialog();
            DialogResult result = printDialog.ShowDialog();

            if (result != DialogResult.OK)
                return;

            if (sender as Control == txtImpressoraCaixa)
                txtImpressoraCaixa.EditValue = printDialog.PrinterSettings.PrinterName;
            if (sender as Control == txtImpressoraBebidas)
                txtImpressoraBebidas.EditValue = printDialog.PrinterSettings.PrinterName;
            if (sender as Control == txtImpressoraAlimentos)
                txtImpressoraAlimentos.EditValue = printDialog.PrinterSettings.PrinterName;
        }
        //--------------------------------------------------------------------------------------------
        private void campos_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // id stays 0 unless the client search or the series dialog returns a record; the
                // check further down treats 0 as "nothing chosen" and leaves the editor unchanged.
                long id = 0;
                if (sender as Control == txtIdClientePdv)
                    id = new Cliente().Pesquisar();
                // Product editors take a separate path because they hold the product code, not the
                // id. The return keeps them from falling through to the code below that writes a
                // numeric id into the editor.
                if (sender as Control == txtItemFrete || sender as Control == txtItemServico)
                {
                    long idPro = new Produto().Pesquisar();
                    // A result of 0 or less means no product was picked, so the editor keeps its
                    // current code.
                    if (idPro > 0)
                    {
                        Produto p = new Produto().Consulta(idPro);
                        (sender as DevExpress.XtraEditors.TextEdit).EditValue = p.Codigo;
                        campos_Validated(sender, null);
                    }
                    return;
                }
                if (sender as Control == txtIdSerieNotaFiscal)
                {
                    // The series lookup uses a generic search form opened for the SerieNotaFiscal
                    // table; cancelling leaves the editor as it was.
                    frmPesquisaSimples frms = new frmPesquisaSimples("SerieNotaFiscal");
                    DialogResult res = frms.ShowDialog();
                    if (res != DialogResult.OK)
                        return;
                    id = frms.idRegistroSelecionado;
                }

                if (id == 0)
                    return;
                (sender as DevExpress.XtraEditors.TextEdit).EditValue = id;
                campos_Validated(sender, null);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
        //--------------------------------------------------------------------------------------------
        private void campos_Validated(object sender, EventArgs e)
        {
            try
            {
                // All four name boxes are refreshed on each call, whichever editor raised it, so
                // one handler serves every lookup field. If one lookup throws, the error is shown
                // and the boxes after it keep their previous text.
                lblClientePdv.EditValue = new Cliente().Consulta(ConversaoObjetos.GetDBInt64(txtIdClientePdv.EditValue)).Nome;
                lblSerieNotaFiscal.EditValue = new SerieNotaFiscal().Consulta(ConversaoObjetos.GetDBInt64(txtIdSerieNotaFiscal.EditValue)).Nome;
                lblItemServico.EditValue = new Produto().ConsultaPorCodigo(ConversaoObjetos.GetDBString(txtItemServico.EditValue)).Nome;
                lblItemFrete.EditValue = new Produto().ConsultaPorCodigo(ConversaoObjetos.GetDBString(txtItemFrete.EditValue)).Nome;
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
        //--------------------------------------------------------------------------------------------
        private void txtPastaArmazenamento_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The selected folder path is written into the editor that raised the click, and only
            // txtPastaArmazenamento is wired to this handler. Cancelling the dialog leaves that
            // editor unchanged.
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            DialogResult result = folderBrowser.ShowDialog();

            if (result != DialogResult.OK)
                return;
            (sender as DevExpress.XtraEditors.TextEdit).EditValue = folderBrowser.SelectedPath;
        }
    }
}
