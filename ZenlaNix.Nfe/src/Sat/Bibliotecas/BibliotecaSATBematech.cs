/*
 * Declares the native SAT functions exported by BEMASAT32.DLL so managed code can call them
 * through P/Invoke. Every function takes a session number first. All of them except ConsultarSAT
 * also take an activation code and further text, marshalled as null-terminated ANSI strings. Each
 * returns a pointer to a native text reply, which the caller must read itself, for instance with
 * Marshal.PtrToStringAnsi.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenlaNix.Nfe.Sat.Bibliotecas
{
    public class BibliotecaSATBematech
    {
        /// <summary>
        /// The library is located by file name only when one of these functions is first called. If
        /// it cannot be found then, that call throws DllNotFoundException; loading the class does
        /// not fail.
        /// </summary>
        private const string _pathDll = "BEMASAT32.DLL";

        /// <summary>
        /// Returns IntPtr instead of string because, with a string return type, the marshaller
        /// would take ownership of the native reply buffer and free it with CoTaskMemFree.
        /// </summary>
        [DllImport(_pathDll, EntryPoint = "ConsultarStatusOperacional")]
        internal static extern IntPtr ConsultarStatusOperacional(int sessao, [MarshalAs(UnmanagedType.LPStr)] string codAtivacao);

        [DllImport(_pathDll, EntryPoint = "EnviarDadosVenda")]
        internal static extern IntPtr EnviarDadosVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll, EntryPoint = "CancelarUltimaVenda")]
        internal static extern IntPtr CancelarUltimaVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string chave, [MarshalAs(UnmanagedType.LPStr)] string dadoscancel);

        [DllImport(_pathDll, EntryPoint = "TesteFimAFim")]
        internal static extern IntPtr TesteFimAFim(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll, EntryPoint = "ConsultarSAT")]
        internal static extern IntPtr ConsultarSAT(int sessao);

        [DllImport(_pathDll, EntryPoint = "ConsultarNumeroSessao")]
        internal static extern IntPtr ConsultarNumeroSessao(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, int sessao_a_ser_consultada);

        /// <summary>
        /// tipoCert and uf are passed as plain 32-bit ints alongside the ANSI activation code and
        /// cnpj. No range is checked on this side before the call.
        /// </summary>
        [DllImport(_pathDll, EntryPoint = "AtivarSAT")]
        internal static extern IntPtr AtivarSAT(int sessao, int tipoCert, [MarshalAs(UnmanagedType.LPStr)] string cod_Ativacao, [MarshalAs(UnmanagedType.LPStr)] string cnpj, int uf);

        [DllImport(_pathDll, EntryPoint = "ComunicarCertificadoICPBRASIL")]
        internal static extern IntPtr ComunicarCertificadoICPBRASIL(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string csr);

        [DllImport(_pathDll, EntryPoint = "ConfigurarInterfaceDeRede")]
        internal static extern IntPtr ConfigurarInterfaceDeRede(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string xmlConfig);

        [DllImport(_pathDll, EntryPoint = "AssociarAssinatura")]
        internal static extern IntPtr AssociarAssinatura(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string cnpj, [MarshalAs(UnmanagedType.LPStr)] string sign_cnpj);

        [DllImport(_pathDll, EntryPoint = "DesbloquearSAT")]
        internal static extern IntPtr DesbloquearSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll, EntryPoint = "BloquearSAT")]
        internal static extern IntPtr BloquearSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        /// <summary>
        /// opcao is a plain int, and the new code and its confirmation are sent as separate
        /// strings. Nothing here compares the two before they reach the library.
        /// </summary>
        [DllImport(_pathDll, EntryPoint = "TrocarCodigoDeAtivacao")]
        internal static extern IntPtr TrocarCodigoDeAtivacao(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao, int opcao, [MarshalAs(UnmanagedType.LPStr)] string nova_senha, [MarshalAs(UnmanagedType.LPStr)] string conf_senha);

        [DllImport(_pathDll, EntryPoint = "ExtrairLogs")]
        internal static extern IntPtr ExtrairLogs(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll, EntryPoint = "AtualizarSoftwareSAT")]
        internal static extern IntPtr AtualizarSoftwareSAT(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);
    }
}
