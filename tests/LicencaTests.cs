using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // A licença no início do Program.Main: Auth.ValidarLicenca pergunta a licencas.example:6000, o dublê stubs/Licenca
    // (iniciado aqui quando não responde, como o scripts/iniciar.sh o inicia), que recusa sempre.
    public class LicencaTests
    {
        static bool Responde()
        {
            try { new TcpClient("licencas.example", 6000).Close(); return true; }
            catch (SocketException) { return false; }
        }

        [Fact]
        public void LicencaVencidaNaoPassa()
        {
            Process licenca = null;
            if (!Responde())
                licenca = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/Licenca/licenca.py")}\"") { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50 && !Responde(); i++) Thread.Sleep(100);
                Assert.False(new Auth().ValidarLicenca("cliente-exemplo"));
            }
            finally { licenca?.Kill(); }
        }
    }
}
