/*
 * Declares P/Invoke entry points into the native library sat_bematech.dll for driving a SAT
 * device: status queries, sending and cancelling sales, end-to-end test, activation, certificate
 * upload, network setup, signature association, blocking and unblocking, activation-code change,
 * log extraction and software update. Every function takes an int session number first and returns
 * a raw IntPtr. The declaration neither reads nor frees the data it points to, so the caller must
 * do that. String arguments are marshalled as ANSI (LPStr), so characters outside the system code
 * page do not pass through unchanged.
 */
namespace DorsaTra.ObdaLin.Sat
{
    using System;
    using System.Runtime.InteropServices;

    public class BibliotecaSATBematech
    {
        /// <summary>
        /// Holds the same library name that the DllImport attributes below repeat as a literal.
        /// </summary>
        private const string _pathDll = "sat_bematech.dll";

        /// <summary>
        /// Only a session number and the activation code are needed; the reply comes back through
        /// the returned pointer.
        /// </summary>
        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr ConsultarStatusOperacional(int sessao, [MarshalAs(UnmanagedType.LPStr)] string codAtivacao);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr EnviarDadosVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr CancelarUltimaVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string chave, [MarshalAs(UnmanagedType.LPStr)] string dadoscancel);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr TesteFimAFim(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        /// <summary>
        /// The only entry point here that takes nothing but the session number, with no activation
        /// code.
        /// </summary>
        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr ConsultarSAT(int sessao);

        /// <summary>
        /// Takes two session numbers: the one for this call, and a separate earlier session whose
        /// result is being looked up.
        /// </summary>
        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr ConsultarNumeroSessao(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, int sessao_a_ser_consultada);

        /// <summary>
        /// Certificate type and state code are passed as plain integers, while the activation code
        /// and CNPJ go as ANSI strings.
        /// </summary>
        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr AtivarSAT(int sessao, int tipoCert, [MarshalAs(UnmanagedType.LPStr)] string cod_Ativacao, [MarshalAs(UnmanagedType.LPStr)] string cnpj, int uf);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr ComunicarCertificadoICPBRASIL(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string csr);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr ConfigurarInterfaceDeRede(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string xmlConfig);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr AssociarAssinatura(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string cnpj, [MarshalAs(UnmanagedType.LPStr)] string sign_cnpj);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr DesbloquearSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr BloquearSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        /// <summary>
        /// The new code is passed twice, as the value and its confirmation; opcao is an integer
        /// selector passed through unchanged.
        /// </summary>
        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr TrocarCodigoDeAtivacao(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao, int opcao, [MarshalAs(UnmanagedType.LPStr)] string nova_senha, [MarshalAs(UnmanagedType.LPStr)] string conf_senha);

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr ExtrairLogs(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);            

        [DllImport("sat_bematech.dll")]
        internal static extern IntPtr AtualizarSoftwareSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);
    }
}
