using System.Runtime.InteropServices;
using System.Text;

namespace ZenlaNix.Nfe.Sat.Bibliotecas
{
    /// <summary>
    /// Native entry points of the printer library, each returning an int status code. Every import
    /// here uses Cdecl, which has to match the native exports; a mismatch unbalances the stack on
    /// 32-bit. String arguments marshal as ANSI by default, and the bool of SI300_iImprimirXML goes
    /// as a 4-byte Win32 BOOL.
    /// </summary>
    public class ImpressaoSweda
    {
        private const string _pathDll = "SI300.DLL";

        /// <summary>
        /// Setting ExactSpelling to false lets the runtime also try the entry point name with an A
        /// suffix when the plain name is not exported.
        /// </summary>
        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_eBuscarPortaVelocidade();

        /// <summary>
        /// Only ret can carry text back. The two by-value strings are copied in, and native writes
        /// to them are not seen by the caller.
        /// </summary>
        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_rConsultaStatusImpressora(string indice, string retorno, ref string ret);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_rStatusGuilhotina();

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_rStatusDocumento();

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_fecharPorta();

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_regEnterFinal(string valor);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_regTabulacao(string tab);

        /// <summary>
        /// StringBuilder lets the native side write into the buffer. Its Capacity must already be
        /// large enough for whatever the library writes, since the native side cannot grow it.
        /// </summary>
        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_regPortaComunicacao(StringBuilder porta);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_regCodePageAutomatico(string value);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_regModoGaveta(string status);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_iAcionarGaveta();

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirTexto(string texto, int tamanho);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirImagem(string arq);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_iCarregarBMPMemoria(string pszpath, int tipo);

        [DllImport(_pathDll, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirBMPMemoria();

        /// <summary>
        /// int SI300_iImprimirXML (char *pszPath, char *ptAutorizacao, char *dhEmi, int tpCupom, char *idToken, char *csc)
        /// Tags:
        /// <Text />
        /// <Table />
        /// <Line />
        /// <CortaPapel />
        /// <Picture />
        /// <FontNormal />
        /// <FontNormalBold />
        /// <FontNormalItalic />
        /// <FontNormalUnderline />
        /// <FontCondensed />
        /// <FontCondensedBold />
        /// <FontCondensedItalic />
        /// <FontCondensedUnderline />
        /// <FontExpanded />
        /// <FontExpandedBold />
        /// <FontExpandedItalic />
        /// <FontExpandedUnderline />
        /// </summary>
        /// <param name="pszPath">Caminho do Arquivo Txt com Tags</param>
        /// <param name="ptAutorizacao">Chave para geração do QRCode</param>
        /// <param name="dhRecto">Data e hora de emissão do XML</param>
        /// <param name="tpCupom">0=CFe, 1=CFe-CANC, 2=CFCe, 3=CFCe-CANC</param>
        /// <param name="CIDTOKEN">Código fornecido pelo SEFAZ SP</param>
        /// <param name="CSC">Código fornecido pelo SEFAZ SP</param>
        /// <param name="viaEstabelecimento">Impressão somente dados do Estabelecimento e N° Cfe - quando tiver IdCliente na NFCe </param>
        /// <param name="Endereco">Impressão do endereço como campo - para SAT USB</param>
        /// <returns></returns>
        [DllImport(_pathDll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SI300_iImprimirXML(
            string pszPath,
            string ptAutorizacao,
            string dhRecto,
            int tpCupom,
            string CIDTOKEN,
            string CSC,
            int viaEstabelecimento,
            bool Endereco
        );
    }
}
