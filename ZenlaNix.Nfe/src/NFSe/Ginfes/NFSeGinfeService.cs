using ZenlaNix.Nfe.NFSe.Ginfes.Models;
using ZenlaNix.Util;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Ginfes
{
    public class NFSeGinfeService
    {
        public string CriarXmlCancelamentoNFSe(NfeDocumentoFiscal data)
        {
            CancelarNfseEnvio cancelarNfseEnvio = new CancelarNfseEnvio();
            // The request element gets an empty Xmlns while the inner InfPedidoCancelamento
            // carries the tipos_v03 namespace.
            cancelarNfseEnvio.Pedido.Xmlns = String.Empty;
            cancelarNfseEnvio.Pedido.InfPedidoCancelamento.Xmlns = "http://www.ginfes.com.br/tipos_v03.xsd";
            cancelarNfseEnvio.Pedido.InfPedidoCancelamento.Id = "C999999";
            cancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero = data.NotaFiscal;
            cancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Cnpj = data.Emitente.Cnpj;
            cancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal = data.Emitente.InsMunicipal;
            cancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio = data.Emitente.Endereco.CodigoCidadeIbge;
            cancelarNfseEnvio.Pedido.InfPedidoCancelamento.CodigoCancelamento = 9;
            // The name has one-second resolution: two calls in the same second get the same path,
            // and FileMode.Create overwrites the earlier file.
            var path = "c:\\temp\\uninfe\\envio\\NFSe_CancelarNfseEnvio_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".xml";
            XmlSerializer xmlSerializer = new XmlSerializer(cancelarNfseEnvio.GetType());
            // The stream is disposed before returning, so the file is complete when the caller
            // reads the returned path.
            using (System.IO.FileStream writer = new System.IO.FileStream(path, System.IO.FileMode.Create))
            {
                xmlSerializer.Serialize(writer, cancelarNfseEnvio);
            }
            return path;
        }

        public string CriarXmlNFSe(NfeDocumentoFiscal data)
        {
            EnviarLoteRpsEnvio loteRps = new EnviarLoteRpsEnvio();
            //  LoteRps
            loteRps.LoteRps.Id = "LOTE1";
            // Lot number and RPS count are fixed at 1, matching the single InfRps filled below.
            loteRps.LoteRps.NumeroLote.Text = 1;
            loteRps.LoteRps.Cnpj = data.Emitente.Cnpj;
            loteRps.LoteRps.InscricaoMunicipal = data.Emitente.InsMunicipal;
            loteRps.LoteRps.QuantidadeRps.Text = 1;
            //  Rps
            var rps = loteRps.LoteRps.ListaRps.Rps.InfRps;
            rps.Id = "RPS1";
            rps.IdentificacaoRps.Numero = data.NumeroRps;
            rps.IdentificacaoRps.Serie = data.Serie;
            // Tipo, NaturezaOperacao, IncentivadorCultural and Status are fixed codes, not taken
            // from data.
            rps.IdentificacaoRps.Tipo = 0;
            rps.DataEmissao = data.DataEmissao;
            rps.NaturezaOperacao = 1;
            rps.RegimeEspecialTributacao = (int)data.Emitente.RegimeTributarioNFSe;
            // Only the normal tax regime maps to 2; every other regime counts as Simples Nacional,
            // 1.
            rps.OptanteSimplesNacional = data.Emitente.RegimeTributario == Ambiente.RegimeTributarioNfe.RegimeNormal ? 2 : 1;
            rps.IncentivadorCultural = 2;
            rps.Status = 1;
            //  Rps.Servico
            NfeProduto nfeProduto = data.Produtos.FirstOrDefault();
            var serv = rps.Servico.Valores;
            serv.ValorServicos = data.Produtos.Sum(s => s.ValorTotal);
            serv.ValorCofins = data.RetencaoCofins;
            serv.ValorCsll = data.RetencaoCsll;
            serv.ValorDeducoes = 0;
            serv.ValorInss = data.RetencaoInss;
            serv.ValorIr = data.RetencaoIrrf;
            // The summed ISS amount is written whether or not ISS is withheld.
            serv.ValorIss = data.Produtos.Sum(s => s.ValorIss);
            serv.IssRetido = data.IssRetido ? 1 : 2;
            // When ISS is withheld, the withheld amount equals the full ISS sum; otherwise it is
            // 0, which keeps it out of the net value below.
            serv.ValorIssRetido = data.IssRetido ? data.Produtos.Sum(s => s.ValorIss) : 0;
            serv.BaseCalculo = data.Produtos.Sum(s => s.BaseIss);
            serv.Aliquota = nfeProduto.AliquotaIss;
            // Net value, e.g. services 1000, withheld ISS 50, CSLL 10, other withholdings 0 gives
            // 940; COFINS, INSS and IR are subtracted as well.
            serv.ValorLiquidoNfse = serv.ValorServicos - serv.ValorIssRetido - serv.ValorCofins - serv.ValorCsll - serv.ValorInss - serv.ValorIr - serv.OutrasRetencoes;

            rps.Servico.ItemListaServico = nfeProduto.CodigoServico;
            // The municipal tax code and the service municipality both take the issuer's city
            // code.
            rps.Servico.CodigoTributacaoMunicipio = data.Emitente.Endereco.CodigoCidadeIbge.GetDBString();
            rps.Servico.Discriminacao = nfeProduto.Nome + " " + nfeProduto.DadosAdicionais;
            rps.Servico.CodigoMunicipio = data.Emitente.Endereco.CodigoCidadeIbge.GetDBString();
            var prest = rps.Prestador;
            prest.Cnpj = data.Emitente.Cnpj;
            prest.InscricaoMunicipal = data.Emitente.InsMunicipal;

            var dest = data.Destinatario;
            var tom = rps.Tomador;
            // Only the field that matches the document type gets the digits, and the other is set
            // to "". Any other TipoDocumento leaves both Cpf and Cnpj empty.
            tom.IdentificacaoTomador.CpfCnpj.Cpf = dest.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cpf ? data.Destinatario.Documento.GetSomenteNumero(11) : "";
            tom.IdentificacaoTomador.CpfCnpj.Cnpj = dest.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cnpj ? data.Destinatario.Documento.GetSomenteNumero(14) : "";
            tom.RazaoSocial = dest.Nome;
            tom.Endereco.Logradouro = dest.Endereco.Logradouro;
            tom.Endereco.Numero = dest.Endereco.Numero;
            tom.Endereco.CodigoMunicipio = dest.Endereco.CodigoCidadeIbge.GetDBString();
            tom.Endereco.Bairro = dest.Endereco.Bairro;
            tom.Endereco.Uf = dest.Endereco.Uf;
            tom.Endereco.Cep = dest.Endereco.Cep;
            tom.Contato.Telefone = dest.Telefone;
            tom.Contato.Email = dest.Email;
            //  Nf
            var path = @"c:\temp\uninfe\envio\NFSe_EnviarLoteRpsEnvio_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".xml";
            XmlSerializer xmlSerializer = new XmlSerializer(loteRps.GetType());
            using (System.IO.FileStream writer = new System.IO.FileStream(path, System.IO.FileMode.Create))
            {
                xmlSerializer.Serialize(writer, loteRps);
            }
            return path;
        }
    }
}
