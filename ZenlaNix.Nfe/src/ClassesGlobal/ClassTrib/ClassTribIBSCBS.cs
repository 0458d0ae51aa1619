/*
 * Plain data shapes for IBS/CBS tax classification tables, with no behavior of their own. Each
 * GrupoClassificacaoTributaria describes one CST code with its indicator flags and validity dates.
 * It also carries a list of ClassificacoesTributaria entries. Each entry gives a cClassTrib code,
 * separate IBS and CBS reduction values, monophase flags, and per-document-type flags for where it
 * may be used.
 */
#pragma warning disable CS1591
using System;
using System.Collections.Generic;

namespace ZenlaNix.Nfe.ClassesGlobal.ClassTrib
{
    public class GrupoClassificacaoTributaria
    {
        public string CST { get; set; }
        public string DescricaoCST { get; set; }
        public bool IndIBSCBS { get; set; }
        public bool IndRedBC { get; set; }
        public bool IndRedAliq { get; set; }
        public bool IndTransfCred { get; set; }
        public bool IndDif { get; set; }
        public bool IndAjusteCompet { get; set; }
        public bool IndIBSCBSMono { get; set; }
        public bool IndCredPresIBSZFM { get; set; }
        public DateTime Publicacao { get; set; }
        public DateTime InicioVigencia { get; set; }
        /// <summary>
        /// Typed as object, unlike the nullable DateTime used for the same end date on each
        /// classification, so readers must check the runtime type before treating it as a date.
        /// </summary>
        public object FimVigencia { get; set; }
        public List<ClassificacoesTributaria> classificacoesTributarias { get; set; }


    }

    public class ClassificacoesTributaria
    {
        public string cClassTrib { get; set; }
        public string DescricaoClassTrib { get; set; }
        /// <summary>
        /// IBS and CBS reductions are held apart, so one classification can carry different values
        /// for the two taxes.
        /// </summary>
        public decimal pRedIBS { get; set; }
        public decimal pRedCBS { get; set; }
        public bool IndTribRegular { get; set; }
        public bool IndCredPresOper { get; set; }
        public bool IndEstornoCred { get; set; }
        public bool MonofasiaSujeitaRetencao { get; set; }
        public bool MonofasiaRetidaAnt { get; set; }
        public bool MonofasiaDiferimento { get; set; }
        public bool MonofasiaPadrao { get; set; }
        /// <summary>
        /// Nullable here, so an entry without these dates leaves them null instead of
        /// DateTime.MinValue, which is what the group's non-nullable dates default to.
        /// </summary>
        public DateTime? Publicacao { get; set; }
        public DateTime? InicioVigencia { get; set; }
        public DateTime? FimVigencia { get; set; }
        public string TipoAliquota { get; set; }
        // Relacionamento de Documentos Fiscais - Classe Tributária
        public bool IndNFe { get; set; }
        public bool IndNFCe { get; set; }
        public bool IndCTe { get; set; }
        public bool IndCTeOS { get; set; }
        public bool IndBPe { get; set; }
        public bool IndNF3e { get; set; }
        public bool IndNFCom { get; set; }
        public bool IndNFSE { get; set; }
        public bool IndBPeTM { get; set; }
        public bool IndBPeTA { get; set; }
        public bool IndNFAg { get; set; }
        public bool IndNFSVIA { get; set; }
        public bool IndNFABI { get; set; }
        public bool IndNFGas { get; set; }
        public bool IndDERE { get; set; }
        /// <summary>
        /// Nullable so an entry with no annex stays null rather than zero.
        /// </summary>
        public int? Anexo { get; set; }
        public string Link { get; set; }
    }
}
