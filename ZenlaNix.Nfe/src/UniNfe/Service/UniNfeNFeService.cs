using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

using Unimake.Business.DFe.Utility;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Business.DFe.Servicos.NFe;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.Security;
using ZenlaNix.Nfe.UniNfe.Utilitarios;
using ZenlaNix.Util;


namespace ZenlaNix.Nfe.UniNfe.Service
{
    /// <summary>
    /// Classe de serviço para envio de NFe, Cancelamento, inutilização, Recuperação de XML por chave e nsu e gerar danfe.
    /// </summary>
    public class UniNfeNFeService
    {
        /// <summary>
        /// Stays null with the first constructor until one of the CargaCertificado methods is
        /// called; every request passes this value along as it is.
        /// </summary>
        X509Certificate2 _certificado;
        TipoAmbiente _tipoAmbiente;
        UFBrasil _uf;
        string _cnpj;
        /// <summary>
        /// Root folder for this company; it is created in the constructor, so later methods only
        /// add subfolders to it.
        /// </summary>
        string _pastaEmpresa;

        /// <summary>
        /// Construto Certificado A3
        /// </summary>
        /// <param name="ambienteProducao">Informe se for Producao É True Caso ao contrario é False.</param>
        /// <param name="uf">Siglar e 2 digitos do Estado do Emitente.</param>
        /// <param name="cnpj">CNPJ da sua Empresa.</param>
        /// <param name="pastaArmazenamento">Local do gravação dos arquivos XML.</param>
        /// <exception cref="Exception"></exception>
        public UniNfeNFeService(bool ambienteProducao, string uf, string cnpj, string pastaArmazenamento)
        {
            // Production or homologation is fixed for the life of the instance and used by every
            // request. The exception is the status query, which takes its state from an argument.
            _tipoAmbiente = ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao;
            _uf = uf.GetUfByString();
            _cnpj = cnpj;
            // Each company gets the folder <storage>/Xml/<CNPJ digits>, which all XML output below
            // is written under.
            _pastaEmpresa = Path.Combine(pastaArmazenamento, "Xml", cnpj.GetSomenteNumero(14));                       
            if (!Directory.Exists(_pastaEmpresa))
                Directory.CreateDirectory(_pastaEmpresa);
        }


        /// <summary>
        /// Construto Certificado A1
        /// </summary>
        /// <param name="certificado">X509Certificate2 cerficado A1</param>
        /// <param name="ambienteProducao">Informe se for Producao É True Caso ao contrario é False.</param>
        /// <param name="uf">Siglar e 2 digitos do Estado do Emitente.</param>
        /// <param name="cnpj">CNPJ da sua Empresa.</param>
        /// <param name="pastaArmazenamento">Local do gravação dos arquivos XML.</param>
        /// <exception cref="Exception"></exception>
        public UniNfeNFeService(X509Certificate2 certificado, bool ambienteProducao, string uf, string cnpj, string pastaArmazenamento)
        {
            _certificado = certificado;
            _tipoAmbiente = ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao;
            _uf = uf.GetUfByString();
            _cnpj = cnpj;
            _pastaEmpresa = Path.Combine(pastaArmazenamento, "Xml", cnpj.GetSomenteNumero(14));
            if (!Directory.Exists(_pastaEmpresa))
                Directory.CreateDirectory(_pastaEmpresa);
        }


        /// <summary>
        /// Carga do Certificado A1
        /// </summary>
        /// <param name="filenameCertificado">Local aonde na pasta existe o certificado A1.</param>
        /// <param name="senha">Senha do Certificado.</param>
        public void CargaCertificado(string filenameCertificado, string senha)
        {                       
            // Replaces any certificate already held; later requests use the new one.
            _certificado = new CertificadoDigital().CarregarCertificadoDigitalA1(filenameCertificado, senha);
        }


        /// <summary>
        /// Carga do Certificado A1 via String Base64.
        /// </summary>
        /// <param name="base64">Texto em base64.</param>
        /// <param name="senha">Senha do Certificado.</param>
        public void CargaCertificadoBase64(string base64, string senha)
        {                       
            _certificado = new CertificadoDigital().FromBase64(base64, senha);
        }


        /// <summary>
        /// Status do servço da UF selecionada na classe construtora.
        /// </summary>
        /// <param name="uf">Sigla de 2 digitos.</param>
        /// <returns>Retorna a Classe RetConsStatServ(Unimake) respota da consulta.</returns>
        public RetConsStatServ ConsultarStatusServico(string uf)
        {            
            var consStatServ = new ConsStatServ
            {
                Versao = "4.00",
                CUF = uf.GetUfByString(),
                TpAmb = _tipoAmbiente
            };            
            var configuracao = new Configuracao
            {
                CertificadoDigital = _certificado
            };
            var statusServico = new StatusServico(consStatServ, configuracao);
            statusServico.Executar();            
            return statusServico.Result;            
        }


        /// <summary>
        /// Consulta o cadastro do contribuinte.
        /// </summary>
        /// <param name="cnpj">CNPJ do contribuinte.</param>
        /// <returns>Retorna a Classe InfConsRetorno(Uninake) resposta com os dados do CNPJ.</returns>
        public InfConsRetorno ConsultarCadastroContribuinte(string cnpj)
        {            
            var consCad = new ConsCad
            {
                Versao = "2.00",
                InfCons = new InfCons
                {
                    CNPJ = cnpj.GetSomenteNumero(14),
                    UF = _uf
                }
            };            
            var configuracao = new Configuracao
            {
                CertificadoDigital = _certificado
            };
            var consultaCadastro = new ConsultaCadastro(consCad, configuracao);
            consultaCadastro.Executar();                        
            return consultaCadastro.Result.InfCons;
        }


        /// <summary>
        /// Retorna uma NFe validada na SEFAZ analisando a situacao da mesma.
        /// </summary>
        /// <param name="chaveAcesso">Chave de acesso da NFe(Você pode consultar Status certificar com a eplicações da SEFAZ).</param>
        /// <returns>Retorna a Classe RetConsSitNFe(Unimake) resposta NFe</returns>
        public RetConsSitNFe ConsultarSituacaoNFe(string chaveAcesso)
        {
            try{ 
                var consSitNFe = new ConsSitNFe
                {
                    Versao = "4.00",
                    TpAmb = _tipoAmbiente,
                    ChNFe = chaveAcesso,                    
                };
                var configuracao = new Configuracao
                {                    
                    CertificadoDigital = _certificado
                };
                var consultaProtocolo = new ConsultaProtocolo(consSitNFe, configuracao);
                consultaProtocolo.Executar();                
                return consultaProtocolo.Result;            
            }catch  
            {
                throw;
            }
        }


        /// <summary>
        /// Consulta via Nsu todas as NFe emitidas contra CNPJ do Certificado.
        /// O Processo é demorado pelo mathod do WS da SEFAZ ser limitado a 10 registro das NFe
        /// e precisa ser foi de NSU estabelecido.
        /// </summary>
        /// <param name="ultimoNsu">Ultimo NSU para iniciar a procura</param>
        /// <returns>Retorna a Classe DistribuicaoDFe(Unimake) resposta das NSU procuradas.</returns>
        public DistribuicaoDFe ConsultarDocumentosPorNsu(long ultimoNsu)
        {            
            DistribuicaoDFe distribuicaoDFe = null;
            // The start NSU is sent as a 15-character numeric string; later passes use the UltNSU
            // string exactly as the service returned it.
            var ultNsu = ultimoNsu.GetSomenteNumero(15);

            var configuracao = new Configuracao
            {
                CertificadoDigital = _certificado
            };
            // Repeats DistDFe requests, each time sending the UltNSU the previous answer returned,
            // until UltNSU reaches MaxNSU. Example: a start of 0 and a MaxNSU of 35 take several
            // round trips, each one moving UltNSU forward by what that batch returned. If UltNSU
            // or MaxNSU parse to equal values, the loop stops after a single call.
            do
            {
                var distDFeInt = new DistDFeInt
                {
                    Versao = "1.01",
                    TpAmb = _tipoAmbiente,
                    CNPJ = _cnpj,
                    CUFAutor = _uf,
                    DistNSU = new DistNSU
                    {
                        UltNSU = ultNsu
                    }
                };                
                // One Configuracao, and so one certificate, is shared by every request in the
                // loop.
                distribuicaoDFe = new DistribuicaoDFe(distDFeInt, configuracao);
                distribuicaoDFe.Executar();

                //Caso encontrar um documento(Nota fiscal) o mesmo será gravado no diretorio configurado no construto.     
                var xmlBaixado = Path.Combine(_pastaEmpresa,"Baixados");                                                
                if(!Directory.Exists(xmlBaixado))
                    Directory.CreateDirectory(xmlBaixado);

                // Documents are only written when the status is 138. With any other status nothing
                // is filed, but the loop condition is still checked against that same answer.
                if (distribuicaoDFe.Result.CStat == 138)                
                        distribuicaoDFe.GravarXMLDocZIP(xmlBaixado, true, false);
                   
                // Moving the cursor forward here is what lets the loop end; without it every pass
                // would ask for the same batch again.
                ultNsu = distribuicaoDFe.Result.UltNSU;

            } while (distribuicaoDFe.Result.UltNSU.GetDBInt64() < distribuicaoDFe.Result.MaxNSU.GetDBInt64());

            // Only the last DistribuicaoDFe is returned, so a caller sees the final batch and its
            // UltNSU, not the earlier ones. Earlier documents are only reachable through the files
            // in Baixados.
            return distribuicaoDFe;

        }


        /// <summary>
        /// Consulta uma NFe emitida contra CNPJ do Certificado.
        /// Caso encontre a NFe a gravação da mesma ira acorrer no diretorio configurado no construto.
        /// </summary>
        /// <param name="chaveAcesso">Chave da NFe que sera procurada.</param>
        public void ConsultarDocumentosPorChaveAcesso(string chaveAcesso)
        {
            var configuracao = new Configuracao
            {
                CertificadoDigital = _certificado,
                TipoDFe = TipoDFe.NFe
            };        
            var distDFeInt = new DistDFeInt
            {
                Versao = "1.01",
                TpAmb = _tipoAmbiente,
                CNPJ = _cnpj,
                CUFAutor = _uf,
                ConsChNFe = new ConsChNFe
                {
                    ChNFe = chaveAcesso                    
                }
            };
            var distribuicaoDFe = new DistribuicaoDFe(distDFeInt, configuracao);
            distribuicaoDFe.Executar();

            //Caso encontrar um documento(Nota fiscal) o mesmo será gravado no diretorio configurado no construto.     
            var xmlBaixado = Path.Combine(_pastaEmpresa, "Baixados");
            if(!Directory.Exists(xmlBaixado))
                Directory.CreateDirectory(xmlBaixado);

            // Only a 138 answer produces files.
            if (distribuicaoDFe.Result.CStat.Equals(138))            
                 distribuicaoDFe.GravarXMLDocZIP(xmlBaixado, true, false);            
            
        }


        /// <summary>
        /// Manifestar NFe de terceiros.
        /// </summary>
        /// <param name="modelo">modelo da NF(55,65)</param>
        /// <param name="chaveAcesso">Chave de acesso da NFe.</param>
        /// <param name="tipoEvento">Tipo de Manifestação: TipoEventoNFe.CienciaOperacao (210210) ou  TipoEventoNFe.ConfirmacaoOperacao (210200), TipoEventoNFe.DesconhecimentoOperacao (210220) e TipoEventoNFe.OperacaoNaoRealizada (210240)</param>
        /// <returns></returns>
        public RetEvento ManifestarDocumento(ModeloDFe modelo, string chaveAcesso, TipoEventoNFe tipoEvento, string justificativa)
        {
            string descricaoEvento = "";
            // Only these four event types are accepted; any other TipoEventoNFe raises an
            // exception before anything is sent.
            if (tipoEvento == TipoEventoNFe.CienciaOperacao)
                descricaoEvento = "Ciencia da Operacao";
            else if (tipoEvento == TipoEventoNFe.ConfirmacaoOperacao)
                descricaoEvento = "Confirmacao da Operacao";
            else if (tipoEvento == TipoEventoNFe.DesconhecimentoOperacao)
                descricaoEvento = "Desconhecimento da Operacao";
            else if (tipoEvento == TipoEventoNFe.OperacaoNaoRealizada)
                descricaoEvento = "Operacao nao Realizada";
            else
                throw new Exception("Tipo de Manifestação invalida.\r\n- Ciencia da Operacao\r\n- Confirmacao da Operacao\r\n- Desconhecimento da Operacao\r\n- Operacao nao Realizada");            

            var evento = new List<Evento>();
            evento.Add(new Evento
            {
                Versao = "1.00",
                InfEvento = new InfEvento(new DetEventoManif
                {
                    Versao = "1.00",
                    DescEvento =  descricaoEvento,
                    XJust =   string.IsNullOrEmpty(justificativa) ? descricaoEvento : justificativa
                })
                {
                    // The manifestation event goes to the national body (AN), not to the issuer's
                    // state; cancellation below uses _uf instead.
                    COrgao = UFBrasil.AN,
                    ChNFe = chaveAcesso,
                    CNPJ = _cnpj, //Se no Arquivo pfx o CNPJ foi informado, não precisaria informa-lo aqui.
                    DhEvento = DateTime.Now,
                    TpEvento = tipoEvento,
                    NSeqEvento = 1,
                    VerEvento = "1.00",
                    TpAmb = _tipoAmbiente
                }
            });

            var envEvento = new EnvEvento
            {
                Versao = "1.00",
                IdLote = "000000000000001",
                Evento = evento
            };
            
            var configuracao = new Configuracao
            {                
                CertificadoDigital = _certificado
            };
            var recepcaoEvento = new RecepcaoEvento(envEvento, configuracao);
            recepcaoEvento.Executar();

            var pastaAceita = Path.Combine(_pastaEmpresa, "Manifestacao", modelo.ToString(), "Aceita");
            if (!Directory.Exists(pastaAceita))
                Directory.CreateDirectory(pastaAceita);

            var pastaRejeitada = Path.Combine(_pastaEmpresa, "Manifestacao", modelo.ToString(), "Rejeitada");
            if (!Directory.Exists(pastaRejeitada))
                Directory.CreateDirectory(pastaRejeitada);

            // Result files are only written when the lot itself is processed (128). In that case
            // the status of the first, and only, event decides the folder. Any other lot status
            // writes nothing, but the first event is still returned below.
            if (recepcaoEvento.Result.CStat == 128)//128, Lote de Evento Processado informar o arquivo gerado.
            {
                switch (recepcaoEvento.Result.RetEvento[0].InfEvento.CStat)
                {
                    case 135://Evento registrado e vinculado a NF-e
                    case 136://Evento registrado, mas não vinculado a NF-e
                    // 155 is sorted into Aceita along with 135 and 136.
                    case 155:
                        recepcaoEvento.GravarXmlDistribuicao(pastaAceita);
                        break;
                    // 573 is neither filed as accepted nor as rejected; no XML is written for it.
                    case 573:
                        break;
                    default:
                        recepcaoEvento.GravarXmlDistribuicao(pastaRejeitada);
                        break;
                }
            }
            // Reads RetEvento[0] whatever the lot status was, so an answer with an empty event
            // list will throw here.
            return recepcaoEvento.Result.RetEvento[0];
        }


        /// <summary>
        /// Envia a NFe para Autorizacao.
        /// </summary>
        /// <param name="fileNameXml">Caminho e nome do XML.</param>
        /// <returns></returns>
        public RetEnviNFe EnviarNFe(string fileNameXml)
        {
            if (!File.Exists(fileNameXml))            
                throw new Exception("Arquivo XML não localizado");
            
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(fileNameXml);

            var nFe = XMLUtility.Deserializar<Unimake.Business.DFe.Xml.NFe.NFe>(xmlDoc);            
            var enviNFe = new EnviNFe
            {
                IdLote = "000001",
                IndSinc = SimNao.Sim,
                Versao = "4.00",
                NFe = new List<Unimake.Business.DFe.Xml.NFe.NFe> { nFe }
            };
            var configuracao = new Configuracao
            {
                TipoDFe = TipoDFe.NFe,
                CertificadoDigital = _certificado
            };
            var autorizacao = new Autorizacao(enviNFe, configuracao);
            autorizacao.Executar();

            var ret = autorizacao.Result;

            //Caso retorno da consulta for aceita a mesma sera gravada no diretorio
            //configurado no construto.
            if(ret.ProtNFe != null){
                // Denials (110, 205, 301-303) go to Autorizadas together with approvals, because a
                // denied number is still registered and counted at SEFAZ. Every other status goes
                // to Rejeitadas.
                switch(ret.ProtNFe.InfProt.CStat){
                    case 100://Autorizada
                    case 110://Uso Denegado
                    case 150://Autorizado o uso da NF-e, autorizacao fora de prazo
                    case 205://NF-e esta denegada na base de dados da SEFAZ
                    case 301://Denegado/Suspensão por irregulardade fiscal
                    case 302://Denegado/Suspensão por irregulardade fiscal do Destinatario
                    case 303://Denegado/Suspensão por irregulardade fiscal do Remetente
                        SalvarArquivoDistribuicao(autorizacao, true);//Aceitas
                        break;
                    default:
                        SalvarArquivoDistribuicao(autorizacao, false);//Rejeitadas
                        break;
                }
            }          
            return autorizacao.Result;

        }


        /// <summary>
        /// Inutilização de NFe.
        /// </summary>
        /// <param name="modelo">Modelo da NFe.</param>
        /// <param name="ano">Ano YYYY.</param>
        /// <param name="serie">Número de serie.</param>
        /// <param name="numeracaoInicial">Numeração Inicial a ser cancelada(Inutilizada) no caso de querer cancelar somente uma passe 1 em numeracaoFinal.</param>
        /// <param name="numeracaoFinal">Numeração Final a ser cancelada(Inutilizada) no caso de querer cancelar somente uma passe 1 em numeracaoInicial.</param>
        /// <param name="justificativa">Motivo da inutilzação.</param>
        /// <returns>Retorna a Classe RetInutNFe(Unimake) resposta com o retrono da inutilização.</returns>
        public RetInutNFe InutilizarNumeracao(ModeloDFe modelo, int ano, int serie, int numeracaoInicial, int numeracaoFinal, string justificativa)
        {
          
            var inutNFe = new InutNFe
            {
                Versao = "4.00",
                InfInut = new InutNFeInfInut
                {
                    Ano = (ano % 100).GetSomenteNumero(2),
                    CNPJ = _cnpj,
                    CUF = _uf,
                    Mod = modelo,
                    NNFIni = numeracaoInicial,
                    NNFFin = numeracaoFinal,
                    Serie = serie,
                    TpAmb = _tipoAmbiente,
                    XJust = justificativa
                }
            };
            var configuracao = new Configuracao
            {                
                CertificadoDigital = _certificado
            };
            var inutilizacao = new Inutilizacao(inutNFe, configuracao);
            inutilizacao.Executar();

            var pastaInutilizadasAceita = Path.Combine(_pastaEmpresa, "Inutilizacao", modelo.ToString(), "Aceita");
            if (!Directory.Exists(pastaInutilizadasAceita))
                Directory.CreateDirectory(pastaInutilizadasAceita);

            var pastaInutilizadasRejeitada = Path.Combine(_pastaEmpresa, "Inutilizacao", modelo.ToString(), "Rejeitada");
            if (!Directory.Exists(pastaInutilizadasRejeitada))
                Directory.CreateDirectory(pastaInutilizadasRejeitada);

            // The decision uses only InfInut.CStat: 102 goes to Aceita and every other status to
            // Rejeitada.
            switch (inutilizacao.Result.InfInut.CStat)
            {
                case 102://Aceita A inutilização
                    inutilizacao.GravarXmlDistribuicao(pastaInutilizadasAceita);
                    break;
                default:
                    inutilizacao.GravarXmlDistribuicao(pastaInutilizadasRejeitada);
                    break;
            }
                
            return inutilizacao.Result;
        }


        /// <summary>
        /// Envia Cancelamento de NFe.
        /// </summary>
        /// <param name="chaveAcesso">Chave de acesso da nota a ser cancelada.</param>
        /// <param name="protocolo">Numero do protocolo da Nota a ser cancelada.</param>
        /// <param name="justificativa">Motivo do cancelameno.</param>
        /// <param name="sequenciaEvento">Sequencia do evento, padrao é 1.</param>
        /// <returns>Retorna a Classe RetEvento(Unimake) com o retorno do cancelamento.</returns>
        public RetEvento EnviarCancelamento(string chaveAcesso, string protocolo, string justificativa, int sequenciaEvento)
        {

            var envEvento = new EnvEvento
            {
                Versao = "1.00",
                IdLote = "000000000000001"
            };
            var evento = new List<Evento>();
            evento.Add(new Evento
            {
                Versao = "1.00",
                InfEvento = new InfEvento(new DetEventoCanc()
                {
                    Versao = "1.00",
                    NProt = protocolo,
                    XJust = justificativa,
                })
                {
                    // Unlike the manifestation event, cancellation goes to the issuer's own state.
                    COrgao = _uf,
                    ChNFe = chaveAcesso,
                    CNPJ = _cnpj, 
                    DhEvento = DateTime.Now,
                    TpEvento = TipoEventoNFe.Cancelamento,
                    NSeqEvento = sequenciaEvento,
                    VerEvento = "1.00",
                    TpAmb = _tipoAmbiente
                }
            });
            envEvento.Evento = evento;

            var configuracao = new Configuracao
            {                
                TipoDFe = TipoDFe.NFe,
                CertificadoDigital = _certificado
            };
            var recepcaoEvento = new RecepcaoEvento(envEvento, configuracao);
            recepcaoEvento.Executar();

            
            // A cancellation is only saved when the lot is processed (128) and the event status is
            // 135 or 155. It is saved in the company root folder, not in a subfolder. Every other
            // outcome is only returned.
            if(recepcaoEvento.Result.CStat == 128)//128, Lote de Evento Processado informar o arquivo gerado.
            {
                switch(recepcaoEvento.Result.RetEvento[0].InfEvento.CStat)
                {
                    case 135://Evento registrado e vinculado a NF-e
                    case 155:
                        recepcaoEvento.GravarXmlDistribuicao(_pastaEmpresa);                    
                        break;
                }
            }              
            // Throws if the answer has no events, in the same way as the manifestation method.
            return recepcaoEvento.Result.RetEvento[0];
        }
          

        /// <summary>
        /// Executar o procedimento de consultar de protocolo de NFe, identifica que a NFe já esta registrada na SEFAZ e
        /// gravar o arquivo XML de distorbuição (arquivo em que consta o envio de NFe, situação da NFE e o protocolo de retorno.
        /// </summary>
        /// <param name="filenameXml">Nome do arquivo no xml de envio, que a NFE que esta registrada no SEFAZ para recuperar a situação e protocolo.</param>
        public void RecuperarXmlDistribcao(string filenameXml)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(filenameXml);

            var enviNFe = new EnviNFe()
            {
                IdLote = "000000000000001",//Numero do lote que será consultado o retorno do lote
                IndSinc = SimNao.Nao, //Envia a NFE de forma sincrona/Assincrona 
                Versao = "4.00",
                NFe = new List<Unimake.Business.DFe.Xml.NFe.NFe> { XMLUtility.Deserializar<Unimake.Business.DFe.Xml.NFe.NFe>(xmlDoc) }
            };
            var consSitNFe = new ConsSitNFe { 
                ChNFe = enviNFe.NFe[0].InfNFe[0].Chave,
                TpAmb = _tipoAmbiente,
                Versao = "4.00",
              
            };
            var configuracao = new Configuracao
            {                
                TipoDFe = TipoDFe.NFe,
                TipoEmissao = TipoEmissao.Normal,
                CertificadoDigital = _certificado
            };
            var consultaProtocolo = new ConsultaProtocolo(consSitNFe, configuracao);
            consultaProtocolo.Executar();

            // The distribution XML is only rebuilt when the query returns 100. The original lot is
            // attached to the query result in place of a receipt, so GravarXmlDistribuicao can
            // join the NFe with its protocol.
            if (consultaProtocolo.Result.CStat == 100)//Autorizada
            {
                var autorizacao = new Autorizacao(enviNFe, configuracao);
                // Clears the receipt so that only the protocol from the status query is used for
                // the distribution file.
                autorizacao.RetConsReciNFe = null;
                autorizacao.RetConsSitNFes.Add(consultaProtocolo.Result);
                autorizacao.GravarXmlDistribuicao(_pastaEmpresa);
            }
                
        }


        /// <summary>
        /// Executar o procedimento de consultar de protocolo de NFe, identifica que a NFe já esta registrada na SEFAZ e
        /// retornar a consulta em um objeto RetConsSitNFe.
        /// </summary>
        /// <param name="chaveAcesso">chave de acesso que será consultada.</param>
        /// <returns>Retorna um Objeto RetConsSitNFe</returns>
        public RetConsSitNFe ConsultarSituacao(string chaveAcesso)
        {
            var consSitNFe = new ConsSitNFe
            {
                Versao = "4.00",
                TpAmb = _tipoAmbiente,
                ChNFe = chaveAcesso
            };
            var configuracao = new Configuracao
            {
                TipoDFe = TipoDFe.NFe,
                TipoEmissao = TipoEmissao.Normal,
                CertificadoDigital = _certificado
            };
            var consultaProtocolo = new ConsultaProtocolo(consSitNFe, configuracao);
            consultaProtocolo.Executar();
            return consultaProtocolo.Result;
        }


        /// <summary>
        /// Executar o procedimento de consultar de protocolo de NFe, identifica que a NFe já esta registrada e grava o arquivo XML em Pastas Canceladas.
        /// (arquivo em que consta o envio de cancelamento, situação e o protocolo de retorno.
        /// </summary>
        /// <param name="chaveAcesso">Nome do arquivo no xml de envio, que a NFE que esta registrada no SEFAZ para recuperar a situação e protocolo.</param>
        public void RecuperarXmlDistribcaoCancelamento(string chaveAcesso )
        {            
            var consSitNFe = new ConsSitNFe
            {
                Versao = "4.00",
                TpAmb = _tipoAmbiente,
                ChNFe = chaveAcesso
            };
            var configuracao = new Configuracao
            {                
                CertificadoDigital = _certificado
            };
            var consultaProtocolo = new ConsultaProtocolo(consSitNFe, configuracao);
            consultaProtocolo.Executar();

            //Gravar o arquivo de Cancelamento
            if (consultaProtocolo.Result.ProcEventoNFe.Count > 0)
            {
                foreach (var cancelamento in consultaProtocolo.Result.ProcEventoNFe)
                {
                    if(cancelamento.Evento.InfEvento.TpEvento == TipoEventoNFe.Cancelamento)
                    {                                              
                        var xml = cancelamento.GerarXML();
                        var nomeArquivoDistribuicao = Path.Combine(_pastaEmpresa, cancelamento.NomeArquivoDistribuicao);
                        File.WriteAllText(nomeArquivoDistribuicao, xml.OuterXml);                        
                    }
                }
            }                        
        }


        /// <summary>
        /// Files the autorizacao XML under
        /// Emitidas/NFe/&lt;Autorizadas|Rejeitadas&gt;/&lt;year&gt;/&lt;month&gt;. For accepted
        /// invoices, year and month come from the protocol's receipt date. For rejected ones they
        /// come from the lot's receipt date, since there is no usable protocol date. Example: a
        /// receipt on 2024-03-07 gives .../2024/03.
        /// </summary>
        void SalvarArquivoDistribuicao(Autorizacao autorizacao, bool autorizada)
        {
            string pasta = autorizada ? "Autorizadas" : "Rejeitadas";
            // arquivo is filled in but never passed to the save call; GravarXmlDistribuicao
            // chooses its own file name.
            string ano, mes, arquivo;

            //Se for Aceita o Distribuição
            if (autorizada)
            {
                ano = autorizacao.Result.ProtNFe.InfProt.DhRecbto.Year.GetSomenteNumero(4);
                // The month is padded to two digits, so month 3 becomes "03" and folders sort in
                // order.
                mes = autorizacao.Result.ProtNFe.InfProt.DhRecbto.Month.GetSomenteNumero(2);
                arquivo = autorizacao.NfeProcResult.NomeArquivoDistribuicao;
            }
            else //Caso não for aceita o de retorno
            {
                ano = autorizacao.Result.DhRecbto.Year.GetSomenteNumero(4);
                mes = autorizacao.Result.DhRecbto.Month.GetSomenteNumero(2);
                arquivo = "";
            }

            var path = Path.Combine(_pastaEmpresa, "Emitidas", "NFe", pasta, ano, mes);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            autorizacao.GravarXmlDistribuicao(path);
        }


        /// <summary>
        /// Builds an EnviNFe with fixed homologation values. Only the state, series and number come
        /// from the document, and the lot is neither sent nor returned.
        /// </summary>
        public void GerarXml(NfeDocumentoFiscal documento)
        {
            var envi = new EnviNFe
            {
                Versao = "4.00",
                IdLote = "000000000000001",
                IndSinc = SimNao.Sim,
                NFe = new List<Unimake.Business.DFe.Xml.NFe.NFe>
     {
        new Unimake.Business.DFe.Xml.NFe.NFe
        {
            InfNFe = new List<InfNFe>
            {
                new InfNFe
                {
                    Versao = "4.00",
                    Ide = new Ide
                    {
                        CUF = documento.Emitente.Endereco.Uf.GetUfByString(),
                        NatOp = "VENDA PRODUC.DO ESTABELEC",
                        Mod = ModeloDFe.NFe,
                        Serie = documento.Serie.GetDBInt32(),
                        NNF = documento.NotaFiscal.GetDBInt32(),
                        DhEmi = DateTime.Now,
                        DhSaiEnt = DateTime.Now,
                        TpNF = TipoOperacao.Saida,
                        IdDest = DestinoOperacao.OperacaoInterestadual,
                        CMunFG = 4118402,
                        TpImp = FormatoImpressaoDANFE.NormalRetrato,
                        TpEmis = TipoEmissao.Normal,
                        TpAmb = TipoAmbiente.Homologacao,
                        FinNFe = FinalidadeNFe.Normal,
                        IndFinal = SimNao.Sim,
                        IndPres = IndicadorPresenca.OperacaoPresencial,
                        ProcEmi = ProcessoEmissao.AplicativoContribuinte,
                        VerProc = "TESTE 1.00",
                        CMunFGIBS = 3543402,
                        GCompraGov = new GCompraGov
                        {
                            PRedutor = 0,
                            TpEnteGov = TipoEnteGovernamental.UniaoUF,
                            TpOperGov = TipoOperacaoEnteGovernamental.Fornecimento
                        },
                        GPagAntecipado = new GPagAntecipado
                        {
                            RefNFe = new List<string>
                            {
                                {"00000000000000000000000000000000000000000000"},
                                {"11111111111111111111111111111111111111111111"}
                            }
                        },
                        TpNFCredito = TipoNFCredito.IPTU,
                        TpNFDebito = TipoNFDebito.ICMSRecolhidoGuiaSTMG,
                    },
                    Emit = new Emit 
    {
        CNPJ = "06117473000150",
        XNome = "UNIMAKE SOLUCOES CORPORATIVAS LTDA",
        XFant = "UNIMAKE - PARANAVAI",
        EnderEmit = new EnderEmit
        {
            XLgr = "RUA ANTONIO FELIPE",
            Nro = "1500",
            XBairro = "CENTRO",
            CMun = 4118402,
            XMun = "PARANAVAI",
            UF = UFBrasil.PR,
            CEP = "87704030",
            Fone = "04431414900"
            },
            IE = "9032000301",
            IM = "14018",
            CNAE = "6202300",
            CRT = CRT.SimplesNacional
            },
    Dest = new Dest
    {
        CNPJ = "04218457000128",
        XNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL",
        EnderDest = new EnderDest
        {
            XLgr = "AVENIDA DA SAUDADE",
            Nro = "1555",
            XBairro = "CAMPOS ELISEOS",
            CMun = 3543402,
            XMun = "RIBEIRAO PRETO",
            UF = UFBrasil.SP,
            CEP = "14080000",
            Fone = "01639611500"
        },
        IndIEDest = IndicadorIEDestinatario.ContribuinteICMS,
        IE = "582614838110",
        Email = "destinatario@destinatario.example"
    },
                    Det = CriarDet(documento, true),
                    Total = new Total
                    {
                        ICMSTot = new ICMSTot
                        {
                            VBC = 0,
                            VICMS = 0,
                            VICMSDeson = 0,
                            VFCP = 0,
                            VBCST = 0,
                            VST = 0,
                            VFCPST = 0,
                            VFCPSTRet = 0,
                            VProd = 84.90,
                            VFrete = 0.00,
                            VSeg = 0,
                            VDesc = 0,
                            VII = 0,
                            VIPI = 0,
                            VIPIDevol = 0,
                            VPIS = 0,
                            VCOFINS = 0,
                            VOutro = 0,
                            VNF = 84.90,
                            VTotTrib = 12.63
        },
        IBSCBSTot = new IBSCBSTot
        {
            GCBS = new GCBSTot
            {
                VCBS = 0,
                VCredPres = 0,
                VCredPresCondSus = 0,
                VDevTrib = 0,
                VDif = 0
            },
            GIBS = new GIBSTot
            {
                GIBSMun = new GIBSMunTot
                {
                    VDevTrib = 0,
                    VDif = 0,
                    VIBSMun = 0
                },
                GIBSUF = new GIBSUFTot
                {
                    VDevTrib = 0,
                    VDif = 0,
                    VIBSUF = 0
                },
                VCredPres = 0,
                VCredPresCondSus = 0,
                VIBS = 0
            },
            GMono = new GMono
            {
                VCBSMono = 0,
                VCBSMonoRet = 0,
                VCBSMonoReten = 0,
                VIBSMono = 0,
                VIBSMonoRet = 0,
                VIBSMonoReten = 0
            },
            VBCIBSCBS = 0
        },
        ISTot = new ISTot
        {
            VIS = 0,
        },
        VNFTot = 0
},
                    Transp = new Transp
                    {
                        ModFrete = ModalidadeFrete.ContratacaoFretePorContaRemetente_CIF,
                        Vol = new List<Vol>
                        {
                            new Vol
                            {
                                QVol = 1,
                                Esp = "LU",
                                Marca = "UNIMAKE",
                                PesoL = 0,
                                PesoB = 0
                            }
                        }
                    },
                    Cobr = new Cobr
                    {
                        Fat = new Fat
                        {
                            NFat = "057910",
                            VOrig = 84.90,
                            VDesc = 0,
                            VLiq = 84.90
                        },
                        Dup = new List<Dup>
                        {
                            new Dup
                            {
                                NDup = "001",
                                DVenc = DateTime.Now,
                                VDup = 84.90
                            }
                        }
                    },
                    Pag = new Pag
                    {
                        DetPag = new List<DetPag>
                        {
                            new DetPag
                            {
                                IndPag = IndicadorPagamento.PagamentoVista,
                                TPag = MeioPagamento.Dinheiro,
                                VPag = 80.90
                            }
                        }
                    },
                    InfAdic = new InfAdic
                    {
                        InfCpl = ";CONTROLE: 0000241197;PEDIDO(S) ATENDIDO(S): 300474;" +
                                     "Empresa optante pelo simples nacional, conforme lei compl. 128 de 19/12/2008;" +
                                     "Permite o aproveitamento do credito de ICMS no valor de R$ 2,40, correspondente ao percentual de " +
                                     "2,83% . Nos termos do Art. 23 - LC 123/2006 (Resolucoes CGSN n. 10/2007 e 53/2008);" +
                                     "Voce pagou aproximadamente: R$ 6,69 trib. federais / R$ 5,94 trib. estaduais / R$ 0,00 trib. " +
                                     "municipais. Fonte: IBPT/empresometro.com.br 18.2.B A3S28F;"
                    },
                    InfRespTec = new InfRespTec
                    {
                        CNPJ = "00000000000000",
                        XContato = "Responsavel Tecnico",
                        Email = "contato@responsaveltecnico.example",
                        Fone = "00000000000"
                    }
                }
            }
        }
    }
            };

        }

        private List<Det> CriarDet(NfeDocumentoFiscal documento, bool envioComRT = false)
        {
            var produtos = documento.Produtos;

            List<Det> det = new List<Det>();
            // The loop runs exactly once, so a single item is produced whatever the document's
            // product list holds.
            for (int i = 0; i < 1; i++)
            {
                det.Add(new Det
                {
                    NItem = i + 1,
                    Prod = new Unimake.Business.DFe.Xml.NFe.Prod
                    {
                        CProd = "01042",
                        CEAN = "SEM GTIN",
                        XProd = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL",
                        NCM = "84714900",
                        CFOP = "6101",
                        UCom = "LU",
                        QCom = 1.00M,
                        VUnCom= 84.9000000000M,
                        VProd= 84.90,
                        CEANTrib = "SEM GTIN",
                        UTrib = "LU",
                        QTrib = 1.00M,
                        VUnTrib= 84.9000000000M,
                        IndTot = SimNao.Sim,
                        XPed = "300474",
                        NItemPed = "1"
    },
                    Imposto = new Unimake.Business.DFe.Xml.NFe.Imposto
                    {
                        VTotTrib = 12.63,
                        ICMS = new ICMS
                        {
                            ICMSSN101 = new ICMSSN101
                            {
                                Orig = OrigemMercadoria.Nacional,
                                PCredSN = 2.8255,
                                VCredICMSSN = 2.40
                            }
                        },
                        PIS = new PIS
                        {
                            PISOutr = new PISOutr
                            {
                                CST = "99",
                                VBC = 0.00,
                                PPIS = 0.00,
                                VPIS = 0.00,
                            }
                        },
                        COFINS = new COFINS
                        {
                            COFINSOutr = new COFINSOutr
                            {
                                CST = "99",
                                VBC = 0.00,
                                PCOFINS = 0.00,
                                VCOFINS = 0.00
                            }
                        },
                        IBSCBS = envioComRT ? CriarIBSCBS() : null
                    },
                    ImpostoDevol = new Unimake.Business.DFe.Xml.NFe.ImpostoDevol
                    {
                        PDevol = 100.00,
                        IPI = new IPIDevol
                        {
                            VIPIDevol = 8.27
                        }
                    },
                });
            }
            return det;
        }

        /// <summary>
        /// Every rate and value is zero; only the CST and classification codes carry values.
        /// </summary>
        public Unimake.Business.DFe.Xml.NFe.IBSCBS CriarIBSCBS()
        {
            var ibsCBS = new Unimake.Business.DFe.Xml.NFe.IBSCBS
            {
                CST = "000",
                CClassTrib = "000001",
                GIBSCBS = new GIBSCBS
                {
                    VBC = 0,
                    GCBS = new GCBS
                    {
                        PCBS = 0,
                        VCBS = 0,
                        GDevTrib = new GDevTrib
                        {
                            VDevTrib = 0
                        },
                        GRed = new GRed
                        {
                            PAliqEfet = 0,
                            PRedAliq = 0
                        }
                    },
                    GIBSMun = new GIBSMun
                    {
                        PIBSMun = 0,
                        VIBSMun = 0,
                        GDevTrib = new GDevTrib
                        {
                            VDevTrib = 0
                        },
                        GRed = new GRed
                        {
                            PAliqEfet = 0,
                            PRedAliq = 0
                        }
                    },
                    GIBSUF = new GIBSUF
                    {
                        PIBSUF = 0,
                        VIBSUF = 0,
                        GDevTrib = new GDevTrib
                        {
                            VDevTrib = 0
                        },
                        GRed = new GRed
                        {
                            PAliqEfet = 0,
                            PRedAliq = 0
                        }
                    },
                    VIBS = 0
                }
            };
            return ibsCBS;
        }
    }
    
}
