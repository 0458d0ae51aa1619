/*
 * Applies schema upgrades to the database inside one transaction, keyed on the version stored in
 * ConfiguracaoSistema. Any failure rolls the transaction back and rethrows, and the helper is
 * disposed either way.
 */
using DorsaTra.ZenreLin;
using System;

namespace DorsaTra.WeldeVan.Model.ClassesGlobal
{
    public class AtualizacaoBancoDados
    {
        DorsaTra.ZenreLin.DbHelper Helper;

        public AtualizacaoBancoDados()
        {
            Helper = new DbHelper();
        }

        public void AtualizarVersao()
        {
            try
            {
                Helper.IniciarTransacao();
                ConfiguracaoSistema configuracao = new ConfiguracaoSistema(Helper).Consulta();
                string versaoAtual = configuracao.VersaoBanco;
                System.Data.SqlClient.SqlCommand Command = Helper.GetCommand();

                // Only a database at exactly "1.10" gets this script. Any other stored version
                // commits the transaction with no changes.
                if (versaoAtual == "1.10")
                {
                    Command.CommandText = Versao111();
                    Helper.ExecutarComando(Command);
                    versaoAtual = "1.11";
                }

                Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                Helper.Dispose();
            }
        }

        private string Versao111()
        {
            // The script sets VersaoBanco to '1.11' itself. The version bump and both new produto
            // columns therefore commit or roll back together with the caller's transaction.
            return @"
                update ConfiguracaoSistema set VersaoBanco = '1.11';
                alter table produto
                add PrecoMeiaPorcao decimal(18,2);
                alter table produto
                add NomeMeiaPorcao nvarchar(255);
                ";
        }

    }
}
