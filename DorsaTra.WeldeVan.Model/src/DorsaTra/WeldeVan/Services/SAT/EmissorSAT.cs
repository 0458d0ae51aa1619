/*
 * Turns a bill into the sale data sent to a SAT device, and also sends that data and prints the
 * receipt. GetDadosVenda and GetDadosVendaAvulso each read the issuer and SAT settings from
 * Model.Ambiente.empresaLogado. They fill the issuer through GetEmitente and the buyer through
 * GetDestinatario, and build product lines from the first product found by the search
 * "SolicitaValor = 1". EnviarCFeSAT sends the result to the configured device, and
 * ImprimirCupomSAT prints the signed XML it returns. All values come from the shared
 * Model.Ambiente state, so that state must be loaded before any method here is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorsaTra.WeldeVan.Services.SAT
{
    public class EmissorSAT
    {
        /// <summary>
        /// Builds the issuer only from the logged-in company's record. CNPJ and state registration
        /// are reduced to digits, and PIS and COFINS rates are set to 0.
        /// </summary>
        public ObdaLin.Model.EmpresaEmitenteSAT GetEmitente()
        {
            var endereco = new ObdaLin.Model.EnderecoSAT()
            {
                Logradouro = Model.Ambiente.empresaLogado.Endereco,
                Numero = Model.Ambiente.empresaLogado.Numero,
                Complemento = Model.Ambiente.empresaLogado.Complemento,
                Bairro = Model.Ambiente.empresaLogado.Bairro,
                Cidade = Model.Ambiente.empresaLogado.Cidade,
                CodigoCidadeIbge = Model.Ambiente.empresaLogado.CodigoIbgeCidade,
                Uf = Model.Ambiente.empresaLogado.Uf
            };

            var emitente = new ObdaLin.Model.EmpresaEmitenteSAT()
            {
                Cnpj = SydeLix.ConversaoObjetos.GetSomenteNumero(Model.Ambiente.empresaLogado.Cnpj, 14),
                InsEstadual = SydeLix.ConversaoObjetos.GetSomenteNumero(Model.Ambiente.empresaLogado.InsEstadual),
                Nome = Model.Ambiente.empresaLogado.Nome,
                Endereco = endereco,
                AliquotaTributosFederais = Model.Ambiente.empresaLogado.TributosFederal,
                AliquotaTributosEstaduais = Model.Ambiente.empresaLogado.TributosEstadual,
                AliquotaPis = 0,
                AliquotaCofins = 0
            };
            return emitente;
        }

        /// <summary>
        /// documento must not be null, because its Length is read. Only the length decides the
        /// type: exactly 14 characters gives "J", anything else gives "F". An 11-digit CPF gives
        /// "F", so a CNPJ passed with punctuation would also give "F". The document is stored in
        /// Cnpj whatever the type.
        /// </summary>
        public ObdaLin.Model.EmpresaDestinatarioSAT GetDestinatario(string nome, string documento)
        {
            var dest = new ObdaLin.Model.EmpresaDestinatarioSAT();
            if (documento.Length == 14)
                dest.TipoDocumento = "J";
            else
                dest.TipoDocumento = "F";

            dest.Cnpj = documento;
            dest.Nome = nome;
            return dest;
        }

        /// <summary>
        /// Checks that the bill has items and receipts and that a product marked SolicitaValor
        /// exists. It then adds the item lines and an optional service-fee line, and the sale total
        /// is the sum of price times quantity over all lines. Receipts become payments, except
        /// change, and a discount becomes an extra payment so that payments can match the total.
        /// </summary>
        public ObdaLin.Model.DadosVendaSAT GetDadosVenda(string nomeDestinatario, string documentoDestinatario,
            decimal totalDescontos, decimal totalServicos,
            List<Model.ContaItem> lstContaItens, List<Model.ContaRecebimento> lstContaRecebimentos, bool somenteRefeicoes)
        {
            var dadosVenda = new ObdaLin.Model.DadosVendaSAT();
            dadosVenda.Certificado = Model.Ambiente.empresaLogado.CertificadoSat;
            dadosVenda.CnpjResponsavelTecnico = Model.Ambiente.empresaLogado.CnpjResponsavelTecnico;
            dadosVenda.CodigoAtivacao = Model.Ambiente.empresaLogado.CodigoAtivacaoSat;
            dadosVenda.Emitente = GetEmitente();

            dadosVenda.Destinatario = GetDestinatario(nomeDestinatario, documentoDestinatario);

            // Both checks run after the issuer and buyer are built but before any database lookup
            // for products.
            if (lstContaItens == null || lstContaItens.Count == 0)
                throw new TorlaLor.TorlaLorError("CONTA NÃO POSSUI ITENS");
            if (lstContaRecebimentos == null || lstContaRecebimentos.Count <= 0)
                throw new TorlaLor.TorlaLorError("CONTA NÃO POSSUI RECEBIMENTOS");

            var produto = new Model.Produto();
            // Its first product supplies the code, unit and fiscal group for the combined-meals
            // line, the service-fee line, and the single line of an ad hoc sale.
            var prodDiversos = SydeLix.ConversaoObjetos.ConverterParaLista<Model.Produto>(produto.PesquisaDataTable("SolicitaValor = 1", "Codigo"));

            if (prodDiversos == null || prodDiversos.Count <= 0)
                throw new TorlaLor.TorlaLorError("Não existe produto para lançamento de DIVERSOS no sistema,\r\né necessário criar um produto e indica-lo com a opção SOLICITA VALOR");

            var diversos = prodDiversos.FirstOrDefault();

            // Collapses the whole bill into one line of quantity 1. For example, items with totals
            // of 20.00 and 15.50 give one "Refeições" line priced at 35.50.
            if (somenteRefeicoes)
            {
                var prod = new ObdaLin.Model.ProdutoSAT();
                var grupoFiscal = new Model.GrupoFiscal().Consulta(diversos.IdGrupoFiscal);
                prod.AliquotaIcm = 0; //CALCULADO NO EQUIPAMENTO SAT
                prod.BaseIcm = 0;//CALCULADO NO EQUIPAMENTO SAT
                prod.Cfop = grupoFiscal.CfopVenda;
                prod.ClassificacaoFiscal = string.Empty;
                prod.Codigo = diversos.Codigo;
                prod.CstCofins = grupoFiscal.CstCofins;
                prod.CstIcm = grupoFiscal.CstIcm;
                prod.CstIpi = grupoFiscal.CstIpi;
                prod.CstPis = grupoFiscal.CstPis;
                prod.DadosAdicionais = string.Empty;
                prod.Desconto = 0;
                prod.Nome = "Refeições";
                prod.OrigemMercadoria = 0;
                prod.OutrosAcrescimos = 0;
                prod.PrecoUnitario = lstContaItens.Sum(s => s.Total);
                prod.Quantidade = 1;
                prod.Unidade = diversos.Unidade;
                prod.ValorIcm = 0;
                dadosVenda.Produtos.Add(prod);
            }
            else
            {
                // Each item loads its own product and fiscal group, so a bill with n items costs
                // two lookups per item. An item without a name of its own takes the product's name,
                // as ConsultaPorContaAgrupado does (the SAT rejects an empty xProd).
                foreach (Model.ContaItem contaItem in lstContaItens)
                {
                    var prodtmp = produto.Consulta(contaItem.IdProduto);
                    var grupoFiscal = new Model.GrupoFiscal().Consulta(prodtmp.IdGrupoFiscal);
                    var prod = new ObdaLin.Model.ProdutoSAT();
                    prod.AliquotaIcm = 0; //CALCULADO NO EQUIPAMENTO SAT
                    prod.BaseIcm = 0;//CALCULADO NO EQUIPAMENTO SAT
                    prod.Cfop = grupoFiscal.CfopVenda;
                    prod.ClassificacaoFiscal = string.Empty;
                    prod.Codigo = prodtmp.Codigo;
                    prod.CstCofins = grupoFiscal.CstCofins;
                    prod.CstIcm = grupoFiscal.CstIcm;
                    prod.CstIpi = grupoFiscal.CstIpi;
                    prod.CstPis = grupoFiscal.CstPis;
                    prod.DadosAdicionais = string.Empty;
                    prod.Desconto = 0;
                    prod.Nome = string.IsNullOrEmpty(contaItem.Nome) ? prodtmp.Nome : contaItem.Nome;
                    prod.OrigemMercadoria = 0;
                    prod.OutrosAcrescimos = 0;
                    prod.PrecoUnitario = contaItem.Preco;
                    prod.Quantidade = contaItem.Quantidade;
                    prod.Unidade = prodtmp.Unidade;
                    prod.ValorIcm = 0; //CALCULADO NO EQUIPAMENTO SAT
                    dadosVenda.Produtos.Add(prod);
                }
            }

            // The fee becomes its own line, so it counts toward the sale total. For example, items
            // of 100.00 plus a fee of 10.00 give a total of 110.00, and a discount of 5.00 is not
            // subtracted here but added as a payment below.
            if (totalServicos > 0)
            {
                var prodServico = new ObdaLin.Model.ProdutoSAT();
                var grupoFiscal = new Model.GrupoFiscal().Consulta(diversos.IdGrupoFiscal);
                prodServico.AliquotaIcm = 0; //CALCULADO NO EQUIPAMENTO SAT
                prodServico.BaseIcm = 0;//CALCULADO NO EQUIPAMENTO SAT
                prodServico.Cfop = grupoFiscal.CfopVenda;
                prodServico.ClassificacaoFiscal = string.Empty;
                prodServico.Codigo = diversos.Codigo;
                prodServico.CstCofins = grupoFiscal.CstCofins;
                prodServico.CstIcm = grupoFiscal.CstIcm;
                prodServico.CstIpi = grupoFiscal.CstIpi;
                prodServico.CstPis = grupoFiscal.CstPis;
                prodServico.DadosAdicionais = string.Empty;
                prodServico.Desconto = 0;
                prodServico.Nome = "Taxa de Serviço";
                prodServico.OrigemMercadoria = 0;
                prodServico.OutrosAcrescimos = 0;
                prodServico.PrecoUnitario = totalServicos;
                prodServico.Quantidade = 1;
                prodServico.Unidade = diversos.Unidade;
                prodServico.ValorIcm = 0; //CALCULADO NO EQUIPAMENTO SAT
                dadosVenda.Produtos.Add(prodServico);
            }

            // Atualiza o Valor Total da Venda
            dadosVenda.ValorTotal = dadosVenda.Produtos.Sum(s => s.PrecoUnitario * s.Quantidade);

            // Both objects are reused only to look up records inside the loop.
            var fpg = new Model.FormaPagamento();
            var fpim = new Model.FormaPagamentoItem();

            // Each receipt adds one payment with the receipt's value. The SAT payment code comes
            // from the payment method, or from the method item for id 2.
            foreach (Model.ContaRecebimento r in lstContaRecebimentos)
            {
                var dup = new ObdaLin.Model.DuplicataSAT();
                // For method id 2 the code is read from the receipt's FormaPagamentoItem rather
                // than from FormaPagamento, so each PIX type can carry its own code.
                if (r.IdFormaPagamento == 2) //PIX
                {
                    //TIPO PIX É MOSTRADO A FORMA DE PAGAMENTO DE ACORDO COM SEU TIPO: CÓDIGO QR PIX, COPIA E COLA, CHAVE REFERENCIADA
                    var formaPagamentoItem = fpim.Consulta(r.IdFormaPagamentoItem);
                    dup.FormaPagamento = (ObdaLin.Ambiente.FormaPagamentoSat)formaPagamentoItem.FormaPagamentoSat;
                }
                else
                {
                    var formaPagamento = fpg.Consulta(r.IdFormaPagamento);
                    dup.FormaPagamento = (ObdaLin.Ambiente.FormaPagamentoSat)formaPagamento.FormaPagamentoSat;
                }
                // The lookup above still runs for change receipts; only adding the payment is
                // skipped.
                if (r.IdFormaPagamento == 5) // ID FORMA PAGAMENTO 5 = "TROCO"
                    continue;
                dup.Valor = r.Valor;
                dadosVenda.Duplicatas.Add(dup);
            }

            // Continuing the example, receipts of 105.00 plus this 5.00 payment match the 110.00
            // total. With no discount, no extra payment is added.
            if (totalDescontos > 0)
            {
                var dup = new ObdaLin.Model.DuplicataSAT();
                // DUPLICATA DE DESCONTO PARA TOTALIZAR VALOR COM BASE NOS RECEBIMENTOS
                dup.FormaPagamento = (ObdaLin.Ambiente.FormaPagamentoSat)101; //OUTROS
                dup.Valor = totalDescontos;
                dadosVenda.Duplicatas.Add(dup);
            }

            return dadosVenda;
        }

        /// <summary>
        /// Builds a one-line sale with no items from a bill. The line uses the first SolicitaValor
        /// product's code, unit and fiscal group, and is priced at valorTotal with quantity 1. One
        /// payment of the same amount uses idFormaPagamento, so the total and the payments match.
        /// </summary>
        public ObdaLin.Model.DadosVendaSAT GetDadosVendaAvulso(
            string nomeDestinatario, string documentoDestinatario, string descricaoItem, decimal valorTotal,
            long idFormaPagamento)
        {
            var dadosVenda = new ObdaLin.Model.DadosVendaSAT();
            dadosVenda.Certificado = Model.Ambiente.empresaLogado.CertificadoSat;
            dadosVenda.CnpjResponsavelTecnico = Model.Ambiente.empresaLogado.CnpjResponsavelTecnico;
            dadosVenda.CodigoAtivacao = Model.Ambiente.empresaLogado.CodigoAtivacaoSat;
            dadosVenda.Emitente = GetEmitente();

            dadosVenda.Destinatario = GetDestinatario(nomeDestinatario, documentoDestinatario);

            var produto = new Model.Produto();
            var prodDiversos = SydeLix.ConversaoObjetos.ConverterParaLista<Model.Produto>(produto.PesquisaDataTable("SolicitaValor = 1", "Codigo"));

            // Unlike GetDadosVenda, this method does not check the search result or the buyer data
            // first.
            var diversos = prodDiversos.FirstOrDefault();

            var grupoFiscal = new Model.GrupoFiscal().Consulta(diversos.IdGrupoFiscal);

            var item = new ObdaLin.Model.ProdutoSAT();

            item.AliquotaIcm = 0;
            item.BaseIcm = 0;
            item.Cfop = grupoFiscal.CfopVenda;
            item.ClassificacaoFiscal = string.Empty;
            item.Codigo = diversos.Codigo;
            item.CstCofins = grupoFiscal.CstCofins;
            item.CstIcm = grupoFiscal.CstIcm;
            item.CstIpi = grupoFiscal.CstIpi;
            item.CstPis = grupoFiscal.CstPis;
            item.DadosAdicionais = string.Empty;
            item.Desconto = 0;
            item.Nome = descricaoItem;
            item.OrigemMercadoria = 0;
            item.OutrosAcrescimos = 0;
            item.PrecoUnitario = valorTotal;
            item.Quantidade = 1;
            item.Unidade = diversos.Unidade;
            item.ValorIcm = 0;

            dadosVenda.Produtos.Add(item);

            // Atualiza o Valor Total da Venda
            dadosVenda.ValorTotal = dadosVenda.Produtos.Sum(s => s.PrecoUnitario * s.Quantidade);

            // The payment equals the single line, so for valorTotal 50.00 both the total and the
            // payment are 50.00.
            var duplicata = new ObdaLin.Model.DuplicataSAT();
            var fpg = new Model.FormaPagamento();
            var fp = fpg.Consulta(idFormaPagamento);
            duplicata.FormaPagamento = (ObdaLin.Ambiente.FormaPagamentoSat)fp.FormaPagamentoSat;
            duplicata.Valor = valorTotal;
            dadosVenda.Duplicatas.Add(duplicata);

            return dadosVenda;
        }

        /// <summary>
        /// Needs a nonzero TipoEquipamentoSat. The same value chooses the device driver, and the
        /// send uses the system's storage folder from configuracaoSistema.
        /// </summary>
        public ObdaLin.Sat.RetornoSAT EnviarCFeSAT(ObdaLin.Model.DadosVendaSAT dadosVendaSAT)
        {
            if (Model.Ambiente.empresaLogado.TipoEquipamentoSat == 0)
                throw new TorlaLor.TorlaLorError("NÃO EXISTE CONFIGURAÇÃO DE EQUIPAMENTO SAT NO SISTEMA");

            // Updates the text shown while a DevExpress wait form is running before the call to
            // the device, which can take a while.
            SydeLix.UtilitariosDevExpress.SetWaitDescription("Enviando nota fiscal à SEFAZ...");
            var sat = new ObdaLin.Sat.EmissorSAT(Model.Ambiente.empresaLogado.TipoEquipamentoSat);
            ObdaLin.Sat.RetornoSAT retorno = sat.EnviarDadosVenda(dadosVendaSAT, Model.Ambiente.configuracaoSistema.PastaArmazenamento);
            return retorno;
        }
        /// <summary>
        /// Prints the signed XML from a previous send on the station's cashier printer, with the
        /// company logo.
        /// </summary>
        public void ImprimirCupomSAT(ObdaLin.Sat.RetornoSAT retornoSAT)
        {
            SydeLix.UtilitariosDevExpress.SetWaitDescription("Imprimindo Nota Fiscal...");
            ObdaLin.Sat.UtilitariosSAT.ImprimirCupomUnidanfe(
                retornoSAT.DadosXmlAssinado,
                Model.Ambiente.configuracaoEstacao.ImpressoraCaixa,
                Model.Ambiente.empresaLogado.Logotipo, "");
        }
    }
}
