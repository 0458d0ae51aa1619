/*
 * Builds the XML requests of an electronic invoice system and hands them to an external
 * transmitter through folders, then turns its answer files into result objects. The requests are
 * the invoice itself, a correction letter, a cancellation, the voiding of a number range, a
 * registry query and a status query. Each Enviar_ method runs the same chain: an ExportarXml_
 * method writes the request into a local staging folder, and the file is copied into the
 * transmitter's CNPJ\envio folder. A ConsultarRetorno_ method then polls CNPJ\retorno through
 * ChecarRetorno, a TrataRetornoXml_ method deserializes the answer, and MoveArquivosRetorno
 * archives the answer files that were found. Request and answer file names come from the same key,
 * and the instance keeps lstArquivosDoProcesso, fileName, fileNameErro and retornoOk across these
 * steps, so overlapping calls on one instance would mix their files.
 */
using static ZenlaNix.Nfe.Ambiente;
using ZenlaNix.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Formatacoes = ZenlaNix.Util.Formatacoes;

namespace ZenlaNix.Nfe.UniNfeComunicacao
{
    /// <summary>
    /// Holds the settings of one emitting setup, which are the environment flag and the transmitter
    /// folder given at construction, together with the per-call state that the polling and
    /// archiving steps share. The static members GeraChaveDeAcesso, LerChaveDeAcesso and the
    /// GetDadosNode_ helpers use none of that state.
    /// </summary>
    public class NotaFiscalEletroniaNFE
    {
        #region VARIÁVEIS DO SISTEMA
        /// <summary>
        /// Root folder watched by the transmitter. Every flow appends the emitente CNPJ and then
        /// "envio" for requests or "retorno" for answers, so the layout CNPJ\envio and CNPJ\retorno
        /// must exist beneath this folder. Only Enviar_CartaCorrecao creates the envio folder when
        /// it is missing.
        /// </summary>
        private string _pastaSistemaUniNfe;
        /// <summary>
        /// Status of the last ChecarRetorno call: 1 ok, 0 error file found, -1 time limit reached.
        /// </summary>
        private int retornoOk;//0-erro  1-ok  -1-tempo esgotado

        /// <summary>
        /// Local staging folder for every request written by the ExportarXml_ methods. The requests
        /// stay here after their copy is handed on. A later export with the same name, such as a
        /// second correction letter for the same key, replaces the earlier file.
        /// </summary>
        private string _pastaEnvioTemp = @"C:\Temp\UniNfe\Envio";
        /// <summary>
        /// Local archive for answer files. MoveArquivosRetorno copies each answer here with
        /// overwrite before it deletes the answer from the transmitter's retorno folder, so answers
        /// with equal names keep only the latest copy.
        /// </summary>
        private string _pastaRetornoTemp = @"C:\Temp\UniNfe\Retorno";
        /// <summary>
        /// Set once in the constructor. True writes tpAmb 1 in every request and keeps the real
        /// recipient name. False writes tpAmb 2 and the fixed homologation name.
        /// </summary>
        private bool _ambienteProducao = false;
        /// <summary>
        /// Upper bound, in seconds, for each single wait in ChecarRetorno and ChecarArquivo. The
        /// synchronous send waits up to two times in a row and the asynchronous query up to three
        /// times, so their total wait can reach two or three times this value.
        /// </summary>
        private int _tempoLimiteSegundos = 60;

        /// <summary>
        /// Answer files found by ChecarRetorno. MoveArquivosRetorno archives and deletes them.
        /// </summary>
        private List<string> lstArquivosDoProcesso = new List<string>();

        /// <summary>
        /// Path of the error answer that the current ConsultarRetorno_ method expects. Every such
        /// method reassigns it before its first poll. The later steps of the two send queries pass
        /// null instead of this field.
        /// </summary>
        private string fileNameErro = "";
        /// <summary>
        /// Path of the success answer being awaited. The send queries reuse it for each step, from
        /// the batch number file to the receipt file and then to the processed result, and the last
        /// value is the file that gets parsed.
        /// </summary>
        private string fileName = "";


        #endregion VARIÁVEIS DO SISTEMA

        #region Construtor

        /// <summary>
        /// Creates both local folders when they are missing. Directory.CreateDirectory also creates
        /// missing parent folders. The transmitter folder is only stored, and nothing here checks
        /// that it exists, so a missing CNPJ\envio folder shows up later as a File.Copy exception
        /// in an Enviar_ method.
        /// </summary>
        public NotaFiscalEletroniaNFE(bool ambienteProducao, string pastaSistemaUniNfe)
        {

            _ambienteProducao = ambienteProducao;

            if (!Directory.Exists(_pastaEnvioTemp))
                Directory.CreateDirectory(_pastaEnvioTemp);

            if (!Directory.Exists(_pastaRetornoTemp))
                Directory.CreateDirectory(_pastaRetornoTemp);

            _pastaSistemaUniNfe = pastaSistemaUniNfe;
        }

        #endregion Construtor

        #region Arquivos XML

        /// <summary>
        /// Exporta os arquivos da NFe em para a pasta especificada
        /// </summary>
        /// <param name="documentoFiscal"></param>
        /// <param name="fullFileName"></param>
        public bool ExportarXml_EnvioNfe(NfeDocumentoFiscal documentoFiscal, out string fullFileName)
        {
            // Normal emission is the default. Its numeric enum value becomes tpEmis, which must
            // equal the emission-type digit that GeraChaveDeAcesso wrote into the access key from
            // the same enum.
            return ExportarXml_EnvioNfe(documentoFiscal, out fullFileName, AmbienteEnvio.Normal);
        }

        /// <summary>
        /// Writes the whole invoice in one forward pass: ide, emit, dest, the optional entrega and
        /// autXML, one det per product with its taxes, then total, transp, the optional cobr, pag,
        /// the optional infAdic and exporta. Elements appear in the order they are written, so a
        /// new element must be inserted at its place in the sequence. The method returns true
        /// whenever it gets to the end. Failures surface as exceptions, and fullFileName is the
        /// path in the local staging folder.
        /// </summary>
        public bool ExportarXml_EnvioNfe(NfeDocumentoFiscal documentoFiscal, out string fullFileName, AmbienteEnvio ambiente)
        {
            string nomeProduto = "";
            string codigoProduto = "";
            decimal vFCP = 0;
            decimal vFCPST = 0;
            decimal vFCPUFDEST = 0;
            DateTime dtEmissao = documentoFiscal.DataEmissao;

            // A delivery address with an IBGE city code greater than zero takes precedence over
            // the registry address. This decides idDest and the interstate ICMS blocks.
            string ufDestino = documentoFiscal.Destinatario.Endereco.Uf;
            if (documentoFiscal.Destinatario.EnderecoEntrega.CodigoCidadeIbge > 0)
                ufDestino = documentoFiscal.Destinatario.EnderecoEntrega.Uf;

            // The file name is the access key plus "-nfe.xml". ConsultarRetorno_EnvioNfe_Sincrono
            // and ConsultarRetorno_EnvioNfe_Assincrono build their answer names from the same key.
            string pasta = _pastaEnvioTemp + "\\" + documentoFiscal.ChaveAcesso + "-nfe.xml";

            // A null encoding makes XmlTextWriter write UTF-8. The file is created or truncated at
            // once, so exporting the same access key again replaces the previous request.
            XmlTextWriter writer = new XmlTextWriter(pasta, null);
            writer.WriteStartDocument();
            // Formatting is set after the XML declaration but before the first element, which is
            // early enough for the indentation to apply to the whole tree.
            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("NFe");
            // Writing xmlns as a plain attribute declares the default namespace on the root. Every
            // child is written without a prefix and no other xmlns is written, so the whole tree
            // falls under this namespace.
            writer.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/nfe");
            // infNFe stays open until the first of the two end tags at the bottom of the method.
            // Every section between them is written inside it.
            writer.WriteStartElement("infNFe");
            // The Id is "NFe" followed by the 44-digit key, so 47 characters in all.
            writer.WriteAttributeString("Id", "NFe" + documentoFiscal.ChaveAcesso);
            writer.WriteAttributeString("versao", "4.00");
            // ide is closed only after the optional NFref block, so its children must keep this
            // order up to that block.
            writer.WriteStartElement("ide");
            // cUF carries the emitente's UF code. GeraChaveDeAcesso puts the same kind of code at
            // the front of the key, so the two should come from the same value.
            writer.WriteElementString("cUF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Endereco.CodigoUfIbge));
            // cNF is the 8 digits at offset 35 of the key, and cDV at offset 43 is its last digit.
            // Both must match the key written in the Id attribute.
            writer.WriteElementString("cNF", documentoFiscal.ChaveAcesso.Substring(35, 8));
            // Most free-text fields go through RemoveCaracteresNFe, and numeric fields keep only
            // their digits through GetSomenteNumero. A few fields, such as cProd, xProd, the UFs
            // and xPais, are written as they are.
            writer.WriteElementString("natOp", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.NaturezaOperacao));
            writer.WriteElementString("mod", "55");
            // The series is written as stored. Inside the access key the same series is padded to
            // three digits, so "1" here corresponds to "001" in the key.
            writer.WriteElementString("serie", documentoFiscal.Serie);
            writer.WriteElementString("nNF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.NotaFiscal));
            // The same emission time feeds dhEmi and dhSaiEnt, so the exit time written always
            // equals the issue time.
            writer.WriteElementString("dhEmi", ZenlaNix.Util.Formatacoes.FormatarDataHoraNFe(dtEmissao, true));
            writer.WriteElementString("dhSaiEnt", ZenlaNix.Util.Formatacoes.FormatarDataHoraNFe(dtEmissao, true));
            // tpNF, finNFe and indPres are the numeric values of their enums, so each enum value
            // must equal the code the XML expects.
            writer.WriteElementString("tpNF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(((int)documentoFiscal.TipoOperacao)));

            // Destination "EX" gives 3, a UF other than the emitente's gives 2, and the same UF
            // gives 1. ufDestino uses the delivery address when it has an IBGE city code.
            if (ufDestino == "EX")
                writer.WriteElementString("idDest", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(3));
            else if (documentoFiscal.Emitente.Endereco.Uf != ufDestino)
                writer.WriteElementString("idDest", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(2));  // 2-Interestadual
            else
                writer.WriteElementString("idDest", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(1));  // 1-Interno
            writer.WriteElementString("cMunFG", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Endereco.CodigoCidadeIbge, 2));
            writer.WriteElementString("tpImp", "1");
            // This uses the same conversion as GeraChaveDeAcesso uses for the emission-type digit.
            // If this ambiente differs from the one used when the key was generated, tpEmis and
            // the key disagree.
            writer.WriteElementString("tpEmis", ZenlaNix.Util.UtilitariosConversao.GetDBInt64(ambiente).ToString());
            writer.WriteElementString("cDV", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.ChaveAcesso.Substring(43, 1)));
            // tpAmb follows _ambienteProducao: 1 for production, 2 for homologation. The same flag
            // also replaces the recipient name below.
            writer.WriteElementString("tpAmb", _ambienteProducao ? "1" : "2");
            writer.WriteElementString("finNFe", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(((int)documentoFiscal.FinalidadeEmissao)));
            // ConsumidorFinal also decides, further down, whether vICMSSubstituto is written for
            // CST 60 and CSOSN 500 and whether the interstate sharing block appears.
            writer.WriteElementString("indFinal", documentoFiscal.ConsumidorFinal ? "1" : "0");
            writer.WriteElementString("indPres", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(((int)documentoFiscal.TipoPresencaoConsumidor)));
            writer.WriteElementString("procEmi", "0");
            // verProc is a fixed application text. procEmi is fixed at 0 on the line above.
            writer.WriteElementString("verProc", "ZenlaNix.Nfe");

            // NFref is written only for a list that is not null and not empty. All referenced keys
            // go inside one NFref element, with one refNFe per key in list order.
            if (documentoFiscal.ChavesAcessoReferencia != null && documentoFiscal.ChavesAcessoReferencia.Count > 0)
            {
                writer.WriteStartElement("NFref");
                foreach (string chaveAcesso in documentoFiscal.ChavesAcessoReferencia)
                {
                    writer.WriteElementString("refNFe", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(chaveAcesso));
                }
                writer.WriteEndElement();
            }

            // Closes ide. Anything that belongs to ide, including NFref, must be written before
            // this call.
            writer.WriteEndElement();

            #region EMIT
            writer.WriteStartElement("emit");
            writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Cnpj, 14));
            writer.WriteElementString("xNome", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Nome));
            writer.WriteElementString("xFant", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Fantasia));

            writer.WriteStartElement("enderEmit");
            writer.WriteElementString("xLgr", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Endereco.Logradouro));
            writer.WriteElementString("nro", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Endereco.Numero));
            // The complement is cleaned twice, once for the emptiness test and once for the value.
            // A complement made only of characters that the cleaning drops therefore produces no
            // xCpl.
            if (!String.IsNullOrEmpty(ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Endereco.Complemento))) writer.WriteElementString("xCpl", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Endereco.Complemento));
            writer.WriteElementString("xBairro", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Endereco.Bairro));
            writer.WriteElementString("cMun", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Endereco.CodigoCidadeIbge));
            writer.WriteElementString("xMun", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Emitente.Endereco.Cidade));
            // The emitente UF is written raw. The same value is compared with ufDestino for idDest
            // and for the interstate sharing checks.
            writer.WriteElementString("UF", documentoFiscal.Emitente.Endereco.Uf);
            writer.WriteElementString("CEP", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Endereco.Cep, 8));
            writer.WriteElementString("cPais", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Endereco.CodigoPaisIbge, 4));
            writer.WriteElementString("xPais", documentoFiscal.Emitente.Endereco.Pais);
            // The emitente phone is always written, even when it is empty. The recipient phone
            // further down is written only when it is filled in.
            writer.WriteElementString("fone", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Telefone));
            writer.WriteEndElement();

            writer.WriteElementString("IE", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.InsEstadual));
            // CRT is the numeric value of RegimeTributario. The same enum decides later whether
            // the Simples Nacional notice and credit text go into infCpl.
            writer.WriteElementString("CRT", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(((int)documentoFiscal.Emitente.RegimeTributario)));
            writer.WriteEndElement();
            #endregion EMIT

            #region DESTINATARIO
            writer.WriteStartElement("dest");
            // The foreign branch writes an empty idEstrangeiro element instead of a CPF or CNPJ.
            // CPF is padded to 11 digits and CNPJ to 14.
            if (documentoFiscal.Destinatario.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Estrangeiro)
                writer.WriteElementString("idEstrangeiro", "");
            else if (documentoFiscal.Destinatario.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cpf)
                writer.WriteElementString("CPF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 11));
            else
                writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 14));
            // Outside production the recipient name is replaced by the fixed homologation text.
            // Documents from that environment then carry no real recipient name.
            writer.WriteElementString("xNome", _ambienteProducao ? documentoFiscal.Destinatario.Nome : "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL");

            // enderDest always uses the registry address, even when a delivery address with an
            // IBGE code decided ufDestino and therefore idDest.
            writer.WriteStartElement("enderDest");
            writer.WriteElementString("xLgr", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Endereco.Logradouro));
            writer.WriteElementString("nro", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Endereco.Numero));
            // The recipient complement follows the same clean-then-test rule as the emitente
            // complement.
            if (!String.IsNullOrEmpty(ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Endereco.Complemento))) writer.WriteElementString("xCpl", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Endereco.Complemento));
            writer.WriteElementString("xBairro", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Endereco.Bairro));
            writer.WriteElementString("cMun", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Endereco.CodigoCidadeIbge));
            writer.WriteElementString("xMun", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Endereco.Cidade));
            // The registry UF is written raw here. The foreign check for indIEDest below compares
            // a lower-cased copy of this value with "ex".
            writer.WriteElementString("UF", documentoFiscal.Destinatario.Endereco.Uf);
            writer.WriteElementString("CEP", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Endereco.Cep, 8));
            writer.WriteElementString("cPais", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Endereco.CodigoPaisIbge));
            writer.WriteElementString("xPais", documentoFiscal.Destinatario.Endereco.Pais);
            if (!String.IsNullOrEmpty(documentoFiscal.Destinatario.Telefone)) writer.WriteElementString("fone", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Telefone));
            writer.WriteEndElement();

            // Foreign addresses and non-contributors both get indicator 9, with IE only when one
            // is filled in. Exempt contributors send their enum value, also with an optional IE.
            // Every other case always writes IE.
            if (documentoFiscal.Destinatario.Endereco.Uf.ToLower() == "ex" || documentoFiscal.Destinatario.TipoContribuinte == TipoContribuinteNfe.NaoContribuinte)
            {
                // This foreign test is case-insensitive and looks at the registry UF, while idDest
                // above compares ufDestino exactly with "EX", so the two can decide differently
                // for the same recipient.
                writer.WriteElementString("indIEDest", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(9));
                if (!String.IsNullOrEmpty(documentoFiscal.Destinatario.InsEstadual))
                    writer.WriteElementString("IE", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.InsEstadual));
            }
            else if (documentoFiscal.Destinatario.TipoContribuinte == TipoContribuinteNfe.ContribuinteIsento)
            {
                // For exempt contributors indIEDest is the enum's numeric value, so
                // TipoContribuinteNfe.ContribuinteIsento must hold the code the XML expects.
                writer.WriteElementString("indIEDest", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(((int)documentoFiscal.Destinatario.TipoContribuinte)));
                if (!String.IsNullOrEmpty(documentoFiscal.Destinatario.InsEstadual))
                    writer.WriteElementString("IE", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.InsEstadual));
            }
            else
            {
                // In this branch IE is written unconditionally, with whatever digits InsEstadual
                // contains.
                writer.WriteElementString("indIEDest", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(((int)documentoFiscal.Destinatario.TipoContribuinte)));
                writer.WriteElementString("IE", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.InsEstadual));
            }

            // ISUF and email are optional, and each is written only when its source string is not
            // null or empty.
            if (!String.IsNullOrEmpty(documentoFiscal.Destinatario.InsSuframa)) writer.WriteElementString("ISUF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.InsSuframa));
            if (!String.IsNullOrEmpty(documentoFiscal.Destinatario.Email)) writer.WriteElementString("email", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Email));
            // Closes dest. The entrega and autXML sections that follow are siblings of dest inside
            // infNFe.
            writer.WriteEndElement();
            #endregion DESTINATARIO

            #region ENTREGA
            // The delivery block is written only when a delivery street is filled in and the
            // recipient is not foreign. It reuses the recipient document, not a separate one.
            if (!string.IsNullOrEmpty(documentoFiscal.Destinatario.EnderecoEntrega.Logradouro) && documentoFiscal.Destinatario.TipoDocumento != TipoDocumentoEmpresaNfe.Estrangeiro)
            {
                // The condition above excludes the foreign type, so this block only writes a CPF
                // or a CNPJ. Any type other than Cpf is written as CNPJ.
                writer.WriteStartElement("entrega");
                if (documentoFiscal.Destinatario.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cpf)
                    writer.WriteElementString("CPF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 11));
                else
                    writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 14));

                writer.WriteElementString("xLgr", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.EnderecoEntrega.Logradouro));
                writer.WriteElementString("nro", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.EnderecoEntrega.Numero));
                // Here the emptiness test runs on the raw complement, while enderDest tests the
                // cleaned value, so a complement of dropped characters yields an empty xCpl in
                // this block.
                if (!String.IsNullOrEmpty(documentoFiscal.Destinatario.EnderecoEntrega.Complemento)) writer.WriteElementString("xCpl", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.EnderecoEntrega.Complemento));
                writer.WriteElementString("xBairro", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.EnderecoEntrega.Bairro));
                writer.WriteElementString("cMun", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.EnderecoEntrega.CodigoCidadeIbge));
                writer.WriteElementString("xMun", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.EnderecoEntrega.Cidade));
                // The delivery block ends with UF. It carries no CEP, country or phone.
                writer.WriteElementString("UF", documentoFiscal.Destinatario.EnderecoEntrega.Uf);
                writer.WriteEndElement();
            }
            #endregion

            #region AUTORIZADO
            // Each party authorised to download gets its own autXML element, with one CPF or CNPJ.
            if (documentoFiscal.EmpresasDownloadAutorizado != null && documentoFiscal.EmpresasDownloadAutorizado.Count > 0)
            {
                // As in entrega, every type other than Cpf is written as CNPJ, including a foreign
                // type.
                foreach (NfeDestinatario autorizado in documentoFiscal.EmpresasDownloadAutorizado)
                {
                    writer.WriteStartElement("autXML");
                    if (autorizado.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cpf)
                        writer.WriteElementString("CPF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(autorizado.Documento, 11));
                    else
                        writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(autorizado.Documento, 14));
                    writer.WriteEndElement();
                }
            }
            #endregion

            #region PRODUTO
            // nItem is numbered from 1 in list order, so reordering Produtos renumbers the items.
            int qtdePrd = 0;
            // Each product becomes one det with prod, imposto, the optional impostoDevol and
            // infAdProd, closed at the end of the loop body. An empty Produtos list writes no det,
            // and every sum in the totals then comes out as zero.
            foreach (NfeProduto prd in documentoFiscal.Produtos)
            {
                qtdePrd++;
                nomeProduto = prd.Nome;
                codigoProduto = prd.Codigo;

                writer.WriteStartElement("det");
                writer.WriteAttributeString("nItem", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(qtdePrd));
                writer.WriteStartElement("prod");
                // cProd and xProd are written without RemoveCaracteresNFe. Only the XML escaping
                // done by the writer applies to them.
                writer.WriteElementString("cProd", prd.Codigo);
                // Both cEAN and cEANTrib are fixed to "SEM GTIN", so a barcode stored on the
                // product is never sent.
                writer.WriteElementString("cEAN", "SEM GTIN");
                writer.WriteElementString("xProd", prd.Nome);
                writer.WriteElementString("NCM", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.ClassificacaoFiscal, 8));
                // CEST is written only for a positive value, with width 7. A zero or negative
                // value omits the element.
                if (prd.Cest > 0)
                    writer.WriteElementString("CEST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.Cest, 7));

                writer.WriteElementString("CFOP", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.Cfop, 3));
                writer.WriteElementString("uCom", prd.Unidade);
                // Quantity and unit price use 4 decimals and the item total uses 2. vProd is taken
                // from ValorTotal as given and is not recomputed from quantity times price, so the
                // caller must keep those values consistent.
                writer.WriteElementString("qCom", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.Quantidade, 4));
                writer.WriteElementString("vUnCom", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorUnitario, 4));
                writer.WriteElementString("vProd", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorTotal, 2));
                // The taxable unit, quantity and unit price repeat the commercial ones, so
                // commercial and taxable units are always the same.
                writer.WriteElementString("cEANTrib", "SEM GTIN");
                writer.WriteElementString("uTrib", prd.Unidade);
                writer.WriteElementString("qTrib", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.Quantidade, 4));
                writer.WriteElementString("vUnTrib", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorUnitario, 4));
                // Freight, insurance, discount and other charges appear per item only when
                // positive. The totals further down always write them, even when zero.
                if (prd.ValorFrete > 0) writer.WriteElementString("vFrete", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorFrete, 2, false));
                if (prd.ValorSeguro > 0) writer.WriteElementString("vSeg", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorSeguro, 2, false));
                if (prd.ValorDesconto > 0) writer.WriteElementString("vDesc", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorDesconto, 2, false));
                if (prd.ValorOutrasDespesas > 0) writer.WriteElementString("vOutro", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorOutrasDespesas, 2, false));
                // Every item carries indTot 1. The ICMSTot vProd below sums ValorTotal over all
                // items without looking at this flag.
                writer.WriteElementString("indTot", "1");

                // A filled DI number produces the import declaration here and also the II tax
                // block further down. Both use the same condition.
                if (!String.IsNullOrEmpty(prd.NumeroDI))
                {
                    // The DI block sits inside prod, after indTot and before xPed, which is the
                    // position the surrounding writes give it.
                    writer.WriteStartElement("DI");
                    writer.WriteElementString("nDI", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(prd.NumeroDI));
                    // The two DI dates are written as dates only, through FormatarDataNFe, while
                    // dhEmi above also carries the time.
                    writer.WriteElementString("dDI", ZenlaNix.Util.Formatacoes.FormatarDataNFe(prd.DataDI));
                    writer.WriteElementString("xLocDesemb", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(prd.LocalDesembaraco));
                    writer.WriteElementString("UFDesemb", prd.UfDesembaraco);
                    writer.WriteElementString("dDesemb", ZenlaNix.Util.Formatacoes.FormatarDataNFe(prd.DataDesembaraco));
                    // tpViaTransp and tpIntermedio are the numeric values of their enums.
                    writer.WriteElementString("tpViaTransp", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero((int)prd.ViaTransporte));
                    // For sea transport the AFRMM value is filled from the item freight value.
                    if (prd.ViaTransporte == ViaTransporteImportacaoNfe.Maritima)
                        writer.WriteElementString("vAFRMM", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorFrete, 2));
                    writer.WriteElementString("tpIntermedio", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero((int)prd.TipoImportacao));
                    // The intermediary CNPJ and UFTerceiro are always the emitente's own, whatever
                    // TipoImportacao says.
                    writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Cnpj, 14));
                    writer.WriteElementString("UFTerceiro", documentoFiscal.Emitente.Endereco.Uf);
                    writer.WriteElementString("cExportador", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(prd.CodigoExportador));

                    // Each addition goes in its own adi element. nSeqAdic counts from 1 in list
                    // order, and cFabricante repeats the exporter code.
                    int qtdeAdicao = 0;
                    // Each addition writes its own nAdicao next to the running sequence. An empty
                    // Adicoes list leaves the DI with no adi element.
                    foreach (NfeProdutoImportacaoAdicao adic in prd.Adicoes)
                    {
                        qtdeAdicao++;
                        writer.WriteStartElement("adi");
                        writer.WriteElementString("nAdicao", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(adic.NumeroAdicao));
                        writer.WriteElementString("nSeqAdic", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(qtdeAdicao));
                        writer.WriteElementString("cFabricante", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(prd.CodigoExportador));
                        writer.WriteEndElement();
                    }
                    // Closes DI. The adi elements above must be written before this call.
                    writer.WriteEndElement();
                }

                // The customer order is written as digits and only when it is positive. The same
                // numbers are listed again in infCpl as "Pedido Cliente".
                if (prd.PedidoCliente > 0) writer.WriteElementString("xPed", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.PedidoCliente));

                if (prd.ItemPedidoCliente > 0) writer.WriteElementString("nItemPed", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.ItemPedidoCliente));

                // A product-specific code turns on the fuel block, with a fixed description and
                // the recipient's registry UF as the consumption UF.
                if (!string.IsNullOrEmpty(prd.CodigoProdutoEspecifico))
                {
                    // comb is the last child of prod. It is closed on the next end tag, just
                    // before prod itself is closed.
                    writer.WriteStartElement("comb");
                    writer.WriteElementString("cProdANP", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(prd.CodigoProdutoEspecifico));
                    writer.WriteElementString("descANP", "ÓLEOS LUBRIFICANTES, PARAFINAS E GRAXAS");
                    writer.WriteElementString("UFCons", documentoFiscal.Destinatario.Endereco.Uf);
                    writer.WriteEndElement();
                }
                // Closes prod. Everything after this call belongs to the item's taxes, inside
                // imposto.
                writer.WriteEndElement();

                // imposto wraps ICMS, IPI, the optional II, PIS, COFINS and the optional
                // ICMSUFDest, in that written order.
                writer.WriteStartElement("imposto");
                // The item's approximate tax value is always written. Its sum becomes vTotTrib in
                // ICMSTot, and when positive it also feeds the tax notice in infCpl.
                writer.WriteElementString("vTotTrib", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorTotalTributos, 2));
                // Exactly one ICMS sub-element must be opened by the CST/CSOSN checks that follow.
                // A code not listed opens nothing, and the following end tag then closes ICMS
                // itself.
                writer.WriteStartElement("ICMS");

                if (prd.CstIcm == 0)
                {
                    // The element name is "ICMS" plus the CST padded to two digits. For example,
                    // CST 0 gives "ICMS00" and CST 10 gives "ICMS10".
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    // Every ICMS group starts with orig, the numeric origin of the goods, followed
                    // by CST or CSOSN.
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    // The own-ICMS base mode is fixed at 0 in every group that writes it, and the
                    // ST base mode is fixed at 4. Neither is read from the product.
                    writer.WriteElementString("modBC", "0");
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcm, 2));
                    writer.WriteElementString("pICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcm, 2));
                    writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcm, 2));
                    // In this group the FCP fields are written only for a positive FCP value, and
                    // vBCFCP is not written, while CST 10, 20, 51, 70 and 90 do write it.
                    if (prd.ValorIcmFcp > 0)
                    {
                        writer.WriteElementString("pFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmFcp, 2));
                        writer.WriteElementString("vFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmFcp, 2));
                    }
                }

                // CST 10 writes the own ICMS first, with its optional FCP, and then the ST part
                // with its optional FCP.
                if (prd.CstIcm == 10)
                {
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("modBC", "0");
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcm, 2));
                    writer.WriteElementString("pICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcm, 2));
                    writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcm, 2));
                    if (prd.ValorIcmFcp > 0)
                    {
                        writer.WriteElementString("vBCFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmFcp, 2));
                        writer.WriteElementString("pFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmFcp, 2));
                        writer.WriteElementString("vFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmFcp, 2));
                    }
                    writer.WriteElementString("modBCST", "4");
                    // pMVAST and pRedBCST are always written in ST groups, so a product with no
                    // MVA or reduction sends 0.00.
                    writer.WriteElementString("pMVAST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualMva, 2));
                    writer.WriteElementString("pRedBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcmSt, 2));
                    writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmSt, 2));
                    // The ST rate and value are sent net of their FCP share, which goes in
                    // separately. For example, an ST rate of 20 with an FCP rate of 2 writes
                    // pICMSST 18.00 and pFCPST 2.00.
                    writer.WriteElementString("pICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmSt - prd.AliquotaIcmStFcp, 2));
                    writer.WriteElementString("vICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmSt - prd.ValorIcmStFcp, 2));
                    // The ST FCP trio appears only when ValorIcmStFcp is positive. The net pICMSST
                    // and vICMSST above are written either way.
                    if (prd.ValorIcmStFcp > 0)
                    {
                        writer.WriteElementString("vBCFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmStFcp, 2));
                        writer.WriteElementString("pFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmStFcp, 2));
                        writer.WriteElementString("vFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmStFcp, 2));
                    }
                }

                // CST 20 adds pRedBC before vBC, and it writes no ST part.
                if (prd.CstIcm == 20)
                {
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("modBC", "0");
                    writer.WriteElementString("pRedBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcm, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcm, 2));
                    writer.WriteElementString("pICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcm, 2));
                    writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcm, 2));
                    if (prd.ValorIcmFcp > 0)
                    {
                        writer.WriteElementString("vBCFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmFcp, 2));
                        writer.WriteElementString("pFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmFcp, 2));
                        writer.WriteElementString("vFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmFcp, 2));
                    }
                }

                // CST 30 has only the ST part. Its own ICMS values, even when filled, are not
                // written in this group but still enter the ICMSTot sums.
                if (prd.CstIcm == 30)
                {
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("modBCST", "4");
                    writer.WriteElementString("pMVAST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualMva, 2));
                    writer.WriteElementString("pRedBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcmSt, 2));
                    writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmSt, 2));
                    writer.WriteElementString("pICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmSt - prd.AliquotaIcmStFcp, 2));
                    writer.WriteElementString("vICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmSt - prd.ValorIcmStFcp, 2));
                    if (prd.ValorIcmStFcp > 0)
                    {
                        writer.WriteElementString("vBCFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmStFcp, 2));
                        writer.WriteElementString("pFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmStFcp, 2));
                        writer.WriteElementString("vFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmStFcp, 2));
                    }
                }

                // CSTs 40, 41 and 50 share the ICMS40 group, which carries only origin and CST.
                if (prd.CstIcm == 40 || prd.CstIcm == 41 || prd.CstIcm == 50)
                {
                    writer.WriteStartElement("ICMS40"); //PADRÃO
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                }

                if (prd.CstIcm == 51)
                {
                    // CST 51 uses the CST 20 field set, with the deferral fields placed between
                    // pICMS and vICMS.
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("modBC", "0");
                    writer.WriteElementString("pRedBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcm, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcm, 2));
                    writer.WriteElementString("pICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcm, 2));
                    // With CST 51, operation and deferral values are always sent as zero, so the
                    // deferred part is never reported.
                    writer.WriteElementString("vICMSOp", "0.00");
                    writer.WriteElementString("pDif", "0.00");
                    writer.WriteElementString("vICMSDif", "0.00");
                    writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcm, 2));
                    if (prd.ValorIcmFcp > 0)
                    {
                        writer.WriteElementString("vBCFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmFcp, 2));
                        writer.WriteElementString("pFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmFcp, 2));
                        writer.WriteElementString("vFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmFcp, 2));
                    }
                }

                if (prd.CstIcm == 60)
                {
                    // CST 60 writes the previously retained values from their own properties
                    // rather than from ValorIcmSt. The ICMSTot vBCST and vST sum ValorBaseIcmSt
                    // and ValorIcmSt, so these retained values do not enter the totals.
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("vBCSTRet", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.BaseCalculoIcmsStRetidoAnteriormente, 2));
                    writer.WriteElementString("pST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmsConsumidorFinal, 2));
                    // vICMSSubstituto is written only when the document is not for a final
                    // consumer.
                    if (!documentoFiscal.ConsumidorFinal)
                        writer.WriteElementString("vICMSSubstituto", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmsSubstituto, 2));
                    writer.WriteElementString("vICMSSTRet", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmsStSubstituto, 2));
                }

                if (prd.CstIcm == 70)
                {
                    // CST 70 combines the CST 20 layout, with base reduction, and the full ST part
                    // of CST 10.
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("modBC", "0");
                    writer.WriteElementString("pRedBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcm, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcm, 2));
                    writer.WriteElementString("pICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcm, 2));
                    writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcm, 2));
                    if (prd.ValorIcmFcp > 0)
                    {
                        writer.WriteElementString("vBCFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmFcp, 2));
                        writer.WriteElementString("pFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmFcp, 2));
                        writer.WriteElementString("vFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmFcp, 2));
                    }
                    writer.WriteElementString("modBCST", "4");
                    writer.WriteElementString("pMVAST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualMva, 2));
                    writer.WriteElementString("pRedBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcmSt, 2));
                    writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmSt, 2));
                    writer.WriteElementString("pICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmSt - prd.AliquotaIcmStFcp, 2));
                    writer.WriteElementString("vICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmSt - prd.ValorIcmStFcp, 2));
                    if (prd.ValorIcmStFcp > 0)
                    {
                        writer.WriteElementString("vBCFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmStFcp, 2));
                        writer.WriteElementString("pFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmStFcp, 2));
                        writer.WriteElementString("vFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmStFcp, 2));
                    }
                }

                if (prd.CstIcm == 90)
                {
                    // CST 90 matches the CST 10 layout, and pRedBC is not written here.
                    writer.WriteStartElement("ICMS" + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 2));
                    writer.WriteElementString("modBC", "0");
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcm, 2));
                    writer.WriteElementString("pICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcm, 2));
                    writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcm, 2));
                    if (prd.ValorIcmFcp > 0)
                    {
                        writer.WriteElementString("vBCFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmFcp, 2));
                        writer.WriteElementString("pFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmFcp, 2));
                        writer.WriteElementString("vFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmFcp, 2));
                    }
                    writer.WriteElementString("modBCST", "4");
                    writer.WriteElementString("pMVAST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualMva, 2));
                    writer.WriteElementString("pRedBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcmSt, 2));
                    writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmSt, 2));
                    writer.WriteElementString("pICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmSt - prd.AliquotaIcmStFcp, 2));
                    writer.WriteElementString("vICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmSt - prd.ValorIcmStFcp, 2));
                    if (prd.ValorIcmStFcp > 0)
                    {
                        writer.WriteElementString("vBCFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmStFcp, 2));
                        writer.WriteElementString("pFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmStFcp, 2));
                        writer.WriteElementString("vFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmStFcp, 2));
                    }
                }

                /* SIMPLES NACIONAL */
                if (prd.CstIcm == 101)
                {
                    // From here CstIcm holds a three-digit CSOSN. The same property serves both
                    // tax systems and only its value decides the group. CSOSN is written with
                    // width 3, so 101 stays "101".
                    writer.WriteStartElement("ICMSSN101");
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CSOSN", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 3));
                    writer.WriteElementString("pCredSN", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaSimplesNacional, 2));
                    // The credit rate and value written here are also summed into the Simples
                    // Nacional credit text in infCpl.
                    writer.WriteElementString("vCredICMSSN", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorCreditoSimplesNacional, 2));
                }

                // CSOSNs 102, 103, 300 and 400 share the ICMSSN102 group, with origin and CSOSN
                // only.
                if (prd.CstIcm == 102 || prd.CstIcm == 103 || prd.CstIcm == 300 || prd.CstIcm == 400)
                {
                    writer.WriteStartElement("ICMSSN102");
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CSOSN", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 3));
                }

                if (prd.CstIcm == 201)
                {
                    writer.WriteStartElement("ICMSSN201");
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CSOSN", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 3));
                    writer.WriteElementString("modBCST", "4");
                    writer.WriteElementString("pMVAST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualMva, 2));
                    writer.WriteElementString("pRedBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcmSt, 2));
                    writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmSt, 2));
                    // Unlike ICMSSN202, this group sends the gross ST rate and value without
                    // subtracting FCP.
                    writer.WriteElementString("pICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmSt, 2));
                    writer.WriteElementString("vICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmSt, 2));
                    writer.WriteElementString("pCredSN", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaSimplesNacional, 2));
                    writer.WriteElementString("vCredICMSSN", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorCreditoSimplesNacional, 2));
                }

                if (prd.CstIcm == 202 || prd.CstIcm == 203)
                {
                    // CSOSN 202 and 203 share this group. It carries only the ST part, net of FCP,
                    // with the optional FCP trio and no credit fields.
                    writer.WriteStartElement("ICMSSN202");
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CSOSN", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 3));
                    writer.WriteElementString("modBCST", "4");
                    writer.WriteElementString("pMVAST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualMva, 2));
                    writer.WriteElementString("pRedBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcmSt, 2));
                    writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmSt, 2));
                    writer.WriteElementString("pICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmSt - prd.AliquotaIcmStFcp, 2));
                    writer.WriteElementString("vICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmSt - prd.ValorIcmStFcp, 2));
                    if (prd.ValorIcmStFcp > 0)
                    {
                        writer.WriteElementString("vBCFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmStFcp, 2));
                        writer.WriteElementString("pFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmStFcp, 2));
                        writer.WriteElementString("vFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmStFcp, 2));
                    }
                }

                if (prd.CstIcm == 500)
                {
                    // CSOSN 500 mirrors the CST 60 group, including vICMSSubstituto being written
                    // only for documents that are not for a final consumer.
                    writer.WriteStartElement("ICMSSN500");
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CSOSN", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 3));
                    writer.WriteElementString("vBCSTRet", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.BaseCalculoIcmsStRetidoAnteriormente, 2));
                    writer.WriteElementString("pST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmsConsumidorFinal, 2));
                    if (!documentoFiscal.ConsumidorFinal)
                        writer.WriteElementString("vICMSSubstituto", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmsSubstituto, 2));
                    writer.WriteElementString("vICMSSTRet", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmsStSubstituto, 2));
                }

                if (prd.CstIcm == 900)
                {
                    // The broadest Simples Nacional group holds own ICMS with reduction, gross ST
                    // as in ICMSSN201, and the credit. Here vBC comes before pRedBC, the reverse
                    // of CST 20, and no FCP field is written.
                    writer.WriteStartElement("ICMSSN900");
                    writer.WriteElementString("orig", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.OrigemMercadoria));
                    writer.WriteElementString("CSOSN", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIcm, 3));
                    writer.WriteElementString("modBC", "0");
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcm, 2));
                    writer.WriteElementString("pRedBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcm, 2));
                    writer.WriteElementString("pICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcm, 2));
                    writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcm, 2));
                    writer.WriteElementString("modBCST", "4");
                    writer.WriteElementString("pMVAST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualMva, 2));
                    writer.WriteElementString("pRedBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualReducaoBaseIcmSt, 2));
                    writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIcmSt, 2));
                    writer.WriteElementString("pICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIcmSt, 2));
                    writer.WriteElementString("vICMSST", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmSt, 2));
                    writer.WriteElementString("pCredSN", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaSimplesNacional, 2));
                    writer.WriteElementString("vCredICMSSN", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorCreditoSimplesNacional, 2));
                }

                // Closes whichever ICMS group was opened above. The following call closes the ICMS
                // element.
                writer.WriteEndElement(); //ICMS

                writer.WriteEndElement(); // ICM

                #region IPI
                // IPI is opened for every item, whatever the emitente's regime or the item's CST.
                writer.WriteStartElement("IPI");
                // The IPI framing code is always the generic 999.
                writer.WriteElementString("cEnq", "999");
                // Taxed IPI CSTs go into IPITrib and non-taxed ones into IPINT. The next two end
                // tags close that group and IPI, so one of the two lists must match.
                if (prd.CstIpi == 0 || prd.CstIpi == 49 || prd.CstIpi == 50 || prd.CstIpi == 99)
                {
                    // Only the rate form of IPITrib is produced: base, rate and value. CST 0 is
                    // written as "00" because of the width 2.
                    writer.WriteStartElement("IPITrib");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIpi, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseIpi, 2));
                    writer.WriteElementString("pIPI", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaIpi, 2));
                    writer.WriteElementString("vIPI", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIpi, 2));
                }


                if (prd.CstIpi == 1 || prd.CstIpi == 2 || prd.CstIpi == 3 || prd.CstIpi == 4 || prd.CstIpi == 5 || prd.CstIpi == 51 || prd.CstIpi == 52 || prd.CstIpi == 53 || prd.CstIpi == 54 || prd.CstIpi == 55)
                {
                    // IPINT carries only the CST.
                    writer.WriteStartElement("IPINT");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstIpi, 2));
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                #endregion IPI



                #region II
                if (!String.IsNullOrEmpty(prd.NumeroDI))
                {
                    // II is filled from the item's own import values. vII is also summed into
                    // ICMSTot and added into vNF.
                    writer.WriteStartElement("II");
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.BaseCalculoII, 2));
                    writer.WriteElementString("vDespAdu", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorDespesasAduaneiras, 2));
                    writer.WriteElementString("vII", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorII, 2));
                    writer.WriteElementString("vIOF", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIof, 2));
                    writer.WriteEndElement();
                }
                #endregion

                #region PIS
                writer.WriteStartElement("PIS");
                // PIS picks its group by CST: 1–2 by rate, 3 by quantity, 4–9 not taxed, above 40
                // "others". The groups all sit inside one PIS element.
                if (prd.CstPis == 1 || prd.CstPis == 2)
                {
                    // PISAliq writes base, rate and value. Their sum over all items gives vPIS in
                    // ICMSTot.
                    writer.WriteStartElement("PISAliq");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstPis, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBasePis, 2));
                    writer.WriteElementString("pPIS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaPis, 2));
                    writer.WriteElementString("vPIS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorPis, 2));
                    writer.WriteEndElement();
                }
                if (prd.CstPis == 3)
                {
                    writer.WriteStartElement("PISQtde");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstPis, 2));
                    // For the quantity form, the item quantity is the base with 4 decimals, and
                    // the rate field holds a value per unit.
                    writer.WriteElementString("qBCProd", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.Quantidade, 4));
                    writer.WriteElementString("vAliqProd", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaPis, 2));
                    writer.WriteElementString("vPIS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorPis, 2));
                    writer.WriteEndElement();
                }
                // The non-taxed PIS form carries only the CST.
                if (prd.CstPis == 4 || prd.CstPis == 5 || prd.CstPis == 6 || prd.CstPis == 7 || prd.CstPis == 8 || prd.CstPis == 9)
                {
                    writer.WriteStartElement("PISNT");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstPis, 2));
                    writer.WriteEndElement();
                }

                if (prd.CstPis > 40)
                {
                    // Every PIS CST above 40, such as 49, 50, 70 or 99, lands here with base, rate
                    // and value.
                    writer.WriteStartElement("PISOutr");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstPis, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBasePis, 2));
                    writer.WriteElementString("pPIS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaPis, 2));
                    writer.WriteElementString("vPIS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorPis, 2));
                    writer.WriteEndElement();
                }
                // Closes PIS. The sub-group was already closed inside its own branch, unlike the
                // ICMS and IPI groups.
                writer.WriteEndElement();
                #endregion PIS

                #region COFINS   
                writer.WriteStartElement("COFINS");
                // COFINS uses the same CST ranges and groups as PIS above.
                if (prd.CstCofins == 1 || prd.CstCofins == 2)
                {
                    // COFINSAliq mirrors PISAliq. The values are summed into vCOFINS in ICMSTot.
                    writer.WriteStartElement("COFINSAliq");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstCofins, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseCofins, 2));
                    writer.WriteElementString("pCOFINS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaCofins, 2));
                    writer.WriteElementString("vCOFINS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorCofins, 2));
                    writer.WriteEndElement();
                }

                if (prd.CstCofins == 3)
                {
                    // The COFINS quantity form writes the item quantity as its base and the rate
                    // field as a value per unit.
                    writer.WriteStartElement("COFINSQtde");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstCofins, 2));
                    writer.WriteElementString("qBCProd", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.Quantidade, 2));
                    writer.WriteElementString("vAliqProd", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaCofins, 2));
                    writer.WriteElementString("vCOFINS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorCofins, 2));
                    writer.WriteEndElement();
                }

                if (prd.CstCofins == 4 || prd.CstCofins == 5 || prd.CstCofins == 6 || prd.CstCofins == 7 || prd.CstCofins == 8 || prd.CstCofins == 9)
                {
                    writer.WriteStartElement("COFINSNT");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstCofins, 2));
                    writer.WriteEndElement();
                }

                if (prd.CstCofins > 40)
                {
                    writer.WriteStartElement("COFINSOutr");
                    writer.WriteElementString("CST", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(prd.CstCofins, 2));
                    writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseCofins, 2));
                    writer.WriteElementString("pCOFINS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaCofins, 2));
                    writer.WriteElementString("vCOFINS", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorCofins, 2));
                    writer.WriteEndElement();
                }
                // Closes COFINS, and each sub-group closed itself inside its branch.
                writer.WriteEndElement();
                #endregion COFINS

                #region ICMS INTERESTADUAL
                // Interstate sharing is written only for a domestic interstate sale to a final
                // consumer who is not a contributor.
                if (ufDestino != "EX" && documentoFiscal.Emitente.Endereco.Uf != ufDestino && documentoFiscal.ConsumidorFinal && documentoFiscal.Destinatario.TipoContribuinte == TipoContribuinteNfe.NaoContribuinte)
                {
                    // The per-item sharing values are also summed into the ICMSTot sharing fields,
                    // and the FCP part feeds the "Valor FCP" text.
                    writer.WriteStartElement("ICMSUFDest");
                    writer.WriteElementString("vBCUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseCalculoIcmDestino, 2));
                    writer.WriteElementString("vBCFCPUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorBaseCalculoFcpDestino, 2));
                    writer.WriteElementString("pFCPUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualFcpDestino, 2));
                    writer.WriteElementString("pICMSUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaInternaDestinatario, 2));
                    writer.WriteElementString("pICMSInter", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.AliquotaInterestadual, 2));
                    // The sharing percentage comes from the document, not from the item, so every
                    // item carries the same value.
                    writer.WriteElementString("pICMSInterPart", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.PercentualPartilha, 2));
                    writer.WriteElementString("vFCPUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmsFcpDestino, 2));
                    writer.WriteElementString("vICMSUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmPartilhaDestino, 2));
                    writer.WriteElementString("vICMSUFRemet", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIcmPartilhaRemetente, 2));
                    writer.WriteEndElement();
                }
                #endregion

                // Closes imposto. impostoDevol and infAdProd that follow are siblings of imposto
                // inside det.
                writer.WriteEndElement();

                // Returns add the returned IPI share per item. Its value is also summed into
                // vIPIDevol in the totals.
                if (documentoFiscal.FinalidadeEmissao == FinalidadeEmissaoNfe.Devolucao)
                {
                    // impostoDevol is written for every item of a return, even when the returned
                    // IPI is zero, so each item then sends pDevol and vIPIDevol.
                    writer.WriteStartElement("impostoDevol");
                    writer.WriteElementString("pDevol", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.PercentualIpiDevolvido, 2));
                    writer.WriteStartElement("IPI");
                    writer.WriteElementString("vIPIDevol", ZenlaNix.Util.Formatacoes.FormataValorNFe(prd.ValorIpiDevolvido, 2));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                // The item's additional text is cleaned and written only when it is filled in. It
                // is the last child of det.
                if (!string.IsNullOrEmpty(prd.DadosAdicionais)) writer.WriteElementString("infAdProd", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(prd.DadosAdicionais));

                // Closes det for this product, and the next loop pass opens a new det with the
                // next nItem.
                writer.WriteEndElement();
            }
            #endregion PRODUTO

            #region TOTAL
            // These three FCP sums feed the "Valor FCP" text in the additional information at the
            // end.
            vFCP = documentoFiscal.Produtos.Sum(s => s.ValorIcmFcp);
            // The destination FCP sum is used twice: for vFCPUFDest in ICMSTot and for the "Valor
            // FCP" text.
            vFCPUFDEST = documentoFiscal.Produtos.Sum(s => s.ValorIcmsFcpDestino);
            vFCPST = documentoFiscal.Produtos.Sum(s => s.ValorIcmStFcp);
            // total holds ICMSTot and the optional retTrib group. It is closed after the retention
            // block.
            writer.WriteStartElement("total");
            // Each total is a plain sum of one product property over all items, without regard to
            // which tax group printed it per item. A property that is filled on an item whose
            // group omits it still enters the total.
            writer.WriteStartElement("ICMSTot");
            // vBC and vICMS sum the own-ICMS base and value of every item, including items whose
            // group writes no own ICMS.
            writer.WriteElementString("vBC", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorBaseIcm), 2));
            writer.WriteElementString("vICMS", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorIcm), 2));
            // vICMSDeson and vFCPSTRet are always written as zero.
            writer.WriteElementString("vICMSDeson", "0.00");
            // The destination-sharing totals are filled for any non-contributor with a different
            // UF. Otherwise all three are written as zero.
            if (documentoFiscal.Destinatario.TipoContribuinte == TipoContribuinteNfe.NaoContribuinte && ufDestino != documentoFiscal.Emitente.Endereco.Uf)
            {
                // Unlike the per-item ICMSUFDest condition, this test does not check
                // ConsumidorFinal or the "EX" destination. vFCPUFDEST is the sum computed just
                // before total.
                writer.WriteElementString("vFCPUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(vFCPUFDEST, 2));
                writer.WriteElementString("vICMSUFDest", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorIcmPartilhaDestino), 2));
                writer.WriteElementString("vICMSUFRemet", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorIcmPartilhaRemetente), 2));
            }
            else
            {
                writer.WriteElementString("vFCPUFDest", "0.00");
                writer.WriteElementString("vICMSUFDest", "0.00");
                writer.WriteElementString("vICMSUFRemet", "0.00");
            }
            // vFCP is computed again here. It gives the same value as the vFCP variable above.
            writer.WriteElementString("vFCP", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorIcmFcp), 2));
            writer.WriteElementString("vBCST", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorBaseIcmSt), 2));
            // vST excludes the ST FCP, which goes into vFCPST, matching the per-item split above.
            writer.WriteElementString("vST", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => (s.ValorIcmSt - s.ValorIcmStFcp)), 2));
            writer.WriteElementString("vFCPST", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorIcmStFcp), 2));
            writer.WriteElementString("vFCPSTRet", "0.00");
            // vProd is the sum of ValorTotal, which vNF below also uses as its base.
            writer.WriteElementString("vProd", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorTotal), 2));
            writer.WriteElementString("vFrete", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorFrete), 2));
            writer.WriteElementString("vSeg", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorSeguro), 2));
            // The per-item vDesc appears only when positive, but the total always writes the sum,
            // even when it is 0.00.
            writer.WriteElementString("vDesc", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorDesconto), 2));
            writer.WriteElementString("vII", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorII), 2));
            writer.WriteElementString("vIPI", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorIpi), 2));
            writer.WriteElementString("vIPIDevol", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorIpiDevolvido), 2));
            writer.WriteElementString("vPIS", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorPis), 2));
            writer.WriteElementString("vCOFINS", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorCofins), 2));
            writer.WriteElementString("vOutro", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorOutrasDespesas), 2));
            // The invoice total is products plus, per item, ST, IPI, other charges, freight and
            // insurance, minus discount, plus II and returned IPI. For example, 100 + (10+5+0+0+0)
            // − 2 + 0 + 0 gives 113.00.
            writer.WriteElementString("vNF", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorTotal) + documentoFiscal.Produtos.Sum(s => (s.ValorIcmSt + s.ValorIpi + s.ValorOutrasDespesas + s.ValorFrete + s.ValorSeguro) - s.ValorDesconto + s.ValorII + s.ValorIpiDevolvido), 2));
            // vTotTrib sums the same per-item values written in each imposto. The sum also decides
            // whether the approximate tax notice goes into infCpl.
            writer.WriteElementString("vTotTrib", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.Produtos.Sum(s => s.ValorTotalTributos), 2));
            // Closes ICMSTot. The retention group that follows is its sibling inside total.
            writer.WriteEndElement();

            // The retention group appears only when the sum of the retentions is positive. Each
            // value, and the IRRF and INSS bases, appears only when its own retention is positive.
            if ((documentoFiscal.RetencaoCofins + documentoFiscal.RetencaoCsll + documentoFiscal.RetencaoInss + documentoFiscal.RetencaoIrrf + documentoFiscal.RetencaoPis) > 0)
            {
                // retTrib values use FormataValorNFe with false as the third argument, as the
                // optional per-item charges do.
                writer.WriteStartElement("retTrib");
                if (documentoFiscal.RetencaoPis > 0)
                    writer.WriteElementString("vRetPIS", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.RetencaoPis, 2, false));

                if (documentoFiscal.RetencaoCofins > 0)
                    writer.WriteElementString("vRetCOFINS", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.RetencaoCofins, 2, false));

                if (documentoFiscal.RetencaoCsll > 0)
                    writer.WriteElementString("vRetCSLL", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.RetencaoCsll, 2, false));

                if (documentoFiscal.RetencaoIrrf > 0)
                    writer.WriteElementString("vBCIRRF", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.BaseRetencaoIrrf, 2, false));

                if (documentoFiscal.RetencaoIrrf > 0)
                    writer.WriteElementString("vIRRF", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.RetencaoIrrf, 2, false));

                if (documentoFiscal.RetencaoInss > 0)
                    writer.WriteElementString("vBCRetPrev", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.BaseRetencaoInss, 2, false));

                if (documentoFiscal.RetencaoInss > 0)
                    writer.WriteElementString("vRetPrev", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.RetencaoInss, 2, false));

                writer.WriteEndElement();
            }
            // Closes total.
            writer.WriteEndElement();
            #endregion

            #region TRANSPORTE
            writer.WriteStartElement("transp");
            // modFrete is the numeric value of ModalidadeFrete, and it is always written, even
            // with no carrier block.
            writer.WriteElementString("modFrete", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero((int)documentoFiscal.ModalidadeFrete));
            // The carrier block needs a freight mode other than "no transport" and a document
            // whose numeric value is above zero. The vehicle plate is written only inside it.
            if (documentoFiscal.ModalidadeFrete != ModalidadeFreteNfe.SemOcorrenciaTransporte && ZenlaNix.Util.UtilitariosConversao.GetDBInt64(documentoFiscal.Transportadora.Documento) > 0)
            {
                // Only the Cnpj type writes CNPJ, and every other type writes CPF. dest, entrega
                // and autXML use the opposite default, where anything that is not Cpf becomes
                // CNPJ.
                writer.WriteStartElement("transporta");
                if (documentoFiscal.Transportadora.TipoDocumento == TipoDocumentoEmpresaNfe.Cnpj)
                    writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Transportadora.Documento, 14));
                else
                    writer.WriteElementString("CPF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documentoFiscal.Transportadora.Documento, 11));

                writer.WriteElementString("xNome", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Transportadora.Nome));
                // The carrier IE goes through RemoveCaracteresNFe instead of digit extraction, so
                // letters are kept.
                if (!string.IsNullOrEmpty(documentoFiscal.Transportadora.InsEstadual)) writer.WriteElementString("IE", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Transportadora.InsEstadual));
                if (!string.IsNullOrEmpty(documentoFiscal.Transportadora.Endereco.Logradouro)) writer.WriteElementString("xEnder", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Transportadora.Endereco.Logradouro));
                // The city name is written when the IBGE city code is positive. The code itself is
                // not written.
                if (documentoFiscal.Transportadora.Endereco.CodigoCidadeIbge > 0) writer.WriteElementString("xMun", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Transportadora.Endereco.Cidade));
                if (!string.IsNullOrEmpty(documentoFiscal.Transportadora.Endereco.Uf)) writer.WriteElementString("UF", documentoFiscal.Transportadora.Endereco.Uf);
                writer.WriteEndElement();

                if (!String.IsNullOrEmpty(documentoFiscal.Placa))
                {
                    writer.WriteStartElement("veicTransp");
                    writer.WriteElementString("placa", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Placa));
                    // The plate UF is written raw next to the cleaned plate.
                    writer.WriteElementString("UF", documentoFiscal.PlacaUf);
                    writer.WriteEndElement();
                }
            }

            // vol is always written. When quantity, weights, kind and mark are all empty or zero,
            // it is an empty element.
            writer.WriteStartElement("vol");
            // Volume quantity uses 0 decimals and the weights below use 3.
            if (documentoFiscal.VolumeQtde > 0) writer.WriteElementString("qVol", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.VolumeQtde, 0, false));
            if (!string.IsNullOrEmpty(documentoFiscal.VolumeEspecie)) writer.WriteElementString("esp", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.VolumeEspecie));
            if (!string.IsNullOrEmpty(documentoFiscal.VolumeMarca)) writer.WriteElementString("marca", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.VolumeMarca));
            if (documentoFiscal.PesoLiquido > 0) writer.WriteElementString("pesoL", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.PesoLiquido, 3, false));
            if (documentoFiscal.PesoBruto > 0) writer.WriteElementString("pesoB", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.PesoBruto, 3, false));
            writer.WriteEndElement(); // vol
            writer.WriteEndElement(); // transp
            #endregion

            #region Cobranca
            // Billing is omitted when the payment form is "no payment". Duplicates are numbered
            // from 001 in list order.
            if (documentoFiscal.FormaPagamento != FormaPagamentoNfe.SemPagamento)
            {
                // cobr holds one fat and, depending on the payment indicator, the dup list.
                writer.WriteStartElement("cobr");

                // vOrig and vLiq both take ValorFatura and vDesc is fixed at zero, so the bill
                // never shows a discount.
                writer.WriteStartElement("fat");
                writer.WriteElementString("nFat", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.NumeroFatura));
                writer.WriteElementString("vOrig", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.ValorFatura, 2));
                writer.WriteElementString("vDesc", "0.00");
                writer.WriteElementString("vLiq", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.ValorFatura, 2));
                writer.WriteEndElement();

                // The duplicates are written only when the payment indicator is not "no payment".
                // The bill itself is written whenever billing is.
                if (documentoFiscal.IndicadorPagamento != IndicadorPagamentoNfe.SemPagamento)
                {
                    int qtdeDuplicata = 0;
                    foreach (NfeDuplicata duplicata in documentoFiscal.Duplicatas)
                    {
                        qtdeDuplicata++;
                        writer.WriteStartElement("dup");
                        // The counter runs with width 3, so the first duplicate is "001" and the
                        // tenth is "010". The duplicate's own number, if any, is not used.
                        writer.WriteElementString("nDup", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(qtdeDuplicata, 3));
                        // The due date is date only, and each value is written with false as the
                        // third formatting argument.
                        writer.WriteElementString("dVenc", ZenlaNix.Util.Formatacoes.FormatarDataNFe(duplicata.DataVencimento));
                        writer.WriteElementString("vDup", ZenlaNix.Util.Formatacoes.FormataValorNFe(duplicata.Valor, 2, false));
                        writer.WriteEndElement();
                    }
                }
                // Closes cobr.
                writer.WriteEndElement();
            }
            #endregion

            #region PAGAMENTO
            // pag is always written, even when billing was omitted.
            writer.WriteStartElement("pag");
            // Only one detPag is written, and it carries the whole amount of the note.
            writer.WriteStartElement("detPag");
            //REGRA ESPECÍFICA PARA NFF-E
            if ((documentoFiscal.FinalidadeEmissao == FinalidadeEmissaoNfe.Ajuste || documentoFiscal.FinalidadeEmissao == FinalidadeEmissaoNfe.Devolucao) || documentoFiscal.ValorFatura == 0)
                writer.WriteElementString("tPag", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(90, 2)); //SE FOR EMISSÃO DO TIPO AJUSTE OU DEVOLUÇÃO, SEMPRE COLOCAR A FORMA 90
            else
                writer.WriteElementString("tPag", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(((int)documentoFiscal.FormaPagamento), 2));

            // The paid value is zero for "no payment" and whenever tPag was forced to 90 above.
            // Otherwise it repeats the bill value.
            if (documentoFiscal.FormaPagamento == FormaPagamentoNfe.SemPagamento || documentoFiscal.FinalidadeEmissao == FinalidadeEmissaoNfe.Ajuste || documentoFiscal.FinalidadeEmissao == FinalidadeEmissaoNfe.Devolucao)
                writer.WriteElementString("vPag", "0.00");
            else
                writer.WriteElementString("vPag", ZenlaNix.Util.Formatacoes.FormataValorNFe(documentoFiscal.ValorFatura, 2));

            writer.WriteEndElement(); //detPag
            writer.WriteEndElement(); //pag
            #endregion

            #region INFORMAÇÕES ADICIONAIS
            // The text is built in a fixed order: Simples Nacional notice, approximate taxes, FCP,
            // interstate sharing, Simples Nacional credit, customer orders and then the document's
            // own text. Each generated part ends in CR LF.
            string informacoesAdic = string.Empty;
            if (documentoFiscal.Emitente.RegimeTributario == Ambiente.RegimeTributarioNfe.SimplesNacional)
                informacoesAdic += "Empresa optante pelo simples nacional, conforme Lei 123 de 2003" + "\r\n";

            // ToString("n2") uses the current culture, so the separators in the text depend on the
            // machine's regional settings. Under a Brazilian culture, for example, 1234.5 appears
            // as 1.234,50.
            if (documentoFiscal.Produtos.Sum(s => s.ValorTotalTributos) > 0)
                informacoesAdic = informacoesAdic + "Valor aproximado de tributos Federais, Estaduais conforme disposto na Lei 12.741/2012 e de R$ " + documentoFiscal.Produtos.Sum(s => s.ValorTotalTributos).ToString("n2") + "\r\n";

            // For example, vFCP 1.00, vFCPUFDEST 2.00 and vFCPST 0.50 add up to the text "Valor
            // FCP: R$ " followed by 3.50 in the current culture format.
            if ((vFCP + vFCPUFDEST + vFCPST) > 0)
                informacoesAdic = informacoesAdic + "Valor FCP: R$ " + (vFCP + vFCPUFDEST + vFCPST).ToString("n2") + "\r\n";

            // The sharing text appears when either part is positive, and it always prints both
            // parts.
            if (documentoFiscal.Produtos.Sum(s => s.ValorIcmPartilhaDestino + s.ValorIcmPartilhaRemetente) > 0)
                informacoesAdic = informacoesAdic + "Valor ICMS UF Destino: R$ " + documentoFiscal.Produtos.Sum(s => s.ValorIcmPartilhaDestino).ToString("n2") + ", Valor ICMS UF Remetente: R$ " + documentoFiscal.Produtos.Sum(s => s.ValorIcmPartilhaRemetente).ToString("n2") + "\r\n";

            // The credit text needs both the Simples Nacional regime and a positive credit sum.
            if (documentoFiscal.Emitente.RegimeTributario == Ambiente.RegimeTributarioNfe.SimplesNacional)
            {
                if (documentoFiscal.Produtos.Sum(s => s.ValorCreditoSimplesNacional) > 0)
                {
                    // With several Simples Nacional rates the credit text omits the rate. With one
                    // rate it shows the first rate greater than zero.
                    if (documentoFiscal.Produtos.GroupBy(g => g.AliquotaSimplesNacional).Count() > 1)
                        informacoesAdic = informacoesAdic + "Permite o aproveitamento do credito do ICMS no valor de R$ " + documentoFiscal.Produtos.Sum(s => s.ValorCreditoSimplesNacional).ToString("n2") + " nos termos do artigo 23 da LC 123/06" + "\r\n";
                    else
                        informacoesAdic = informacoesAdic + "Permite o aproveitamento do credito do ICMS no valor de R$ " + documentoFiscal.Produtos.Sum(s => s.ValorCreditoSimplesNacional).ToString("n2") + " (" + documentoFiscal.Produtos.FirstOrDefault(w => w.AliquotaSimplesNacional > 0).AliquotaSimplesNacional.ToString("n2") + "%) nos termos do artigo 23 da LC 123/06" + "\r\n";
                }
            }

            // Only a positive order number starts this text. The grouping below then runs over
            // every product, so an item with order 0 adds "0". Orders 500, 0 and 500 give "Pedido
            // Cliente: 500, 0".
            if (documentoFiscal.Produtos.Exists(e => e.PedidoCliente > 0))
            {
                string pedCliente = string.Empty;
                pedCliente += "Pedido Cliente: ";
                // Customer order numbers are grouped so each appears once, joined by ", ". The
                // final two characters are then cut off.
                foreach (var prd in documentoFiscal.Produtos.GroupBy(e => e.PedidoCliente))
                    pedCliente += prd.Key + ", ";

                // Substring drops the trailing ", ". Keys 500 and 501 build "Pedido Cliente: 500,
                // 501, ", which becomes "Pedido Cliente: 500, 501".
                informacoesAdic += pedCliente.Substring(0, pedCliente.Length - 2) + "\r\n";
            }
            // The document's own additional data comes last, and the whole text is cleaned
            // together before writing.
            informacoesAdic += documentoFiscal.DadosAdicionais;
            // The cleaning runs over the whole joined text, generated lines and caller text alike,
            // before the emptiness test below.
            informacoesAdic = ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(informacoesAdic);

            // infAdic is written only when some text remains after cleaning.
            if (!string.IsNullOrEmpty(informacoesAdic))
            {
                writer.WriteStartElement("infAdic");
                // All additional information goes into the single infCpl element.
                writer.WriteElementString("infCpl", informacoesAdic);
                writer.WriteEndElement();
            }
            #endregion

            #region Exportacao
            // The export block is written only when a boarding UF is present. The dispatch
            // location is optional.
            if (!ZenlaNix.Util.UtilitariosConversao.IsNullOrEmpty(documentoFiscal.UfEmbarqueExportacao))
            {
                // xLocExporta is always written inside the block, even when the boarding location
                // is empty.
                writer.WriteStartElement("exporta");
                writer.WriteElementString("UFSaidaPais", documentoFiscal.UfEmbarqueExportacao);
                writer.WriteElementString("xLocExporta", documentoFiscal.LocalEmbraqueExportacao);
                if (!ZenlaNix.Util.UtilitariosConversao.IsNullOrEmpty(documentoFiscal.LocalDespachoExportacao))
                    writer.WriteElementString("xLocDespacho", documentoFiscal.LocalDespachoExportacao);
                writer.WriteEndElement();
            }
            #endregion

            // These two end tags close infNFe and NFe. Everything written before depends on the
            // start and end calls being balanced.
            writer.WriteEndElement(); // infNFe
            writer.WriteEndElement(); // NFe 
            // Close flushes and releases the file, so the copy to the transmitter can read the
            // complete document.
            writer.Close();

            System.IO.FileInfo diretorio = new System.IO.FileInfo(pasta);

            // fullFileName is the local staging path, which Enviar_Nfe copies into the
            // transmitter's envio folder.
            fullFileName = pasta;
            return true;
        }

        /// <summary>
        /// Exporta os arquivos da CARTA DE CORRECAO em para a pasta especificada
        /// </summary>
        public bool ExportarXml_CartaCorrecao(NfeEmitente emitente, string chaveAcesso, long sequenciaEvento, string dadosCorrigidos, out string fullFileName)
        {
            // Correction text must have at least 15 characters. The 1000-character maximum in the
            // message is not checked here.
            if (string.IsNullOrEmpty(dadosCorrigidos) || dadosCorrigidos.Length < 15)
                throw new ZenlaNix.Util.ZenlaNixException("Dados corrigidos inválidos.\r\nOs dados devem ter no mínimo 15 e máximo 1000 caracteres.");

            DateTime dataHora = DateTime.Now;
            // The name uses the access key and event type 110110. ConsultarRetorno_CartaCorrecao
            // expects "-110110-eve.xml" or "-110110-ped-eve.err" for the same key.
            string pasta = _pastaEnvioTemp + "\\" + chaveAcesso + "-110110-ped-eve.xml";

            // The request name does not include the sequence, so exporting a second letter for the
            // same key overwrites the first request in the staging folder.
            XmlTextWriter writer = new XmlTextWriter(pasta, null);
            writer.WriteStartDocument();
            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("envEvento");
            writer.WriteAttributeString("versao", "1.00");
            // As in the invoice, xmlns declares the default namespace for the whole event
            // envelope.
            writer.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/nfe");

            // The batch id is fixed, so each file carries a single event.
            writer.WriteElementString("idLote", "000000000000001");

            // evento sits inside envEvento, infEvento inside evento, and detEvento inside
            // infEvento. The four end tags at the end close them from the inside out.
            writer.WriteStartElement("evento");
            writer.WriteAttributeString("versao", "1.00");

            writer.WriteStartElement("infEvento");
            // The event Id is "ID", the event type, the 44-digit key and the sequence padded to 2
            // digits, so 54 characters. For example, sequence 3 ends in "03".
            writer.WriteAttributeString("Id", "ID110110" + chaveAcesso + ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(sequenciaEvento, 2));
            // cOrgao is the emitente's UF code with width 2, so the event goes to the emitente's
            // state.
            writer.WriteElementString("cOrgao", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Endereco.CodigoUfIbge, 2));
            writer.WriteElementString("tpAmb", _ambienteProducao ? "1" : "2");
            writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Cnpj, 14));
            writer.WriteElementString("chNFe", chaveAcesso);
            writer.WriteElementString("dhEvento", ZenlaNix.Util.Formatacoes.FormatarDataHoraNFe(DateTime.Now, true));
            writer.WriteElementString("tpEvento", "110110");
            // nSeqEvento is written without padding, while the Id pads it. Sequence 3 gives "3"
            // here and "03" at the end of the Id.
            writer.WriteElementString("nSeqEvento", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(sequenciaEvento));
            writer.WriteElementString("verEvento", "1.00");

            writer.WriteStartElement("detEvento");
            writer.WriteAttributeString("versao", "1.00");
            writer.WriteElementString("descEvento", "Carta de Correcao");
            // The corrected text is cleaned before writing. The length check above ran on the raw
            // text, so cleaning may bring it below 15 characters.
            writer.WriteElementString("xCorrecao", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(dadosCorrigidos));
            // The conditions-of-use text is fixed and written verbatim in every letter.
            writer.WriteElementString("xCondUso", "A Carta de Correcao e disciplinada pelo paragrafo 1o-A do art. 7o do Convenio S/N, de 15 de dezembro de 1970 e pode ser utilizada para regularizacao de erro ocorrido na emissao de documento fiscal, desde que o erro nao esteja relacionado com: I - as variaveis que determinam o valor do imposto tais como: base de calculo, aliquota, diferenca de preco, quantidade, valor da operacao ou da prestacao; II - a correcao de dados cadastrais que implique mudanca do remetente ou do destinatario; III - a data de emissao ou de saida.");
            writer.WriteEndElement();

            // Closes infEvento, and the next two calls close evento and envEvento.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();

            System.IO.FileInfo diretorio = new System.IO.FileInfo(pasta);

            // fullFileName is the staging path. Enviar_CartaCorrecao copies it into CNPJ\envio
            // under the same file name.
            fullFileName = pasta;
            return true;
        }

        /// <summary>
        /// Exporta os arquivos da CANCELAMENTO em para a pasta especificada
        /// </summary>
        public bool ExportarXml_Cancelamento(NfeEmitente emitente, string chaveAcesso, string protocolo, string justificativa, out string fullFileName)
        {
            // The justification must have at least 15 characters. The 255-character maximum in the
            // message is not checked here.
            if (string.IsNullOrEmpty(justificativa) || justificativa.Length < 15)
                throw new ZenlaNix.Util.ZenlaNixException("Justificativa inválida.\r\nOs dados devem ter no mínimo 15 e máximo 255 caracteres.");

            DateTime dataHora = DateTime.Now;
            // Event type 110111 is part of the name. ConsultarRetorno_Cancelamento waits for
            // "-110111-eve.xml" or "-110111-ped-eve.err" under the same key.
            string pasta = _pastaEnvioTemp + "\\" + chaveAcesso + "-110111-ped-eve.xml";

            XmlTextWriter writer = new XmlTextWriter(pasta, null);
            writer.WriteStartDocument();
            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("envEvento");
            writer.WriteAttributeString("versao", "1.00");
            writer.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/nfe");
            // Like the correction letter, the batch id is fixed, so each file carries one event.
            writer.WriteElementString("idLote", "000000000000001");

            writer.WriteStartElement("evento");
            writer.WriteAttributeString("versao", "1.00");
            writer.WriteStartElement("infEvento");
            // Cancellation always uses sequence 01, matching nSeqEvento "1" below.
            writer.WriteAttributeString("Id", "ID110111" + chaveAcesso + "01");
            writer.WriteElementString("cOrgao", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Endereco.CodigoUfIbge, 2));
            writer.WriteElementString("tpAmb", _ambienteProducao ? "1" : "2");
            writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Cnpj, 14));
            writer.WriteElementString("chNFe", chaveAcesso);
            // Unlike the correction letter, the event time here is formatted with false as the
            // second argument.
            writer.WriteElementString("dhEvento", ZenlaNix.Util.Formatacoes.FormatarDataHoraNFe(DateTime.Now, false));
            writer.WriteElementString("tpEvento", "110111");
            writer.WriteElementString("nSeqEvento", "1");
            writer.WriteElementString("verEvento", "1.00");
            writer.WriteStartElement("detEvento");
            writer.WriteAttributeString("versao", "1.00");
            writer.WriteElementString("descEvento", "Cancelamento");
            // The authorisation protocol is written exactly as given, with no digit extraction.
            writer.WriteElementString("nProt", protocolo);
            writer.WriteElementString("xJust", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(justificativa));
            writer.WriteEndElement();
            // Closes infEvento, and the next two calls close evento and envEvento.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();

            System.IO.FileInfo diretorio = new System.IO.FileInfo(pasta);

            fullFileName = pasta;
            return true;
        }

        /// <summary>
        /// Exporta os arquivos da Inutilizacao em para a pasta especificada
        /// </summary>
        public bool ExportarXml_Inutilizacao(NfeEmitente emitente, long modelo, long serie, long numeroInicial, long numeroFinal, string justificativa, out string chaveIdentificacao, out string fullFileName)
        {
            // An empty range (start after end) is rejected. Start equal to end voids a single
            // number.
            if (numeroInicial > numeroFinal)
                throw new ZenlaNix.Util.ZenlaNixException("Numeração para inutilização invalida.");

            // The justification rule is the same as for cancellation: at least 15 characters,
            // checked before cleaning.
            if (string.IsNullOrEmpty(justificativa) || justificativa.Length < 15)
                throw new ZenlaNix.Util.ZenlaNixException("Justificativa inválida.\r\nOs dados devem ter no mínimo 15 e máximo 255 caracteres.");

            //UF AA CNPJ MODELO SERIE NUMERO INICIAL NUMERO FINAL
            chaveIdentificacao = ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Endereco.CodigoUfIbge, 2) +
                DateTime.Today.Year.ToString().Substring(2, 2) +
                ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Cnpj, 14) +
                ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(modelo, 2) +
                ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(serie, 3) +
                ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(numeroInicial, 9) +
                ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(numeroFinal, 9);

            // The same chaveIdentificacao names the request here, and
            // ConsultarRetorno_Inutilizacao looks for "-inu.xml" or "-ped-inu.err" with it. Its
            // widths add up to 2+2+14+2+3+9+9 = 41 digits.
            string pasta = _pastaEnvioTemp + "\\" + chaveIdentificacao + "-ped-inu.xml";
            XmlTextWriter writer = new XmlTextWriter(pasta, null);
            writer.WriteStartDocument();
            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("inutNFe");
            writer.WriteAttributeString("versao", "4.00");
            writer.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/nfe");
            writer.WriteStartElement("infInut");
            // The Id is "ID" plus the 41 digits, so 43 characters.
            writer.WriteAttributeString("Id", "ID" + chaveIdentificacao);
            writer.WriteElementString("tpAmb", _ambienteProducao ? "1" : "2");
            writer.WriteElementString("xServ", "INUTILIZAR");
            writer.WriteElementString("cUF", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Endereco.CodigoUfIbge, 2));
            // The year comes from today's date, not from the voided notes, and must match the year
            // inside chaveIdentificacao.
            writer.WriteElementString("ano", DateTime.Today.Year.ToString().Substring(2, 2));
            writer.WriteElementString("CNPJ", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(emitente.Cnpj, 14));
            writer.WriteElementString("mod", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(modelo, 2));
            // Series and numbers are written here without the widths used in the Id. Series 1 is
            // "1" here and "001" inside the Id.
            writer.WriteElementString("serie", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(serie));
            writer.WriteElementString("nNFIni", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(numeroInicial));
            writer.WriteElementString("nNFFin", ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(numeroFinal));
            writer.WriteElementString("xJust", ZenlaNix.Util.UtilitariosConversao.RemoveCaracteresNFe(justificativa));
            // Closes infInut and then inutNFe.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();

            System.IO.FileInfo diretorio = new System.IO.FileInfo(pasta);

            fullFileName = pasta;
            return true;
        }

        /// <summary>
        /// Exporta os arquivos da consulta de cadastro para a pasta especificada
        /// </summary>
        public bool ExportarXml_ConsultaCadastro(NfeEmitente emitente, string documento, TipoDocumentoEmpresaNfe tipoDocumento, out string chaveIdentificacao, out string fullFileName)
        {
            string pasta = string.Empty;

            // The document is padded by type: CNPJ to 14, CPF to 11, state registration unpadded.
            // Any other type is rejected before a file is written.
            if (tipoDocumento == TipoDocumentoEmpresaNfe.Cnpj)
                chaveIdentificacao = ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documento, 14);
            else if (tipoDocumento == TipoDocumentoEmpresaNfe.Cpf)
                chaveIdentificacao = ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documento, 11);
            else if (tipoDocumento == TipoDocumentoEmpresaNfe.InsEstadual)
                chaveIdentificacao = ZenlaNix.Util.UtilitariosConversao.GetSomenteNumero(documento);
            else
                throw new ZenlaNix.Util.ZenlaNixException("TIPO DE DOCUMENTO NÃO PODE SER CONSULTADO");

            // The emitente is validated only after chaveIdentificacao is set, because C# requires
            // out parameters to be assigned on every path that returns.
            if (emitente == null || string.IsNullOrEmpty(emitente.Cnpj) || string.IsNullOrEmpty(emitente.Endereco.Uf))
                throw new ZenlaNix.Util.ZenlaNixException("DADOS DO EMITENTE INVALIDO");

            // The request name is the padded document plus "-cons-cad.xml". The query then waits
            // for "-ret-cons-cad.xml" or "-cons-cad.err" with the same prefix.
            pasta = _pastaEnvioTemp + "\\" + chaveIdentificacao + "-cons-cad.xml";
            XmlTextWriter writer = new XmlTextWriter(pasta, null);
            writer.WriteStartDocument();
            writer.Formatting = Formatting.Indented;

            // The registry query uses version 2.00 and has no Id attribute, unlike the event and
            // voiding requests.
            writer.WriteStartElement("ConsCad");
            writer.WriteAttributeString("versao", "2.00");
            writer.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/nfe");
            writer.WriteStartElement("infCons");
            writer.WriteElementString("xServ", "CONS-CAD");
            // The query goes to the emitente's UF, not the state of the document being looked up.
            writer.WriteElementString("UF", emitente.Endereco.Uf);
            // The element name follows the same type test as above. The final else only receives
            // InsEstadual, because other types were rejected earlier.
            if (tipoDocumento == TipoDocumentoEmpresaNfe.Cnpj)
                writer.WriteElementString("CNPJ", chaveIdentificacao);
            else if (tipoDocumento == TipoDocumentoEmpresaNfe.Cpf)
                writer.WriteElementString("CPF", chaveIdentificacao);
            else
                writer.WriteElementString("IE", chaveIdentificacao);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();

            System.IO.FileInfo diretorio = new System.IO.FileInfo(pasta);
            fullFileName = pasta;
            return true;
        }

        /// <summary>
        /// PEDIDO DE CONSULTA DA NFE
        /// </summary>
        /// <param name="emitente"></param>
        /// <param name="chaveAcesso"></param>
        /// <param name="fullFileName"></param>
        /// <returns></returns>
        public bool ExportarXml_ConsultaSituacaoNfe(NfeEmitente emitente, string chaveAcesso, out string fullFileName)
        {
            // The request name is the key plus "-ped-sit.xml". The answer is awaited as "-sit.xml"
            // or "-sit.err".
            string pasta = _pastaEnvioTemp + "\\" + chaveAcesso + "-ped-sit.xml";
            // The status request is a flat consSitNFe with three children and no Id, so it needs
            // no inner wrapper.
            XmlTextWriter writer = new XmlTextWriter(pasta, null);
            writer.WriteStartDocument();
            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("consSitNFe");
            writer.WriteAttributeString("versao", "4.00");
            writer.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/nfe");
            writer.WriteElementString("tpAmb", _ambienteProducao ? "1" : "2");
            writer.WriteElementString("xServ", "CONSULTAR");
            writer.WriteElementString("chNFe", chaveAcesso);
            writer.WriteEndElement();
            writer.Close();

            System.IO.FileInfo diretorio = new System.IO.FileInfo(pasta);

            fullFileName = pasta;
            return true;
        }


        #endregion Arquivos XML

        private void VerificarServicoEmExecucao()
        {
        }

        #region ENVIO E CONSULTA DOS XMLS
        /// <summary>
        /// Envia uma Nfe
        /// </summary>
        /// <param name="documentoFiscal"></param>
        /// <param name="retornoEnvio"></param> 
        /// <param name="mensagemRetorno"></param>
        /// <returns></returns>
        public bool Enviar_Nfe(NfeDocumentoFiscal documentoFiscal, out NfeRetornoEnvio retornoEnvio, out string mensagemRetorno)
        {
            VerificarServicoEmExecucao();
            // Only this flow clears the list of processed files. The other Enviar_ methods append
            // to what is already in it.
            lstArquivosDoProcesso = new List<string>();
            // The transmitter folder is per emitente, named by the CNPJ with only its digits,
            // padded to 14.
            string pastaUninfeDanfe = Path.Combine(_pastaSistemaUniNfe, UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Cnpj, 14));

            UtilitariosDevExpress.SetWaitDescription("Exportando Arquivo XML");
            // The export result is ignored. Export failures arrive as exceptions and leave
            // Enviar_Nfe before anything is copied.
            ExportarXml_EnvioNfe(documentoFiscal, out string fullFileName);
            UtilitariosDevExpress.SetWaitDescription("Enviando dados a SEFAZ");
            System.IO.FileInfo diretorio = new System.IO.FileInfo(fullFileName);
            // This copy overwrites an existing file of the same name. The other Enviar_ methods
            // copy without overwrite, so a leftover file makes them throw.
            System.IO.File.Copy(fullFileName, Path.Combine(pastaUninfeDanfe, "envio", diretorio.Name), true);

            // The synchronous query is always used here. The CNPJ is reduced to digits the same
            // way as for the folder above, so the retorno path sits beside the envio folder the
            // file was copied to.
            bool retEnvio = ConsultarRetorno_EnvioNfe_Sincrono(UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Cnpj, 14), documentoFiscal.ChaveAcesso, out mensagemRetorno, out retornoEnvio);
            UtilitariosDevExpress.SetWaitDescription("Movendo arquivos para pasta backup");
            // MoveArquivosRetorno also runs inside the synchronous query. Files already moved are
            // gone, and their failed copies are ignored there.
            MoveArquivosRetorno();

            return retEnvio;
        }

        /// <summary>
        /// Envia o cancelamento de uma Nfe
        /// </summary>
        public bool Enviar_Cancelamento(NfeEmitente emitente, string chaveAcesso, string protocolo, string justificativa, out NfeRetornoEvento retornoEnvio, out string mensagemRetorno)
        {
            VerificarServicoEmExecucao();

            UtilitariosDevExpress.SetWaitDescription("Exportando Arquivo XML");
            // The export throws before any copy when the justification is shorter than 15
            // characters.
            ExportarXml_Cancelamento(emitente, chaveAcesso, protocolo, justificativa, out string fullFileName);

            UtilitariosDevExpress.SetWaitDescription("Enviando dados a SEFAZ");
            System.IO.FileInfo diretorio = new System.IO.FileInfo(fullFileName);
            // This path uses the CNPJ as given, without stripping to digits, unlike Enviar_Nfe.
            File.Copy(fullFileName, _pastaSistemaUniNfe + "\\" + emitente.Cnpj + "\\envio\\" + diretorio.Name);

            // ConsultarRetorno_Cancelamento builds its retorno path from the same raw CNPJ, so it
            // looks beside the envio folder used for the copy.
            bool retornoEvento = ConsultarRetorno_Cancelamento(emitente.Cnpj, chaveAcesso, out mensagemRetorno, out retornoEnvio);
            UtilitariosDevExpress.SetWaitDescription("Movendo arquivos para pasta backup");
            MoveArquivosRetorno();

            return retornoEvento;
        }

        /// <summary>
        /// Envia a inutilização de numeração de Nfe
        /// </summary>
        public bool Enviar_Inutilizacao(NfeEmitente emitente, long modelo, long serie, long numeroInicial, long numeroFinal, string justificativa, out NfeRetornoEvento retornoEnvio, out string mensagemRetorno)
        {
            VerificarServicoEmExecucao();

            UtilitariosDevExpress.SetWaitDescription("Exportando Arquivo XML");
            // chaveIdentificacao comes back from the export and is passed to the query, so request
            // and answer share the same 41-digit prefix.
            ExportarXml_Inutilizacao(emitente, modelo, serie, numeroInicial, numeroFinal, justificativa, out string chaveIdentificacao, out string fullFileName);

            UtilitariosDevExpress.SetWaitDescription("Enviando dados a SEFAZ");
            System.IO.FileInfo diretorio = new System.IO.FileInfo(fullFileName);
            // The copy keeps the request's own name, ending in "-ped-inu.xml", inside CNPJ\envio.
            File.Copy(fullFileName, _pastaSistemaUniNfe + "\\" + emitente.Cnpj + "\\envio\\" + diretorio.Name);

            bool retornoEvento = ConsultarRetorno_Inutilizacao(emitente.Cnpj, chaveIdentificacao, out mensagemRetorno, out retornoEnvio);
            UtilitariosDevExpress.SetWaitDescription("Movendo arquivos para pasta backup");
            MoveArquivosRetorno();

            return retornoEvento;
        }

        /// <summary>
        /// Envia a carta de correção de uma Nfe
        /// </summary>
        public bool Enviar_CartaCorrecao(NfeEmitente emitente, string chaveAcesso, int sequenciaEvento, string dadosCorrigidos, out NfeRetornoEvento retornoEnvio, out string mensagemRetorno)
        {
            VerificarServicoEmExecucao();

            UtilitariosDevExpress.SetWaitDescription("Exportando Arquivo XML");
            // The int sequence is widened to long for the export. The same value ends up in
            // nSeqEvento and at the end of the Id.
            ExportarXml_CartaCorrecao(emitente, chaveAcesso, sequenciaEvento, dadosCorrigidos, out string fullFileName);

            UtilitariosDevExpress.SetWaitDescription("Enviando dados a SEFAZ");
            System.IO.FileInfo diretorio = new System.IO.FileInfo(fullFileName);
            // Only the correction-letter flow creates the envio folder when it is missing.
            string pasta = Path.Combine(_pastaSistemaUniNfe, emitente.Cnpj, "envio");
            if (!Directory.Exists(pasta))
                Directory.CreateDirectory(pasta);
            // Path.Combine and the check above give the same folder that
            // ConsultarRetorno_CartaCorrecao pairs with "retorno".
            File.Copy(fullFileName, Path.Combine(pasta, diretorio.Name));

            // The query looks for the answers under the access key, not under the sequence, so
            // only the most recent letter's files match.
            bool retornoEvento = ConsultarRetorno_CartaCorrecao(emitente.Cnpj, chaveAcesso, out mensagemRetorno, out retornoEnvio);
            UtilitariosDevExpress.SetWaitDescription("Movendo arquivos para pasta backup");
            MoveArquivosRetorno();

            return retornoEvento;
        }

        /// <summary>
        /// Envia a consulta de cadastro de um contribuinte
        /// </summary>
        public bool Enviar_ConsultaCadastro(NfeEmitente emitente, string documento, TipoDocumentoEmpresaNfe tipoDocumento, out NfeRetornoCadastro retornoEnvio, out string mensagemRetorno)
        {
            VerificarServicoEmExecucao();

            UtilitariosDevExpress.SetWaitDescription("Exportando Arquivo XML");
            // An unsupported document type or invalid emitente data throws here, before any file
            // is written or copied.
            ExportarXml_ConsultaCadastro(emitente, documento, tipoDocumento, out string chaveIdentificacao, out string fullFileName);

            UtilitariosDevExpress.SetWaitDescription("Enviando dados a SEFAZ");
            System.IO.FileInfo diretorio = new System.IO.FileInfo(fullFileName);
            File.Copy(fullFileName, _pastaSistemaUniNfe + "\\" + emitente.Cnpj + "\\envio\\" + diretorio.Name);

            // chaveIdentificacao is the padded document, which is also the prefix of the answer
            // files.
            bool retornoEvento = ConsultarRetorno_ConsultaCadastro(emitente.Cnpj, chaveIdentificacao, out mensagemRetorno, out retornoEnvio);
            UtilitariosDevExpress.SetWaitDescription("Movendo arquivos para pasta backup");
            MoveArquivosRetorno();

            return retornoEvento;
        }

        /// <summary>
        /// Envia uma consulta dos dados da Nfe para SEFAZ
        /// </summary>
        public bool Enviar_ConsultaSituacaoNfe(NfeEmitente emitente, string chaveAcesso, out NfeRetornoConsultaSituacao retornoEnvio, out string mensagemRetorno)
        {
            VerificarServicoEmExecucao();

            UtilitariosDevExpress.SetWaitDescription("Exportando Arquivo XML");
            ExportarXml_ConsultaSituacaoNfe(emitente, chaveAcesso, out string fullFileName);

            UtilitariosDevExpress.SetWaitDescription("Enviando dados a SEFAZ");
            System.IO.FileInfo diretorio = new System.IO.FileInfo(fullFileName);
            File.Copy(fullFileName, _pastaSistemaUniNfe + "\\" + emitente.Cnpj + "\\envio\\" + diretorio.Name);

            // This query archives on success by itself. The MoveArquivosRetorno call that follows
            // then walks the same list again.
            bool retornoConsulta = ConsultarRetorno_ConsultaSituacaoNfe(emitente.Cnpj, chaveAcesso, out mensagemRetorno, out retornoEnvio);
            UtilitariosDevExpress.SetWaitDescription("Movendo arquivos para pasta backup");
            MoveArquivosRetorno();

            return retornoConsulta;
        }
        #endregion ENVIO E CONSULTA DOS XMLS


        /// <summary>
        /// Efetua a consulta do retorno do lote enviado no modo síncrono
        /// </summary>
        public bool ConsultarRetorno_EnvioNfe_Sincrono(string cnpj, string chaveAcesso, out string mensagemRetorno, out NfeRetornoEnvio retornoEnvio)
        {
            // Both outputs are set first, so a false return still hands back an empty message and
            // a non-null result object.
            mensagemRetorno = "";
            retornoEnvio = new NfeRetornoEnvio();

            UtilitariosDevExpress.SetWaitDescription("Consultando retorno do lote enviado à SEFAZ");

            // In synchronous mode the transmitter first answers with "-num-lot.xml", or "-nfe.err"
            // on a schema error.
            fileNameErro = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-nfe.err";
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-num-lot.xml";

            // ChecarRetorno blocks the calling thread for up to _tempoLimiteSegundos while it
            // polls.
            retornoOk = ChecarRetorno(fileName, fileNameErro);

            if (retornoOk != 1)
            {
                // On 0 the message is the text collected from the error file. On -1 it is a fixed
                // timeout text.
                if (retornoOk == 0) LeArquivoErroSchema(fileNameErro, out mensagemRetorno);
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                // Any answer file found so far stays in lstArquivosDoProcesso, and the
                // MoveArquivosRetorno call in Enviar_Nfe archives it.
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Consultando retorno do recibo do lote enviado à SEFAZ");
            // The batch number read from that answer, padded to 15 digits, names the final
            // "-pro-rec.xml" result.
            UniNfe.DadosLoteNfe dadosLoteNfe = this.ConverteXmlParaClasse<UniNfe.DadosLoteNfe>(fileName);

            // For example, a generated batch number 123 becomes "000000000000123-pro-rec.xml" in
            // the same retorno folder.
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + UtilitariosConversao.GetSomenteNumero(dadosLoteNfe.NumeroLoteGerado, 15) + "-pro-rec.xml";

            // No error file is awaited for the second step, so a failure there surfaces only as
            // the 60-second timeout.
            retornoOk = ChecarRetorno(fileName, null);

            if (retornoOk != 1)
            {
                if (retornoOk == 0) mensagemRetorno = "Erro na conversão do arquivo.";
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Processando retorno da SEFAZ");
            // The final answer is read with the RetEnviNFe classes, while the asynchronous path
            // reads its result with the receipt classes in TrataRetornoXml_EnvioNfe.
            TrataRetornoXml_RetEnvioNfe(fileName, out mensagemRetorno, out retornoEnvio);

            UtilitariosDevExpress.SetWaitDescription("Transferindo arquivos para pasta backup");
            // The answer files are archived here on success, and Enviar_Nfe calls
            // MoveArquivosRetorno once more afterwards.
            MoveArquivosRetorno();

            return true;
        }

        /// <summary>
        /// Efetua a consulta do lote no webservice (pode ser chamado apenas em modo de funcionamento assincrono)
        /// </summary>
        public bool ConsultarRetorno_EnvioNfe_Assincrono(string cnpj, string chaveAcesso, out string mensagemRetorno, out NfeRetornoEnvio retornoEnvio)
        {
            mensagemRetorno = "";
            retornoEnvio = new NfeRetornoEnvio();

            UtilitariosDevExpress.SetWaitDescription("Analisando estrutura dos dados para envio à SEFAZ");

            fileNameErro = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-nfe.err";
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-num-lot.xml";

            // The first step matches the synchronous path: wait for the batch number file or the
            // schema error.
            retornoOk = ChecarRetorno(fileName, fileNameErro);

            if (retornoOk != 1)
            {
                if (retornoOk == 0) LeArquivoErroSchema(fileNameErro, out mensagemRetorno);
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Consultando retorno envio do lote à SEFAZ");
            // The batch number read here names the receipt file that comes next.
            UniNfe.DadosLoteNfe dadosLoteNfe = this.ConverteXmlParaClasse<UniNfe.DadosLoteNfe>(fileName);

            UtilitariosDevExpress.SetWaitDescription("Consultando recibo do lote enviado à SEFAZ");
            // This step waits for "-rec.xml", the receipt answer, instead of the final
            // "-pro-rec.xml" of the synchronous path.
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + UtilitariosConversao.GetSomenteNumero(dadosLoteNfe.NumeroLoteGerado, 15) + "-rec.xml";

            retornoOk = ChecarRetorno(fileName, null);

            if (retornoOk != 1)
            {
                if (retornoOk == 0) mensagemRetorno = "Erro na conversão do arquivo.";
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Consultando retorno da SEFAZ");
            // The receipt answer is deserialized to get the receipt number that names the final
            // result.
            EnvioNfe.TRetEnviNFe retEnviNFe = this.ConverteXmlParaClasse<EnvioNfe.TRetEnviNFe>(fileName);

            // The cast assumes Item holds receipt data. Any other content makes it throw
            // InvalidCastException.
            EnvioNfe.TRetEnviNFeInfRec recibo = (EnvioNfe.TRetEnviNFeInfRec)retEnviNFe.Item;

            // The receipt number, with width 15, names the processed result file that is awaited
            // next.
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + UtilitariosConversao.GetSomenteNumero(recibo.nRec, 15) + "-pro-rec.xml";

            retornoOk = ChecarRetorno(fileName, null);

            if (retornoOk != 1)
            {
                if (retornoOk == 0) mensagemRetorno = "Erro na conversão do arquivo.";
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Processando retorno da SEFAZ");
            // TrataRetornoXml_EnvioNfe reads only the first protocol of the processed result.
            TrataRetornoXml_EnvioNfe(fileName, out mensagemRetorno, out retornoEnvio);

            UtilitariosDevExpress.SetWaitDescription("Transferindo arquivos para pasta backup");
            MoveArquivosRetorno();
            return true;
        }

        /// <summary>
        /// Efetua a consulta do CANCELAMENTO
        /// </summary>
        public bool ConsultarRetorno_Cancelamento(string cnpj, string chaveAcesso, out string mensagemRetorno, out NfeRetornoEvento retornoEnvio)
        {
            mensagemRetorno = "";
            retornoEnvio = new NfeRetornoEvento();

            UtilitariosDevExpress.SetWaitDescription("Analisando estrutura dos dados para envio a SEFAZ");

            // Both names carry event type 110111 and the access key, matching the request written
            // by ExportarXml_Cancelamento.
            fileNameErro = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-110111-ped-eve.err";
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-110111-eve.xml";

            // On any outcome but 1 the method returns false without parsing, and the found files
            // wait in the list for the caller's MoveArquivosRetorno.
            retornoOk = ChecarRetorno(fileName, fileNameErro);
            if (retornoOk != 1)
            {
                if (retornoOk == 0) LeArquivoErroSchema(fileNameErro, out mensagemRetorno);
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Processando Retorno da SEFAZ");
            // The cancellation and correction-letter queries do not move their files. Their
            // callers call MoveArquivosRetorno afterwards.
            TrataRetornoXml_Cancelamento(fileName, out mensagemRetorno, out retornoEnvio);

            return true;
        }

        /// <summary>
        /// Efetua a consulta da CARTA DE CORREÇÃO
        /// </summary>
        public bool ConsultarRetorno_CartaCorrecao(string cnpj, string chaveAcesso, out string mensagemRetorno, out NfeRetornoEvento retornoEnvio)
        {
            mensagemRetorno = "";
            retornoEnvio = new NfeRetornoEvento();

            UtilitariosDevExpress.SetWaitDescription("Analisando estrutura dos dados para envio a SEFAZ");

            // Both names carry event type 110110 and the access key, matching
            // ExportarXml_CartaCorrecao.
            fileNameErro = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-110110-ped-eve.err";
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-110110-eve.xml";

            retornoOk = ChecarRetorno(fileName, fileNameErro);
            if (retornoOk != 1)
            {
                if (retornoOk == 0) LeArquivoErroSchema(fileNameErro, out mensagemRetorno);
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Processando Retorno da SEFAZ");
            // TrataRetornoXml_CartaCorrecao accepts statuses 135 and 136, while the cancellation
            // handler accepts only 135.
            TrataRetornoXml_CartaCorrecao(fileName, out mensagemRetorno, out retornoEnvio);

            return true;
        }

        /// <summary>
        /// Efetua a consulta do ConsultarRetorno_Inutilizacao
        /// </summary>
        public bool ConsultarRetorno_Inutilizacao(string cnpj, string chaveIdentificacao, out string mensagemRetorno, out NfeRetornoEvento retornoEnvio)
        {
            mensagemRetorno = "";
            retornoEnvio = new NfeRetornoEvento();

            UtilitariosDevExpress.SetWaitDescription("Analisando estrutura dos dados para envio a SEFAZ");

            // The names use the 41-digit chaveIdentificacao from the voiding request, not an
            // access key.
            fileNameErro = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveIdentificacao + "-ped-inu.err";
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveIdentificacao + "-inu.xml";

            retornoOk = ChecarRetorno(fileName, fileNameErro);
            if (retornoOk != 1)
            {
                if (retornoOk == 0) LeArquivoErroSchema(fileNameErro, out mensagemRetorno);
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Processando Retorno da SEFAZ");
            TrataRetornoXml_Inutilizacao(fileName, out mensagemRetorno, out retornoEnvio);

            return true;
        }

        /// <summary>
        /// Efetua a consulta do retorno da consulta de cadastro
        /// </summary>
        public bool ConsultarRetorno_ConsultaCadastro(string cnpj, string chaveIdentificacao, out string mensagemRetorno, out NfeRetornoCadastro retornoEnvio)
        {
            mensagemRetorno = "";
            retornoEnvio = new NfeRetornoCadastro();

            UtilitariosDevExpress.SetWaitDescription("Analisando estrutura dos dados para envio a SEFAZ");

            // The error name ends in "-cons-cad.err" while the answer ends in "-ret-cons-cad.xml",
            // both after the padded document.
            fileNameErro = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveIdentificacao + "-cons-cad.err";
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveIdentificacao + "-ret-cons-cad.xml";

            retornoOk = ChecarRetorno(fileName, fileNameErro);
            if (retornoOk != 1)
            {
                if (retornoOk == 0) LeArquivoErroSchema(fileNameErro, out mensagemRetorno);
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Processando Retorno da SEFAZ");
            TrataRetornoXml_ConsultaCadastro(fileName, out mensagemRetorno, out retornoEnvio);

            return true;
        }

        /// <summary>
        /// Efetua a consulta do retorno da consulta de situação da Nfe
        /// </summary>
        public bool ConsultarRetorno_ConsultaSituacaoNfe(string cnpj, string chaveAcesso, out string mensagemRetorno, out NfeRetornoConsultaSituacao retornoEnvio)
        {
            mensagemRetorno = "";
            retornoEnvio = new NfeRetornoConsultaSituacao();

            UtilitariosDevExpress.SetWaitDescription("Analisando estrutura dos dados para envio à SEFAZ");

            // Both names use the access key with "-sit", matching the "-ped-sit.xml" request.
            fileNameErro = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-sit.err";
            fileName = _pastaSistemaUniNfe + "\\" + cnpj + "\\retorno\\" + chaveAcesso + "-sit.xml";

            retornoOk = ChecarRetorno(fileName, fileNameErro);

            if (retornoOk != 1)
            {
                if (retornoOk == 0) LeArquivoErroSchema(fileNameErro, out mensagemRetorno);
                if (retornoOk == -1) mensagemRetorno = "Tempo de processamento esgotado.";
                return false;
            }

            UtilitariosDevExpress.SetWaitDescription("Processando Retorno da SEFAZ");
            TrataRetornoXml_ConsultaSituacao(fileName, out mensagemRetorno, out retornoEnvio);
            UtilitariosDevExpress.SetWaitDescription("Transferindo arquivos para pasta backup");
            MoveArquivosRetorno();
            return true;
        }

        /// <summary>
        /// Método que trata o arquivo do RetEnvi
        /// </summary>
        public void TrataRetornoXml_RetEnvioNfe(string fullFileNameXml, out string mensagemRetorno, out NfeRetornoEnvio retornoEnvio)
        {
            // The answer file must deserialize into RetEnviNFe. A file of another shape makes
            // ConverteXmlParaClasse throw.
            RetEnviNFe.RetEnviNFe retorno = ConverteXmlParaClasse<RetEnviNFe.RetEnviNFe>(fullFileNameXml);

            retornoEnvio = new NfeRetornoEnvio();
            mensagemRetorno = string.Empty;

            // Batch-level status, motive and receipt time are always copied. The authorisation
            // fields below are filled only when a protocol is present.
            retornoEnvio.Codigo = UtilitariosConversao.GetDBString(retorno.CStat);
            retornoEnvio.Motivo = retorno.XMotivo;
            retornoEnvio.Data = UtilitariosConversao.GetDBDateTime(retorno.DhRecbto);

            if (retorno.ProtNFe != null)
            {
                RetEnviNFe.ProtNFe procEnviNFeProtNFe = retorno.ProtNFe;
                retornoEnvio.ChaveDeAcesso = procEnviNFeProtNFe.InfProt.ChNFe;
                retornoEnvio.CodigoAutorizacao = procEnviNFeProtNFe.InfProt.CStat;
                retornoEnvio.DataAutorizacao = UtilitariosConversao.GetDBDateTime(procEnviNFeProtNFe.InfProt.DhRecbto);
                retornoEnvio.MotivoAutorizacao = procEnviNFeProtNFe.InfProt.XMotivo;
                retornoEnvio.ProtocoloAutorizacao = procEnviNFeProtNFe.InfProt.NProt;
            }

            // Only status 100 in the protocol counts as authorised. With no protocol,
            // CodigoAutorizacao keeps its default and the message shows that value.
            if (retornoEnvio.CodigoAutorizacao == 100)
            {
                retornoEnvio.Autorizada = true;
                mensagemRetorno = "Nota Fiscal Autorizada com Sucesso";
            }
            else
            {
                retornoEnvio.Autorizada = false;
                // A rejected note builds its message from code and motive. A code 539 with motive
                // M gives "539 - M".
                mensagemRetorno = retornoEnvio.CodigoAutorizacao.ToString() + " - " + retornoEnvio.MotivoAutorizacao;
            }
        }

        /// <summary>
        /// Método que trata o arquivo do retProNfe
        /// </summary>
        public void TrataRetornoXml_EnvioNfe(string fullFileNameXml, out string mensagemRetorno, out NfeRetornoEnvio retornoEnvio)
        {
            // The processed receipt answer holds a protocol array, unlike the single protocol read
            // in TrataRetornoXml_RetEnvioNfe.
            Recibo.TRetConsReciNFe retorno = ConverteXmlParaClasse<Recibo.TRetConsReciNFe>(fullFileNameXml);

            retornoEnvio = new NfeRetornoEnvio();
            mensagemRetorno = string.Empty;

            // cStat is assigned directly here, while the protocol status below is converted with
            // GetDBInt32.
            retornoEnvio.Codigo = retorno.cStat;
            retornoEnvio.Motivo = retorno.xMotivo;
            retornoEnvio.Data = UtilitariosConversao.GetDBDateTime(retorno.dhRecbto);

            // Only the first protocol is read, since one note is sent per batch.
            if (retorno.protNFe != null && retorno.protNFe.Length > 0)
            {
                Recibo.TProtNFe procEnviNFeProtNFe = retorno.protNFe[0];
                retornoEnvio.ChaveDeAcesso = procEnviNFeProtNFe.infProt.chNFe;
                retornoEnvio.CodigoAutorizacao = UtilitariosConversao.GetDBInt32(procEnviNFeProtNFe.infProt.cStat);
                retornoEnvio.DataAutorizacao = UtilitariosConversao.GetDBDateTime(procEnviNFeProtNFe.infProt.dhRecbto);
                retornoEnvio.MotivoAutorizacao = procEnviNFeProtNFe.infProt.xMotivo;
                retornoEnvio.ProtocoloAutorizacao = procEnviNFeProtNFe.infProt.nProt;
            }

            if (retornoEnvio.CodigoAutorizacao == 100)
            {
                retornoEnvio.Autorizada = true;
                mensagemRetorno = "Nota Fiscal Autorizada com Sucesso";
            }
            else
            {
                retornoEnvio.Autorizada = false;
                // The same "code - motive" message is used when no protocol came back, with
                // CodigoAutorizacao left at its default.
                mensagemRetorno = retornoEnvio.CodigoAutorizacao.ToString() + " - " + retornoEnvio.MotivoAutorizacao;
            }
        }

        /// <summary>
        /// Método que trata o arquivo da consulta da situação da NFe
        /// </summary>
        public void TrataRetornoXml_ConsultaSituacao(string fullFileNameXml, out string mensagemRetorno, out NfeRetornoConsultaSituacao retornoEnvio)
        {
            // The status answer can carry an authorisation protocol, a cancellation block and a
            // list of events. Each part is read only when present.
            SituacaoNfe.TRetConsSitNFe retorno = ConverteXmlParaClasse<SituacaoNfe.TRetConsSitNFe>(fullFileNameXml);

            retornoEnvio = new NfeRetornoConsultaSituacao();
            mensagemRetorno = string.Empty;

            // The current status of the note is kept apart from the authorisation status. The
            // decision at the end uses the current status.
            retornoEnvio.DataSituacaoAtual = UtilitariosConversao.GetDBDateTime(retorno.dhRecbto);
            retornoEnvio.CodigoSituacaoAtual = UtilitariosConversao.GetDBInt32(retorno.cStat);
            retornoEnvio.ChaveDeAcesso = retorno.chNFe;
            retornoEnvio.MotivoSituacaoAtual = retorno.xMotivo;

            if (retorno.protNFe != null)
            {
                // The authorisation date from the protocol is tested against DateTime.MinValue at
                // the end, so a missing protocol means the note is not authorised.
                retornoEnvio.DataAutorizacao = UtilitariosConversao.GetDBDateTime(retorno.protNFe.infProt.dhRecbto);
                retornoEnvio.CodigoAutorizacao = UtilitariosConversao.GetDBInt32(retorno.protNFe.infProt.cStat);
                retornoEnvio.MotivoAutorizacao = retorno.protNFe.infProt.xMotivo;
                retornoEnvio.ProtocoloAutorizacao = retorno.protNFe.infProt.nProt;
            }

            if (retorno.retCancNFe != null)
            {
                // Cancellation data is copied when the answer includes it. Autorizada does not
                // read these fields.
                retornoEnvio.DataCancelamento = UtilitariosConversao.GetDBDateTime(retorno.retCancNFe.infCanc.dhRecbto);
                retornoEnvio.CodigoCancelamento = UtilitariosConversao.GetDBInt32(retorno.retCancNFe.infCanc.cStat);
                retornoEnvio.MotivoCancelamento = retorno.retCancNFe.infCanc.xMotivo;
                retornoEnvio.ProtocoloCancelamento = retorno.retCancNFe.infCanc.nProt;
            }

            // Eventos is always a new list, which stays empty when the answer carries no events.
            retornoEnvio.Eventos = new List<NfeRetornoEvento>();


            if (retorno.procEventoNFe != null)
            {
                foreach (SituacaoNfe.TProcEvento evento in retorno.procEventoNFe)
                {
                    NfeRetornoEvento retEvento = new NfeRetornoEvento();

                    // CodigoEnvio and TipoRetorno both receive the event type. TipoRetorno then
                    // selects which detail element becomes DescricaoRetorno.
                    retEvento.CodigoEnvio = UtilitariosConversao.GetDBInt32(evento.evento.infEvento.tpEvento);
                    retEvento.DataEnvio = UtilitariosConversao.GetDBDateTime(evento.evento.infEvento.dhEvento);
                    retEvento.TipoRetorno = UtilitariosConversao.GetDBInt32(evento.evento.infEvento.tpEvento);

                    // Event details arrive as loose XML elements. The description is always taken,
                    // and the text field depends on the type: xCorrecao for 110110, xJust for
                    // 110111.
                    foreach (System.Xml.XmlElement element in evento.evento.infEvento.detEvento.Any)
                    {
                        if (element.Name == "descEvento")
                            retEvento.MotivoEnvio = element.InnerText;

                        if (retEvento.TipoRetorno == 110110 && element.Name == "xCorrecao") // Evento Correção
                            retEvento.DescricaoRetorno = element.InnerText;

                        if (retEvento.TipoRetorno == 110111 && element.Name == "xJust") // Evento Cancelamento
                            retEvento.DescricaoRetorno = element.InnerText;
                    }

                    // The registration answer of an event is optional. Without it the sequence,
                    // protocol and return fields keep their defaults.
                    if (evento.retEvento != null)
                    {
                        retEvento.SequenciaRetorno = UtilitariosConversao.GetDBInt32(evento.retEvento.infEvento.nSeqEvento);
                        retEvento.MotivoRetorno = evento.retEvento.infEvento.xMotivo;
                        retEvento.CodigoRetorno = UtilitariosConversao.GetDBInt32(evento.retEvento.infEvento.cStat);
                        retEvento.ProtocoloRetorno = evento.retEvento.infEvento.nProt;
                        retEvento.DataRetorno = UtilitariosConversao.GetDBDateTime(evento.retEvento.infEvento.dhRegEvento);
                    }

                    retornoEnvio.Eventos.Add(retEvento);
                }
            }

            // Authorised only with a protocol date and a current status of authorised use (100, or
            // 150 out of time). A cancelled or denied note keeps its protocol but not that status.
            if (retornoEnvio.DataAutorizacao != DateTime.MinValue && (retornoEnvio.CodigoSituacaoAtual == 100 || retornoEnvio.CodigoSituacaoAtual == 150))
            {
                retornoEnvio.Autorizada = true;
                mensagemRetorno = "Nota Fiscal Autorizada";
            }
            else
            {
                retornoEnvio.Autorizada = false;
                mensagemRetorno = retornoEnvio.CodigoSituacaoAtual.ToString() + " - " + retornoEnvio.MotivoSituacaoAtual;
            }
        }

        /// <summary>
        /// Método que trata o arquivo do cancelamento
        /// </summary>
        public void TrataRetornoXml_Cancelamento(string fullFileNameXml, out string mensagemRetorno, out NfeRetornoEvento retornoEnvio)
        {
            // Cancellation answers are deserialized with the same TRetEnvEvento class used for
            // correction letters.
            CartaCorrecao.TRetEnvEvento retorno = ConverteXmlParaClasse<CartaCorrecao.TRetEnvEvento>(fullFileNameXml);

            retornoEnvio = new NfeRetornoEvento();
            mensagemRetorno = string.Empty;

            // CodigoEnvio holds the batch-level status. Success is judged only on CodigoRetorno
            // from the first event answer.
            retornoEnvio.CodigoEnvio = UtilitariosConversao.GetDBInt32(retorno.cStat);
            retornoEnvio.MotivoEnvio = retorno.xMotivo;

            // Only the first event answer is read, which matches the single event per request.
            if (retorno.retEvento != null && retorno.retEvento.Length > 0)
            {
                retornoEnvio.CodigoRetorno = UtilitariosConversao.GetDBInt32(retorno.retEvento[0].infEvento.cStat);
                retornoEnvio.MotivoRetorno = retorno.retEvento[0].infEvento.xMotivo;
                retornoEnvio.TipoRetorno = UtilitariosConversao.GetDBInt32(retorno.retEvento[0].infEvento.tpEvento);
                retornoEnvio.DescricaoRetorno = retorno.retEvento[0].infEvento.xEvento;
                retornoEnvio.SequenciaRetorno = UtilitariosConversao.GetDBInt32(retorno.retEvento[0].infEvento.nSeqEvento);
                retornoEnvio.DataRetorno = UtilitariosConversao.GetDBDateTime(retorno.retEvento[0].infEvento.dhRegEvento);
                retornoEnvio.ProtocoloRetorno = retorno.retEvento[0].infEvento.nProt;
            }

            // Only status 135 marks the cancellation as accepted.
            if (retornoEnvio.CodigoRetorno == 135)
            {
                retornoEnvio.Autorizada = true;
                mensagemRetorno = "Nota Fiscal Cancelada com Sucesso";
            }
            else
            {
                retornoEnvio.Autorizada = false;
                mensagemRetorno = retornoEnvio.CodigoRetorno.ToString() + " - " + retornoEnvio.MotivoRetorno;
            }



        }

        /// <summary>
        /// Método que trata o arquivo da carta de correcao
        /// </summary>
        public void TrataRetornoXml_CartaCorrecao(string fullFileNameXml, out string mensagemRetorno, out NfeRetornoEvento retornoEnvio)
        {
            // The mapping is the same as for cancellation. Only the accepted statuses and the
            // message differ.
            CartaCorrecao.TRetEnvEvento retorno = ConverteXmlParaClasse<CartaCorrecao.TRetEnvEvento>(fullFileNameXml);

            retornoEnvio = new NfeRetornoEvento();
            mensagemRetorno = string.Empty;

            retornoEnvio.CodigoEnvio = UtilitariosConversao.GetDBInt32(retorno.cStat);
            retornoEnvio.MotivoEnvio = retorno.xMotivo;

            if (retorno.retEvento != null && retorno.retEvento.Length > 0)
            {
                retornoEnvio.CodigoRetorno = UtilitariosConversao.GetDBInt32(retorno.retEvento[0].infEvento.cStat);
                retornoEnvio.MotivoRetorno = retorno.retEvento[0].infEvento.xMotivo;
                retornoEnvio.TipoRetorno = UtilitariosConversao.GetDBInt32(retorno.retEvento[0].infEvento.tpEvento);
                retornoEnvio.DescricaoRetorno = retorno.retEvento[0].infEvento.xEvento;
                retornoEnvio.SequenciaRetorno = UtilitariosConversao.GetDBInt32(retorno.retEvento[0].infEvento.nSeqEvento);
                retornoEnvio.DataRetorno = UtilitariosConversao.GetDBDateTime(retorno.retEvento[0].infEvento.dhRegEvento);
                retornoEnvio.ProtocoloRetorno = retorno.retEvento[0].infEvento.nProt;
            }

            // Statuses 135 and 136 both count as registered for the correction letter.
            if (retornoEnvio.CodigoRetorno == 135 || retornoEnvio.CodigoRetorno == 136)
            {
                retornoEnvio.Autorizada = true;
                mensagemRetorno = "Carta de Correção Registrada com Sucesso";
            }
            else
            {
                retornoEnvio.Autorizada = false;
                mensagemRetorno = retornoEnvio.CodigoRetorno.ToString() + " - " + retornoEnvio.MotivoRetorno;
            }
        }


        /// <summary>
        /// Maps the registry query answer. The status, motive and query time are always copied, and
        /// registry data is copied only for status 111, from the first infCad entry. ConsultaValida
        /// starts false and becomes true only in that case, and mensagemRetorno stays empty on
        /// every path.
        /// </summary>
        public void TrataRetornoXml_ConsultaCadastro(string fullFileNameXml, out string mensagemRetorno, out NfeRetornoCadastro retornoEnvio)
        {
            ConsultaCadastro.TRetConsCad retorno = ConverteXmlParaClasse<ConsultaCadastro.TRetConsCad>(fullFileNameXml);

            retornoEnvio = new NfeRetornoCadastro();
            mensagemRetorno = string.Empty;

            retornoEnvio.Codigo = UtilitariosConversao.GetDBInt32(retorno.infCons.cStat);
            retornoEnvio.Motivo = retorno.infCons.xMotivo;
            retornoEnvio.Data = UtilitariosConversao.GetDBDateTime(retorno.infCons.dhCons);
            retornoEnvio.ConsultaValida = false;

            // Data is read only for status 111, and only from the first registry entry returned.
            if (retornoEnvio.Codigo == 111)
            {
                ConsultaCadastro.TRetConsCadInfConsInfCad infCad = retorno.infCons.infCad[0];
                retornoEnvio.ConsultaValida = true;
                // IE always comes from the registry entry. The document comes from infCons.Item,
                // the value that was queried.
                retornoEnvio.InsEstadual = infCad.IE;
                // For both CNPJ and CPF the queried document is stored in Cnpj.
                if (infCad.ItemElementName == ConsultaCadastro.ItemChoiceType1.CNPJ)
                    retornoEnvio.Cnpj = retorno.infCons.Item;
                if (infCad.ItemElementName == ConsultaCadastro.ItemChoiceType1.CPF)
                    retornoEnvio.Cnpj = retorno.infCons.Item;

                // The UF is an enum in the answer classes and is stored as its name text.
                retornoEnvio.Uf = infCad.UF.ToString();
                retornoEnvio.Nome = infCad.xNome;
                retornoEnvio.Cnae = UtilitariosConversao.GetDBInt32(infCad.CNAE);
                retornoEnvio.Situacao = UtilitariosConversao.GetDBInt32(infCad.cSit);
                retornoEnvio.DataInicioAtividade = UtilitariosConversao.GetDBDateTime(infCad.dIniAtiv);
                retornoEnvio.DataUltimaSituacao = UtilitariosConversao.GetDBDateTime(infCad.dUltSit);

                // Endereco is always created in the 111 case. When the answer has no ender, its
                // fields keep their defaults.
                retornoEnvio.Endereco = new NfeEndereco();
                if (infCad.ender != null)
                {
                    retornoEnvio.Endereco.Logradouro = infCad.ender.xLgr;
                    retornoEnvio.Endereco.Numero = infCad.ender.nro;
                    retornoEnvio.Endereco.Complemento = infCad.ender.xCpl;
                    retornoEnvio.Endereco.Bairro = infCad.ender.xBairro;
                    retornoEnvio.Endereco.CodigoCidadeIbge = UtilitariosConversao.GetDBInt64(infCad.ender.cMun);
                    retornoEnvio.Endereco.Cidade = infCad.ender.xMun;
                    retornoEnvio.Endereco.Cep = infCad.ender.CEP;
                }
            }
        }

        /// <summary>
        /// Método que trata o arquivo da inutilização
        /// </summary>
        public void TrataRetornoXml_Inutilizacao(string fullFileNameXml, out string mensagemRetorno, out NfeRetornoEvento retornoEnvio)
        {
            // Only the infInut part of the answer is read. Its status decides success.
            Inutilizacao.TRetInutNFe retorno = ConverteXmlParaClasse<Inutilizacao.TRetInutNFe>(fullFileNameXml);

            retornoEnvio = new NfeRetornoEvento();
            mensagemRetorno = string.Empty;

            retornoEnvio.CodigoEnvio = UtilitariosConversao.GetDBInt32(retorno.infInut.cStat);
            retornoEnvio.MotivoEnvio = retorno.infInut.xMotivo;
            retornoEnvio.DataEnvio = UtilitariosConversao.GetDBDateTime(retorno.infInut.dhRecbto);

            // Status 102 means the range was voided. The range reported back comes from the
            // answer, not from the request.
            if (retornoEnvio.CodigoEnvio == 102)
            {
                int numeroInicial = UtilitariosConversao.GetDBInt32(retorno.infInut.nNFIni);
                int numeroFinal = UtilitariosConversao.GetDBInt32(retorno.infInut.nNFFin);

                retornoEnvio.ProtocoloRetorno = retorno.infInut.nProt;
                // The message uses the range from the answer. A voided range from 10 to 15 reads
                // "(10 a 15)".
                retornoEnvio.MotivoRetorno = string.Format("Numerção de notas fiscais inutilizadas ({0} a {1})", numeroInicial, numeroFinal);
                retornoEnvio.Autorizada = true;
                mensagemRetorno = "Numerações Inutilizadas com Sucesso";
            }
            else
            {
                retornoEnvio.Autorizada = false;
                // A rejection builds "code - motive" from the batch-level status and motive.
                mensagemRetorno = retornoEnvio.CodigoEnvio.ToString() + " - " + retornoEnvio.MotivoEnvio;
            }
        }

        /// <summary>
        /// Reports whether a process with the name passed below is running. Nothing in this class
        /// checks its result before a flow starts.
        /// </summary>
        public bool VerificarProcessoUninfe()
        {
            return ZenlaNix.Util.UtilitariosSistema.VerificaSeProcessoEstaEmExecucao("UniNfe");
        }

        /// <summary>
        /// Polls until one of the two answer files appears, or until _tempoLimiteSegundos (60 by
        /// default) has passed. It returns 1 when the success file exists, 0 when the error file
        /// exists and -1 on timeout. These match the codes noted on retornoOk.
        /// </summary>
        public int ChecarRetorno(string fileNameOk, string fileNameErro)
        {
            // The start time is taken once, and each pass measures the elapsed time from it.
            DateTime dataAtual = DateTime.Now;
            TimeSpan segundosPassados = new TimeSpan();

            // The loop has no sleep between checks. It keeps testing the file system until a file
            // shows up or the time limit is reached.
            while (true)
            {
                segundosPassados = DateTime.Now - dataAtual;

                // The error file is checked before the success file, so an error reply wins if
                // both exist. Passing null for fileNameErro waits only for the success file.
                if (fileNameErro != null && File.Exists(fileNameErro))
                {
                    // Every file found here is recorded so MoveArquivosRetorno can later copy it
                    // to the local return folder and delete it from the watched folder.
                    lstArquivosDoProcesso.Add(fileNameErro);
                    // The error file is recorded in lstArquivosDoProcesso before the return, so
                    // MoveArquivosRetorno archives it as well.
                    return 0;
                }

                if (File.Exists(fileNameOk))
                {
                    lstArquivosDoProcesso.Add(fileNameOk);
                    return 1;
                }

                // The deadline is checked only after both file tests. A file that appears exactly
                // at the limit is still picked up in that pass.
                if (segundosPassados.TotalSeconds >= _tempoLimiteSegundos) break;
            }
            // After a timeout nothing is added to the list, so no answer file is archived for this
            // step.
            return -1;
        }

        /// <summary>
        /// Gera a chave de acesso da nota fiscal eletronica
        /// </summary>
        public static string GeraChaveDeAcesso(long codigoUfIbge, DateTime dataEmissao, string cnpj, long modeloNf, long serieNf, long notaFiscal, out long digitoVerificadorChaveAcesso, Ambiente.AmbienteEnvio ambiente)
        {
            // The catch only rethrows, so exceptions reach the caller unchanged with their
            // original stack.
            try
            {
                // A new Random is created on each call, and each key gets its own random cNF.
                Random rdm = new Random();
                // The random code fills the 8-digit cNF slot. Random.Next excludes the upper
                // bound, so the values run from 1 to 99999998, and ToString("00000000") left-pads
                // them to 8 digits.
                int codigoNumerico = rdm.Next(1, 99999999);

                // The emitente's UF code, the same value written in cUF.
                String cUF = UtilitariosConversao.GetSomenteNumero(codigoUfIbge, 2);
                // Two-digit year of issue. For example, 2019 is formatted as "2019" and becomes
                // "19".
                string aa = dataEmissao.Year.ToString("0000").Substring(2, 2);
                // The month is padded to two digits, so March becomes "03".
                string mm = dataEmissao.Month.ToString("00");
                // The CNPJ keeps only digits, with width 14, and fills positions 6 to 19 of the
                // key, which LerChaveDeAcesso reads back.
                string numeroCnpj = UtilitariosConversao.GetSomenteNumero(cnpj, 14);
                // Padding keeps each field at a fixed width, so the offsets read back in
                // LerChaveDeAcesso and ExportarXml_EnvioNfe stay valid. For example, serie 1
                // becomes "001".
                string mod = UtilitariosConversao.GetSomenteNumero(modeloNf).PadLeft(2, '0');
                string serie = UtilitariosConversao.GetSomenteNumero(serieNf).PadLeft(3, '0');
                // The note number always has 9 digits, so 1234 becomes "000001234".
                string nNF = notaFiscal.ToString("000000000");
                // The emission type is one digit taken from the numeric value of the AmbienteEnvio
                // enum. A value of 10 or more would push the key past 44 digits.
                string tpEmis = UtilitariosConversao.GetDBInt64(ambiente).ToString();
                string cNF = codigoNumerico.ToString("00000000");
                // The check digit is computed over the 43 digits that come before it. The result
                // is the last character of the key.
                string cDVstr = Formatacoes.CalculoDigitoModulo11Digito0(cUF + aa + mm + numeroCnpj + mod + serie + nNF + tpEmis + cNF).ToString("0");

                // The check digit is returned both as the out number and as the last character of
                // the key.
                digitoVerificadorChaveAcesso = UtilitariosConversao.GetDBInt64(cDVstr);
                // The parts add up to 2+2+2+14+2+3+9+1+8 = 43 digits, and the check digit makes
                // 44. ExportarXml_EnvioNfe reads cNF at offset 35 and cDV at offset 43 of this
                // string.
                return cUF + aa + mm + numeroCnpj + mod + serie + nNF + tpEmis + cNF + cDVstr;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Reads fields back out of a 44-digit key by fixed offsets. The layout is the one built by
        /// GeraChaveDeAcesso. Keys shorter than 43 characters make Substring throw.
        /// </summary>
        public static NfeDocumentoFiscal LerChaveDeAcesso(string chaveAcesso)
        {
            try
            {
                // The key does not carry everything the document needs. Only date, emitente CNPJ,
                // series, number and random code are filled.
                NfeDocumentoFiscal documentoFiscal = new NfeDocumentoFiscal();

                // The key holds only year and month, so the day is set to 1. The year is taken as
                // 2000 plus the two digits, so "19" becomes 2019.
                documentoFiscal.DataEmissao = new DateTime(UtilitariosConversao.GetDBInt32(chaveAcesso.Substring(2, 2)) + 2000, UtilitariosConversao.GetDBInt32(chaveAcesso.Substring(4, 2)), 1);
                // The CNPJ is taken as the 14 characters starting at offset 6, after UF, year and
                // month.
                documentoFiscal.Emitente.Cnpj = chaveAcesso.Substring(6, 14);
                // Offset 22 comes from 2+2+2+14+2. Offset 25 adds the 3-digit series. Offset 35
                // adds the 9-digit number and the 1-digit emission type.
                documentoFiscal.Serie = chaveAcesso.Substring(22, 3);
                documentoFiscal.NotaFiscal = UtilitariosConversao.GetDBInt64(chaveAcesso.Substring(25, 9));
                // CodigoNotaFiscal is the 8-digit cNF, the same slice that ExportarXml_EnvioNfe
                // writes as cNF. The UF, model, emission type and check digit are not read back.
                documentoFiscal.CodigoNotaFiscal = UtilitariosConversao.GetDBInt64(chaveAcesso.Substring(35, 8));

                return documentoFiscal;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Metodo responsavel por verificar se o arquivo existe
        /// </summary>
        public bool ChecarArquivo(string fullFileNameXml, out string mensagemRetorno)
        {
            try
            {
                // Same polling as ChecarRetorno but for one file. A file found here is not
                // recorded in lstArquivosDoProcesso, so MoveArquivosRetorno does not archive it.
                DateTime dataAtual = DateTime.Now;
                TimeSpan segundosPassados = new TimeSpan();

                // The loop has no pause, so it checks the file system again and again until the
                // file appears or the time runs out.
                while (true)
                {
                    segundosPassados = DateTime.Now - dataAtual;

                    if (File.Exists(fullFileNameXml))
                    {
                        mensagemRetorno = string.Empty;
                        return true;
                    }

                    if (segundosPassados.TotalSeconds >= _tempoLimiteSegundos)
                    {
                        mensagemRetorno = "Tempo de retorno esgotado";
                        return false;
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Retorna os erros de schema
        /// </summary>
        public bool LeArquivoErroSchema(string fullFileName, out string mensagemRetorno)
        {
            mensagemRetorno = string.Empty;
            bool fileUso = true;
            // Waits, with no time limit, until the error file is no longer in use by the writer,
            // so it is never read half-written.
            while (fileUso)
            {
                fileUso = ZenlaNix.Util.UtilitariosArquivo.ChecarSeEstaEmUso(fullFileName);
            }

            // coletor gathers the message text. It stays empty when the file has no "Message|"
            // line.
            string coletor = "";
            bool iniciaGravacao = false;
            bool iniciaGravar = false;
            // StreamReader reads the file as UTF-8 unless a byte order mark says otherwise.
            StreamReader arquivoOrigem = new StreamReader(fullFileName);
            while (!arquivoOrigem.EndOfStream)
            {
                string texto = arquivoOrigem.ReadLine();
                // Lines of the error file are expected to start with the eight characters
                // "Message|". Substring(8) strips exactly that prefix.
                if (texto.Contains("Message|"))
                {
                    iniciaGravar = true;
                    // If the first "Message|" line opens a validation block, the following lines
                    // are collected up to the closing marker. Otherwise only that single message
                    // line is returned.
                    iniciaGravacao = texto.Contains("Início da validação...");
                    // The marker is found with Contains but removed by position, so only a line
                    // that starts with it is cut as intended. For example, "Message|Erro X" yields
                    // "Erro X".
                    coletor = texto.Substring(8, texto.Length - 8) + "\r\n";
                    if (iniciaGravacao)
                        continue;
                    else
                        break;
                }

                // Lines before the first "Message|" line are skipped. After it, every line is
                // appended until the end marker is found.
                if (iniciaGravar)
                {
                    // Lines after the opening one are kept whole, and the end marker line is
                    // included before the loop stops.
                    coletor += texto + "\r\n";
                    if (texto.Contains("...Final da validação"))
                        break;
                }
            }
            arquivoOrigem.Close();
            arquivoOrigem.Dispose();

            // The method returns true on every path. The message is the only result that tells the
            // caller what was found.
            mensagemRetorno = coletor;

            return true;
        }

        /// <summary>
        /// Lê o arquivo XML informado
        /// </summary>
        public System.Xml.XmlDocument LeArquivoXml(string fullFileNameXml)
        {
            try
            {
                bool fileUso = true;
                // Same unbounded wait as in LeArquivoErroSchema, so XmlDocument.Load does not see
                // a file that is still being written.
                while (fileUso)
                {
                    fileUso = ZenlaNix.Util.UtilitariosArquivo.ChecarSeEstaEmUso(fullFileNameXml);
                }

                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                // XmlDocument.Load reads and parses the whole file, and it throws on malformed
                // XML.
                xml.Load(fullFileNameXml);

                return xml;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Metodo responsavel por mover os arquivos de retorno para a pasta backup
        /// </summary>
        public void MoveArquivosRetorno()
        {
            // Each file is copied, with overwrite, to the local return folder and then deleted.
            // Any failure is swallowed, so one locked file does not stop the rest.
            foreach (var arquivo in lstArquivosDoProcesso)
            {
                try
                {
                    // FileInfo is used only to get the bare file name for the archive path.
                    FileInfo diretorio = new FileInfo(arquivo);
                    // Answers with the same name overwrite each other in the archive, so only the
                    // latest copy is kept.
                    File.Copy(arquivo, _pastaRetornoTemp + "\\" + diretorio.Name, true);
                    // Delete runs only after a successful copy, because both calls are in the same
                    // try block, so a file whose copy fails stays in the watched folder.
                    File.Delete(arquivo);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Converte o XML para classe, apenas enviane a tipo da classe criada no projeto
        /// </summary>
        public T ConverteXmlParaClasse<T>(string fileNameXml)
        {
            // The file must deserialize into T with its namespace. The stream is not closed if
            // Deserialize throws.
            XmlSerializer serializador = new XmlSerializer(typeof(T));
            // StreamReader opens the file and detects its encoding. A missing file throws before
            // deserialization starts.
            StreamReader fs = new StreamReader(fileNameXml);
            // The cast is unchecked at compile time, but Deserialize builds an object of
            // typeof(T), so the cast always succeeds when deserialization does.
            T retorno = (T)serializador.Deserialize(fs);
            fs.Close();
            fs.Dispose();

            return retorno;
        }

        /// <summary>
        /// Missing nodes turn into defaults: empty string, 0 or DateTime.MinValue.
        /// </summary>
        public static string GetDadosNode_String(System.Xml.XmlElement node)
        {
            if (node == null) return string.Empty;
            // The inner text goes through GetDBString, so the node's text content is used without
            // its markup.
            return UtilitariosConversao.GetDBString(node.InnerText);
        }

        /// <summary>
        /// Converts the node's inner text with GetDBInt32, and returns 0 for a missing node.
        /// </summary>
        public static int GetDadosNode_Int32(System.Xml.XmlElement node)
        {
            if (node == null) return 0;
            return UtilitariosConversao.GetDBInt32(node.InnerText);
        }

        /// <summary>
        /// Converts the node's inner text with GetDBDateTime, and returns DateTime.MinValue for a
        /// missing node, which is the same sentinel that TrataRetornoXml_ConsultaSituacao tests.
        /// </summary>
        public static DateTime GetDadosNode_DateTime(System.Xml.XmlElement node)
        {
            if (node == null) return DateTime.MinValue;
            return UtilitariosConversao.GetDBDateTime(node.InnerText);
        }
    }
}
