/*
 * Main MDI shell of the cash-register application: on load it shows the version, reloads the
 * environment and asks for a login, and its ribbon handlers then open child windows or dialogs.
 * The state shared by every handler is Model.Ambiente. AtualizaAmbiente and log-off clear its user
 * and company, Login fills them, and the Tag-based handlers refuse to open anything while no user
 * with a nonzero Id is set. Many menu entries open a form by reflection from the class name held
 * in the button's Tag, so each Tag and its form class must match exactly. The rest of the file
 * builds a one-item walk-in sale, sends it as NF-e or NFC-e depending on the recipient's document
 * type, records the authorized result and optionally prints it.
 */
using DorsaTra.TorlaLor;

using DevExpress.XtraEditors;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmMenuCaixa : frmBase
    {
        public frmMenuCaixa()
        {
            InitializeComponent();

            // Form and MDI-child skinning are switched on here, after the designer has set this
            // form's LookAndFeel, and the forced look-and-feel change notifies existing controls
            // of the active skin.
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
            DevExpress.Skins.SkinManager.EnableMdiFormSkins();
        }

        #region FormMain

        /// <summary>
        /// Order matters here: AtualizaAmbiente clears any user and company, so Login must run
        /// after it. If the login dialog is cancelled, the shell stays open with nobody logged in,
        /// and every Tag-based entry shows the login error instead of opening.
        /// </summary>
        private void frmMenuBar_Load(object sender, EventArgs e)
        {
            barVersao.Caption = SydeLix.InformacaoSistema.GetVersionDllString();

            AtualizaAmbiente();
            Login();
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closing the MDI parent also closes its MDI children.
            this.Close();
        }

        private void barButtonItem15_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // MdiChildren returns an array copy, so closing children inside the loop does not
            // disturb the iteration. A child that cancels its own closing stays open.
            foreach (Form childForm in this.MdiChildren)

                childForm.Close();

        }

        private void barButtonItem16_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (Form childForm in this.MdiChildren)

                childForm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Setting Normal undoes both minimize and maximize on each current child.
        /// </summary>
        private void barButtonItem17_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (Form childForm in this.MdiChildren)

                childForm.WindowState = FormWindowState.Normal;

        }

        private void barButtonItem20_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        /// <summary>
        /// Shared handler for the ribbon buttons whose Tag names a form class. It creates a new
        /// instance as an MDI child on every click, so two clicks give two windows. Example: Tag
        /// "frmTurno" resolves to "DorsaTra.WeldeVan.Forms.frmTurno".
        /// </summary>
        private void barButtonItemMdiParent_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // A null user and a user with Id 0 both count as logged out, which matches the
                // cleared state left by AtualizaAmbiente and log-off.
                if (Model.Ambiente.usuarioLogado == null || Model.Ambiente.usuarioLogado.Id == 0)
                {
                    TorlaLorError.Show("USUARIO NÃO ESTA LOGADO, POR FAVOR REALIZE O LOGIN");
                    return;
                }

                // The exact-type test rejects subclasses of BarButtonItem as well as other item
                // kinds, and such clicks do nothing.
                if (e.Item.GetType() != typeof(DevExpress.XtraBars.BarButtonItem))
                    return;

                var tag = (e.Item as DevExpress.XtraBars.BarButtonItem).Tag;

                if (tag == null)
                    return;

                // The Tag must hold a class name in the DorsaTra.WeldeVan.Forms namespace.
                // Type.GetType with an unqualified name only searches the calling assembly and
                // mscorlib, and an unknown name silently opens nothing.
                var telaPesquisa = System.Type.GetType("DorsaTra.WeldeVan.Forms." + tag.ToString());

                if (telaPesquisa != null)
                {
                    // The resolved type must derive from XtraForm and have a public parameterless
                    // constructor. Otherwise the cast or CreateInstance throws and the catch shows
                    // the error.
                    DevExpress.XtraEditors.XtraForm formAberto = (DevExpress.XtraEditors.XtraForm)Activator.CreateInstance(telaPesquisa);
                    formAberto.MdiParent = this;
                    formAberto.Show();
                }
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        /// <summary>
        /// Same login check and Tag resolution as barButtonItemMdiParent_ItemClick, but the form
        /// opens as its own non-modal top-level window. Of the designer's buttons, only
        /// barButtonItem14 (Tag frmLancamentoConta) is wired to it.
        /// </summary>
        private void barButtonItemSemMdiParent_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (Model.Ambiente.usuarioLogado == null || Model.Ambiente.usuarioLogado.Id == 0)
                {
                    TorlaLorError.Show("USUARIO NÃO ESTA LOGADO, POR FAVOR REALIZE O LOGIN");
                    return;
                }

                if (e.Item.GetType() != typeof(DevExpress.XtraBars.BarButtonItem))
                    return;

                var tag = (e.Item as DevExpress.XtraBars.BarButtonItem).Tag;

                if (tag == null)
                    return;

                var telaPesquisa = System.Type.GetType("DorsaTra.WeldeVan.Forms." + tag.ToString());

                if (telaPesquisa != null)
                {
                    DevExpress.XtraEditors.XtraForm formAberto = (DevExpress.XtraEditors.XtraForm)Activator.CreateInstance(telaPesquisa);
                    // With no MdiParent the window lives outside the shell, so the Fechar Todas,
                    // Minimizar and Restaurar handlers, which walk only MdiChildren, never reach
                    // it.
                    formAberto.Show();
                }
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        /// <summary>
        /// Log-off clears the same user, company and caption state as AtualizaAmbiente but keeps
        /// the current environment and connection, then reopens the login dialog at once.
        /// </summary>
        private void barButtonItemLogOff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Model.Ambiente.usuarioLogado = null;
            Model.Ambiente.empresaLogado = null;

            barUsuario.Caption = null;
            barEmpresa.Caption = null;

            Login();
        }

        private void barButtonItem_Login_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Login();
        }

        /// <summary>
        /// Both license dialogs are modal, and their results are ignored.
        /// </summary>
        private void barButtonItemRegistroEstacao_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SydeLix.frmRegistroEstacao registroEstacao = new SydeLix.frmRegistroEstacao();
            registroEstacao.ShowDialog();
        }

        private void barButtonItemValidadeSistema_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SydeLix.frmValidadeSistema validadeSistema = new SydeLix.frmValidadeSistema();
            validadeSistema.ShowDialog();
        }

        private void barButtonItemConfiguracaoGeral_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmConfiguracaoGeral _frmConfiguracaoGeral = new frmConfiguracaoGeral();
            DialogResult result = _frmConfiguracaoGeral.ShowDialog();

            // Only an OK result reloads the environment. Unlike AtualizaAmbiente, this leaves the
            // logged user, the company and the status-bar captions untouched.
            if (result != DialogResult.OK)
                return;

            Model.Startup.ConfigurarAmbiente();
        }

        private void barButtonItemSelecionarAmbiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelecionarAmbiente();
        }

        /// <summary>
        /// After the connection dialog returns OK, the environment is reloaded and a new login is
        /// forced, because AtualizaAmbiente has just cleared the user. A cancelled dialog changes
        /// nothing.
        /// </summary>
        private void barButtonItemConfiguraDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ZenreLin.frmConfigDb frmConfiguracao = new ZenreLin.frmConfigDb();
                DialogResult res = frmConfiguracao.ShowDialog();

                if (res != DialogResult.OK)
                    return;

                AtualizaAmbiente();
                Login();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Shared by the Selecionar Ambiente button and the ambiente and servidor status-bar items.
        /// It follows the same sequence as the connection dialog: OK, then reload, then login.
        /// </summary>
        private void SelecionarAmbiente()
        {
            try
            {
                ZenreLin.frmSetarConfig frmSetarConfiguracao = new ZenreLin.frmSetarConfig();
                DialogResult res = frmSetarConfiguracao.ShowDialog();

                if (res != DialogResult.OK)
                    return;

                AtualizaAmbiente();
                Login();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Reloads the environment settings, shows the connection and database names in upper case
        /// on the status bar, then logs out both user and company. Each of its three callers runs
        /// Login right after it.
        /// </summary>
        private void AtualizaAmbiente()
        {
            Model.Startup.ConfigurarAmbiente();

            barAmbiente.Caption = ZenreLin.AmbienteHelper.ambienteConexao.ToUpper();
            barServidor.Caption = ZenreLin.AmbienteHelper.ambienteBancoDeDados.ToUpper();

            Model.Ambiente.usuarioLogado = null;
            Model.Ambiente.empresaLogado = null;

            barUsuario.Caption = null;
            barEmpresa.Caption = null;
        }

        /// <summary>
        /// On OK, the user and company are configured from the ids returned by the login form, and
        /// the captions are then read back from Model.Ambiente. ConfigurarUsuario and
        /// ConfigurarEmpresa must therefore have filled both, or the ToUpper calls throw into the
        /// catch. A cancelled dialog keeps whatever session already existed.
        /// </summary>
        private void Login()
        {
            try
            {
                frmLogin _frmLogin = new frmLogin(false);
                DialogResult res = _frmLogin.ShowDialog();

                if (res != DialogResult.OK)
                    return;

                Model.Startup.ConfigurarUsuario(_frmLogin.objUsuarioAutenticado.Id);
                Model.Startup.ConfigurarEmpresa(_frmLogin.objUsuarioAutenticado.IdEmpresa);

                barUsuario.Caption = Model.Ambiente.usuarioLogado.Nome.ToUpper();
                barEmpresa.Caption = Model.Ambiente.empresaLogado.Apelido.ToUpper();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        #endregion FormMain

        #region Banco de Dados

        /// <summary>
        /// The SQL command window opens as a non-modal MDI child and has no login check, unlike the
        /// Tag-based entries.
        /// </summary>
        private void barComandoSql_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ZenreLin.frmExecutaSql _frmExecutaSql = new ZenreLin.frmExecutaSql();
                _frmExecutaSql.MdiParent = this;
                _frmExecutaSql.Show();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        #endregion Banco de Dados

        #region Resumos

        /// <summary>
        /// Shows the resumo context menu at the current mouse position, and its items are routed to
        /// toolStripMenuItem_Click.
        /// </summary>
        private void barButtonItemResumos_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.contextMenuStrip1.Show(Control.MousePosition);
        }

        /// <summary>
        /// Menu-item version of barButtonItemMdiParent_ItemClick, with the same login check and
        /// Tag-to-class resolution. Example: the Resumo Turno item carries Tag frmResumoTurno and
        /// opens that form as an MDI child.
        /// </summary>
        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Model.Ambiente.usuarioLogado == null || Model.Ambiente.usuarioLogado.Id == 0)
                {
                    TorlaLorError.Show("USUARIO NÃO ESTA LOGADO, POR FAVOR REALIZE O LOGIN");
                    return;
                }

                // If sender is not a ToolStripMenuItem, the as-cast yields null, reading Tag
                // throws, and the catch reports it.
                var tag = (sender as ToolStripMenuItem).Tag;

                if (tag == null)
                    return;

                var telaPesquisa = System.Type.GetType("DorsaTra.WeldeVan.Forms." + tag.ToString());

                if (telaPesquisa != null)
                {
                    DevExpress.XtraEditors.XtraForm formAberto = (DevExpress.XtraEditors.XtraForm)Activator.CreateInstance(telaPesquisa);
                    formAberto.MdiParent = this;
                    formAberto.Show();
                }
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        #endregion Resumos

        /// <summary>
        /// Backup and restore run as a modal dialog, which blocks the shell until it closes.
        /// </summary>
        private void barBackupSql_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ZenreLin.frmBackupBancoDados _frmBackupBancoDados = new ZenreLin.frmBackupBancoDados();
                _frmBackupBancoDados.ShowDialog();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void barAmbiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelecionarAmbiente();
        }

        /// <summary>
        /// Clicking the user name on the status bar reopens login without clearing the current user
        /// first. A cancelled dialog keeps the existing session.
        /// </summary>
        private void barUsuario_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Login();
        }

        private void barServidor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelecionarAmbiente();
        }

        /// <summary>
        /// Prints a cupom XML file chosen by the user. The printer comes from the station
        /// configuration and the logo from the logged company, so with no company logged the
        /// property access throws and the catch shows it.
        /// </summary>
        private void barButtonItem52_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();

                DialogResult dialogResult = openFileDialog1.ShowDialog();

                if (dialogResult != DialogResult.OK)
                    return;

                ObdaLin.Sat.UtilitariosSAT.ImprimirCupomUnidanfeXml(openFileDialog1.FileName, Model.Ambiente.configuracaoEstacao.ImpressoraCaixa, Model.Ambiente.empresaLogado.Logotipo, "");
            }
            catch (Exception ex)

            {
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// The import dialog opens modally and has no login check.
        /// </summary>
        private void barImportacao_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmImportacaoDados _frmImportacaoDados = new frmImportacaoDados();
            _frmImportacaoDados.ShowDialog();
        }

        /// <summary>
        /// Maps the logged company into the SAT emitter model. The CNPJ is reduced to digits with
        /// width 14 and the state registration to digits. The federal and state tax rates are
        /// copied from the company, while the PIS and COFINS rates are fixed at 0.
        /// </summary>
        private ObdaLin.Model.EmpresaEmitenteSAT GetEmitente()
        {
            ObdaLin.Model.EnderecoSAT endereco = new ObdaLin.Model.EnderecoSAT();
            endereco.Logradouro = Model.Ambiente.empresaLogado.Endereco;
            endereco.Numero = Model.Ambiente.empresaLogado.Numero;
            endereco.Complemento = Model.Ambiente.empresaLogado.Complemento;
            endereco.Bairro = Model.Ambiente.empresaLogado.Bairro;
            endereco.Cidade = Model.Ambiente.empresaLogado.Cidade;
            endereco.CodigoCidadeIbge = Model.Ambiente.empresaLogado.CodigoIbgeCidade;
            endereco.Uf = Model.Ambiente.empresaLogado.Uf;

            ObdaLin.Model.EmpresaEmitenteSAT emitente = new ObdaLin.Model.EmpresaEmitenteSAT();
            emitente.Cnpj = SydeLix.ConversaoObjetos.GetSomenteNumero(Model.Ambiente.empresaLogado.Cnpj, 14);
            emitente.InsEstadual = SydeLix.ConversaoObjetos.GetSomenteNumero(Model.Ambiente.empresaLogado.InsEstadual);
            emitente.Nome = Model.Ambiente.empresaLogado.Nome;
            emitente.Endereco = endereco;
            emitente.AliquotaTributosFederais = Model.Ambiente.empresaLogado.TributosFederal;
            emitente.AliquotaTributosEstaduais = Model.Ambiente.empresaLogado.TributosEstadual;
            emitente.AliquotaPis = 0;
            emitente.AliquotaCofins = 0;

            return emitente;
        }

        /// <summary>
        /// Builds a SAT sale with a single line. The first product flagged SolicitaValor = 1,
        /// ordered by Codigo, supplies the code, unit and fiscal group, and the caller supplies the
        /// description and price.
        /// </summary>
        private ObdaLin.Model.DadosVendaSAT GetDadosVendaAvulso(ObdaLin.Model.EmpresaDestinatarioSAT destinatarioSAT, string descricaoItem, decimal valorTotal, long idFormaPagamento)
        {
            ObdaLin.Model.DadosVendaSAT vendaSat = new ObdaLin.Model.DadosVendaSAT();
            vendaSat.Certificado = Model.Ambiente.empresaLogado.CertificadoSat;
            vendaSat.CnpjResponsavelTecnico = Model.Ambiente.empresaLogado.CnpjResponsavelTecnico;
            vendaSat.CodigoAtivacao = Model.Ambiente.empresaLogado.CodigoAtivacaoSat;

            vendaSat.Emitente = GetEmitente();
            vendaSat.Destinatario = destinatarioSAT;

            Model.Produto produto = new Model.Produto();
            List<Model.Produto> produtoList = SydeLix.ConversaoObjetos.ConverterParaLista<Model.Produto>(produto.PesquisaDataTable("SolicitaValor = 1", "Codigo"));

            Model.Produto produtoItem = produtoList.FirstOrDefault();

            Model.GrupoFiscal grupoFiscal = new Model.GrupoFiscal().Consulta(produtoItem.IdGrupoFiscal);

            ObdaLin.Model.ProdutoSAT itemVendaSat = new ObdaLin.Model.ProdutoSAT();
            itemVendaSat.AliquotaIcm = 0;
            itemVendaSat.BaseIcm = 0;
            itemVendaSat.Cfop = grupoFiscal.CfopVenda;
            itemVendaSat.ClassificacaoFiscal = string.Empty;
            itemVendaSat.Codigo = produtoItem.Codigo;
            itemVendaSat.CstCofins = grupoFiscal.CstCofins;
            itemVendaSat.CstIcm = grupoFiscal.CstIcm;
            itemVendaSat.CstIpi = grupoFiscal.CstIpi;
            itemVendaSat.CstPis = grupoFiscal.CstPis;
            itemVendaSat.DadosAdicionais = string.Empty;
            itemVendaSat.Desconto = 0;
            itemVendaSat.Nome = descricaoItem;
            itemVendaSat.OrigemMercadoria = 0;
            itemVendaSat.OutrosAcrescimos = 0;
            // Quantity is fixed at 1 and the unit price is the whole amount, so the item total
            // equals valorTotal.
            itemVendaSat.PrecoUnitario = valorTotal;
            itemVendaSat.Quantidade = 1;
            itemVendaSat.Unidade = produtoItem.Unidade;
            itemVendaSat.ValorIcm = 0;

            vendaSat.Produtos.Add(itemVendaSat);
            // Example: one item of 1 × 37.50 gives ValorTotal 37.50, the same amount given to the
            // single duplicata below.
            vendaSat.ValorTotal = vendaSat.Produtos.Sum(s => s.PrecoUnitario * s.Quantidade);

            Model.FormaPagamento formaPagamento = new Model.FormaPagamento();
            ObdaLin.Model.DuplicataSAT duplicata = new ObdaLin.Model.DuplicataSAT();

            Model.FormaPagamento formaPagamentoConsultado = formaPagamento.Consulta(idFormaPagamento);

            // The stored SAT payment code is cast directly to FormaPagamentoSat, so the stored
            // values must match that enum's values.
            duplicata.FormaPagamento = (ObdaLin.Ambiente.FormaPagamentoSat)formaPagamentoConsultado.FormaPagamentoSat;
            duplicata.Valor = valorTotal;

            vendaSat.Duplicatas.Add(duplicata);

            return vendaSat;
        }

        /// <summary>
        /// Walk-in sale handler. The modal frmCupomAvulso collects the recipient, description,
        /// amount and payment method. The document is then built and sent under a wait form,
        /// recorded only when authorized, and optionally printed.
        /// </summary>
        private void barCupomSatAvulso_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                frmCupomAvulso _frmCupomAvulso = new frmCupomAvulso(true);
                DialogResult dialogResult = _frmCupomAvulso.ShowDialog();

                if (dialogResult != DialogResult.OK)
                    return;

                ZenlaNix.Nfe.NfeEmitente destinatarioDigitado = _frmCupomAvulso.GetDestinatario();

                // The wait form opens before the document is built. Any exception from
                // GetDadosVendaAvulsoNFCe (missing series, unregistered client, no SolicitaValor
                // product) therefore also lands in the catch, which closes it.
                SydeLix.UtilitariosDevExpress.ShowLoading(typeof(ObdaLin.WaitForm_EnvioNfe));
                SydeLix.UtilitariosDevExpress.SetWaitCaption("Emissor @NFCe");
                SydeLix.UtilitariosDevExpress.SetWaitDescription("Criando cupom avulso...");

                ZenlaNix.Nfe.NfeDocumentoFiscal nfeDocumentoFiscal = GetDadosVendaAvulsoNFCe(destinatarioDigitado, _frmCupomAvulso.DescricaoItem, _frmCupomAvulso.ValorTotal, _frmCupomAvulso.IdFormaPagamento);

                SydeLix.UtilitariosDevExpress.SetWaitDescription("Enviando nota fiscal à SEFAZ...");

                ZenlaNix.Nfe.NfeRetornoEnvio retornoNfe;

                // A Cpf recipient goes to the NFC-e service and any other type goes to the NF-e
                // service. This test must stay aligned with the series choice in
                // GetDadosVendaAvulsoNFCe, which picks model 55 for Cnpj and 65 otherwise.
                if (destinatarioDigitado.TipoDocumento == ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cpf)
                {
                    ZenlaNix.Nfe.NFCe.NFCeService serviceNfe = new ZenlaNix.Nfe.NFCe.NFCeService(Model.Ambiente.ambienteProducao);
                    // Each service is created with the Model.Ambiente.ambienteProducao flag and
                    // loaded with the company's certificate and password before EnviarDocumento is
                    // called.
                    serviceNfe.CargaCertificado(Model.Ambiente.empresaLogado.CertificadoDigital, Model.Ambiente.empresaLogado.SenhaCertificadoDigital);

                    retornoNfe = serviceNfe.EnviarDocumento(nfeDocumentoFiscal);
                }
                else
                {
                    ZenlaNix.Nfe.NFe.NFeService serviceNfe = new ZenlaNix.Nfe.NFe.NFeService(Model.Ambiente.ambienteProducao);
                    serviceNfe.CargaCertificado(Model.Ambiente.empresaLogado.CertificadoDigital, Model.Ambiente.empresaLogado.SenhaCertificadoDigital);

                    retornoNfe = serviceNfe.EnviarDocumento(nfeDocumentoFiscal);
                }

                // Only an authorized return updates the stored invoice and copies the XML into the
                // backup folder. A rejection becomes a TorlaLorError carrying the service's
                // Motivo, so nothing is recorded and the print prompt is skipped.
                if (retornoNfe.Autorizada == true)
                {
                    SydeLix.UtilitariosDevExpress.SetWaitDescription("Atualizando Dados...");

                    Model.NotaFiscal notaFiscal = new Model.NotaFiscal();
                    notaFiscal.AtualizarNotaFiscalNFCeXML(retornoNfe, "");

                    ZenlaNix.Nfe.Utilitarios.UtilitariosXml.CopiarXmlPastaBackup(retornoNfe.ChaveDeAcesso, retornoNfe.FileNameXml, Model.Ambiente.configuracaoSistema.PastaArmazenamento);
                }
                else
                {
                    throw new TorlaLorError($"OCORREU UM ERRO NO ENVIO DA NOTA FISCAL, TENTE NOVAMENTE:\r\n\r\n{retornoNfe.Motivo}");
                }

                // The wait form is closed before the question box appears. Printing then uses the
                // XML content returned by the service rather than a file path.
                CloseLoading();

                DialogResult dialogResultPrint = XtraMessageBox.Show("DESEJA IMPRIMIR O DOCUMENTO?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogResultPrint != DialogResult.Yes)
                    return;

                ObdaLin.Sat.UtilitariosSAT.ImprimirCupomUnidanfe(retornoNfe.ConteudoXml, Model.Ambiente.configuracaoEstacao.ImpressoraCaixa, Model.Ambiente.empresaLogado.Logotipo, "");

            }
            catch (Exception ex)
            {
                // CloseLoading also runs on the failure path, so the wait form does not stay open
                // after an error.
                CloseLoading();
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Builds a one-item fiscal document for the walk-in sale. The company and the series are
        /// read from the database here rather than taken from the Model.Ambiente copy.
        /// </summary>
        private ZenlaNix.Nfe.NfeDocumentoFiscal GetDadosVendaAvulsoNFCe(ZenlaNix.Nfe.NfeEmitente destinatarioDigitado, string descricaoItem, decimal valorTotal, long idFormaPagamento)
        {
            DateTime dataAtual = DateTime.Now;
            Model.ConfiguracaoSistema configuracoesSistema = new Model.ConfiguracaoSistema().Consulta();
            Model.Empresa empresa = new Model.Empresa().Consulta(Model.Ambiente.empresaLogado.Id);
            Model.SerieNotaFiscal serie;

            if (destinatarioDigitado.TipoDocumento == ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cnpj)
                serie = new Model.SerieNotaFiscal().ConsultorPorModelo(55);
            else
                serie = new Model.SerieNotaFiscal().ConsultorPorModelo(65);
            

            // A missing series (null, or Id 0 or below) stops the sale before anything is sent.
            if (serie == null || serie.Id <= 0)
                throw new TorlaLorError("SERIE DA NOTA FISCAL NÃO CADASTRADA EM CONFIGURAÇÕES.");

            // The number used is the stored last number plus one. For example, a last number of 41
            // gives NotaFiscal 42, and the same value feeds NumeroFatura below.
            serie.UltimaNotaFiscal += 1;

            ZenlaNix.Nfe.NfeEmitente emitente = new ZenlaNix.Nfe.NfeEmitente();

            emitente.CSCNFCe = empresa.TokenCSCNFCe;
            emitente.CSCToken = empresa.TokenNFCe;
            emitente.Cnpj = empresa.Cnpj;
            emitente.Nome = empresa.Nome;
            emitente.Fantasia = empresa.Apelido;
            emitente.Telefone = SydeLix.ConversaoObjetos.GetSomenteNumero(empresa.Telefone);
            emitente.RegimeTributario = (ZenlaNix.Nfe.Ambiente.RegimeTributarioNfe)empresa.TipoTributacao;
            emitente.InsEstadual = SydeLix.ConversaoObjetos.GetSomenteNumero(empresa.InsEstadual);
            emitente.Endereco = new ZenlaNix.Nfe.NfeEndereco();
            emitente.Endereco.Logradouro = empresa.Endereco;
            emitente.Endereco.Numero = empresa.Numero;
            emitente.Endereco.Complemento = empresa.Complemento;
            emitente.Endereco.Bairro = empresa.Bairro;
            emitente.Endereco.Cidade = empresa.Cidade;
            emitente.Endereco.Uf = empresa.Uf;
            // The Cep is reduced to digits with width 8, and the telephone and state registration
            // to digits only.
            emitente.Endereco.Cep = SydeLix.ConversaoObjetos.GetSomenteNumero(empresa.Cep, 8);
            emitente.Endereco.CodigoCidadeIbge = empresa.CodigoIbgeCidade;
            // The state IBGE code is taken from the first two characters of the city IBGE code, so
            // a code starting with 35 gives 35. A code shorter than two characters makes Substring
            // throw.
            emitente.Endereco.CodigoUfIbge = SydeLix.ConversaoObjetos.GetDBInt64(SydeLix.ConversaoObjetos.GetDBString(empresa.CodigoIbgeCidade).Substring(0, 2));
            emitente.Endereco.Pais = "Brasil";
            emitente.Endereco.CodigoPaisIbge = 1058;

            ZenlaNix.Nfe.NfeDocumentoFiscal nfeDocumentoFiscal = new ZenlaNix.Nfe.NfeDocumentoFiscal();

            // The access key starts empty. Final consumer, cash payment, normal purpose and DANFE
            // NFC-e printing are set the same way for every walk-in document.
            nfeDocumentoFiscal.ChaveAcesso = "";
            nfeDocumentoFiscal.NotaFiscal = serie.UltimaNotaFiscal;
            nfeDocumentoFiscal.Serie = serie.Serie;
            nfeDocumentoFiscal.Modelo = serie.Modelo;
            nfeDocumentoFiscal.ConsumidorFinal = true;
            nfeDocumentoFiscal.DataEmissao = dataAtual;
            nfeDocumentoFiscal.Emitente = emitente;
            nfeDocumentoFiscal.FinalidadeEmissao = ZenlaNix.Nfe.Ambiente.FinalidadeEmissaoNfe.Normal;
            nfeDocumentoFiscal.IndicadorPagamento = ZenlaNix.Nfe.Ambiente.IndicadorPagamentoNfe.AVista;
            nfeDocumentoFiscal.TipoImpressao = SydeLix.ConversaoObjetos.GetDBInt32(ZenlaNix.Nfe.Ambiente.TipoImpressao.DanfeNFCe);

            ZenlaNix.Nfe.NfeDestinatario destinatario = new ZenlaNix.Nfe.NfeDestinatario();

            // A Cpf recipient needs only a name and an 11-digit document and is marked as a
            // non-contributor, with no address sent.
            if (destinatarioDigitado.TipoDocumento == ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cpf)
            {
                destinatario.Nome = destinatarioDigitado.Nome;
                destinatario.Documento = SydeLix.ConversaoObjetos.GetSomenteNumero(destinatarioDigitado.Cnpj, 11);
                destinatario.TipoDocumento = ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cpf;
                destinatario.TipoContribuinte = ZenlaNix.Nfe.Ambiente.TipoContribuinteNfe.NaoContribuinte;
            }
            else
            {
                // Any other type must be a registered client, looked up by the 14-digit CNPJ. An
                // Id of 0 from the lookup means not found and aborts the sale.
                Model.Cliente clienteFiscal = new Model.Cliente().ConsultaPorCnpj(SydeLix.ConversaoObjetos.GetSomenteNumero(destinatarioDigitado.Cnpj, 14));
                if (clienteFiscal.Id == 0)
                    throw new TorlaLorError("CLIENTE NÃO CADASTRADO");

                destinatario.Documento = SydeLix.ConversaoObjetos.GetSomenteNumero(clienteFiscal.Documento, 14);
                destinatario.Nome = clienteFiscal.Nome;
                destinatario.Endereco = new ZenlaNix.Nfe.NfeEndereco();
                destinatario.Endereco.Bairro = clienteFiscal.Bairro;
                destinatario.Endereco.Cep = clienteFiscal.Cep;
                destinatario.Endereco.Cidade = clienteFiscal.Cidade;
                destinatario.Endereco.CodigoCidadeIbge = clienteFiscal.CodigoIbge;
                destinatario.Endereco.CodigoPaisIbge = 1058;
                // Here the state code comes from the client's IBGE code, first reduced to 7 digits
                // and then cut to its first two.
                destinatario.Endereco.CodigoUfIbge = SydeLix.ConversaoObjetos.GetDBInt32(SydeLix.ConversaoObjetos.GetSomenteNumero(clienteFiscal.CodigoIbge,7).Substring(0,2));
                destinatario.Endereco.Complemento = clienteFiscal.Complemento;
                destinatario.Endereco.Logradouro = clienteFiscal.Endereco;
                destinatario.Endereco.Numero = clienteFiscal.Numero;
                destinatario.Endereco.Pais = "Brasil";
                destinatario.Endereco.Uf = clienteFiscal.Uf;
                destinatario.InsEstadual = clienteFiscal.InsEstadual;
                destinatario.TipoDocumento = ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cnpj;
                // The client's stored contributor type is cast directly to TipoContribuinteNfe, so
                // stored values must match that enum.
                destinatario.TipoContribuinte = (ZenlaNix.Nfe.Ambiente.TipoContribuinteNfe)clienteFiscal.TipoContribuinte;
            }

            nfeDocumentoFiscal.Destinatario = destinatario;
            nfeDocumentoFiscal.ChavesAcessoReferencia = new List<string>();
            nfeDocumentoFiscal.ModalidadeFrete = ZenlaNix.Nfe.Ambiente.ModalidadeFreteNfe.SemOcorrenciaTransporte;
            nfeDocumentoFiscal.NaturezaOperacao = "VENDA DE MERCADORIA";
            nfeDocumentoFiscal.NumeroFatura = SydeLix.ConversaoObjetos.GetSomenteNumero(serie.UltimaNotaFiscal,8);
            nfeDocumentoFiscal.TipoOperacao = ZenlaNix.Nfe.Ambiente.TipoOperacaoNfe.Saida;
            nfeDocumentoFiscal.TipoPresencaoConsumidor = ZenlaNix.Nfe.Ambiente.TipoPresencaConsumidorNfe.Presencial;
            nfeDocumentoFiscal.ValorFatura = valorTotal;
            nfeDocumentoFiscal.Recebimentos = new List<ZenlaNix.Nfe.NfeDuplicata>();

            Model.FormaPagamento formaPagamento = new Model.FormaPagamento();
            Model.FormaPagamentoItem formaPagamentoItem = new Model.FormaPagamentoItem();

            // The stored payment method's NF-e code is cast to the enum, so the stored values
            // must match FormaPagamentoNfe values.
            Model.FormaPagamento formaPagamentoConsultado = formaPagamento.Consulta(idFormaPagamento);
            nfeDocumentoFiscal.FormaPagamento = (ZenlaNix.Nfe.Ambiente.FormaPagamentoNfe)formaPagamentoConsultado.FormaPagamentoNFe;

            // A single receipt for the full amount, using the same payment method as the document.
            ZenlaNix.Nfe.NfeDuplicata recebimento = new ZenlaNix.Nfe.NfeDuplicata();
            recebimento.Valor = valorTotal;
            recebimento.FormaPagamento = nfeDocumentoFiscal.FormaPagamento;

            nfeDocumentoFiscal.Recebimentos.Add(recebimento);
            nfeDocumentoFiscal.DadosAdicionais = "";

            Model.Produto produto = new Model.Produto();
            Model.GrupoFiscal grupoFiscal = new Model.GrupoFiscal();
            List<Model.Produto> produtoList = SydeLix.ConversaoObjetos.ConverterParaLista<Model.Produto>(produto.PesquisaDataTable("SolicitaValor = 1", "Codigo"));

            // Same SolicitaValor product lookup as the SAT builder, but here a missing product
            // stops the sale with an explanatory error.
            Model.Produto produtoItem = produtoList.FirstOrDefault();
            if (produtoItem == null)
                throw new TorlaLorError("Não existe produto para lançamento de DIVERSOS no sistema,\r\né necessário criar um produto e indica-lo com a opção SOLICITA VALOR");

            Model.GrupoFiscal grupoFiscalConsultado = grupoFiscal.Consulta(produtoItem.IdGrupoFiscal);

            nfeDocumentoFiscal.Produtos = new List<ZenlaNix.Nfe.NfeProduto>();
            ZenlaNix.Nfe.NfeProduto produtoNfe = new ZenlaNix.Nfe.NfeProduto();

            produtoNfe.AliquotaSimplesNacional = empresa.AliquotaIcmsSimples;
            // The credit is the plain product of valorTotal and AliquotaIcmsSimples with no
            // division, so it follows whatever scale the rate is stored in. For example, 50 with a
            // rate of 0.02 gives 1.
            produtoNfe.ValorCreditoSimplesNacional = (valorTotal * empresa.AliquotaIcmsSimples);
            produtoNfe.AliquotaCofins = grupoFiscalConsultado.AliquotaCofins;
            produtoNfe.AliquotaPis = grupoFiscalConsultado.AliquotaPis;
            produtoNfe.AliquotaIcm = grupoFiscalConsultado.AliquotaIcms;
            produtoNfe.AliquotaIpi = grupoFiscalConsultado.AliquotaIpi;
            produtoNfe.Cfop = SydeLix.ConversaoObjetos.GetDBString(grupoFiscalConsultado.CfopVenda);
            produtoNfe.ClassificacaoFiscal = produtoItem.ClassificacaoFiscal;
            produtoNfe.Codigo = produtoItem.Codigo;
            produtoNfe.CstCofins = SydeLix.ConversaoObjetos.GetDBInt64(grupoFiscalConsultado.CstCofins);
            produtoNfe.CstIcm = SydeLix.ConversaoObjetos.GetDBInt64(grupoFiscalConsultado.CstIcm);
            produtoNfe.CstIpi = SydeLix.ConversaoObjetos.GetDBInt64(grupoFiscalConsultado.CstIpi);
            produtoNfe.CstPis = SydeLix.ConversaoObjetos.GetDBInt64(grupoFiscalConsultado.CstPis);
            produtoNfe.ClassificacaoTributaria = grupoFiscalConsultado.ClassificacaoTributaria;
            produtoNfe.Nome = descricaoItem;
            // Quantity 1, with ValorUnitario and ValorTotal both equal to valorTotal, keeps the
            // line, the invoice value and the single receipt in agreement. The partilha percentage
            // is fixed at 100, and the line always counts toward the total.
            produtoNfe.Quantidade = 1;
            produtoNfe.Unidade = produtoItem.Unidade;
            produtoNfe.ValorUnitario = valorTotal;
            produtoNfe.ValorTotal = valorTotal;
            produtoNfe.OrigemMercadoria = 0;
            produtoNfe.PercentualPartilha = 100;
            produtoNfe.ValorIncideNoTotal = true;

            nfeDocumentoFiscal.Produtos.Add(produtoNfe);

            return nfeDocumentoFiscal;
        }
    }
}
