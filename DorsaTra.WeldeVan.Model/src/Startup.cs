/*
 * Loads process-wide settings into the static Ambiente and AmbienteHelper holders at startup.
 * ConfigurarAmbiente must run first, since it sets the database environment and loads the station
 * and system configuration that ConfigurarUsuario reads. ConfigurarUsuario and ConfigurarEmpresa
 * then fill in the logged-in user, the optional API client and the company data used for printing.
 */
using DorsaTra.ZenreLin;
using DorsaTra.WeldeVan.Services.Api;
using DorsaTra.SydeLix;
using System.IO;

namespace DorsaTra.WeldeVan.Model
{
    public class Startup
    {
        public static void ConfigurarAmbiente()
        {
            string estacao = UtilitariosSistema.GetTerminalName();
            DbHelper.SetarAmbiente();
            // Administrator access is granted solely by whether this local file exists.
            AmbienteHelper.acessoAdministrador = File.Exists("c:\\dorsatra.lic");
            Ambiente.configuracaoEstacao = new ConfiguracaoEstacao().ConsultaPorEstacao(estacao);
            Ambiente.configuracaoSistema = new ConfiguracaoSistema().Consulta();
            Ambiente.ambienteProducao = AmbienteHelper.ambienteBancoDeDados.ToLower() == "producao";
        }

        /// <summary>
        /// Same as the overload above, except the application name is passed to
        /// DbHelper.SetarAmbiente.
        /// </summary>
        public static void ConfigurarAmbiente(string aplicacaoNome)
        {
            string estacao = UtilitariosSistema.GetTerminalName();
            DbHelper.SetarAmbiente(aplicacaoNome);
            AmbienteHelper.acessoAdministrador = File.Exists("c:\\dorsatra.lic");
            Ambiente.configuracaoEstacao = new ConfiguracaoEstacao().ConsultaPorEstacao(estacao);
            Ambiente.configuracaoSistema = new ConfiguracaoSistema().Consulta();
            Ambiente.ambienteProducao = AmbienteHelper.ambienteBancoDeDados.ToLower() == "producao";
        }

        public static void ConfigurarUsuario(long idUsuario)
        {
            Ambiente.usuarioLogado = new Usuario().Consulta(idUsuario);
            // When the mobile app is disabled, ServiceApi is not created and serviceApi is left
            // untouched.
            if (       !Ambiente.configuracaoSistema.AplicativoMovelAtivo)
                return;
            try
            {
                // Any exception while building the client is swallowed, so login continues without
                // an API client.
                Ambiente.serviceApi = new ServiceApi(Ambiente.usuarioLogado.Id,
                    ConversaoObjetos.Descriptografar(Ambiente.usuarioLogado.Senha),
                    Ambiente.configuracaoSistema.EndPointCaixa);
            }
            catch (System.Exception)
            {
            }
            
        }
        public static void ConfigurarEmpresa(long idEmpresa)
        {
            Ambiente.empresaLogado = new Empresa().Consulta(idEmpresa);
            AmbienteUtilitarios.nomeEmpresa= Ambiente.empresaLogado.Nome;
            AmbienteUtilitarios.logotipoEmpresa= Ambiente.empresaLogado.Logotipo;
        }
        
    }
}
