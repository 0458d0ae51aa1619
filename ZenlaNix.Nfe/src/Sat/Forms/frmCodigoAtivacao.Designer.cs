namespace ZenlaNix.Nfe.Sat.Forms
{
    partial class frmCodigoAtivacao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.txtCnpjContribuinte = new DevExpress.XtraEditors.TextEdit();
            this.txtCnpjSoftwarehouse = new DevExpress.XtraEditors.TextEdit();
            this.txtCodigo = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpjContribuinte.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpjSoftwarehouse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(247, 103);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "&GERAR";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(328, 103);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "SAI&R";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // txtCnpjContribuinte
            // 
            this.txtCnpjContribuinte.Location = new System.Drawing.Point(12, 21);
            this.txtCnpjContribuinte.Name = "txtCnpjContribuinte";
            this.txtCnpjContribuinte.Size = new System.Drawing.Size(135, 20);
            this.txtCnpjContribuinte.TabIndex = 2;
            // 
            // txtCnpjSoftwarehouse
            // 
            this.txtCnpjSoftwarehouse.Location = new System.Drawing.Point(153, 21);
            this.txtCnpjSoftwarehouse.Name = "txtCnpjSoftwarehouse";
            this.txtCnpjSoftwarehouse.Size = new System.Drawing.Size(135, 20);
            this.txtCnpjSoftwarehouse.TabIndex = 2;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(12, 47);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(387, 50);
            this.txtCodigo.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(87, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "CNPJ Contribuinte";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(153, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(105, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "CNPJ Software House";
            // 
            // frmCodigoAtivacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 133);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtCnpjSoftwarehouse);
            this.Controls.Add(this.txtCnpjContribuinte);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.txtCodigo);
            this.Name = "frmCodigoAtivacao";
            this.Text = "Gerar Codigo Ativação";
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpjContribuinte.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCnpjSoftwarehouse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.TextEdit txtCnpjContribuinte;
        private DevExpress.XtraEditors.TextEdit txtCnpjSoftwarehouse;
        private DevExpress.XtraEditors.MemoEdit txtCodigo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
