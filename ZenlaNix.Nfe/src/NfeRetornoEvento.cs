/*
 * Carries the outcome of one event request as plain settable properties: an authorization flag,
 * code, reason and date for the send step, a type, sequence, description, code, reason, date and
 * protocol for the result, and an XML file name.
 */
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Unimake.Business.DFe.Utility;
using System;

namespace ZenlaNix.Nfe
{
    public class NfeRetornoEvento
    {
        public bool Autorizada { get; set; }

        public int CodigoEnvio { get; set; }

        public string MotivoEnvio { get; set; }

        public DateTime DataEnvio { get; set; }

        public int TipoRetorno { get; set; }

        public int SequenciaRetorno { get; set; }

        public string DescricaoRetorno { get; set; }

        public int CodigoRetorno { get; set; }

        public string MotivoRetorno { get; set; }

        public DateTime DataRetorno { get; set; }

        public string ProtocoloRetorno { get; set; }

        public string FileNameXml { get; set; }
    }
}
