using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Deployment;
using System.Net;

namespace DorsaTra.SydeLix
{
    public class UtilitariosSistema
    {
        //IP DE MAQUINA
        public static string GetIpAdress()
        {
            try
            {
                string computername = Dns.GetHostName();

                // Returns the first address in the order DNS lists them. Any DNS error gives an
                // empty string.
                IPHostEntry hostinfo = Dns.GetHostByName(computername);

                IPAddress[] addresslist = hostinfo.AddressList;
                string strIPAddress = string.Empty;

                for (int counter = 0; counter < addresslist.Length; counter++)
                    return strIPAddress + addresslist[counter].ToString();
            }
            catch
            {
                return string.Empty;
            }

            // Reached only when the host has no addresses.
            return "";
        }
        //METODO (VERIFICA SE PROCESSO NO SISTEMA ESTÁ EM EXECUÇÃO) - RECEBE COMO PARAMETRO O PROCESSO
        public static Boolean VerificaSeProcessoEstaEmExecucao(string processoNome)
        {
            try
            {
                // The name is given without ".exe". Every process on the local machine is checked,
                // across all sessions.
                System.Diagnostics.Process[] prc = System.Diagnostics.Process.GetProcessesByName(processoNome);
                if (prc != null && prc.Length > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {

                throw;
            }
        }
        //METODO (VERIFICA SE ESTÁ EM TERMINAL SERVER) - NAO RECEBE PARAMETROS
        public static bool EhTerminalServer()
        {
            try
            {
                return SystemInformation.TerminalServerSession;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //METODO (RETORNA O NOME DO USUARIO) - NÃO RECEBE NENHUM PARAMETRO
        public static string GetUserName()
        {
            return SystemInformation.UserName;
        }
        //METODO (RETORNA O NOME DO TERMINAL) - NÃO RECEBE NENHUM PARAMETRO
        public static string GetTerminalName()
        {
            try
            {
                // In a Remote Desktop session the client's machine name is returned rather than
                // the server's, so users sharing one server can be told apart.
                if (SystemInformation.TerminalServerSession)
                    return GetTerminalServicesClientName();
                else
                    return SystemInformation.ComputerName;
            }
            catch (Exception)
            {
                // This fallback text is not a machine name. Callers that compare names will see it
                // on failure.
                return "Nome do terminal não disponivel";
            }
        }
        //METODO (RETORNA O NOME DO TERMINAL PASSANDO PELO WINDOWS SERVICE CLIENT) - NÃO RECEBE NENHUM PARAMETRO
        private static String GetTerminalServicesClientName()
        {
            IntPtr buffer = System.IntPtr.Zero;
            String clientName = null;
            Int32 clientNameLength;
            // Zero as server handle and -1 as session ask about the current session on the local
            // server.
            bool result = NativeMethods.WTSQuerySessionInformation(NativeMethods.WTS_CURRENT_SERVER_HANDLE, NativeMethods.WTS_CURRENT_SESSION, NativeMethods.WTS_INFO_CLASS.WTSClientName, out buffer, out clientNameLength);
            if (result)
            {
                // pBytesReturned counts bytes and includes the terminating null, so the string is
                // read up to that null. The buffer is freed only on success, and on failure null is
                // returned.
                clientName = Marshal.PtrToStringUni(buffer);
                NativeMethods.WTSFreeMemory(buffer);
            }
            return clientName;
        }
        //METODO (RETORNA A VERSÃO ATUAL DO SISTEMA)
        public static string GetVersionString()
        {
            try
            {
                return Application.ProductVersion;
            }
            catch (Exception)
            {
                return "Não Instalada";
            }
        }
        //METODO (RETORNA A VERSÃO ATUAL DO SISTEMA(CLICKONCE)) 
        public static string GetVersionDeploymentString()
        {
            try
            {
                // CurrentDeployment throws when the app was not started through ClickOnce, which
                // gives "Não Instalada".
                Version version = ApplicationDeployment.CurrentDeployment.CurrentVersion;
                return version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision;
            }
            catch (Exception)
            {
                return "Não Instalada";
            }
        }


        [System.Runtime.InteropServices.DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        //Retorna um booleano indicando se a máquina possui conexão com a internet
        public static bool IsConnected()
        {
            int Description;
            // The connection flags in Description are discarded. ReservedValue must be 0.
            return InternetGetConnectedState(out Description, 0);
        }

        public static class NativeMethods
        {
            public enum WTS_INFO_CLASS
            {
                /// <summary>
                /// Must match the native WTS_INFO_CLASS numbering.
                /// </summary>
                WTSClientName = 10,
            }

            public const Int32 WTS_CURRENT_SESSION = -1;
            public static readonly IntPtr WTS_CURRENT_SERVER_HANDLE = IntPtr.Zero; 
            [DllImport("Wtsapi32.dll", CharSet = CharSet.Unicode)]
            public static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);
            [DllImport("wtsapi32.dll", ExactSpelling = true)]
            public static extern void WTSFreeMemory(IntPtr memory);
        }
    }
}
