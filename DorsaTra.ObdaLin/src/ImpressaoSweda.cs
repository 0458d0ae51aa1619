/*
 * Declares cdecl P/Invoke functions in SI300.DLL for a receipt printer. They cover finding the
 * port and speed, reading printer, cutter and document status, registering settings such as final
 * line feed, tabulation, port, code page and drawer mode, and printing text, image files, memory
 * BMPs and XML documents, plus opening the drawer. Each function returns an int status code, which
 * callers must check themselves. Strings go out with the default ANSI marshalling. Because the
 * calling convention is cdecl, the caller clears the arguments from the stack, and a mismatch with
 * the library would corrupt the stack.
 */
namespace DorsaTra.ObdaLin.Sat
{
    using System.Runtime.InteropServices;

    public class ImpressaoSweda
    {
        [DllImport("SI300.DLL", EntryPoint = "SI300_eBuscarPortaVelocidade", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_eBuscarPortaVelocidade();
        /// <summary>
        /// ret is passed by reference, so the native side can hand back a new string in it.
        /// </summary>
        [DllImport("SI300.DLL", EntryPoint = "SI300_rConsultaStatusImpressora", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_rConsultaStatusImpressora(string indice, string retorno, ref string ret);
        [DllImport("SI300.DLL", EntryPoint = "SI300_rStatusGuilhotina", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_rStatusGuilhotina();
        [DllImport("SI300.DLL", EntryPoint = "SI300_rStatusDocumento", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_rStatusDocumento();
        [DllImport("SI300.DLL", EntryPoint = "SI300_fecharPorta", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_fecharPorta();
        [DllImport("SI300.DLL", EntryPoint = "SI300_regEnterFinal", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_regEnterFinal(string valor);
        [DllImport("SI300.DLL", EntryPoint = "SI300_regTabulacao", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_regTabulacao(string tab);
        /// <summary>
        /// A StringBuilder is passed so the native code can write into a caller-owned buffer; the
        /// caller must give it enough capacity first.
        /// </summary>
        [DllImport("SI300.DLL", EntryPoint = "SI300_regPortaComunicacao", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_regPortaComunicacao(System.Text.StringBuilder porta);
        [DllImport("SI300.DLL", EntryPoint = "SI300_regCodePageAutomatico", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_regCodePageAutomatico(string value);
        [DllImport("SI300.DLL", EntryPoint = "SI300_regModoGaveta", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_regModoGaveta(string status);
        [DllImport("SI300.DLL", EntryPoint = "SI300_iAcionarGaveta", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_iAcionarGaveta();
        [DllImport("SI300.DLL", EntryPoint = "SI300_iImprimirTexto", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirTexto(string texto, int tamanho);
        /// <summary>
        /// Takes a file path, while the BMP pair below loads into and prints from the library's
        /// memory instead.
        /// </summary>
        [DllImport("SI300.DLL", EntryPoint = "SI300_iImprimirImagem", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirImagem(string arq);
        [DllImport("SI300.DLL", EntryPoint = "SI300_iCarregarBMPMemoria", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_iCarregarBMPMemoria(string pszpath, int tipo);
        [DllImport("SI300.DLL", EntryPoint = "SI300_iImprimirBMPMemoria", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirBMPMemoria();
        /// <summary>
        /// The bool is marshalled by default as a four-byte Win32 BOOL; the other settings go as
        /// strings and ints unchanged.
        /// </summary>
        [DllImport("SI300.DLL", EntryPoint = "SI300_iImprimirXML", CallingConvention=CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirXML(string pszPath, string ptAutorizacao, string dhRecto, int tpCupom, string CIDTOKEN, string CSC, int viaEstabelecimento, bool Endereco);

        /// <summary>
        /// Holds the same library name that the attributes above repeat as a literal.
        /// </summary>
        private const string _pathDll = "SI300.DLL";
    }
}
