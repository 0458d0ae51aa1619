using System;
using WeldeVan.Dubles;

namespace DorsaTra.ObdaLin.Sat
{
    /// <summary>
    /// Bematech MP-series text printer (the vendor's MP2032 library is a device), as 007 Relatorios
    /// drives it: open the port, print lines, cut, close. Here the printer is the printer
    /// stand-in: each printed line is appended to &lt;folder&gt;/&lt;printer or port name&gt;.txt,
    /// folder = WELDEVAN_IMPRESSORAS or &lt;temp&gt;/WeldeVan-Impressoras (stubs/Impressoras).
    /// </summary>
    public static class ImpressaoBematech
    {
        public enum TipoFonte
        {
            A_Fonte_Normal = 2
        }

        private static int modeloImpressora;
        private static int larguraPapel;
        private static string porta;

        public static void ConfiguraModeloImpressora(int modelo)
        {
            modeloImpressora = modelo;
        }

        public static void IniciaPorta(string nomePorta)
        {
            if (string.IsNullOrEmpty(nomePorta))
                throw new Exception("Porta da impressora Bematech não informada.");
            porta = nomePorta;
        }

        /// <summary>
        /// Paper width in millimetres; text lines are written as the caller formats them.
        /// </summary>
        public static void AjustaLarguraPapel(int largura)
        {
            larguraPapel = largura;
        }

        /// <summary>
        /// One call prints one line. The font and the italic, underline, expanded and bold flags
        /// have no look in a text file, so only the text is written.
        /// </summary>
        public static void ImprimiTexto(string texto, TipoFonte fonte, int italico, int sublinhado, int expandido, int negrito)
        {
            SaidaImpressora.Acrescentar(PortaAberta(), texto + "\n");
        }

        /// <summary>
        /// 1 is a full cut, 0 a partial cut; the cut is marked in the output with a form feed.
        /// </summary>
        public static void AcionaGuilhotina(int modo)
        {
            SaidaImpressora.Acrescentar(PortaAberta(), "\f");
        }

        public static void FechaPorta()
        {
            porta = null;
        }

        private static string PortaAberta()
        {
            if (porta == null) throw new Exception("Porta da impressora Bematech não iniciada.");
            return porta;
        }
    }
}
