using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Bill screen ("Contas" on frmMenuCaixa): the bill is chosen by type and code (frmGetConta) and opened when no open
    /// bill has them; items are launched by product code and quantity, cancelled or moved to another bill; the bill is
    /// moved, edited (frmAlteraDadosConta, frmClienteConta), closed for payment with its print, reopened, cancelled,
    /// reprinted and received (frmRecebimento). Every action reloads the bill from the table afterwards.
    /// </summary>
    public partial class frmLancamentoConta : frmBase
    {
        /// <summary>
        /// The bill on screen; Id 0 while none was chosen.
        /// </summary>
        private Conta _objConta = new Conta();

        public frmLancamentoConta()
        {
            InitializeComponent();

            UtilitariosDevExpress.FormataTextEditNumeric(txtQuantidade, 3);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotal, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotalServico, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotalDesconto, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblTotalRecebido, 2);
            UtilitariosDevExpress.FormataTextEditNumeric(lblSaldo, 2);
        }

        private void CarregaConta(long idConta)
        {
            try
            {
                _objConta = new Conta().Consulta(idConta);

                lblTipoConta.EditValue = new TipoConta().Consulta(_objConta.IdTipoConta).Nome;
                lblCodigoConta.EditValue = _objConta.Codigo;
                lblStatus.EditValue = _objConta.Id == 0 ? null : ((Ambiente.StatusContaRestaurante)_objConta.IdStatus).ToString().ToUpper();
                lblQuantidadePessoas.EditValue = _objConta.QuantidadePessoas;
                lblGarcom.EditValue = new Usuario().Consulta(_objConta.IdGarcom).Nome;
                lblCliente.EditValue = new Cliente().Consulta(_objConta.IdCliente).Nome;

                lblTotal.EditValue = _objConta.Total;
                lblTotalServico.EditValue = _objConta.TotalServico;
                lblTotalDesconto.EditValue = _objConta.TotalDesconto;
                lblTotalRecebido.EditValue = _objConta.TotalRecebido;
                lblSaldo.EditValue = _objConta.Saldo;

                // Cancelled items are left out of the list.
                gridControl1.DataSource = new ContaItem().ConsultaPorConta(_objConta.Id);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private Conta ContaSelecionada()
        {
            if (_objConta.Id == 0)
                throw new TorlaLorError("NENHUMA CONTA SELECIONADA");

            return _objConta;
        }

        /// <summary>
        /// The items of the selected rows, each read again from the table so it is saved whole.
        /// </summary>
        private List<ContaItem> ItensSelecionados()
        {
            List<ContaItem> lstItens = new List<ContaItem>();
            foreach (int linha in gridView1.GetSelectedRows())
                lstItens.Add(new ContaItem().Consulta(gridView1.GetRowCellValue(linha, "Id").GetDBInt64()));

            if (lstItens.Count == 0)
                throw new TorlaLorError("NENHUM ITEM SELECIONADO");

            return lstItens;
        }

        /// <summary>
        /// Asks type and code; null when cancelled.
        /// </summary>
        private frmGetConta GetConta()
        {
            frmGetConta frm = new frmGetConta();
            return frm.ShowDialog() == DialogResult.OK ? frm : null;
        }

        private void btnConta_Click(object sender, EventArgs e)
        {
            try
            {
                frmGetConta frm = GetConta();
                if (frm == null)
                    return;

                // An open or closed bill with that type and code is taken up; otherwise a new bill is opened, which
                // Conta.Gravar refuses while no shift is open.
                Conta conta = new Conta().ConsultaPorTipoECodigo(frm.idTipoConta, frm.codigoConta);
                if (conta.Id == 0)
                {
                    conta.IdTipoConta = frm.idTipoConta;
                    conta.Codigo = frm.codigoConta;
                    conta.Gravar();
                }

                CarregaConta(conta.Id);
                txtCodigoProduto.Focus();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void campos_Enter(object sender, EventArgs e)
        {
            (sender as TextEdit).SelectAll();
        }

        /// <summary>
        /// Enter on the product code moves to the quantity (1 when empty); Enter on the quantity launches the item.
        /// </summary>
        private void campos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            if (sender == txtCodigoProduto)
            {
                if (txtQuantidade.EditValue.GetDBDecimal() == 0)
                    txtQuantidade.EditValue = 1;
                txtQuantidade.Focus();
            }
            else if (sender == txtQuantidade)
            {
                LancarItem();
            }
        }

        private void LancarItem()
        {
            try
            {
                Conta conta = ContaSelecionada();

                Produto produto = new Produto().ConsultaPorCodigo(txtCodigoProduto.EditValue.GetDBString());
                if (produto.Id == 0)
                    throw new TorlaLorError("PRODUTO NÃO CADASTRADO");

                ContaItem item = new ContaItem();
                item.IdConta = conta.Id;
                item.IdProduto = produto.Id;
                item.Nome = produto.Nome;
                item.Preco = produto.Preco;
                item.Quantidade = txtQuantidade.EditValue.GetDBDecimal();
                item.IdGarcom = conta.IdGarcom;

                // A product that asks for its value ("diversos") takes the description and the value typed in
                // frmLancamentoDiversos; cancelling it launches nothing.
                if (produto.SolicitaValor)
                {
                    frmLancamentoDiversos frm = new frmLancamentoDiversos();
                    frm.SetDescricao(produto.Nome);
                    if (frm.ShowDialog() != DialogResult.OK)
                        return;

                    item.Nome = frm.descricao;
                    item.Preco = frm.valor;
                }

                // ContaItem.Gravar leaves the bill's totals as they were, and may throw after saving the item (the
                // order print through the cashier API): the totals follow the saved items either way.
                try
                {
                    item.Gravar();
                }
                finally
                {
                    conta.AtualizaTotais();
                }

                txtCodigoProduto.EditValue = null;
                txtQuantidade.EditValue = null;
                txtCodigoProduto.Focus();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnCancelarItens_Click(object sender, EventArgs e)
        {
            try
            {
                Conta conta = ContaSelecionada();
                List<ContaItem> lstItens = ItensSelecionados();

                if (XtraMessageBox.Show("CONFIRMA O CANCELAMENTO DOS ITENS SELECIONADOS?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                new ContaItem().CancelarItens(conta, lstItens);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnTransferirItens_Click(object sender, EventArgs e)
        {
            try
            {
                Conta conta = ContaSelecionada();
                List<ContaItem> lstItens = ItensSelecionados();

                // The destination bill is opened when no open bill has that type and code.
                frmGetConta frm = GetConta();
                if (frm == null)
                    return;

                new ContaItem().TransferirItens(conta, new Conta { IdTipoConta = frm.idTipoConta, Codigo = frm.codigoConta }, lstItens);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnTransferirConta_Click(object sender, EventArgs e)
        {
            try
            {
                Conta conta = ContaSelecionada();

                // Conta.Transferir asks before opening a destination that does not exist.
                frmGetConta frm = GetConta();
                if (frm == null)
                    return;

                conta.Transferir(frm.idTipoConta, frm.codigoConta);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnAlterarDados_Click(object sender, EventArgs e)
        {
            try
            {
                new frmAlteraDadosConta(ContaSelecionada().Id).ShowDialog();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnCliente_Click(object sender, EventArgs e)
        {
            try
            {
                Conta conta = ContaSelecionada();

                frmClienteConta frm = new frmClienteConta(new Cliente().Consulta(conta.IdCliente).Codigo);
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                // The customer saved in the dialog becomes the bill's customer.
                conta.IdCliente = frm.objCliente.Id;
                conta.Gravar();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        /// <summary>
        /// Conta.Fechar prints the bill and shows its own errors.
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            try
            {
                ContaSelecionada().Fechar();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnReabrir_Click(object sender, EventArgs e)
        {
            try
            {
                ContaSelecionada().Rebrir();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnCancelarConta_Click(object sender, EventArgs e)
        {
            try
            {
                Conta conta = ContaSelecionada();

                if (XtraMessageBox.Show("CONFIRMA O CANCELAMENTO DA CONTA?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                conta.CancelarConta();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        private void btnReimprimir_Click(object sender, EventArgs e)
        {
            try
            {
                new Conta().ImprimirConta(ContaSelecionada().Id, false);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnReceber_Click(object sender, EventArgs e)
        {
            try
            {
                new frmRecebimento(ContaSelecionada()).ShowDialog();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                CarregaConta(_objConta.Id);
            }
        }

        /// <summary>
        /// "Cupom Fiscal" of the received (Encerrada) bill, once: a CF-e through the SAT device when the company has a SAT
        /// device type (Services.SAT.EmissorSAT), otherwise an NFC-e to an unidentified consumer (Conta.GetDocumentoFiscalNFCe
        /// through NFCeService, XML copied to the storage folder). Either is recorded in NotaFiscal under the bill's Id and
        /// printed by UniDANFE on the cashier printer.
        /// </summary>
        private void btnCupomFiscal_Click(object sender, EventArgs e)
        {
            try
            {
                Conta conta = ContaSelecionada();
                if (conta.IdStatus != (long)Ambiente.StatusContaRestaurante.Encerrada)
                    throw new TorlaLorError("O CUPOM FISCAL É EMITIDO SOMENTE PARA CONTA ENCERRADA");

                NotaFiscal notaEmitida = new NotaFiscal().ConsultarPorIdentificacao(conta.Id.ToString());
                if (notaEmitida.Id > 0 && notaEmitida.DataCancelamento == DateTime.MinValue)
                    throw new TorlaLorError("CONTA JÁ POSSUI CUPOM FISCAL EMITIDO");

                ShowLoading();
                if (Ambiente.empresaLogado.TipoEquipamentoSat > 0)
                {
                    Services.SAT.EmissorSAT emissorSAT = new Services.SAT.EmissorSAT();
                    ObdaLin.Sat.RetornoSAT retornoSAT = emissorSAT.EnviarCFeSAT(emissorSAT.GetDadosVenda("", "", conta.TotalDesconto, conta.TotalServico,
                        ConversaoObjetos.ConverterParaLista<ContaItem>(new ContaItem().ConsultaPorConta(conta.Id)),
                        ConversaoObjetos.ConverterParaLista<ContaRecebimento>(new ContaRecebimento().ConsultaPorConta(conta.Id)), false));
                    if (!retornoSAT.EnviadoComSucesso)
                        throw new TorlaLorError(retornoSAT.MensagemRetorno);

                    new NotaFiscal().AtualizarNotaFiscalSATXML(retornoSAT, conta.Id.ToString());
                    emissorSAT.ImprimirCupomSAT(retornoSAT);
                }
                else
                {
                    ZenlaNix.Nfe.NFCe.NFCeService serviceNfe = new ZenlaNix.Nfe.NFCe.NFCeService(Ambiente.ambienteProducao);
                    serviceNfe.CargaCertificado(Ambiente.empresaLogado.CertificadoDigital, Ambiente.empresaLogado.SenhaCertificadoDigital);
                    ZenlaNix.Nfe.NfeRetornoEnvio retornoNfe = serviceNfe.EnviarDocumento(conta.GetDocumentoFiscalNFCe(false,
                        new ZenlaNix.Nfe.NfeEmitente { TipoDocumento = ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cpf }));
                    if (!retornoNfe.Autorizada)
                        throw new TorlaLorError($"OCORREU UM ERRO NO ENVIO DA NOTA FISCAL, TENTE NOVAMENTE:\r\n\r\n{retornoNfe.Motivo}");

                    new NotaFiscal().AtualizarNotaFiscalNFCeXML(retornoNfe, conta.Id.ToString());
                    ZenlaNix.Nfe.Utilitarios.UtilitariosXml.CopiarXmlPastaBackup(retornoNfe.ChaveDeAcesso, retornoNfe.FileNameXml, Ambiente.configuracaoSistema.PastaArmazenamento);
                    ObdaLin.Sat.UtilitariosSAT.ImprimirCupomUnidanfe(retornoNfe.ConteudoXml, Ambiente.configuracaoEstacao.ImpressoraCaixa, Ambiente.empresaLogado.Logotipo, "");
                }
                CloseLoading();
            }
            catch (Exception ex)
            {
                CloseLoading();
                TorlaLorError.Show(ex);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
