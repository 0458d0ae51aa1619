/*
 * Maps a two-letter state code to UFBrasil without regard to case, by lowercasing the input and
 * comparing it with each listed code in turn, and returns default(UFBrasil) when nothing matches.
 */
namespace ZenlaNix.Nfe.UniNfe
{
    public class UtilitariosUniNfeService
    {
        /// <summary>
        /// Unlike GetUfByString in UniNfeUtilitarios, the input does not go through GetDBString
        /// first. A null uf therefore throws NullReferenceException at the first ToLower call.
        /// </summary>
        public static Unimake.Business.DFe.Servicos.UFBrasil GetEstado(string uf)
        {
            // uf.ToLower() is evaluated again for every comparison, so the 28th code, "to", is
            // lowercased 28 times before it matches.
            if (uf.ToLower() == "ac")
                return Unimake.Business.DFe.Servicos.UFBrasil.AC;

            if (uf.ToLower() == "al")
                return Unimake.Business.DFe.Servicos.UFBrasil.AL;

            if (uf.ToLower() == "am")
                return Unimake.Business.DFe.Servicos.UFBrasil.AM;

            if (uf.ToLower() == "ap")
                return Unimake.Business.DFe.Servicos.UFBrasil.AP;

            if (uf.ToLower() == "ba")
                return Unimake.Business.DFe.Servicos.UFBrasil.BA;

            if (uf.ToLower() == "ce")
                return Unimake.Business.DFe.Servicos.UFBrasil.CE;

            if (uf.ToLower() == "df")
                return Unimake.Business.DFe.Servicos.UFBrasil.DF;

            if (uf.ToLower() == "es")
                return Unimake.Business.DFe.Servicos.UFBrasil.ES;

            if (uf.ToLower() == "ex")
                return Unimake.Business.DFe.Servicos.UFBrasil.EX;

            if (uf.ToLower() == "go")
                return Unimake.Business.DFe.Servicos.UFBrasil.GO;

            if (uf.ToLower() == "ma")
                return Unimake.Business.DFe.Servicos.UFBrasil.MA;

            if (uf.ToLower() == "mg")
                return Unimake.Business.DFe.Servicos.UFBrasil.MG;

            if (uf.ToLower() == "ms")
                return Unimake.Business.DFe.Servicos.UFBrasil.MS;

            if (uf.ToLower() == "mt")
                return Unimake.Business.DFe.Servicos.UFBrasil.MT;

            if (uf.ToLower() == "pa")
                return Unimake.Business.DFe.Servicos.UFBrasil.PA;

            if (uf.ToLower() == "pb")
                return Unimake.Business.DFe.Servicos.UFBrasil.PB;

            if (uf.ToLower() == "pe")
                return Unimake.Business.DFe.Servicos.UFBrasil.PE;

            if (uf.ToLower() == "pi")
                return Unimake.Business.DFe.Servicos.UFBrasil.PI;

            if (uf.ToLower() == "pr")
                return Unimake.Business.DFe.Servicos.UFBrasil.PR;

            if (uf.ToLower() == "rj")
                return Unimake.Business.DFe.Servicos.UFBrasil.RJ;

            if (uf.ToLower() == "rn")
                return Unimake.Business.DFe.Servicos.UFBrasil.RN;

            if (uf.ToLower() == "ro")
                return Unimake.Business.DFe.Servicos.UFBrasil.RO;

            if (uf.ToLower() == "rr")
                return Unimake.Business.DFe.Servicos.UFBrasil.RR;

            if (uf.ToLower() == "rs")
                return Unimake.Business.DFe.Servicos.UFBrasil.RS;

            if (uf.ToLower() == "sc")
                return Unimake.Business.DFe.Servicos.UFBrasil.SC;

            if (uf.ToLower() == "se")
                return Unimake.Business.DFe.Servicos.UFBrasil.SE;

            if (uf.ToLower() == "sp")
                return Unimake.Business.DFe.Servicos.UFBrasil.SP;

            if (uf.ToLower() == "to")
                return Unimake.Business.DFe.Servicos.UFBrasil.TO;

            // Empty or unlisted codes, including "an", which GetUfByString accepts, return
            // default(UFBrasil), the enum's zero value, without an exception.
            return default(Unimake.Business.DFe.Servicos.UFBrasil);
        }
    }
}
