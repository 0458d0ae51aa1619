/*
 * A dialog that collects an item description and a decimal amount. Load focuses the description
 * box, Enter there moves to the amount box, and Enter in the amount box copies both boxes into the
 * public fields. Escape in either box closes the dialog with Cancel. Callers can prefill the
 * description with SetDescricao before showing the form and then read valor and descricao.
 */
using DevExpress.XtraEditors;
using DorsaTra.SydeLix;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Forms
{
    public class frmLancamentoDiversos : XtraForm
    {
        public decimal valor;
        public string descricao;
        private LabelControl lblMensagem;
        private TextEdit txtValor;
        private TextEdit txtDescricao;
        private LabelControl labelControl1;
        private System.ComponentModel.IContainer components = (System.ComponentModel.IContainer)null;

        public frmLancamentoDiversos()
        {
            this.InitializeComponent();
            UtilitariosDevExpress.FormataTextEditNumeric((object)this.txtValor, 2);
        }

        private void frmGetInformacao_Load(object sender, EventArgs e) => this.txtDescricao.Focus();

        private void campos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            if (e.KeyCode != Keys.Return)
                return;
            if (sender as Control == this.txtDescricao)
                this.txtValor.Focus();
            // Only Enter in the amount box goes on to read the values. Enter in the description
            // box stops here after moving focus.
            if (sender as Control != this.txtValor)
                return;
            this.valor = ConversaoObjetos.GetDBDecimal((object)this.txtValor.EditValue);
            this.descricao = ConversaoObjetos.GetDBString((object)this.txtDescricao.EditValue);
            // A zero amount keeps the dialog open, but the fields have already been overwritten.
            if (this.valor == 0M)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Selecting all on entry lets typing replace the previous value.
        /// </summary>
        private void campos_Enter(object sender, EventArgs e) => (sender as TextEdit).SelectAll();

        public void SetDescricao(string descricao)
        {
            this.txtDescricao.EditValue = (object)descricao;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMensagem = new LabelControl();
            this.txtValor = new TextEdit();
            this.txtDescricao = new TextEdit();
            this.labelControl1 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)this.txtValor.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.txtDescricao.Properties).BeginInit();
            this.SuspendLayout();
            this.lblMensagem.Appearance.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lblMensagem.Location = new Point(12, 63);
            this.lblMensagem.Name = nameof(lblMensagem);
            this.lblMensagem.Size = new Size(43, 19);
            this.lblMensagem.TabIndex = 0;
            this.lblMensagem.Text = "Valor";
            this.txtValor.Location = new Point(12, 87);
            this.txtValor.Name = "txtValor";
            this.txtValor.Properties.Appearance.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.txtValor.Properties.Appearance.Options.UseFont = true;
            this.txtValor.Size = new Size(299, 26);
            this.txtValor.TabIndex = 1;
            this.txtValor.Enter += new EventHandler(this.campos_Enter);
            this.txtValor.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.txtDescricao.Location = new Point(12, 33);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Properties.Appearance.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.txtDescricao.Properties.Appearance.Options.UseFont = true;
            this.txtDescricao.Size = new Size(387, 26);
            this.txtDescricao.TabIndex = 0;
            this.txtDescricao.Enter += new EventHandler(this.campos_Enter);
            this.txtDescricao.KeyDown += new KeyEventHandler(this.campos_KeyDown);
            this.labelControl1.Appearance.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.labelControl1.Location = new Point(12, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(147, 19);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Descriçaõ do Item";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(410, 130);
            this.Controls.Add((Control)this.txtDescricao);
            this.Controls.Add((Control)this.labelControl1);
            this.Controls.Add((Control)this.txtValor);
            this.Controls.Add((Control)this.lblMensagem);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = nameof(frmLancamentoDiversos);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Informe os dados do Item";
            this.Load += new EventHandler(this.frmGetInformacao_Load);
            ((System.ComponentModel.ISupportInitialize)this.txtValor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.txtDescricao.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
