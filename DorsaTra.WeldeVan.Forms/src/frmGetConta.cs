/*
 * Modal prompt that collects a type and a code, returning them through the public fields
 * idTipoConta and codigoConta. Load only prefills a default type. Enter in the type editor looks
 * the type up by code, stores its Id and moves focus to the code editor. Enter there needs that
 * confirmed Id and a non-empty cleaned code, then closes with OK; Escape in either editor closes
 * with Cancel. Both editors share the Enter and KeyDown handlers and are told apart by comparing
 * sender.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DorsaTra.ZenreLin;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;
using DorsaTra.TorlaLor;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmGetConta : frmBase
    {
        /// <summary>
        /// Results for the caller, where 0 means no type was confirmed. codigoConta ends as null
        /// after the type editor is entered and as an empty string after Escape.
        /// </summary>
        public long idTipoConta;
        public string codigoConta;

        public frmGetConta()
        {
            InitializeComponent();
        }

        private void campos_Enter(object sender, EventArgs e)
        {
            try
            {
                // Entering the type field clears the bill group, so a code typed under an earlier
                // type never survives a type change; the type shown (the default one on opening)
                // stays for Enter to confirm.
                if ((sender as Control) == txtIdTipoConta)
                {
                    UtilitariosDevExpress.LimpaControles(grpConta);
                    idTipoConta = 0;
                    codigoConta = null;
                }
                else if ((sender as Control) == txtCodigoConta)
                {
                    // Focusing the code editor empties it, even when the type step moves focus
                    // here, so each confirmed type starts with a blank code; idTipoConta is kept.
                    UtilitariosDevExpress.LimpaControles(grpConta);

                }
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed, so the dialog stays open.
                TorlaLor.TorlaLorError.Show(ex);
            }
        }

        private void campos_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // Both results are reset before closing, so a cancelled dialog never returns a
                    // type confirmed earlier.
                    this.idTipoConta = 0;
                    this.codigoConta = string.Empty;
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    if ((sender as Control) == txtIdTipoConta)
                    {
                        // The editor holds the type's code, not its Id, so this lookup is by code;
                        // the Id found is what gets stored.
                        var tipoConta = new TipoConta().ConsultaPorCodigo(txtIdTipoConta.EditValue.GetDBInt64());

                        // An Id of 0 counts as not found too, matching the 0 that means no type.
                        if (tipoConta == null || tipoConta.Id == 0)
                        {
                            XtraMessageBox.Show("TIPO DE CONTA NÃO CADASTRADA", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtIdTipoConta.Focus();
                            return;
                        }

                        this.lblTipoConta.EditValue = tipoConta.Nome;
                        this.idTipoConta = tipoConta.Id;
                        // Moving focus fires campos_Enter for the code editor, which clears it.
                        txtCodigoConta.Focus();

                    }
                    else if ((sender as Control) == txtCodigoConta)
                    {
                        // Rejects a code entered before any type was confirmed, for example while
                        // only the Load prefill is showing.
                        if (this.idTipoConta == 0)
                        {
                            XtraMessageBox.Show("TIPO DE CONTA NÃO CADASTRADA", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtIdTipoConta.Focus();
                            return;
                        }

                        var codigoConta = txtCodigoConta.EditValue.GetDBString().RemoveEspacos();

                        // Writes the value returned by RemoveEspacos back, so the editor shows
                        // what is checked and returned.
                        txtCodigoConta.EditValue = codigoConta;

                        if (string.IsNullOrEmpty(codigoConta))
                        {
                            XtraMessageBox.Show("CONTA INVALIDA", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtCodigoConta.Focus();
                            return;
                        }

                        this.DialogResult = DialogResult.OK;
                        // Sets the field, not the local of the same name above, from the editor
                        // value written back earlier.
                        this.codigoConta = txtCodigoConta.EditValue.GetDBString();
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                TorlaLor.TorlaLorError.Show(ex);
            }
        }

        private void frmGetConta_Load(object sender, EventArgs e)
        {
            // The default type only prefills the editor and name; idTipoConta stays 0 until Enter
            // confirms it. The setting holds the type's Id, the editor its code.
            if (Ambiente.configuracaoSistema.IdTipoContaPadrao > 0)
            {
                var tipoConta = new TipoConta().Consulta(Ambiente.configuracaoSistema.IdTipoContaPadrao);
                if (tipoConta != null)
                {
                    this.txtIdTipoConta.EditValue = tipoConta.Codigo;
                    this.lblTipoConta.EditValue = tipoConta.Nome;
                }
            }
        }
    }
}
