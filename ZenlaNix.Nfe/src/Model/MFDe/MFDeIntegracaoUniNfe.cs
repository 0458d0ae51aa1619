/*
 * Writes one transport manifest as an indented XML file from an MFDeDocumentoFiscal. GerarXml
 * builds the target folder from the issuer's CNPJ and the current year and month, and names the
 * file after GetChaveAcesso. It then emits the nested elements in a fixed order: ide, emit,
 * infModal, infDoc, tot and infRespTec, all inside mdfeProc, MDFe and infMDFe. Many fields are
 * fixed literals rather than document data. The class keeps no state between calls.
 */
namespace ZenlaNix.Nfe.Model.MFDe
{
    using ZenlaNix.Nfe;
    using ZenlaNix.Util;
    using System;
    using System.IO;
    using System.Xml;

    public class MFDeIntegracaoUniNfe
    {
        /// <summary>
        /// Builds base\cnpj\year\month\EmProcessamento, passing widths 14, 4 and 2 to
        /// GetSomenteNumero. The date comes from DateTime.Today at call time, so a document written
        /// in March goes under the current year's month-3 folder. Nothing here creates the folder,
        /// so it must already exist before the writer opens the file.
        /// </summary>
        private string GetPastaDestino(string cnpj)
        {
            DateTime hoje = DateTime.Today;

            return Path.Combine("c:\\temp\\MFDe",
                UtilitariosConversao.GetSomenteNumero(cnpj, 14),
                UtilitariosConversao.GetSomenteNumero((object)hoje.Year, 4),
                UtilitariosConversao.GetSomenteNumero((object)hoje.Month, 2),
                "EmProcessamento");
        }

        /// <summary>
        /// Returns the same literal on every call, so every file in a given folder gets the same
        /// name.
        /// </summary>
        private string GetChaveAcesso()
        {
            return "35190857307613000193580010000000011469998891";
        }

        public void GerarXml(MFDeDocumentoFiscal documento)
        {
            string pastaDestino = this.GetPastaDestino(documento.Emitente.Cnpj);
            string nomeArquivo = pastaDestino + "\\" + GetChaveAcesso() + ".xml";

            // Opening the file with this constructor creates it, or replaces an existing file of
            // that name. Passing null for the encoding leaves the encoding to the writer's
            // default.
            XmlTextWriter gravar = new XmlTextWriter(nomeArquivo, null);

            gravar.WriteStartDocument();
            // Indentation is set before the first element is written, so the whole body is
            // indented.
            gravar.Formatting = Formatting.Indented;

            gravar.WriteStartElement("mdfeProc");
            // Writing xmlns as a plain attribute declares the default namespace on the element.
            // infMDFe repeats the declaration below.
            gravar.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/mdfe");
            gravar.WriteAttributeString("versao", "3.00");

            gravar.WriteStartElement("MDFe");
            gravar.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/mdfe");

            gravar.WriteStartElement("infMDFe");
            gravar.WriteAttributeString("versao", "3.00");
            gravar.WriteAttributeString("xmlns", "http://www.portalfiscal.inf.br/mdfe");

            // IDE
            gravar.WriteStartElement("ide");
            // cUF and, below, the UF inside enderEmit both come from the issuer address's
            // CodigoUfIbge.
            gravar.WriteElementString("cUF", UtilitariosConversao.GetSomenteNumero((object)documento.Emitente.Endereco.CodigoUfIbge));
            gravar.WriteElementString("tpAmb", "1");
            gravar.WriteElementString("tpEmit", "2");
            gravar.WriteElementString("serie", "1");
            gravar.WriteElementString("nMDF", UtilitariosConversao.GetSomenteNumero((object)documento.NotaFiscal));
            gravar.WriteElementString("cMDF", UtilitariosConversao.GetSomenteNumero((object)documento.CodigoNotaFiscal));
            gravar.WriteElementString("cDV", "");
            gravar.WriteElementString("modal", "1");
            gravar.WriteElementString("dhEmi", Formatacoes.FormatarDataHoraNFe(documento.DataEmissao));
            gravar.WriteElementString("tpEmis", "1");
            gravar.WriteElementString("procEmi", "0");
            gravar.WriteElementString("verProc", "2019.08a");
            gravar.WriteElementString("UFIni", UtilitariosConversao.GetSomenteNumero(documento.UfOrigem));
            gravar.WriteElementString("UFFim", UtilitariosConversao.GetSomenteNumero(documento.UfDestino));

            gravar.WriteStartElement("infMunCarrega");
            // The loading municipality takes its code from the recipient's delivery address field
            // CodigoUfIbge, and its name from that address's Cidade.
            gravar.WriteElementString("cMunCarrega", UtilitariosConversao.GetSomenteNumero((object)documento.Destinatario.EnderecoEntrega.CodigoUfIbge));
            gravar.WriteElementString("xMunCarrega", documento.Destinatario.EnderecoEntrega.Cidade);
            gravar.WriteEndElement();
            // dhIniViagem reuses DataEmissao, so the trip start time written equals the emission
            // time.
            gravar.WriteElementString("dhIniViagem", Formatacoes.FormatarDataHoraNFe(documento.DataEmissao));
            // Closes ide; infMunCarrega was already closed above, so dhIniViagem sits directly
            // under ide.
            gravar.WriteEndElement();

            // EMIT
            gravar.WriteStartElement("emit");
            gravar.WriteElementString("CNPJ", documento.Emitente.Cnpj);
            gravar.WriteElementString("IE", documento.Emitente.InsEstadual);
            gravar.WriteElementString("xNome", documento.Emitente.Nome);
            gravar.WriteElementString("xFant", documento.Emitente.Fantasia);

            gravar.WriteStartElement("enderEmit");
            gravar.WriteElementString("xLgr", documento.Emitente.Endereco.Logradouro);
            gravar.WriteElementString("nro", documento.Emitente.Endereco.Numero);
            gravar.WriteElementString("xBairro", documento.Emitente.Endereco.Bairro);
            gravar.WriteElementString("cMun", UtilitariosConversao.GetSomenteNumero((object)documento.Emitente.Endereco.CodigoCidadeIbge));
            gravar.WriteElementString("xMun", documento.Emitente.Endereco.Cidade);
            gravar.WriteElementString("CEP", UtilitariosConversao.GetSomenteNumero(documento.Emitente.Endereco.Cep, 8));
            gravar.WriteElementString("UF", UtilitariosConversao.GetSomenteNumero((object)documento.Emitente.Endereco.CodigoUfIbge));
            gravar.WriteElementString("fone", UtilitariosConversao.GetSomenteNumero(documento.Emitente.Telefone));
            gravar.WriteEndElement();

            gravar.WriteEndElement();

            // INFMODAL
            gravar.WriteStartElement("infModal ");
            gravar.WriteAttributeString("versaoModal", "3.00");
            gravar.WriteStartElement("rodo");

            // rodo contains infANTT, veicTracao and codAgPorto; both the RNTRC and the port code
            // are fixed literals.
            gravar.WriteStartElement("infANTT");
            gravar.WriteElementString("RNTRC", "00000000");
            gravar.WriteEndElement();

            gravar.WriteStartElement("veicTracao");
            gravar.WriteElementString("placa", documento.Placa);
            // The second argument to FormataValorNFe differs by field: 0 for tara, 2 for vCarga
            // and 4 for qCarga.
            gravar.WriteElementString("tara", Formatacoes.FormataValorNFe(documento.Tara, 0, true));
            gravar.WriteStartElement("condutor");
            gravar.WriteElementString("xNome", documento.NomeCondutor);
            gravar.WriteElementString("CPF", UtilitariosConversao.GetSomenteNumero(documento.CpfCondutor, 11));
            gravar.WriteEndElement();
            gravar.WriteElementString("tpRod", UtilitariosConversao.GetSomenteNumero((object)documento.TipoVeiculo));
            gravar.WriteElementString("tpCar", UtilitariosConversao.GetSomenteNumero((object)documento.TipoCarroceria));
            gravar.WriteElementString("UF", documento.UfPlaca);
            gravar.WriteEndElement();
            gravar.WriteElementString("codAgPorto", "0000000000000000");

            // These two calls close rodo and then infModal, in that order, to match the start
            // calls above.
            gravar.WriteEndElement();
            gravar.WriteEndElement();

            // CHAVE DE ACESSO
            gravar.WriteStartElement("infDoc");
            gravar.WriteStartElement("infMunDescarga");
            gravar.WriteElementString("cMunDescarga", UtilitariosConversao.GetSomenteNumero((object)documento.CodigoIbgeCidadeDestino));
            gravar.WriteElementString("xMunDescarga", documento.NomeCidadeDestino);
            // All chNFe elements share this one infNFe element, which also holds infUnidTransp
            // after the loop. An empty key list leaves infNFe with only infUnidTransp.
            gravar.WriteStartElement("infNFe");
            foreach (string chave in documento.ChaveDeAcesso)
            {
                gravar.WriteElementString("chNFe", chave);
            }
            gravar.WriteStartElement("infUnidTransp");
            gravar.WriteElementString("tpUnidTransp", "1");
            // The transport unit is identified by the vehicle plate, with a fixed apportioned
            // quantity of 100.00.
            gravar.WriteElementString("idUnidTransp", documento.Placa);
            gravar.WriteElementString("qtdRat", "100.00");
            gravar.WriteEndElement();

            // Closes infNFe, then infMunDescarga, then infDoc, so tot below becomes a sibling of
            // infDoc under infMDFe.
            gravar.WriteEndElement();
            gravar.WriteEndElement();
            gravar.WriteEndElement();

            gravar.WriteStartElement("tot");
            // qNFe is derived from the same list the loop wrote, so it always equals the number of
            // chNFe elements.
            gravar.WriteElementString("qNFe", UtilitariosConversao.GetSomenteNumero((object)documento.ChaveDeAcesso.Count));
            gravar.WriteElementString("vCarga", Formatacoes.FormataValorNFe(documento.ValorCarga, 2, true));
            gravar.WriteElementString("cUnid", "01");
            gravar.WriteElementString("qCarga", Formatacoes.FormataValorNFe(documento.PesoCarga, 4, true));
            gravar.WriteEndElement();

            // INFRESPTEC
            gravar.WriteStartElement("infRespTec");
            // The responsible-technical block reuses the issuer's CNPJ, name and phone from the
            // document.
            gravar.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(documento.Emitente.Cnpj, 14));
            gravar.WriteElementString("xContato", documento.Emitente.Nome);
            gravar.WriteElementString("email", "informatica@empresa.example");
            gravar.WriteElementString("fone", UtilitariosConversao.GetSomenteNumero(documento.Emitente.Telefone));
            gravar.WriteEndElement();

            // The last three closes end infMDFe, MDFe and mdfeProc, balancing the three start
            // calls at the top.
            gravar.WriteEndElement();
            gravar.WriteEndElement();
            gravar.WriteEndElement();

            // Close ends the document and releases the file; until then the output may not be
            // fully written.
            gravar.Close();
            gravar.Dispose();
        }
    }
}
