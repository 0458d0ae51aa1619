using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Configuration;
using System.IO;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Classe que armazena mï¿½todos de uso compartilhado por todo o framework.
    /// </summary>
    /// <version>1.0</version>
    public static class Utilitarios
    {
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool IsConnected()
        {
            int desc;
            return InternetGetConnectedState(out desc, 0);
        }

        /// <summary>
        /// Mï¿½todo responsï¿½vel por capturar o nï¿½mero serial do drive C:\. Este
        /// nï¿½mero manipulado e criptografado ï¿½ que ser utilizado para validaï¿½ï¿½o
        /// da versï¿½o de produto demo. Evita-se o uso de programas como DeepFreeze
        /// que realiza o congelamento de disco e para impedir as tentativas de
        /// renovaï¿½ï¿½o de licenï¿½a.
        /// </summary>
        /// <returns>serialNumber(System.String)</returns>
        public static string GetHDDSerialNumber(string drive)
        {
            // Vericando se a string drive ï¿½ vazia, se for atribuo
            // o valor "C" para ela, caso contrï¿½rio, atribuo o prï¿½prio
            // valor capturado no parametro que ï¿½ correspondente a letra
            // do drive.

            if ((drive == "") || (drive == null))
                drive = "C";

            // Builds the WMI object path for the logical disk, e.g. drive "D" becomes
            // win32_logicaldisk.deviceid="D:". Only a bare letter without a colon fits this
            // format.
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" +
                drive + ":\"");

            disk.Get();            
            // VolumeSerialNumber is the volume serial assigned at format time, as a hexadecimal
            // string, not the hardware serial of the disk.
            return disk["VolumeSerialNumber"].ToString();
        }

        /// <summary>
        /// Mï¿½todo responsï¿½vel por capturar o nï¿½mero serial do hard disk. Este
        /// nï¿½mero manipulado e criptografado ï¿½ que ser utilizado para validaï¿½ï¿½o
        /// da versï¿½o de produto demo. Evita-se o uso de programas como DeepFreeze
        /// que realiza o congelamento de disco e para impedir as tentativas de
        /// renovaï¿½ï¿½o de licenï¿½a.
        /// </summary>
        public static string GetHDSerialNumber()
        {
            string serialNumber = string.Empty;
            ManagementObjectSearcher scope = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");            

            // When WMI returns several physical media, each iteration overwrites the value, so the
            // serial of the last one enumerated is returned. If there are none, the result is
            // empty.
            foreach (ManagementObject obj in scope.Get())
            {
                serialNumber = obj["SerialNumber"].ToString().Trim();
            }

            return serialNumber;
        }

        /// <summary>
        /// Mï¿½todo responsï¿½vel por capturar a idade de pessoa fï¿½sica.
        /// </summary>
        /// <param name="_DataNascimento"></param>
        /// <returns>Idade</returns>
        public static int GetIdade(this DateTime? _DataNascimento)
        {
            try
            {
                // A null birth date yields age 0, not an exception.
                if (!_DataNascimento.HasValue) return 0;

                DateTime DataNascimento = ConversaoObjetos.GetDBDateTime(_DataNascimento);
                
                int Idade = DateTime.Now.Year - DataNascimento.Year;
                
                // Subtract a year when this year's birthday hasn't arrived yet. For example, if
                // born 2000-05-20 and today is 2024-05-19, then 2024 - 2000 = 24, decremented to
                // 23. Someone born on 29 February is counted a year older only from 1 March in
                // non-leap years.
                if ((DateTime.Now.Month < DataNascimento.Month)
                    || ((DateTime.Now.Month == DataNascimento.Month)
                        && (DateTime.Now.Day < DataNascimento.Day)))
                    Idade--;

                return Idade;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Checa se o nome de um arquivo ï¿½ existente, especificado em um determinado diretï¿½rio via parï¿½metro [[fileName]], e se o arquivo 
        /// estï¿½ sendo utilizado por uma aplicaï¿½ï¿½o. 
        /// 
        /// Base: https://stackoverflow.com/questions/876473/is-there-a-way-to-check-if-a-file-is-in-use
        /// 
        /// </summary>
        /// <param name="fileName">Caminho completo (com o nome do arquivo incluÃ­do) Ex.: C:\temp\MeuArquivo.txt</param>
        /// <returns>True / False</returns>
        public static bool ChecaSeArquivoEstaEmUso(string fileName)
        {
            // A missing file counts as not in use, so callers can't tell "absent" from "free".
            if (System.IO.File.Exists(fileName) == false) return false;

            try
            {
                // Open succeeds only when no other handle blocks this default read-write access.
                // Any exception, including access denied on a read-only file, is reported as "in
                // use".
                using (System.IO.FileStream inputStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                {
                    return false;
                }

            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Mï¿½todo responsï¿½vel por verificar se uma determinada aplicaï¿½ï¿½o estï¿½ em execuï¿½ï¿½o ou nï¿½o
        /// </summary>
        /// <returns>True se houver ao menos um processo com o nome informado.</returns>
        public static bool ChecarSeAplicacaoEstaExecutando(string nomeAplicacao)
        {
            // Process.GetProcessesByName matches the process name without the ".exe" extension, so
            // passing "app.exe" never finds a running "app".
            if (Process.GetProcessesByName(nomeAplicacao).Length < 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mï¿½todo responsï¿½vel por executar comandos passados como argumento, deste um, e comandos cmd.
        /// </summary>
        /// <returns>Cï¿½digo de saï¿½da do processo, ou 999 em caso de erro.</returns>
        public static int ExecutarCommand(string command, int timeout)
        {
            try
            {
                // "/C" makes cmd.exe run the command and then terminate, so the process can exit
                // and report an exit code. The command text is passed to the shell verbatim.
                ProcessStartInfo psi = new ProcessStartInfo("cmd.exe", "/C " + command)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    WorkingDirectory = @"C:\",
                };

                Process proc = Process.Start(psi);

                // WaitForExit returns false when the timeout elapses, and the result is ignored.
                // If the command is still running, reading ExitCode throws, which lands in the
                // catch and yields 999.
                proc.WaitForExit(timeout); // Aguarda a execução do comando por no máximo [timeout] milissegundos


                // ExitCode must be read before Close, because Close releases the process handle
                // and ExitCode is no longer available after it.
                int exitCode = proc.ExitCode;
                proc.Close();
                
                return exitCode;
            }
            catch (Exception)
            {
            }
            return 999;
        }

        /// <summary>
        /// Mï¿½todo responsï¿½vel por recuperar os dados da AppSettings
        /// </summary>
        /// <param name="strChave">chave para busca no App.Config</param>
        /// <returns>Chave/Valor -> Ex.: CNPJ EMPRESA/121231313131</returns>
        public static string RecuperaAppSetting(string strChave)
        {
            // A key set to an empty value and a missing key both come back as string.Empty.
            if (ConfigurationManager.AppSettings[strChave] != null)
            {
                return ConfigurationManager.AppSettings[strChave].ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Mï¿½todo responsï¿½vel por armazenar os dados da AppSettings
        /// </summary>
        /// <param name="chave">Chave de armazenamento. Ex.: CNPJ EMPRESA</param>
        /// <param name="valor">Valor a ser storado, Ex.: 999999992223</param>
        public static void SetAppSettings(string chave, string valor)
        {
            try
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Remove before Add is required because Add on an existing key appends a second
                // comma-separated value instead of replacing it. Removing an absent key does
                // nothing.
                configuration.AppSettings.Settings.Remove(chave);
                configuration.AppSettings.Settings.Add(chave, valor);
                configuration.Save(ConfigurationSaveMode.Modified);
                // Without the refresh, ConfigurationManager.AppSettings would keep returning the
                // cached value until restart.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string[] GetAppSettings(string chave)
        {
            try
            {
                // GetValues returns null for an unknown key. It returns several entries only when
                // a key holds multiple values.
                return ConfigurationManager.AppSettings.GetValues(chave);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
