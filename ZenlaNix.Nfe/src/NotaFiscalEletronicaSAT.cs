/*
 * Writes SAT coupon XML for a sale or for cancelling one, and exchanges request files with an
 * outside process through folders. GerarDados_EnviarVenda builds the access key with
 * GerarChaveAcesso, stores it on the document and writes the sale XML; the cancel builder reads
 * that stored key back. Each EnviarDados_ method empties a per-CNPJ retorno folder, copies a
 * request into the sibling envio folder, then polls retorno for a .err or .xml file and returns
 * its text, or an empty string if none shows up. One instance shares its signing string, SAT
 * serial, temp folder and timeout across all calls.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using ZenlaNix.Util;
using DanfeSharp;
using RawPrint;
using static ZenlaNix.Nfe.Ambiente;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// Holds the per-emitter SAT settings. It offers builders (GerarDados_) that return XML text
    /// and senders (EnviarDados_) that run the folder exchange. The senders that carry data call
    /// their matching builder themselves.
    /// </summary>
    public class NotaFiscalEletronicaSAT
    {
        /// <summary>
        /// Written verbatim into the signAC element of both the sale and the cancel XML.
        /// GerarDados_EnviarVenda refuses to run when this is null or empty.
        /// </summary>
        private string _certificadoSat;
        /// <summary>
        /// SAT serial that GerarDados_EnviarVenda passes to GerarChaveAcesso as nSerieSat. Nothing
        /// here validates it.
        /// </summary>
        private string _numeroSerieSat;
        /// <summary>
        /// Local work folder where the generated XML is written before it is copied to the envio
        /// folder. The constructor creates it if it is missing.
        /// </summary>
        private string _diretorioTemp = @"C:\DorsaTra\Temp";
        /// <summary>
        /// Limit for the polling loops of the EnviarDados_ methods. Those loops compare it against
        /// the Seconds component of the elapsed TimeSpan.
        /// </summary>
        private int _tempoTimeOut = 20;

        /// <summary>
        /// Stores the two SAT values without checking them, so an empty certificate only fails
        /// later, in GerarDados_EnviarVenda. The folder creation runs on each construction, and
        /// CreateDirectory throws if the fixed path cannot be created, so building the object can
        /// itself fail.
        /// </summary>
        public NotaFiscalEletronicaSAT(string certificadoSat, string numeroSerieSat)
        {
            _certificadoSat = certificadoSat;
            _numeroSerieSat = numeroSerieSat;

            // Exists guards the call, although CreateDirectory also returns quietly for a folder
            // that already exists.
            if (!Directory.Exists(_diretorioTemp))
                Directory.CreateDirectory(_diretorioTemp);
        }

        /// <summary>
        /// Concatenates the numeric parts of the coupon key, each through GetSomenteNumero with its
        /// own width, then appends one Modulo 11 check digit from Formatacoes. If every part fills
        /// its width, the body is 2+2+2+14+2+9+6+6 = 43 characters and the result is 44. The
        /// literal 59 sits between the CNPJ and the serial. It reads no fields, so the caller must
        /// supply the serial.
        /// </summary>
        public string GerarChaveAcesso(long cUF, int ano, int mes, string cnpj, string nSerieSat, long nCf, long cNf)
        {
            // For the year, Substring(2, 2) keeps the third and fourth characters of the four-wide
            // string, which are the last two digits of a four-digit year. A string shorter than
            // four characters makes Substring throw ArgumentOutOfRangeException.
            string id = UtilitariosConversao.GetSomenteNumero(cUF, 2) +
                        UtilitariosConversao.GetSomenteNumero(ano, 4).Substring(2, 2) +
                        UtilitariosConversao.GetSomenteNumero(mes, 2) +
                        UtilitariosConversao.GetSomenteNumero(cnpj, 14) +
                        59.ToString() +
                        UtilitariosConversao.GetSomenteNumero(nSerieSat, 9) +
                        UtilitariosConversao.GetSomenteNumero(nCf, 6) +
                        UtilitariosConversao.GetSomenteNumero(cNf, 6);

            // The check digit is computed over the 43-character body only and then appended. Any
            // change to the order or widths of the parts above therefore also changes the digit.
            int digito = Formatacoes.CalculoDigitoModulo11Digito0(id);
            id += UtilitariosConversao.GetSomenteNumero(digito, 1);

            return id;
        }

        /// <summary>
        /// Builds the sale coupon XML in a file under the temp folder, then reads it back as a
        /// string. As a side effect it sets objDocumentoFiscal.ChaveAcesso before writing; the file
        /// name, the cancel XML and the sender path names all depend on that value. It throws when
        /// the signing string is missing or when a CST/CSOSN code is not handled below. In that
        /// case the writer is closed and the partial file stays on disk.
        /// </summary>
        public string GerarDados_EnviarVenda(NfeDocumentoFiscal objDocumentoFiscal)
        {
            string dados = string.Empty;
            // Declared outside the try so that the catch block can close it and release the file
            // handle before rethrowing.
            XmlTextWriter xml = null;

            try
            {
                // Checked first, so that no key is assigned and no file is written when the
                // signing string is absent.
                if (string.IsNullOrEmpty(_certificadoSat))
                    throw new Exception("IDENTIFICAÇÃO DIGITAL DA EMPRESA NÃO CADASTRADA");

                // The key is built from the emission year and month, the emitter UF code and CNPJ,
                // this instance's serial, the note number as nCf and IdRegistroIdentificacao as
                // cNf.
                objDocumentoFiscal.ChaveAcesso = GerarChaveAcesso(objDocumentoFiscal.Emitente.Endereco.CodigoUfIbge, objDocumentoFiscal.DataEmissao.Year, objDocumentoFiscal.DataEmissao.Month, objDocumentoFiscal.Emitente.Cnpj, _numeroSerieSat, objDocumentoFiscal.NotaFiscal, objDocumentoFiscal.IdRegistroIdentificacao);

                // There is one file per key, so issuing the same document again replaces its
                // earlier XML, because XmlTextWriter truncates an existing target file.
                string arquivo = _diretorioTemp + @"\" + objDocumentoFiscal.ChaveAcesso + "-sat.xml";

                // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute
                // out of the XML declaration.
                xml = new XmlTextWriter(arquivo, null);
                xml.WriteStartDocument();
                // Indentation only shapes the text. File.ReadAllText later returns it with those
                // line breaks and spaces included.
                xml.Formatting = Formatting.Indented;
                xml.WriteStartElement("CFe");
                xml.WriteStartElement("infCFe");
                // The data-layout version is a fixed literal attribute on infCFe.
                xml.WriteAttributeString("versaoDadosEnt", "0.07");
                xml.WriteStartElement("ide");
                // Both ide and emit carry the emitter CNPJ. numeroCaixa is the literal 001, so
                // every coupon from this class names the same register.
                xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14));
                xml.WriteElementString("signAC", _certificadoSat);
                xml.WriteElementString("numeroCaixa", "001");
                xml.WriteEndElement();
                xml.WriteStartElement("emit");
                xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14));
                // IE passes through GetDBString and then through SetEspaco with width 12 before it
                // is written.
                xml.WriteElementString("IE", Formatacoes.SetEspaco(UtilitariosConversao.GetDBString(objDocumentoFiscal.Emitente.InsEstadual), 12));
                xml.WriteElementString("indRatISSQN", "S");
                xml.WriteEndElement();
                xml.WriteStartElement("dest");
                // dest is written in every case. It stays empty unless Documento converts through
                // GetDBInt64 to a value above zero, so a document that converts to zero or less
                // produces a coupon without buyer data.
                if (UtilitariosConversao.GetDBInt64(objDocumentoFiscal.Destinatario.Documento) > 0)
                {
                    // Only the Cpf type selects the 11-digit CPF element. Any other TipoDocumento
                    // is written as a 14-digit CNPJ.
                    if (objDocumentoFiscal.Destinatario.TipoDocumento == TipoDocumentoEmpresaNfe.Cpf)
                        xml.WriteElementString("CPF", UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Destinatario.Documento, 11));
                    else
                        xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Destinatario.Documento, 14));
                    xml.WriteElementString("xNome", UtilitariosConversao.RemoveCaracteresNFe(objDocumentoFiscal.Destinatario.Nome));
                }
                xml.WriteEndElement();

                // The delivery block depends only on Logradouro. When Logradouro is set, the other
                // address fields are written even if they are empty; when it is null or empty,
                // none of them are written.
                if (!string.IsNullOrEmpty(objDocumentoFiscal.Destinatario.EnderecoEntrega.Logradouro))
                {
                    xml.WriteStartElement("entrega");
                    xml.WriteElementString("xLgr", UtilitariosConversao.RemoveCaracteresNFe(objDocumentoFiscal.Destinatario.EnderecoEntrega.Logradouro));
                    // Numero and Uf are written unchanged, while the text fields around them pass
                    // through RemoveCaracteresNFe.
                    xml.WriteElementString("nro", objDocumentoFiscal.Destinatario.EnderecoEntrega.Numero);
                    xml.WriteElementString("xCpl", UtilitariosConversao.RemoveCaracteresNFe(objDocumentoFiscal.Destinatario.EnderecoEntrega.Complemento));
                    xml.WriteElementString("xBairro", UtilitariosConversao.RemoveCaracteresNFe(objDocumentoFiscal.Destinatario.EnderecoEntrega.Bairro));
                    xml.WriteElementString("xMun", UtilitariosConversao.RemoveCaracteresNFe(objDocumentoFiscal.Destinatario.EnderecoEntrega.Cidade));
                    xml.WriteElementString("UF", objDocumentoFiscal.Destinatario.EnderecoEntrega.Uf);
                    xml.WriteEndElement();
                }

                // numeroItem gives each det its nItem, starting at 1 and following the order of
                // the Produtos list. valorTotalProduto and valorTributos are reassigned for each
                // item and hold only the current one.
                int numeroItem = 0;
                decimal valorTotalProduto = 0;
                decimal valorTributos = 0;
                foreach (var produto in objDocumentoFiscal.Produtos)
                {
                    numeroItem++;

                    // The item gross comes from quantity times unit price only. ValorDesconto and
                    // ValorOutrasDespesas are written as separate elements below and do not change
                    // this base. Example: 3 units at 2.50 give 7.50.
                    valorTotalProduto = UtilitariosConversao.ArredondarValor(produto.Quantidade * produto.ValorUnitario);

                    // Item tax estimate, taking the emitter's AliquotaTributos as a percentage.
                    // With a gross of 7.50 and a rate of 10, the value is 7.50 * 10 / 100 = 0.75.
                    // It is written as vItem12741 only when it is above zero.
                    valorTributos = UtilitariosConversao.ArredondarValor(valorTotalProduto * objDocumentoFiscal.Emitente.AliquotaTributos / 100);

                    xml.WriteStartElement("det");
                    xml.WriteAttributeString("nItem", numeroItem.ToString());
                    xml.WriteStartElement("prod");
                    xml.WriteElementString("cProd", produto.Codigo);
                    xml.WriteElementString("xProd", UtilitariosConversao.RemoveCaracteresNFe(produto.Nome));
                    xml.WriteElementString("CFOP", produto.Cfop.ToString());
                    xml.WriteElementString("uCom", produto.Unidade);
                    // Quantity is written with 4 decimals and unit price with 2, both through
                    // FormataValorNFe.
                    xml.WriteElementString("qCom", Formatacoes.FormataValorNFe(produto.Quantidade, 4, true));
                    xml.WriteElementString("vUnCom", Formatacoes.FormataValorNFe(produto.ValorUnitario, 2, true));
                    // indRegra is the fixed value A for every item.
                    xml.WriteElementString("indRegra", "A");
                    // Discount and other charges appear only when they are positive; zero or
                    // negative values leave these elements out.
                    if (produto.ValorDesconto > 0)
                        xml.WriteElementString("vDesc", Formatacoes.FormataValorNFe(produto.ValorDesconto, 2, true));
                    if (produto.ValorOutrasDespesas > 0)
                        xml.WriteElementString("vOutro", Formatacoes.FormataValorNFe(produto.ValorOutrasDespesas, 2, true));
                    xml.WriteEndElement();

                    // imposto holds, in this order, the optional vItem12741, then the ICMS, PIS
                    // and COFINS groups. The closing calls after each switch must match these
                    // openings, or the element nesting no longer lines up.
                    xml.WriteStartElement("imposto");
                    if (valorTributos > 0)
                        xml.WriteElementString("vItem12741", Formatacoes.FormataValorNFe(valorTributos, 2, true));
                    xml.WriteStartElement("ICMS");
                    // Only the listed CST/CSOSN codes are accepted. Any other code throws, which
                    // aborts the whole coupon.
                    switch (produto.CstIcm)
                    {
                        // CST 0, 20 and 90 share the ICMS00 layout: origin, the two-digit CST and
                        // the item's rate. No base and no ICMS amount are written.
                        case 0:
                            xml.WriteStartElement("ICMS00");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(produto.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 20:
                            xml.WriteStartElement("ICMS00");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(produto.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 90:
                            xml.WriteStartElement("ICMS00");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(produto.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        // CST 40, 41 and 60 use ICMS40, which carries only the origin and the CST.
                        case 40:
                            xml.WriteStartElement("ICMS40");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        case 41:
                            xml.WriteStartElement("ICMS40");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        case 60:
                            xml.WriteStartElement("ICMS40");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        // CSOSN 102 writes a three-wide code into ICMSSN102. Codes 300, 400 and
                        // 500 reuse that element but pass width 2 to GetSomenteNumero.
                        case 102:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 3));
                            xml.WriteEndElement();
                            break;
                        case 300:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        case 400:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        case 500:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        // CSOSN 900 is the only simple-national code whose element, ICMSSN900,
                        // also carries the rate pICMS.
                        case 900:
                            xml.WriteStartElement("ICMSSN900");
                            xml.WriteElementString("Orig", produto.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(produto.CstIcm, 2));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(produto.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        default:
                            throw new Exception("CODIGO CST/CSOSN DO ICMS INFORMADO NÃO IDENTIFICADO: " + produto.CstIcm.ToString());
                    }
                    // Closes ICMS. The inner element was already closed inside the matching case.
                    xml.WriteEndElement();

                    // Percentage-based PIS for the item, used by cases 1, 2, 5 and 99. Example: a
                    // gross of 7.50 with AliquotaPis 1.65 gives 0.12375 before ArredondarValor.
                    decimal valorPisProduto = UtilitariosConversao.ArredondarValor(valorTotalProduto * objDocumentoFiscal.Emitente.AliquotaPis / 100);
                    xml.WriteStartElement("PIS");
                    switch (produto.CstPis)
                    {
                        // CST 1, 2 and 5 write PISAliq. The base is the item gross, pPIS is the
                        // emitter rate divided by 100 with four decimals (1.65 becomes 0.0165),
                        // and vPIS is the value computed above.
                        case 1:
                            xml.WriteStartElement("PISAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            // ToString with a custom format takes the decimal separator from the
                            // current thread culture.
                            xml.WriteElementString("pPIS", (objDocumentoFiscal.Emitente.AliquotaPis / 100).ToString("#0.0000"));
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPisProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 2:
                            xml.WriteStartElement("PISAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            xml.WriteElementString("pPIS", (objDocumentoFiscal.Emitente.AliquotaPis / 100).ToString("#0.0000"));
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPisProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 5:
                            xml.WriteStartElement("PISAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            xml.WriteElementString("pPIS", (objDocumentoFiscal.Emitente.AliquotaPis / 100).ToString("#0.0000"));
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPisProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        // CST 3 recomputes the value per unit, as quantity times AliquotaPis with
                        // no division by 100. Example: 4 units at 0.50 give 2.00. The quantity
                        // base and per-unit rate elements are written as the literal 0.00.
                        case 3:
                            valorPisProduto = UtilitariosConversao.ArredondarValor(produto.Quantidade * objDocumentoFiscal.Emitente.AliquotaPis);
                            xml.WriteStartElement("PISQtde");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteElementString("qBCProd", "0.00");
                            xml.WriteElementString("vAliqProd", "0.00");
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPisProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        // CST 4, 6, 7, 8 and 9 all produce PISNT, which carries only the CST.
                        case 4:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 6:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 7:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 8:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 9:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        // CST 49 writes PISSN, which also carries only the CST.
                        case 49:
                            xml.WriteStartElement("PISSN");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        // CST 99 writes PISOutr. It combines the percentage fields and the
                        // percentage-based value with the quantity fields fixed at 0.00.
                        case 99:
                            xml.WriteStartElement("PISOutr");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            xml.WriteElementString("pPIS", (objDocumentoFiscal.Emitente.AliquotaPis / 100).ToString("#0.0000"));
                            xml.WriteElementString("qBCProd", "0.00");
                            xml.WriteElementString("vAliqProd", "0.00");
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPisProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        // Any other PIS code throws. As with the ICMS default, the whole coupon is
                        // abandoned and the catch closes the writer.
                        default:
                            throw new Exception("CODIGO CST/CSOSN DO PIS INFORMADO NÃO IDENTIFICADO: " + produto.CstPis.ToString());
                    }
                    xml.WriteEndElement();

                    // COFINS follows the PIS scheme case for case, using AliquotaCofins and COFINS
                    // element names. The two switches are kept parallel.
                    decimal valorCofinsProduto = UtilitariosConversao.ArredondarValor(valorTotalProduto * objDocumentoFiscal.Emitente.AliquotaCofins / 100);
                    xml.WriteStartElement("COFINS");
                    switch (produto.CstCofins)
                    {
                        case 1:
                            xml.WriteStartElement("COFINSAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            xml.WriteElementString("pCOFINS", (objDocumentoFiscal.Emitente.AliquotaCofins / 100).ToString("#0.0000"));
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valorCofinsProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 2:
                            xml.WriteStartElement("COFINSAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            xml.WriteElementString("pCOFINS", (objDocumentoFiscal.Emitente.AliquotaCofins / 100).ToString("#0.0000"));
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valorCofinsProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 5:
                            xml.WriteStartElement("COFINSAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            xml.WriteElementString("pCOFINS", (objDocumentoFiscal.Emitente.AliquotaCofins / 100).ToString("#0.0000"));
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valorCofinsProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        // CST 3 again multiplies quantity by the emitter rate directly, instead of
                        // taking a percentage of the gross.
                        case 3:
                            valorCofinsProduto = UtilitariosConversao.ArredondarValor(produto.Quantidade * objDocumentoFiscal.Emitente.AliquotaCofins);
                            xml.WriteStartElement("COFINSQtde");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteElementString("qBCProd", "0.00");
                            xml.WriteElementString("vAliqProd", "0.00");
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valorCofinsProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        // CST 4, 6, 7, 8 and 9 emit COFINSNT with the code only.
                        case 4:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 6:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 7:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 8:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 9:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        // 49 and 99 mirror PISSN and PISOutr, with the COFINS rate and value.
                        case 49:
                            xml.WriteStartElement("COFINSSN");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 99:
                            xml.WriteStartElement("COFINSOutr");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(produto.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valorTotalProduto), 2, true));
                            xml.WriteElementString("pCOFINS", (objDocumentoFiscal.Emitente.AliquotaCofins / 100).ToString("#0.0000"));
                            xml.WriteElementString("qBCProd", "0.00");
                            xml.WriteElementString("vAliqProd", "0.00");
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valorCofinsProduto, 2, true));
                            xml.WriteEndElement();
                            break;
                        default:
                            // Unknown COFINS codes abort the coupon in the same way as the PIS and
                            // ICMS defaults.
                            throw new Exception("CODIGO CST/CSOSN DO COFINS INFORMADO NÃO IDENTIFICADO: " + produto.CstCofins.ToString());
                    }
                    xml.WriteEndElement();

                    // Closes imposto. The infAdProd that follows belongs inside det, after
                    // imposto, and not inside imposto.
                    xml.WriteEndElement();

                    // Per-item free text is written only when it is non-empty, and it passes
                    // through RemoveCaracteresNFe.
                    if (!string.IsNullOrEmpty(produto.DadosAdicionais))
                        xml.WriteElementString("infAdProd", UtilitariosConversao.RemoveCaracteresNFe(produto.DadosAdicionais));

                    // Closes det for this item.
                    xml.WriteEndElement();
                }

                // No product or coupon sums are computed into total here. It holds only the
                // optional subtotal adjustment and the coupon-wide tax estimate.
                xml.WriteStartElement("total");

                // List.Find returns the first match or null, so only the first Desconto entry and
                // the first Acrescimo entry count. Later entries of those types are ignored here,
                // and the payment loop below skips them too.
                var dupDesconto = objDocumentoFiscal.Duplicatas.Find(w => w.TipoValor == TipoValorDuplicata.Desconto);
                var dupAcrescimo = objDocumentoFiscal.Duplicatas.Find(w => w.TipoValor == TipoValorDuplicata.Acrescimo);
                // DescAcrEntr is opened only when at least one of the two values is positive, so
                // it is never written empty. Inside, each child still checks its own value.
                if ((dupDesconto != null && dupDesconto.Valor > 0) || (dupAcrescimo != null && dupAcrescimo.Valor > 0))
                {
                    xml.WriteStartElement("DescAcrEntr");
                    if (dupDesconto != null && dupDesconto.Valor > 0)
                        xml.WriteElementString("vDescSubtot", Formatacoes.FormataValorNFe(dupDesconto.Valor, 2, true));
                    if (dupAcrescimo != null && dupAcrescimo.Valor > 0)
                        xml.WriteElementString("vAcresSubtot", Formatacoes.FormataValorNFe(dupAcrescimo.Valor, 2, true));
                    xml.WriteEndElement();
                }

                // The coupon-wide estimate is recomputed from the unrounded sum of quantity times
                // price, not from the per-item vItem12741 values. Example with rate 10 and two
                // items of 1.25 each: each item gives 0.125 before rounding, while the total gives
                // 2.50 * 10 / 100 = 0.25. The rounded item values therefore need not add up to it.
                if (objDocumentoFiscal.Emitente.AliquotaTributos > 0)
                {
                    decimal valorTributosFederais = UtilitariosConversao.ArredondarValor(objDocumentoFiscal.Produtos.Sum(s => s.Quantidade * s.ValorUnitario) * objDocumentoFiscal.Emitente.AliquotaTributos / 100);

                    xml.WriteElementString("vCFeLei12741", Formatacoes.FormataValorNFe(valorTributosFederais, 2, true));
                }

                xml.WriteEndElement();

                // pgto is written even when there are no payment entries. Each Duplicata entry
                // becomes one MP, in list order.
                xml.WriteStartElement("pgto");
                foreach (var duplicata in objDocumentoFiscal.Duplicatas)
                {
                    if (duplicata.TipoValor != TipoValorDuplicata.Duplicata)
                        continue;

                    xml.WriteStartElement("MP");
                    // The payment-method enum is cast to long and written with width 2 as cMP. vMP
                    // is the entry's Valor.
                    xml.WriteElementString("cMP", UtilitariosConversao.GetSomenteNumero((long)duplicata.FormaPagamento, 2));
                    xml.WriteElementString("vMP", Formatacoes.FormataValorNFe(duplicata.Valor, 2, true));
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();

                // infCpl receives the document's extra text as it is, without the
                // RemoveCaracteresNFe pass used for the other free text. XmlTextWriter still
                // escapes XML special characters.
                if (!string.IsNullOrEmpty(objDocumentoFiscal.DadosAdicionais))
                {
                    xml.WriteStartElement("infAdic");
                    xml.WriteElementString("infCpl", objDocumentoFiscal.DadosAdicionais);
                    xml.WriteEndElement();
                }

                // These two calls close infCFe and CFe. Close then flushes and releases the file
                // so that ReadAllText can open it.
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.Close();

                // The result is read back from the file. The file stays in the temp folder, and
                // EnviarDados_ENviarVenda later deletes and rewrites the same path.
                dados = File.ReadAllText(arquivo);
            }
            catch (Exception)
            {
                // Closing here releases the handle on a half-written file; the exception is then
                // rethrown unchanged.
                if (xml != null)
                    xml.Close();
                throw;
            }

            return dados;
        }

        /// <summary>
        /// Builds the cancel request XML. It puts the stored key in the chCanc attribute, uses the
        /// same signing string and register number as the sale, and writes empty emit and dest
        /// elements. It does not call GerarChaveAcesso, so ChaveAcesso must already be set on the
        /// document, for example by an earlier GerarDados_EnviarVenda on the same object. Output
        /// goes to one fixed file name, which each call overwrites.
        /// </summary>
        public string GerarDados_CancelarUltimaVenda(NfeDocumentoFiscal objDocumentoFiscal)
        {
            string dados = string.Empty;

            try
            {
                string arquivo = _diretorioTemp + @"\SAT_CancelarUltimaVenda.xml";

                // The writer is local to the try block, and the catch below only rethrows.
                XmlTextWriter xml = new XmlTextWriter(arquivo, null);
                xml.WriteStartDocument();
                xml.Formatting = Formatting.Indented;
                xml.WriteStartElement("CFeCanc");
                xml.WriteStartElement("infCFe");
                // chCanc takes ChaveAcesso verbatim; nothing here checks it.
                xml.WriteAttributeString("chCanc", objDocumentoFiscal.ChaveAcesso);
                xml.WriteStartElement("ide");
                xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14));
                xml.WriteElementString("signAC", _certificadoSat);
                xml.WriteElementString("numeroCaixa", "001");
                xml.WriteEndElement();
                // emit and dest are opened and closed with no content in between, which gives
                // empty elements.
                xml.WriteStartElement("emit");
                xml.WriteEndElement();
                xml.WriteStartElement("dest");
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.Close();

                // As in the sale builder, the returned text is whatever the file holds after
                // Close.
                dados = File.ReadAllText(arquivo);
            }
            catch (Exception)
            {
                throw;
            }

            return dados;
        }

        /// <summary>
        /// Runs the same folder exchange as EnviarDados_ENviarVenda and differs from it only in the
        /// -testsat-cfe.xml suffix. GerarDados_EnviarVenda must run first, because it sets
        /// ChaveAcesso, which both file paths below use. The parameter is never reassigned here;
        /// the change the caller sees is the ChaveAcesso property set by the builder.
        /// </summary>
        public string EnviarDados_TesteFimAFim(ref NfeDocumentoFiscal objDocumentoFiscal)
        {
            string retorno = "";

            try
            {
                UtilitariosDevExpress.SetWaitDescription("Exportando Dados XML...");
                string dadosVenda = GerarDados_EnviarVenda(objDocumentoFiscal);
                // Reply and request folders sit under a fixed root, then the 14-digit emitter
                // CNPJ, then sat\retorno or sat\envio. Both must exist, because GetFiles, Delete
                // and Copy below throw DirectoryNotFoundException otherwise.
                string caminhoArquivoRetorno = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14) + @"\sat\retorno";
                string arquivoTemp = _diretorioTemp + @"\" + objDocumentoFiscal.ChaveAcesso + "-testsat-cfe.xml";
                string arquivoEnvio = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14) + @"\sat\envio\" + objDocumentoFiscal.ChaveAcesso + "-testsat-cfe.xml";

                UtilitariosDevExpress.SetWaitDescription("Limpando cache de retorno...");
                // Every top-level file in retorno is deleted first, so that the polling loop does
                // not pick up an earlier reply. A file held open elsewhere makes File.Delete throw
                // IOException, which aborts the send.
                DirectoryInfo directory = new DirectoryInfo(caminhoArquivoRetorno);
                foreach (FileInfo file in directory.GetFiles())
                {
                    File.Delete(file.FullName);
                }

                UtilitariosDevExpress.SetWaitDescription("Criando arquivo XML SAT para envio...");
                // File.Delete does not throw for a missing file, so this only clears a leftover
                // from an earlier run with the same key.
                File.Delete(arquivoTemp);
                // By default StreamWriter writes UTF-8 without a byte order mark. The text already
                // carries the XML declaration produced by the builder.
                StreamWriter sw = new StreamWriter(arquivoTemp);
                sw.Write(dadosVenda);
                sw.Close();

                UtilitariosDevExpress.SetWaitDescription("Transferindo arquivo XML SAT para envio à SEFAZ...");
                // The old envio copy is deleted, and Copy is also told to overwrite.
                File.Delete(arquivoEnvio);
                File.Copy(arquivoTemp, arquivoEnvio, true);

                // Timing starts after the copy, so the limit covers only the wait for a reply.
                DateTime inicioTimeOut = DateTime.Now;
                TimeSpan tempo = new TimeSpan();

                UtilitariosDevExpress.SetWaitDescription("Aguardando retorno da SEFAZ...");
                IEnumerable<FileInfo> arquivos = null;
                // The loop polls without any pause between checks. It ends when a .err or .xml
                // file appears, or when the Seconds component of the elapsed time reaches
                // _tempoTimeOut; with the value 20, that happens about 20 seconds in. The query is
                // rebuilt on each pass, and arquivos keeps the last lazy result.
                while ((arquivos == null || arquivos.Count() == 0) && tempo.Seconds < _tempoTimeOut)
                {
                    tempo = DateTime.Now - inicioTimeOut;

                    // The Extension comparison is ordinal and case-sensitive, so names ending in
                    // .XML or .ERR are not matched.
                    arquivos = directory.EnumerateFiles().Where(w => w.Extension == ".err" || w.Extension == ".xml");
                }

                // Count() enumerates the folder again. When nothing has arrived, retorno stays
                // empty and the method returns an empty string, so the result alone does not
                // distinguish a timeout from an empty reply file.
                if (arquivos.Count() > 0)
                {
                    UtilitariosDevExpress.SetWaitDescription("Processando retorno da SEFAZ...");
                    // ToList takes one snapshot of the folder, so the checks below all see the
                    // same set of files.
                    var listFiles = arquivos.ToList();
                    // An error file takes precedence: if any .err file exists, its text is
                    // returned even when an .xml reply is also present.
                    if (listFiles.Exists(e => e.Extension == ".err"))
                    {
                        var erro = listFiles.FirstOrDefault(w => w.Extension == ".err");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(erro.FullName)) ;

                        // Before this read, the empty-bodied while spins, without sleeping and
                        // with no time limit, for as long as ChecarSeEstaEmUso reports the file as
                        // in use.
                        var arquivo = new StreamReader(erro.FullName);
                        retorno = arquivo.ReadToEnd();
                        arquivo.Close();
                    }
                    else
                    {
                        // With several .xml files present, FirstOrDefault takes the first one in
                        // directory enumeration order, which the file system decides.
                        var retornoFile = listFiles.FirstOrDefault(w => w.Extension == ".xml");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(retornoFile.FullName)) ;

                        var arquivoRetorno = new StreamReader(retornoFile.FullName);
                        retorno = arquivoRetorno.ReadToEnd();
                        arquivoRetorno.Close();
                    }
                }
            }
            catch (Exception)
            {
                // The catch only rethrows, so any IO failure reaches the caller with its original
                // stack.
                throw;
            }

            return retorno;
        }

        /// <summary>
        /// Requests a SAT query by placing an empty request file in envio and returning the first
        /// reply text from retorno. It follows the same clearing, copying and polling steps as
        /// EnviarDados_TesteFimAFim. The only emitter value it uses is the CNPJ, for the folder
        /// paths.
        /// </summary>
        public string EnviarDados_ConsultarSat(NfeEmitente objEmitente)
        {
            string retorno = "";

            try
            {
                UtilitariosDevExpress.SetWaitDescription("Exportando Dados XML...");
                string caminhoArquivoRetorno = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objEmitente.Cnpj, 14) + @"\sat\retorno";
                // DateTime.Today carries midnight, so the HHmmss part of the name is always 000000
                // and the name repeats for every call on the same day. The Delete calls before
                // writing, and the overwrite flag on Copy, make a repeated call replace the
                // earlier file.
                string arquivoTemp = _diretorioTemp + @"\" + DateTime.Today.ToString("yyyyMMddTHHmmss") + "-sat-cons.xml";
                string arquivoEnvio = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objEmitente.Cnpj, 14) + @"\sat\envio\" + DateTime.Today.ToString("yyyyMMddTHHmmss") + "-sat-cons.xml";

                UtilitariosDevExpress.SetWaitDescription("Limpando cache de retorno...");
                DirectoryInfo directory = new DirectoryInfo(caminhoArquivoRetorno);
                foreach (FileInfo file in directory.GetFiles())
                {
                    File.Delete(file.FullName);
                }

                UtilitariosDevExpress.SetWaitDescription("Criando arquivo XML SAT para envio...");
                File.Delete(arquivoTemp);
                StreamWriter sw = new StreamWriter(arquivoTemp);
                // The request body is empty; only the -sat-cons suffix distinguishes this file
                // from the other requests.
                sw.Write("");
                sw.Close();

                UtilitariosDevExpress.SetWaitDescription("Transferindo arquivo XML SAT para envio à SEFAZ...");
                File.Delete(arquivoEnvio);
                File.Copy(arquivoTemp, arquivoEnvio, true);

                DateTime inicioTimeOut = DateTime.Now;
                TimeSpan tempo = new TimeSpan();

                UtilitariosDevExpress.SetWaitDescription("Aguardando retorno da SEFAZ...");
                IEnumerable<FileInfo> arquivos = null;
                // The wait loop and the timeout rule are the same as in the sale sender.
                while ((arquivos == null || arquivos.Count() == 0) && tempo.Seconds < _tempoTimeOut)
                {
                    tempo = DateTime.Now - inicioTimeOut;

                    arquivos = directory.EnumerateFiles().Where(w => w.Extension == ".err" || w.Extension == ".xml");
                }

                if (arquivos.Count() > 0)
                {
                    UtilitariosDevExpress.SetWaitDescription("Processando retorno da SEFAZ...");
                    var listFiles = arquivos.ToList();
                    // Here too, an .err reply takes precedence over an .xml reply.
                    if (listFiles.Exists(e => e.Extension == ".err"))
                    {
                        var erro = listFiles.FirstOrDefault(w => w.Extension == ".err");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(erro.FullName)) ;

                        var arquivo = new StreamReader(erro.FullName);
                        retorno = arquivo.ReadToEnd();
                        arquivo.Close();
                    }
                    else
                    {
                        var retornoFile = listFiles.FirstOrDefault(w => w.Extension == ".xml");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(retornoFile.FullName)) ;

                        var arquivoRetorno = new StreamReader(retornoFile.FullName);
                        retorno = arquivoRetorno.ReadToEnd();
                        arquivoRetorno.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // An empty string here means that no reply file was found before the loop stopped, or
            // that the reply file itself was empty.
            return retorno;
        }

        /// <summary>
        /// Status request that is identical to EnviarDados_ConsultarSat except for the -sat-statop
        /// suffix on the empty request file.
        /// </summary>
        public string EnviarDados_ConsultarStatusOperacional(NfeEmitente objEmitente)
        {
            string retorno = "";

            try
            {
                UtilitariosDevExpress.SetWaitDescription("Exportando Dados XML...");
                string caminhoArquivoRetorno = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objEmitente.Cnpj, 14) + @"\sat\retorno";
                string arquivoTemp = _diretorioTemp + @"\" + DateTime.Today.ToString("yyyyMMddTHHmmss") + "-sat-statop.xml";
                string arquivoEnvio = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objEmitente.Cnpj, 14) + @"\sat\envio\" + DateTime.Today.ToString("yyyyMMddTHHmmss") + "-sat-statop.xml";

                UtilitariosDevExpress.SetWaitDescription("Limpando cache de retorno...");
                DirectoryInfo directory = new DirectoryInfo(caminhoArquivoRetorno);
                // All senders share this folder, so clearing retorno also removes replies left by
                // any other request type for this CNPJ.
                foreach (FileInfo file in directory.GetFiles())
                {
                    File.Delete(file.FullName);
                }

                UtilitariosDevExpress.SetWaitDescription("Criando arquivo XML SAT para envio...");
                File.Delete(arquivoTemp);
                StreamWriter sw = new StreamWriter(arquivoTemp);
                // An empty body again; the suffix is the only thing that makes this request
                // different.
                sw.Write("");
                sw.Close();

                UtilitariosDevExpress.SetWaitDescription("Transferindo arquivo XML SAT para envio à SEFAZ...");
                File.Delete(arquivoEnvio);
                File.Copy(arquivoTemp, arquivoEnvio, true);

                DateTime inicioTimeOut = DateTime.Now;
                TimeSpan tempo = new TimeSpan();

                UtilitariosDevExpress.SetWaitDescription("Aguardando retorno da SEFAZ...");
                IEnumerable<FileInfo> arquivos = null;
                // The same bounded polling as the other senders; with nothing found, the method
                // returns an empty string.
                while ((arquivos == null || arquivos.Count() == 0) && tempo.Seconds < _tempoTimeOut)
                {
                    tempo = DateTime.Now - inicioTimeOut;

                    arquivos = directory.EnumerateFiles().Where(w => w.Extension == ".err" || w.Extension == ".xml");
                }

                if (arquivos.Count() > 0)
                {
                    UtilitariosDevExpress.SetWaitDescription("Processando retorno da SEFAZ...");
                    var listFiles = arquivos.ToList();
                    if (listFiles.Exists(e => e.Extension == ".err"))
                    {
                        var erro = listFiles.FirstOrDefault(w => w.Extension == ".err");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(erro.FullName)) ;

                        var arquivo = new StreamReader(erro.FullName);
                        retorno = arquivo.ReadToEnd();
                        arquivo.Close();
                    }
                    else
                    {
                        var retornoFile = listFiles.FirstOrDefault(w => w.Extension == ".xml");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(retornoFile.FullName)) ;

                        var arquivoRetorno = new StreamReader(retornoFile.FullName);
                        retorno = arquivoRetorno.ReadToEnd();
                        arquivoRetorno.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return retorno;
        }

        /// <summary>
        /// Sends the cancel request built by GerarDados_CancelarUltimaVenda. It relies on
        /// ChaveAcesso already being set on the document: the builder puts the key into chCanc, and
        /// this method uses it in the -sat-canc.xml names. A null key leaves only the suffix as the
        /// file name.
        /// </summary>
        public string EnviarDados_CancelarUltimaVenda(ref NfeDocumentoFiscal objDocumentoFiscal)
        {
            string retorno = "";

            try
            {
                UtilitariosDevExpress.SetWaitDescription("Exportando Dados XML...");
                // The cancel builder writes its own fixed-name temp file. The same text is written
                // again below under the key-based name.
                string dadosVenda = GerarDados_CancelarUltimaVenda(objDocumentoFiscal);
                string caminhoArquivoRetorno = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14) + @"\sat\retorno";
                string arquivoTemp = _diretorioTemp + @"\" + objDocumentoFiscal.ChaveAcesso + "-sat-canc.xml";
                string arquivoEnvio = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14) + @"\sat\envio\" + objDocumentoFiscal.ChaveAcesso + "-sat-canc.xml";

                UtilitariosDevExpress.SetWaitDescription("Limpando cache de retorno...");
                DirectoryInfo directory = new DirectoryInfo(caminhoArquivoRetorno);
                foreach (FileInfo file in directory.GetFiles())
                {
                    File.Delete(file.FullName);
                }

                UtilitariosDevExpress.SetWaitDescription("Criando arquivo XML SAT para envio...");
                File.Delete(arquivoTemp);
                StreamWriter sw = new StreamWriter(arquivoTemp);
                sw.Write(dadosVenda);
                sw.Close();

                UtilitariosDevExpress.SetWaitDescription("Transferindo arquivo XML SAT para envio à SEFAZ...");
                File.Delete(arquivoEnvio);
                File.Copy(arquivoTemp, arquivoEnvio, true);

                DateTime inicioTimeOut = DateTime.Now;
                TimeSpan tempo = new TimeSpan();

                UtilitariosDevExpress.SetWaitDescription("Aguardando retorno da SEFAZ...");
                IEnumerable<FileInfo> arquivos = null;
                while ((arquivos == null || arquivos.Count() == 0) && tempo.Seconds < _tempoTimeOut)
                {
                    tempo = DateTime.Now - inicioTimeOut;

                    arquivos = directory.EnumerateFiles().Where(w => w.Extension == ".err" || w.Extension == ".xml");
                }

                if (arquivos.Count() > 0)
                {
                    UtilitariosDevExpress.SetWaitDescription("Processando retorno da SEFAZ...");
                    var listFiles = arquivos.ToList();
                    if (listFiles.Exists(e => e.Extension == ".err"))
                    {
                        var erro = listFiles.FirstOrDefault(w => w.Extension == ".err");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(erro.FullName)) ;

                        var arquivo = new StreamReader(erro.FullName);
                        retorno = arquivo.ReadToEnd();
                        arquivo.Close();
                    }
                    else
                    {
                        var retornoFile = listFiles.FirstOrDefault(w => w.Extension == ".xml");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(retornoFile.FullName)) ;

                        var arquivoRetorno = new StreamReader(retornoFile.FullName);
                        retorno = arquivoRetorno.ReadToEnd();
                        arquivoRetorno.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return retorno;
        }

        /// <summary>
        /// Main sale path. It builds the coupon with GerarDados_EnviarVenda, which also sets
        /// ChaveAcesso, then runs the folder exchange. It returns the reply text, or an empty
        /// string when nothing arrives before the loop stops. The caller's document keeps the new
        /// key even when the exchange later throws.
        /// </summary>
        public string EnviarDados_ENviarVenda(ref NfeDocumentoFiscal objDocumentoFiscal)
        {
            string retorno = "";

            try
            {
                UtilitariosDevExpress.SetWaitDescription("Exportando Dados XML...");
                string dadosVenda = GerarDados_EnviarVenda(objDocumentoFiscal);
                string caminhoArquivoRetorno = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14) + @"\sat\retorno";
                // This is the same path the builder already wrote to. The Delete and rewrite below
                // replace that file with the text that ReadAllText returned.
                string arquivoTemp = _diretorioTemp + @"\" + objDocumentoFiscal.ChaveAcesso + "-sat.xml";
                string arquivoEnvio = @"c:\unimake\uninfe\" + UtilitariosConversao.GetSomenteNumero(objDocumentoFiscal.Emitente.Cnpj, 14) + @"\sat\envio\" + objDocumentoFiscal.ChaveAcesso + "-sat.xml";

                UtilitariosDevExpress.SetWaitDescription("Limpando cache de retorno...");
                DirectoryInfo directory = new DirectoryInfo(caminhoArquivoRetorno);
                foreach (FileInfo file in directory.GetFiles())
                {
                    File.Delete(file.FullName);
                }

                UtilitariosDevExpress.SetWaitDescription("Criando arquivo XML SAT para envio...");
                File.Delete(arquivoTemp);
                StreamWriter sw = new StreamWriter(arquivoTemp);
                sw.Write(dadosVenda);
                sw.Close();

                UtilitariosDevExpress.SetWaitDescription("Transferindo arquivo XML SAT para envio à SEFAZ...");
                File.Delete(arquivoEnvio);
                File.Copy(arquivoTemp, arquivoEnvio, true);

                DateTime inicioTimeOut = DateTime.Now;
                TimeSpan tempo = new TimeSpan();

                UtilitariosDevExpress.SetWaitDescription("Aguardando retorno da SEFAZ...");
                IEnumerable<FileInfo> arquivos = null;
                while ((arquivos == null || arquivos.Count() == 0) && tempo.Seconds < _tempoTimeOut)
                {
                    tempo = DateTime.Now - inicioTimeOut;

                    // Any .err or .xml file in retorno counts as the reply, since the folder was
                    // emptied just before the request was copied.
                    arquivos = directory.EnumerateFiles().Where(w => w.Extension == ".err" || w.Extension == ".xml");
                }

                if (arquivos.Count() > 0)
                {
                    UtilitariosDevExpress.SetWaitDescription("Processando retorno da SEFAZ...");
                    var listFiles = arquivos.ToList();
                    if (listFiles.Exists(e => e.Extension == ".err"))
                    {
                        var erro = listFiles.FirstOrDefault(w => w.Extension == ".err");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(erro.FullName)) ;

                        var arquivo = new StreamReader(erro.FullName);
                        retorno = arquivo.ReadToEnd();
                        arquivo.Close();
                    }
                    else
                    {
                        var retornoFile = listFiles.FirstOrDefault(w => w.Extension == ".xml");

                        while (UtilitariosArquivo.ChecarSeEstaEmUso(retornoFile.FullName)) ;

                        var arquivoRetorno = new StreamReader(retornoFile.FullName);
                        retorno = arquivoRetorno.ReadToEnd();
                        arquivoRetorno.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // The returned text is either the error file or the XML reply; callers must inspect it
            // to tell which one they received.
            return retorno;
        }
    }
}
