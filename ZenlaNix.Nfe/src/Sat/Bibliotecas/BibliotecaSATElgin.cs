/*
 * Declares, through P/Invoke, the native SAT functions exported by SATDLL.Dll. It has the same
 * fifteen entry points and the same parameter lists as the Bematech declarations, bound to a
 * different library file. The members are internal, so only code inside this assembly can call
 * them even though the class is public. Text arguments go out as null-terminated ANSI strings, and
 * each call hands back a pointer to the native text reply instead of a managed string.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenlaNix.Nfe.Sat.Bibliotecas
{
    public class BibliotecaSATElgin
    {
        /// <summary>
        /// Resolved by name on the first call to any function below. A missing library or export
        /// shows up only at that call, as DllNotFoundException or EntryPointNotFoundException.
        /// </summary>
        private const string _pathDll = "SATDLL.Dll";



        /// <summary>
        /// tipoCert and uf travel as 32-bit ints next to the ANSI activation code and cnpj. No
        /// check is made on their values on this side.
        /// </summary>
        [DllImport(_pathDll, EntryPoint = "AtivarSAT")]
        internal static extern IntPtr AtivarSAT(int sessao, int tipoCert, [MarshalAs(UnmanagedType.LPStr)] string cod_Ativacao, [MarshalAs(UnmanagedType.LPStr)] string cnpj, int uf);

        [DllImport(_pathDll, EntryPoint = "EnviarDadosVenda")]
        internal static extern IntPtr EnviarDadosVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll, EntryPoint = "CancelarUltimaVenda")]
        internal static extern IntPtr CancelarUltimaVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string chave, [MarshalAs(UnmanagedType.LPStr)] string dadoscancel);

        /// <summary>
        /// The only declaration with no text argument: just the session number is sent.
        /// </summary>
        [DllImport(_pathDll, EntryPoint = "ConsultarSAT")]
        internal static extern IntPtr ConsultarSAT(int sessao);

        [DllImport(_pathDll, EntryPoint = "TesteFimAFim")]
        internal static extern IntPtr TesteFimAFim(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll, EntryPoint = "ConsultarStatusOperacional")]
        internal static extern IntPtr ConsultarStatusOperacional(int sessao, [MarshalAs(UnmanagedType.LPStr)] string codAtivacao);

        /// <summary>
        /// Takes two session numbers: the one for this call first and, as the last argument, the
        /// one to be looked up.
        /// </summary>
        [DllImport(_pathDll, EntryPoint = "ConsultarNumeroSessao")]
        internal static extern IntPtr ConsultarNumeroSessao(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, int sessao_a_ser_consultada);

        [DllImport(_pathDll, EntryPoint = "ComunicarCertificadoICPBRASIL")]
        internal static extern IntPtr ComunicarCertificadoICPBRASIL(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string csr);

        [DllImport(_pathDll, EntryPoint = "ConfigurarInterfaceDeRede")]
        internal static extern IntPtr ConfigurarInterfaceDeRede(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string xmlConfig);

        [DllImport(_pathDll, EntryPoint = "AssociarAssinatura")]
        internal static extern IntPtr AssociarAssinatura(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string cnpj, [MarshalAs(UnmanagedType.LPStr)] string sign_cnpj);

        [DllImport(_pathDll, EntryPoint = "AtualizarSoftwareSAT")]
        internal static extern IntPtr AtualizarSoftwareSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll, EntryPoint = "ExtrairLogs")]
        internal static extern IntPtr ExtrairLogs(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll, EntryPoint = "BloquearSAT")]
        internal static extern IntPtr BloquearSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll, EntryPoint = "DesbloquearSAT")]
        internal static extern IntPtr DesbloquearSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll, EntryPoint = "TrocarCodigoDeAtivacao")]
        internal static extern IntPtr TrocarCodigoDeAtivacao(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao, int opcao, [MarshalAs(UnmanagedType.LPStr)] string nova_senha, [MarshalAs(UnmanagedType.LPStr)] string conf_senha);


    }
}
