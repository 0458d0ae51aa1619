/*
 * Windows form that backs up and restores the DORSATRA SQL Server database. The two browse buttons
 * only fill the folder and file editors. The BACKUP and RESTAURAR buttons check their editor, open
 * a fresh DbHelper with AbrirConexao(true), run one command and close the connection. Success and
 * failure messages both go through TorlaLorError.Show, so exceptions are caught inside each
 * handler.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DorsaTra.TorlaLor;

namespace DorsaTra.ZenreLin
{
    public partial class frmBackupBancoDados : Form
    {
        public frmBackupBancoDados()
        {
            InitializeComponent();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtPastaBackup.Text))
                    throw new TorlaLorError("INFORME A PASTA PARA BACKUP");
                // Builds "<folder>\DORSATRA-dd-MM-yyyy-HHmmss.bak" from the local clock, so a
                // backup taken at 14:05:09 ends in "-140509.bak", and backups made in different
                // seconds get different names. The path is used by the SQL Server instance that
                // executes BACKUP, so that server must be able to reach it.
                string caminhoArquivoDestino = txtPastaBackup.Text + "\\DORSATRA-" + DateTime.Now.ToString("dd-MM-yyyy-HHmmss") + ".bak";
                DbHelper helperLocal = new DbHelper();
                helperLocal.AbrirConexao(true);
                SqlCommand commandLocal = helperLocal.GetCommand();
                commandLocal.CommandText = @"
BACKUP DATABASE @bancodedados TO  DISK = @arquivodestino
";
                // The database name is passed as a parameter too; BACKUP DATABASE accepts a
                // variable in that position.
                commandLocal.Parameters.AddWithValue("@bancodedados", "DORSATRA");
                commandLocal.Parameters.AddWithValue("@arquivodestino", caminhoArquivoDestino);
                object retorno = helperLocal.ExecutarComandoObject(commandLocal);
                helperLocal.EncerrarConexao();
                // The success message reports the full destination path.
                TorlaLorError.Show("BACKUP FINALIZADO COM SUCESSO\r\nARQUIVO DESTINO: "+ caminhoArquivoDestino);
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPastaBackup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                FolderBrowserDialog frm = new FolderBrowserDialog();
                DialogResult dlgResult = frm.ShowDialog();
                // Cancelling either browse dialog leaves the editor's current value in place.
                if (dlgResult != DialogResult.OK)
                    return;
                txtPastaBackup.EditValue = frm.SelectedPath;
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnArquivoRestore_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                OpenFileDialog frm = new OpenFileDialog();
                DialogResult dlgResult = frm.ShowDialog();
                if (dlgResult != DialogResult.OK)
                    return;
                txtArquivoRestore.EditValue = frm.FileName;
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtArquivoRestore.Text))
                    throw new TorlaLorError("INFORME O ARQUIVO PARA RESTAURAÇÃO");

                    // Each restore opens its own helper and connection, separate from the helper
                    // used for the backup.
                    DbHelper helperLocal = new DbHelper();
                helperLocal.AbrirConexao(true);
                SqlCommand commandLocal = helperLocal.GetCommand();

                // Switches to master so this connection is not using DORSATRA, then forces
                // single-user mode and rolls back other sessions. It restores from the chosen
                // file, relinks the database user UsuarioSistema to the login of the same name,
                // and returns the database to multi-user mode. On any error, the catch block sets
                // read-write and multi-user mode again and re-raises the message at severity 16,
                // so the client call fails with it.
                commandLocal.CommandText = @"
USE master

BEGIN TRY
ALTER DATABASE DORSATRA
SET SINGLE_USER
WITH ROLLBACK IMMEDIATE

ALTER DATABASE DORSATRA
SET READ_ONLY

RESTORE DATABASE DORSATRA FROM DISK = @arquivoorigem

use DORSATRA
exec sp_change_users_login @Action='update_one', 
@UserNamePattern='UsuarioSistema', 
@LoginName='UsuarioSistema'

ALTER DATABASE DORSATRA
SET MULTI_USER
END TRY
BEGIN CATCH
DECLARE @mensagemerro NVARCHAR(4000)
SET @mensagemerro = ERROR_MESSAGE()
USE master
ALTER DATABASE DORSATRA
SET READ_WRITE
ALTER DATABASE DORSATRA
SET MULTI_USER
RAISERROR('%s', 16, 1, @mensagemerro)
END CATCH
";
                // The path comes from the client's file dialog but is opened by SQL Server itself,
                // so it must be valid on the server side.
                commandLocal.Parameters.AddWithValue("@arquivoorigem", txtArquivoRestore.Text);
                object retorno = helperLocal.ExecutarComandoObject(commandLocal);
                helperLocal.EncerrarConexao();
                TorlaLorError.Show("RESTAURAÇÃO FINALIZADA COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
    }
}
