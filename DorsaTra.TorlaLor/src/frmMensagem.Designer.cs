namespace DorsaTra.TorlaLor
{
    partial class frmMensagem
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

        private void InitializeComponent()
        {
            this.lblMensagem = new DevExpress.XtraEditors.MemoEdit();
            this.btn01 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btn03 = new DevExpress.XtraEditors.SimpleButton();
            this.btn02 = new DevExpress.XtraEditors.SimpleButton();
            this.timer1 = new System.Windows.Forms.Timer();
            this.timer2 = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.lblMensagem.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMensagem
            // 
            this.lblMensagem.EditValue = "";
            this.lblMensagem.Location = new System.Drawing.Point(6, 5);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.lblMensagem.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.lblMensagem.Size = new System.Drawing.Size(566, 189);
            this.lblMensagem.TabIndex = 0;
            this.lblMensagem.TabStop = false;
            // 
            // btn01
            // 
            this.btn01.Location = new System.Drawing.Point(259, 199);
            this.btn01.Name = "btn01";
            this.btn01.Size = new System.Drawing.Size(101, 23);
            this.btn01.TabIndex = 1;
            this.btn01.Text = "&CANCELA";
            this.btn01.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 204);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "30 seg";
            // 
            // btn03
            // 
            this.btn03.Location = new System.Drawing.Point(469, 199);
            this.btn03.Name = "btn03";
            this.btn03.Size = new System.Drawing.Size(101, 23);
            this.btn03.TabIndex = 3;
            this.btn03.Text = "&SIM";
            this.btn03.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btn02
            // 
            this.btn02.Location = new System.Drawing.Point(364, 199);
            this.btn02.Name = "btn02";
            this.btn02.Size = new System.Drawing.Size(101, 23);
            this.btn02.TabIndex = 2;
            this.btn02.Text = "&NÃO";
            this.btn02.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // frmMensagem
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 226);
            this.ControlBox = false;
            this.Controls.Add(this.lblMensagem);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btn03);
            this.Controls.Add(this.btn02);
            this.Controls.Add(this.btn01);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmMensagem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DorsaTra";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMensagem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMensagem_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.lblMensagem.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.MemoEdit lblMensagem;
        private DevExpress.XtraEditors.SimpleButton btn01;
        private DevExpress.XtraEditors.SimpleButton btn03;
        private DevExpress.XtraEditors.SimpleButton btn02;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
    }
}
