/*
 * Stores fiscal documents in the NotaFiscal table and reads them back by id, date range, record
 * identification or access key. Each database method that manages a transaction follows one
 * pattern. If the shared Helper has no active transaction, the method opens one, commits it at the
 * end, rolls it back and rethrows on failure, and disposes the Helper in finally. If a transaction
 * is already active, the method joins it instead, which lets the Atualizar methods run lookups and
 * Gravar as a single unit. The Atualizar methods copy an emitted SAT or NFC-e result onto a row
 * and save it through Gravar, and the NFC-e path also records the note number on its series.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin.Model;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// Row model for the NotaFiscal table. Except Id, every property name appears in the column
    /// list Gravar writes, in the same order as the value list.
    /// </summary>
    public class NotaFiscal : FuncoesCadastro
    {
        public long Id { get; set; }
        public string TipoDocumento { get; set; }
        public long Documento { get; set; }
        public string TipoDocumentoEmpresa { get; set; }
        public string DocumentoEmpresa { get; set; }
        public Decimal Valor { get; set; }
        public string ChaveAcesso { get; set; }
        public DateTime DataAutorizacao { get; set; }
        public DateTime DataCancelamento { get; set; }
        public string QrCode { get; set; }
        public string IdentificacaoRegistro { get; set; }
        public string XmlNotaFiscal { get; set; }
        public string ProtocoloAutorizacao { get; set; }
        public string ProtocoloCancelamento { get; set; }

        public NotaFiscal()
        {
            base.SetTabelaNome("NotaFiscal");
        }
        /// <summary>
        /// Passing a caller's helper lets every method below join that helper's open transaction
        /// instead of opening and disposing its own.
        /// </summary>
        public NotaFiscal(DbHelper dbHelper)
        {
            base.SetTabelaNome("NotaFiscal");
            base.Helper = dbHelper;
        }

        /// <summary>
        /// Returns 0 when there is no access key. Otherwise it keeps only the digits of the key and
        /// parses the two at offsets 20 and 21, the model field of the standard access-key layout.
        /// </summary>
        public int GetModelo()
        {
            if (ChaveAcesso.IsNullOrEmpty())
                return 0;

            // A 44-digit key yields the int made from its 21st and 22nd digits. A key with fewer
            // than 22 digits makes Substring throw ArgumentOutOfRangeException.
            int modelo = ConversaoObjetos.GetDBInt32(ConversaoObjetos.GetSomenteNumero(ChaveAcesso).Substring(20,2));
            return modelo;
        }
        /// <summary>
        /// Builds the query from the filter, appending one condition per filled field, and returns
        /// the raw table. Callers map the first row themselves.
        /// </summary>
        public DataTable ConsultarDataTable(NotaFiscal_Filtro filtro)
        {
            bool iniciandoTransacao = false;
            DataTable dtNotaFiscal = new DataTable();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    iniciandoTransacao = true;
                }

                System.Data.SqlClient.SqlCommand cmd = Helper.GetCommand();
                // Only nf.* is projected, so the RestauranteConta join adds no columns. The
                // derived table lets the appended conditions use bare column names. When @id is 0,
                // every row passes the id test.
                cmd.CommandText = @"
select * from (
select 
	nf.* 
from notafiscal as nf
left join RestauranteConta as cta on cta.id = nf.IdentificacaoRegistro
) as t
where
    (id = @id or @id = 0)
";
                cmd.Parameters.AddWithValue("@id", filtro.Id);

                // DateTime.MinValue means no lower bound. Style 111 renders yyyy/mm/dd, so the
                // string comparison is by calendar day and ignores the time of day.
                if (filtro.DataInicial != DateTime.MinValue)
                {
                    cmd.CommandText += " and convert(nvarchar,dataautorizacao,111) >= convert(nvarchar,@DataInicial,111)";
                    cmd.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
                }

                // With style 111, a note authorised late on the DataFinal day still matches,
                // because only the day part is compared.
                if (filtro.DataFinal != DateTime.MinValue)
                {
                    cmd.CommandText += " and convert(nvarchar,dataautorizacao,111) <= convert(nvarchar,@DataFinal,111)";
                    cmd.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
                }
                // Blank or whitespace-only values add no condition.
                if (!String.IsNullOrWhiteSpace(filtro.IdentificacaoRegistro))
                {
                    cmd.CommandText += " AND IdentificacaoRegistro = @IdentificacaoRegistro";
                    cmd.Parameters.AddWithValue("@IdentificacaoRegistro", filtro.IdentificacaoRegistro);
                }
                dtNotaFiscal = Helper.ExecutarConsultaDataTable(cmd);

                // Commits only a transaction this call opened. A joined transaction is left for
                // its owner to finish.
                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                // Disposes the Helper only when this call opened the transaction, so a caller's
                // Helper stays usable.
                if (iniciandoTransacao)
                    Helper.Dispose();
            }

            return dtNotaFiscal;
        }
        /// <summary>
        /// Returns the row with this id, or a new NotaFiscal with Id 0 when none exists. That
        /// returned instance has no Helper set.
        /// </summary>
        public NotaFiscal Consultar(long id)
        {
            bool iniciandoTransacao = false;
            NotaFiscal item = new NotaFiscal();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    iniciandoTransacao = true;
                }

                // An id of 0 would disable the id filter and match every row, so it becomes -1 to
                // keep the lookup to a single id.
                if(id == 0)
                    id = -1;

                // Consulta
                NotaFiscal_Filtro filtro = new NotaFiscal_Filtro();
                filtro.Id = id;

                // A transaction is active here, so ConsultarDataTable joins it rather than opening
                // its own.
                DataTable dt = this.ConsultarDataTable(filtro);
                if (dt.Rows.Count > 0)
                    item = ConversaoObjetos.ConverterParaLista<NotaFiscal>(dt)[0];
                
                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }

            return item;
        }
        /// <summary>
        /// Inserts when Id is 0 or less and updates when Id is positive. After an insert, Id holds
        /// the new key.
        /// </summary>
        public override void Gravar()
        {
            bool iniciandoTransacao = false;
            try
            {
                // The column names and the values below are parallel lists. Adding a column means
                // adding its value at the same position.
                List<string> campos = new List<string>(){
                    "TipoDocumento",
                    "Documento",
                    "TipoDocumentoEmpresa",
                    "DocumentoEmpresa",
                    "Valor",
                    "ChaveAcesso",
                    "DataAutorizacao",
                    "DataCancelamento",
                    "QrCode",
                    "IdentificacaoRegistro",
                    "XmlNotaFiscal",
                    "ProtocoloAutorizacao",
                    "ProtocoloCancelamento",  
                };
                List<object> valores = new List<object>(){
                    this.TipoDocumento,
                    this.Documento,
                    this.TipoDocumentoEmpresa,
                    this.DocumentoEmpresa,
                    this.Valor,
                    this.ChaveAcesso,
                    this.DataAutorizacao,
                    this.DataCancelamento,
                    this.QrCode,
                    this.IdentificacaoRegistro,
                    this.XmlNotaFiscal,
                    this.ProtocoloAutorizacao,
                    this.ProtocoloCancelamento,
                };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    iniciandoTransacao = true;
                }

                if (this.Id > 0) //faz alteração
                {
                    // Updates the row whose key is this Id, sent as a string.
                    Helper.AlterarNovo(campos, valores, varTabela, this.Id.ToString());
                }
                else
                {
                    // InserirNovo returns the generated key, which later calls to Gravar use to
                    // take the update branch.
                    this.Id = Helper.InserirNovo(campos, valores, varTabela);
                }

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }
        }
        /// <summary>
        /// Returns the row with the latest dataautorizacao, or a blank NotaFiscal with Id 0 when
        /// the table is empty.
        /// </summary>
        public NotaFiscal ConsultarUltimaNfEmitida()
        {
            bool iniciandoTransacao = false;
            NotaFiscal item = new NotaFiscal();
            try
            {
                // Inicializa transação
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    iniciandoTransacao = true;
                }

                System.Data.SqlClient.SqlCommand cmd = Helper.GetCommand();
                cmd.CommandText = "select top 1 * from notafiscal order by dataautorizacao desc";
                DataTable dt = Helper.ExecutarConsultaDataTable(cmd);

                if (dt.Rows.Count > 0)
                    item = ConversaoObjetos.ConverterParaLista<NotaFiscal>(dt)[0];

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }

            return item;
        }
        /// <summary>
        /// Finds the row linked to a record identification. A null or empty value skips the query
        /// and returns a blank NotaFiscal.
        /// </summary>
        public NotaFiscal ConsultarPorIdentificacao(string identificacao)
        {
            bool iniciandoTransacao = false;
            NotaFiscal item = new NotaFiscal();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    iniciandoTransacao = true;
                }

                // A whitespace-only value passes this test. ConsultarDataTable then ignores it,
                // and with filtro.Id left at 0 the first row of the unfiltered result is returned.
                if (!String.IsNullOrEmpty(identificacao))
                {
                    // Consulta
                    NotaFiscal_Filtro filtro = new NotaFiscal_Filtro();
                    filtro.IdentificacaoRegistro = identificacao;

                    DataTable dt = ConsultarDataTable(filtro);
                    if (dt.Rows.Count > 0)
                        item = ConversaoObjetos.ConverterParaLista<NotaFiscal>(dt)[0];
                }

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }

            return item;
        }
        /// <summary>
        /// Uses the inherited text-filter search. Single quotes are doubled so the key stays one
        /// SQL literal, and a null key searches for ''. It returns a blank NotaFiscal with Id 0
        /// when nothing matches.
        /// </summary>
        public NotaFiscal ConsultarPorChaveAcesso(string chaveAcesso)
        {
            DataTable dt = this.PesquisaDataTable(@"chaveacesso = '" + (chaveAcesso ?? string.Empty).Replace("'", "''") + "'", "");

            if (dt.Rows.Count > 0)
                return ConversaoObjetos.ConverterParaLista<NotaFiscal>(dt).FirstOrDefault();
            else
                return new NotaFiscal();
        }


        /// <summary>
        /// Copies the SAT sale result onto this instance and saves it through Gravar inside one
        /// transaction. Whether it inserts or updates depends on this.Id.
        /// </summary>
        public void AtualizarNotaFiscalSAT(DadosVendaSAT objDocumentoFiscalSAT)
        {
            bool iniciandoTransacao = false;
            try
            {

                // Inicializa transação
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    iniciandoTransacao = true;
                }

                this.DataAutorizacao = objDocumentoFiscalSAT.DataAutorizacao;
                this.ChaveAcesso = objDocumentoFiscalSAT.ChaveAcesso;
                this.QrCode = objDocumentoFiscalSAT.CodigoQRCode;
                this.Documento = objDocumentoFiscalSAT.NotaFiscal;
                // A document longer than 11 characters is classed "J" and any other length "F".
                // When Documento is null, TipoDocumentoEmpresa keeps its previous value, but
                // DocumentoEmpresa is still set to null below.
                if (objDocumentoFiscalSAT.Documento != null)
                    if (objDocumentoFiscalSAT.Documento.Length > 11)
                        this.TipoDocumentoEmpresa = "J";
                    else
                        this.TipoDocumentoEmpresa = "F";

                this.DocumentoEmpresa = objDocumentoFiscalSAT.Documento;

                // Gravar finds the transaction active and joins it, so a failure inside it rolls
                // back through the catch blocks here.
                this.Gravar();

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }
        }

        /// <summary>
        /// Imports a SAT XML file. It rejects an access key that is already stored, inserts a new
        /// row, then copies the file's XML into the storage folder.
        /// </summary>
        public void AtualizarNotaFiscalSATXML(string fileNameXml)
        {
            // The logged company's CNPJ is passed to the conversion together with the file path.
            ObdaLin.NotaFiscal objNotaFiscal = ObdaLin.Sat.UtilitariosSAT.ConverteParaNotaFiscal(fileNameXml, Ambiente.empresaLogado.Cnpj);
            NotaFiscal objNotaFiscalConsulta = this.ConsultarPorChaveAcesso(objNotaFiscal.ChaveAcesso);

            // The duplicate check runs before any transaction is opened and throws TorlaLorError
            // when a row with this key exists.
            if (objNotaFiscalConsulta.Id > 0)
                throw new TorlaLorError("Nota Já registrada no sistema");

            bool iniciandoTransacao = false;
            try
            {

                // Inicializa transação
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    iniciandoTransacao = true;
                }

                // The instance returned by the lookup lacks this Helper. Setting it makes its
                // Gravar join the current transaction.
                objNotaFiscalConsulta.SetHelper(Helper);

                objNotaFiscalConsulta.ChaveAcesso = objNotaFiscal.ChaveAcesso;
                objNotaFiscalConsulta.DataAutorizacao = objNotaFiscal.DataAutorizacao;
                objNotaFiscalConsulta.DataCancelamento = objNotaFiscal.DataCancelamento;
                objNotaFiscalConsulta.Documento = objNotaFiscal.Documento;
                objNotaFiscalConsulta.DocumentoEmpresa = objNotaFiscal.DocumentoEmpresa;
                objNotaFiscalConsulta.IdentificacaoRegistro = objNotaFiscal.IdentificacaoRegistro;
                objNotaFiscalConsulta.QrCode = objNotaFiscal.QrCode;
                objNotaFiscalConsulta.TipoDocumento = objNotaFiscal.TipoDocumento;
                objNotaFiscalConsulta.TipoDocumentoEmpresa = objNotaFiscal.TipoDocumentoEmpresa;
                objNotaFiscalConsulta.Valor = objNotaFiscal.Valor;
                // The lookup found no row, so Id is 0 and Gravar inserts.
                objNotaFiscalConsulta.Gravar();

                System.IO.StreamReader reader = new System.IO.StreamReader(fileNameXml);
                string xml = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();

                // The file content is written to the storage folder, keyed by access key. If this
                // throws, the insert is rolled back when this call owns the transaction.
                ObdaLin.Sat.UtilitariosSAT.SalvarXmlVenda(xml, objNotaFiscal.ChaveAcesso, Ambiente.configuracaoSistema.PastaArmazenamento);

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }
        }

        /// <summary>
        /// Saves a SAT emission result by access key, inserting when no row has the key and
        /// updating otherwise. It also links the row to the given record identification and stores
        /// the signed XML.
        /// </summary>
        public void AtualizarNotaFiscalSATXML(ObdaLin.Sat.RetornoSAT retornoSAT, string identificadoRegistro)
        {
            ObdaLin.NotaFiscal objNotaFiscal = ObdaLin.Sat.UtilitariosSAT.ConverteParaNotaFiscal(retornoSAT.FileName, Ambiente.empresaLogado.Cnpj);
            // A result without an access key is rejected before any transaction is opened.
            if (string.IsNullOrEmpty(objNotaFiscal.ChaveAcesso))
                throw new TorlaLorError("ARQUIVO NÃO POSSUI CHAVE DE ACESSO");

            bool iniciandoTransacao = false;
            try
            {
                // Inicializa transação
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    iniciandoTransacao = true;
                }

                // The lookup runs inside the transaction. A found row keeps its Id, so Gravar
                // updates it, and a miss gives Id 0, so Gravar inserts.
                NotaFiscal objNotaFiscalConsulta = this.ConsultarPorChaveAcesso(objNotaFiscal.ChaveAcesso);

                objNotaFiscalConsulta.SetHelper(Helper);
                objNotaFiscalConsulta.IdentificacaoRegistro = identificadoRegistro;
                objNotaFiscalConsulta.ChaveAcesso = objNotaFiscal.ChaveAcesso;
                objNotaFiscalConsulta.TipoDocumento = objNotaFiscal.TipoDocumento;
                objNotaFiscalConsulta.Documento = objNotaFiscal.Documento;
                objNotaFiscalConsulta.DataAutorizacao = objNotaFiscal.DataAutorizacao;
                objNotaFiscalConsulta.QrCode = objNotaFiscal.QrCode;
                objNotaFiscalConsulta.TipoDocumentoEmpresa = objNotaFiscal.TipoDocumentoEmpresa;
                objNotaFiscalConsulta.DocumentoEmpresa = objNotaFiscal.DocumentoEmpresa;
                objNotaFiscalConsulta.Valor = objNotaFiscal.Valor;
                objNotaFiscalConsulta.XmlNotaFiscal = retornoSAT.DadosXmlAssinado;
                objNotaFiscalConsulta.Gravar();

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }
        }

        /// <summary>
        /// Saves an NFC-e emission result from its processed XML, inserting or updating by access
        /// key. In the same transaction it stores the note number as the last one of its model's
        /// series.
        /// </summary>
        public void AtualizarNotaFiscalNFCeXML(ZenlaNix.Nfe.NfeRetornoEnvio retornoEnvio, string identificadoRegistro)
        {
            // Without an access key there is nothing to look up, so the call fails before touching
            // the database.
            if (string.IsNullOrEmpty(retornoEnvio.ChaveDeAcesso))
                throw new TorlaLorError("ARQUIVO NÃO POSSUI CHAVE DE ACESSO");

            bool iniciandoTransacao = false;
            try
            {
                // Inicializa transação
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    iniciandoTransacao = true;
                }
                // Deserializes the returned processed XML into the NfeProc type to read the note
                // and its authorisation protocol.
                Unimake.Business.DFe.Xml.NFe.NfeProc nfeProc = new Unimake.Business.DFe.Xml.NFe.NfeProc();
                try
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Unimake.Business.DFe.Xml.NFe.NfeProc));
                    using (System.IO.StringReader reader = new System.IO.StringReader(retornoEnvio.ConteudoXml))
                    {
                        nfeProc = (Unimake.Business.DFe.Xml.NFe.NfeProc)serializer.Deserialize(reader);
                    }
                }
                catch (Exception ex)
                {

                }
                // Only the first InfNFe element of the note is read.
                Unimake.Business.DFe.Xml.NFe.InfNFe infNFeRet = nfeProc.NFe.InfNFe[0];

                // The lookup uses the key from the return object, while the stored key comes from
                // the authorisation protocol.
                NotaFiscal objNotaFiscalConsulta = this.ConsultarPorChaveAcesso(retornoEnvio.ChaveDeAcesso);

                objNotaFiscalConsulta.SetHelper(Helper);
                objNotaFiscalConsulta.IdentificacaoRegistro = identificadoRegistro;
                // TipoDocumento holds the model code, Documento holds the note number, and
                // DataAutorizacao and ProtocoloAutorizacao come from the protocol. QrCode is null
                // when the supplementary block is absent.
                objNotaFiscalConsulta.ChaveAcesso = nfeProc.ProtNFe.InfProt.ChNFe;
                objNotaFiscalConsulta.TipoDocumento = ConversaoObjetos.GetDBString(infNFeRet.Ide.Mod);
                objNotaFiscalConsulta.Documento = infNFeRet.Ide.NNF;
                objNotaFiscalConsulta.DataAutorizacao = nfeProc.ProtNFe.InfProt.DhRecbto.DateTime;
                objNotaFiscalConsulta.ProtocoloAutorizacao = nfeProc.ProtNFe.InfProt.NProt;
                objNotaFiscalConsulta.XmlNotaFiscal = retornoEnvio.ConteudoXml;
                objNotaFiscalConsulta.QrCode = nfeProc.NFe.InfNFeSupl?.QrCode;
                objNotaFiscalConsulta.Valor = ConversaoObjetos.GetDBDecimal(infNFeRet.Total.ICMSTot.VNF);
                // With a recipient, a non-empty CNPJ gives "J" with that CNPJ, and otherwise "F"
                // with the CPF. Without a recipient, the type is "F" and the document is empty.
                if (infNFeRet.Dest != null)
                {
                    objNotaFiscalConsulta.TipoDocumentoEmpresa = infNFeRet.Dest.CNPJ.IsNullOrEmpty() ? "F" : "J";
                    objNotaFiscalConsulta.DocumentoEmpresa = infNFeRet.Dest.CNPJ.IsNullOrEmpty() ? infNFeRet.Dest.CPF : infNFeRet.Dest.CNPJ;
                }
                else
                {
                    objNotaFiscalConsulta.TipoDocumentoEmpresa = "F";
                    objNotaFiscalConsulta.DocumentoEmpresa = "";
                }
                objNotaFiscalConsulta.Gravar();

                // Loads the series for the note's model and saves this note number as its last
                // one, within the same transaction as the note row.
                SerieNotaFiscal objSerieNotaFiscal = new SerieNotaFiscal(Helper).ConsultorPorModelo(ConversaoObjetos.GetDBInt32(infNFeRet.Ide.Mod));
                objSerieNotaFiscal.SetHelper(Helper);
                objSerieNotaFiscal.UltimaNotaFiscal = objNotaFiscalConsulta.Documento;
                objSerieNotaFiscal.Gravar();

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }
        }
    }


    /// <summary>
    /// Query filter. It inherits Id and IdentificacaoRegistro from NotaFiscal and adds a day-level
    /// date range, where DateTime.MinValue leaves a bound open.
    /// </summary>
    public class NotaFiscal_Filtro : NotaFiscal
    {
        public DateTime DataInicial;

        public DateTime DataFinal;
    }
}
