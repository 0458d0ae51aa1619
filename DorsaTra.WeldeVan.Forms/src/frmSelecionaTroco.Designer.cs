namespace DorsaTra.WeldeVan.Forms
{
    partial class frmSelecionaTroco
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblTroco = new DevExpress.XtraEditors.LabelControl();
            this.btnDinheiro = new DevExpress.XtraEditors.SimpleButton();
            this.btnVale = new DevExpress.XtraEditors.SimpleButton();
            this.btnCaixinha = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 23);
            this.labelControl1.Text = "TROCO";
            // 
            // lblTroco
            // 
            this.lblTroco.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblTroco.Appearance.Options.UseFont = true;
            this.lblTroco.Location = new System.Drawing.Point(100, 12);
            this.lblTroco.Name = "lblTroco";
            this.lblTroco.Size = new System.Drawing.Size(150, 23);
            // 
            // btnDinheiro
            // 
            this.btnDinheiro.Location = new System.Drawing.Point(12, 48);
            this.btnDinheiro.Name = "btnDinheiro";
            this.btnDinheiro.Size = new System.Drawing.Size(84, 30);
            this.btnDinheiro.TabIndex = 0;
            this.btnDinheiro.Text = "&Dinheiro";
            this.btnDinheiro.Click += new System.EventHandler(this.btnDinheiro_Click);
            // 
            // btnVale
            // 
            this.btnVale.Location = new System.Drawing.Point(102, 48);
            this.btnVale.Name = "btnVale";
            this.btnVale.Size = new System.Drawing.Size(84, 30);
            this.btnVale.TabIndex = 1;
            this.btnVale.Text = "&Vale";
            this.btnVale.Click += new System.EventHandler(this.btnVale_Click);
            // 
            // btnCaixinha
            // 
            this.btnCaixinha.Location = new System.Drawing.Point(192, 48);
            this.btnCaixinha.Name = "btnCaixinha";
            this.btnCaixinha.Size = new System.Drawing.Size(84, 30);
            this.btnCaixinha.TabIndex = 2;
            this.btnCaixinha.Text = "&Caixinha";
            this.btnCaixinha.Click += new System.EventHandler(this.btnCaixinha_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(282, 48);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(84, 30);
            this.btnSair.TabIndex = 3;
            this.btnSair.Text = "Sai&r";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmSelecionaTroco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(372, 90);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblTroco);
            this.Controls.Add(this.btnDinheiro);
            this.Controls.Add(this.btnVale);
            this.Controls.Add(this.btnCaixinha);
            this.Controls.Add(this.btnSair);
            this.Name = "frmSelecionaTroco";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Troco";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblTroco;
        private DevExpress.XtraEditors.SimpleButton btnDinheiro;
        private DevExpress.XtraEditors.SimpleButton btnVale;
        private DevExpress.XtraEditors.SimpleButton btnCaixinha;
        private DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
