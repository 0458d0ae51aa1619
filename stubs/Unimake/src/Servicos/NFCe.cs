// Dublê do Unimake.DFe (o pacote não é servido): os serviços da NFC-e (modelo 65) que o código usa. São os mesmos da
// NF-e (o modelo vem no XML; a autorização acrescenta o QR Code quando mod é 65).
using Unimake.Business.DFe.Xml.NFe;

namespace Unimake.Business.DFe.Servicos.NFCe
{
    public class Autorizacao : NFe.Autorizacao
    {
        public Autorizacao(EnviNFe enviNFe, Configuracao configuracao) : base(enviNFe, configuracao) { }
    }

    public class RecepcaoEvento : NFe.RecepcaoEvento
    {
        public RecepcaoEvento(EnvEvento envEvento, Configuracao configuracao) : base(envEvento, configuracao) { }
    }

    public class Inutilizacao : NFe.Inutilizacao
    {
        public Inutilizacao(InutNFe inutNFe, Configuracao configuracao) : base(inutNFe, configuracao) { }
    }

    public class StatusServico : NFe.StatusServico
    {
        public StatusServico(ConsStatServ consStatServ, Configuracao configuracao) : base(consStatServ, configuracao) { }
    }

    public class ConsultaProtocolo : NFe.ConsultaProtocolo
    {
        public ConsultaProtocolo(ConsSitNFe consSitNFe, Configuracao configuracao) : base(consSitNFe, configuracao) { }
    }
}
