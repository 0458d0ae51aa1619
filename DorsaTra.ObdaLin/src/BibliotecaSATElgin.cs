/*
 * Declares the native entry points of the sat_elgin.Dll library, through which .NET code reaches
 * the device functions it names: activation, sale and cancellation, queries, network and
 * certificate setup, signature association, software update, log extraction, blocking and code
 * changes. Every function takes a session number as its first argument, and most of them also take
 * an activation code. Each string parameter is marshalled as an ANSI, null-terminated LPStr. Each
 * function returns a raw IntPtr rather than a string, so reading the reply is left to the calling
 * code.
 */
using System;
using System.Runtime.InteropServices;


namespace DorsaTra.ObdaLin.Sat
{    
    #region Biblioteca Elgin
    public class BibliotecaSATElgin
    {
        /// <summary>
        /// Relative file name shared by every declaration below, so the library is resolved through
        /// the normal DLL search path of the process when a function is first called.
        /// </summary>
        const string _pathDll = @"sat_elgin.Dll";  
        
        #region Elgin
        /// <summary>
        /// Unlike the other functions, the certificate type and the state are passed as plain ints,
        /// and the activation code and CNPJ as strings.
        /// </summary>
        [DllImport(_pathDll)]
        internal static extern IntPtr AtivarSAT(
            int sessao,
            int tipoCert,
            [MarshalAs(UnmanagedType.LPStr)] String cod_Ativacao,
            [MarshalAs(UnmanagedType.LPStr)] string cnpj,
            int uf);

        [DllImport(_pathDll)]
        internal static extern IntPtr EnviarDadosVenda(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod,
            [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll)]
        internal static extern IntPtr CancelarUltimaVenda(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod,
            [MarshalAs(UnmanagedType.LPStr)] string chave,
            [MarshalAs(UnmanagedType.LPStr)] string dadoscancel);

        [DllImport(_pathDll)]
        internal static extern IntPtr ConsultarSAT(int sessao);

        [DllImport(_pathDll)]
        internal static extern IntPtr TesteFimAFim(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod,
            [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll)]
        internal static extern IntPtr ConsultarStatusOperacional(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string codAtivacao);

        /// <summary>
        /// Takes two session numbers: the one that identifies this call and the earlier one whose
        /// result is being queried.
        /// </summary>
        [DllImport(_pathDll)]
        internal static extern IntPtr ConsultarNumeroSessao(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod,
            int sessao_a_ser_consultada);

        [DllImport(_pathDll)]
        internal static extern IntPtr ComunicarCertificadoICPBRASIL(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod,
            [MarshalAs(UnmanagedType.LPStr)] string csr);

        [DllImport(_pathDll)]
        internal static extern IntPtr ConfigurarInterfaceDeRede(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod,
            [MarshalAs(UnmanagedType.LPStr)] string xmlConfig);

        /// <summary>
        /// The CNPJ list and its signature are separate strings, in that order after the code.
        /// </summary>
        [DllImport(_pathDll)]
        internal static extern IntPtr AssociarAssinatura(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod,
            [MarshalAs(UnmanagedType.LPStr)] string cnpj,
            [MarshalAs(UnmanagedType.LPStr)] string sign_cnpj);

        [DllImport(_pathDll)]
        internal static extern IntPtr AtualizarSoftwareSAT(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll)]
        internal static extern IntPtr ExtrairLogs(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll)]
        internal static extern IntPtr BloquearSAT(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        [DllImport(_pathDll)]
        internal static extern IntPtr DesbloquearSAT(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);

        /// <summary>
        /// Besides the current code, it takes an int option and the new value twice, as nova_senha
        /// and conf_senha.
        /// </summary>
        [DllImport(_pathDll)]
        internal static extern IntPtr TrocarCodigoDeAtivacao(
            int sessao,
            [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao,
            int opcao,
            [MarshalAs(UnmanagedType.LPStr)] string nova_senha,
            [MarshalAs(UnmanagedType.LPStr)] string conf_senha);
        #endregion
    }
    #endregion    
}
