// Dublê do Unimake.DFe (o pacote não é servido): o evento de cancelamento da NFS-e Nacional (e101101) do pedido de
// registro de evento.
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;

namespace Unimake.Business.DFe.Xml.NFSe.NACIONAL.Eventos
{
    [XmlType(Namespace = Ns.NFSe)]
    public class E101101
    {
        [XmlElement("xDesc")] public string XDesc { get; set; }
        [XmlIgnore] public CodigoJustificativaCancelamento CMotivo { get; set; }
        [XmlElement("cMotivo")] public string CMotivoField { get => Fmt.E(CMotivo); set => CMotivo = Fmt.En<CodigoJustificativaCancelamento>(value); }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
    }
}
