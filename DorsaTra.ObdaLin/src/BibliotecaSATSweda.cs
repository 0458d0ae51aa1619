namespace DorsaTra.ObdaLin.Sat
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Entry points of the Sweda SAT library that EmissorSATSweda calls, declared as in
    /// BibliotecaSATBematech: session number first, LPStr text, and a pointer to the device's reply.
    /// </summary>
    public class BibliotecaSATSweda
    {
        private const string _pathDll = "sat_sweda.dll";

        [DllImport(_pathDll)]
        internal static extern IntPtr ConsultarStatusOperacional(int sessao, [MarshalAs(UnmanagedType.LPStr)] string codAtivacao);

        [DllImport(_pathDll)]
        internal static extern IntPtr EnviarDadosVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll)]
        internal static extern IntPtr CancelarUltimaVenda(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string chave, [MarshalAs(UnmanagedType.LPStr)] string dadoscancel);

        [DllImport(_pathDll)]
        internal static extern IntPtr TesteFimAFim(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport(_pathDll)]
        internal static extern IntPtr ConsultarSAT(int sessao);

        [DllImport(_pathDll)]
        internal static extern IntPtr AssociarAssinatura(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod, [MarshalAs(UnmanagedType.LPStr)] string cnpj, [MarshalAs(UnmanagedType.LPStr)] string sign_cnpj);

        [DllImport(_pathDll)]
        internal static extern IntPtr ExtrairLogs(int sessao, [MarshalAs(UnmanagedType.LPStr)] string cod_ativacao);
    }
}
