using System;
using System.Runtime.InteropServices;

namespace DorsaTra.ObdaLin.Sat
{
    /// <summary>
    /// Native entry points of the SAT device driver. Every call returns a pointer to a native ANSI
    /// string holding the device's reply, not a managed string, so callers must read it with
    /// Marshal.PtrToStringAnsi or similar. No calling convention is set, so the platform default
    /// applies, which is StdCall on 32-bit Windows.
    /// </summary>
    public class BibliotecaSATTanca
    {
        /// <summary>
        /// Only EnviarDadosVenda reads this constant. The other imports spell the file name out, so
        /// renaming the library means changing both places.
        /// </summary>
        private const string _pathDll = "SAT_TANCA.Dll";


        /// <summary>
        /// The state code goes as a plain number. The activation code and CNPJ go as
        /// null-terminated ANSI strings.
        /// </summary>
        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ AtivarSAT(/*Sessao*/Int32 sessao, /*TipoDoCertificado*/Int32 tipoCert, /*ChaveAtivacao*/[MarshalAs(UnmanagedType.LPStr)] string cod_Ativacao, /*CNPJ*/[MarshalAs(UnmanagedType.LPStr)] string cnpj, /*CodigoUF*/Int32 uf);



        /// <summary> 
        /// Esta função envia os dados da venda a ser enviada para a SEFAZ.
        /// </summary>
        /// <param name="sessao"> Número de sessão</param>
        /// <param name="cod"> Chave de ativação de 8 a 32 caracteres.(Definida pelo contribuinte no ato da ativação do equipamento)</param>
        /// <param name="dados"> XML Informado contendo os dados da venda.</param>
        [DllImport(_pathDll)]
        internal static extern IntPtr /*Retorno*/ EnviarDadosVenda(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod, /*XmlVenda*/ [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ CancelarUltimaVenda(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] string cod, /*ChaveVenda*/ [MarshalAs(UnmanagedType.LPStr)] string chave, /*DadosCancelamento*/ [MarshalAs(UnmanagedType.LPStr)] string dadoscancel);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ ConsultarSAT(/*Sessao*/Int32 sessao);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ TesteFimAFim(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod, /*XmlVenda*/ [MarshalAs(UnmanagedType.LPStr)] string dados);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ ConsultarStatusOperacional(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] string codAtivacao);

        /// <summary>
        /// Two session numbers take part here. The first identifies this call, and the last names
        /// the earlier session whose result is asked for.
        /// </summary>
        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ ConsultarNumeroSessao(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod, /*SessaoParaConsulta*/ Int32 sessao_a_ser_consultada);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ ComunicarCertificadoICPBRASIL(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod, /*Certificado*/ [MarshalAs(UnmanagedType.LPStr)] string csr);


        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ ConfigurarInterfaceDeRede(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod, /*XmlInterfadeRede*/ [MarshalAs(UnmanagedType.LPStr)] string xmlConfig);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ AssociarAssinatura(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod, /*CNPJ*/ [MarshalAs(UnmanagedType.LPStr)] String cnpj, /*SignAC*/ [MarshalAs(UnmanagedType.LPStr)] String sign_cnpj);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ AtualizarSoftwareSAT(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod_ativacao);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ ExtrairLogs(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod_ativacao);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ BloquearSAT(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod_ativacao);

        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ DesbloquearSAT(/*Sessao*/Int32 sessao, /*ChaveAtivacao*/ [MarshalAs(UnmanagedType.LPStr)] String cod_ativacao);

        /// <summary>
        /// The same new code is passed twice, once as the value and once as its confirmation, after
        /// the current code and the option.
        /// </summary>
        [DllImport("SAT_TANCA.Dll")]
        internal static extern IntPtr /*Retorno*/ TrocarCodigoDeAtivacao(/*Sessao*/Int32 sessao, /*Ch_AtivacaoAtual*/ [MarshalAs(UnmanagedType.LPStr)] String cod_ativacao, /*Opcao*/ Int32 opcao, /*NovoCodigo*/ [MarshalAs(UnmanagedType.LPStr)] String nova_senha, /*ConfirmacaoNovoCodigo*/ [MarshalAs(UnmanagedType.LPStr)] String conf_senha);
    }
}
