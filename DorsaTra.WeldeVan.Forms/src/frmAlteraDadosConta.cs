/*
 * Lets the user change an existing account's head count, waiter id and client code, then saves
 * them. On load it reads the account by the id given to the constructor, fills the three editors
 * and calls campos_Validated with a null sender so both read-only name boxes get filled. Enter
 * moves focus from head count to waiter to client, and Enter on the client box calls Gravar;
 * Ctrl+Enter or the editor button opens a search dialog instead. Gravar reads the account again,
 * copies the edited values, saves it, keeps the saved head count in _qtdePessoasDigitado and
 * closes with OK, while Escape closes with Cancel.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Forms
{
   public partial class frmAlteraDadosConta : frmBase
   {
      private readonly long _idConta;
      /// <summary>
      /// Set only after a successful save, so its value is meaningful only when the dialog returned
      /// OK.
      /// </summary>
      public long _qtdePessoasDigitado;

      public frmAlteraDadosConta(long idConta)
      {
         InitializeComponent();
         _idConta = idConta;
      }

      private void Gravar()
      {
         DialogResult x = XtraMessageBox.Show("CONFIRMA A ALTERAÇÃO?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
         if (x != DialogResult.Yes)
            return;

         try
         {
            // Reads the account again instead of reusing the one from form_Load; a null result or
            // Id 0 raises an error before any field is changed.
            Conta conta = new Conta().Consulta(_idConta);
            if (conta == null || conta.Id == 0)
               throw new TorlaLorError("CONTA NÃO CADASTRADA");

            conta.QuantidadePessoas = txtQuantidadePessoas.EditValue.GetDBInt64();
            conta.IdGarcom = txtIdGarcon.EditValue.GetDBInt64();
            // The client box holds a client code, not an id, so the code is looked up and that
            // record's Id is what goes on the account.
            Cliente cliente = new Cliente().ConsultaPorCodigo(txtIdCliente.EditValue.GetDBString());
            conta.IdCliente = cliente.Id;
            conta.Gravar();

            // Taken from the account after conversion, so the caller gets the number that was
            // saved rather than the raw editor text.
            _qtdePessoasDigitado = conta.QuantidadePessoas;
            DialogResult = DialogResult.OK;
            Close();
         }
         catch (Exception ex)
         {
            TorlaLorError.Show(ex);
         }
      }

      private void form_Load(object sender, EventArgs e)
      {
         try
         {
            Conta conta = new Conta().Consulta(_idConta);
            if (conta == null || conta.Id == 0)
               throw new TorlaLorError("CONTA NÃO CADASTRADA");

            txtQuantidadePessoas.EditValue = conta.QuantidadePessoas;
            txtIdGarcon.EditValue = conta.IdGarcom;

            Cliente cliente = new Cliente().Consulta(conta.IdCliente);
            txtIdCliente.EditValue = cliente.Codigo;

            // A null sender makes campos_Validated fill both the client and the waiter name boxes.
            campos_Validated(null, null);
            txtQuantidadePessoas.Focus();
         }
         catch (Exception ex)
         {
            TorlaLorError.Show(ex);
         }
      }

      /// <summary>
      /// Attached to every editor, including the read-only name boxes, so entering any of them
      /// selects its whole text.
      /// </summary>
      private void campos_Enter(object sender, EventArgs e)
      {
         (sender as TextEdit).SelectAll();
      }

      private void frmAlteraDadosConta_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Escape)
         {
            DialogResult = DialogResult.Cancel;
            Close();
         }
      }

      private void campos_KeyDown(object sender, KeyEventArgs e)
      {
         // Ctrl+Enter is tested first because the plain Enter branch below would also match and
         // would move focus or save.
         if (e.KeyCode == Keys.Return && e.Control)
         {
            if (sender == txtIdCliente)
            {
               frmClientePesquisa frm = new frmClientePesquisa(true);
               DialogResult x = frm.ShowDialog();

               if (x != DialogResult.OK)
                  return;

               string val = frm.codigoSelecionado;
               txtIdCliente.EditValue = val;
               campos_Validated(txtIdCliente, null);
            }

            if (sender == txtIdGarcon)
            {
               frmUsuarioPesquisa frm = new frmUsuarioPesquisa(true);
               DialogResult x = frm.ShowDialog();
               if (x != DialogResult.OK)
                  return;

               long val = frm.idRegistroSelecionado;
               txtIdGarcon.EditValue = val;
               campos_Validated(txtIdGarcon, null);
            }
         }
         else if (e.KeyCode == Keys.Return)
         {
            if (sender == txtQuantidadePessoas)
            {
               txtIdGarcon.Focus();
               txtIdGarcon.SelectAll();
            }
            else if (sender == txtIdGarcon)
            {
               txtIdCliente.Focus();
               txtIdCliente.SelectAll();

               campos_Validated(txtIdGarcon, null);
            }
            else if (sender == txtIdCliente)
            {
               // The client name is refreshed before Gravar shows its confirmation; Enter in the
               // client box is the only keyboard path in this form that saves.
               campos_Validated(txtIdCliente, null);
               Gravar();
            }
         }
      }

      private void campos_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         try
         {
            if (sender == txtIdCliente)
            {
               frmClientePesquisa frm = new frmClientePesquisa(true);
               DialogResult x = frm.ShowDialog();

               if (x != DialogResult.OK)
                  return;

               string val = frm.codigoSelecionado;
               txtIdCliente.EditValue = val;
               campos_Validated(txtIdCliente, null);
            }

            if (sender == txtIdGarcon)
            {
               frmUsuarioPesquisa frm = new frmUsuarioPesquisa(true);
               DialogResult x = frm.ShowDialog();

               if (x != DialogResult.OK)
                  return;

               long val = frm.idRegistroSelecionado;
               txtIdGarcon.EditValue = val;
               campos_Validated(txtIdGarcon, null);
            }
         }
         catch (Exception ex)
         {
            TorlaLorError.Show(ex);
         }
      }

      /// <summary>
      /// Refreshes only the name box that belongs to the sender; a null sender refreshes both. If a
      /// lookup throws, the error is shown and that name box keeps its previous text.
      /// </summary>
      private void campos_Validated(object sender, EventArgs e)
      {
         try
         {
            if (sender == null || sender == txtIdCliente)
               lblCliente.EditValue = new Cliente().ConsultaPorCodigo(txtIdCliente.EditValue.GetDBString()).Nome;

            if (sender == null || sender == txtIdGarcon)
               lblGarcom.EditValue = new Usuario().Consulta(txtIdGarcon.EditValue.GetDBInt64()).Nome;
         }
         catch (Exception ex)
         {
            TorlaLorError.Show(ex);
         }
      }
   }
}
