namespace DorsaTra.ZenreLin
{
    partial class frmConfigDb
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.txtServidorLocal = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtServidorRede = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtServidorExterno = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtDataBase = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtUsuario = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenha = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtArquivoMdf = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.chkSegurancaIntegrada = new DevExpress.XtraEditors.CheckEdit();
            this.chkUtilizarArquivoMdf = new DevExpress.XtraEditors.CheckEdit();
            this.btnTestar = new DevExpress.XtraEditors.SimpleButton();
            this.btnGravar = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorLocal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorRede.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorExterno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsuario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArquivoMdf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSegurancaIntegrada.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUtilizarArquivoMdf.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.txtServidorLocal);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.txtServidorRede);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.txtServidorExterno);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(450, 115);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Servidores";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.txtDataBase);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.txtUsuario);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.txtSenha);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.txtArquivoMdf);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.chkSegurancaIntegrada);
            this.groupControl2.Controls.Add(this.chkUtilizarArquivoMdf);
            this.groupControl2.Location = new System.Drawing.Point(12, 134);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(450, 190);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Banco de Dados";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 33);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(110, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Servidor Local";
            // 
            // txtServidorLocal
            // 
            this.txtServidorLocal.EnterMoveNextControl = true;
            this.txtServidorLocal.Location = new System.Drawing.Point(135, 30);
            this.txtServidorLocal.Name = "txtServidorLocal";
            this.txtServidorLocal.Size = new System.Drawing.Size(300, 20);
            this.txtServidorLocal.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(15, 59);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(110, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Servidor Rede";
            // 
            // txtServidorRede
            // 
            this.txtServidorRede.EnterMoveNextControl = true;
            this.txtServidorRede.Location = new System.Drawing.Point(135, 56);
            this.txtServidorRede.Name = "txtServidorRede";
            this.txtServidorRede.Size = new System.Drawing.Size(300, 20);
            this.txtServidorRede.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 85);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(110, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Servidor Externo";
            // 
            // txtServidorExterno
            // 
            this.txtServidorExterno.EnterMoveNextControl = true;
            this.txtServidorExterno.Location = new System.Drawing.Point(135, 82);
            this.txtServidorExterno.Name = "txtServidorExterno";
            this.txtServidorExterno.Size = new System.Drawing.Size(300, 20);
            this.txtServidorExterno.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(15, 33);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(110, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Banco de Dados";
            // 
            // txtDataBase
            // 
            this.txtDataBase.EnterMoveNextControl = true;
            this.txtDataBase.Location = new System.Drawing.Point(135, 30);
            this.txtDataBase.Name = "txtDataBase";
            this.txtDataBase.Size = new System.Drawing.Size(300, 20);
            this.txtDataBase.TabIndex = 7;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(15, 59);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(110, 13);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "Usuário";
            // 
            // txtUsuario
            // 
            this.txtUsuario.EnterMoveNextControl = true;
            this.txtUsuario.Location = new System.Drawing.Point(135, 56);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(300, 20);
            this.txtUsuario.TabIndex = 9;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(15, 85);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(110, 13);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "Senha";
            // 
            // txtSenha
            // 
            this.txtSenha.EnterMoveNextControl = true;
            this.txtSenha.Location = new System.Drawing.Point(135, 82);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Properties.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(300, 20);
            this.txtSenha.TabIndex = 11;
            // 
            // chkSegurancaIntegrada
            // 
            this.chkSegurancaIntegrada.Location = new System.Drawing.Point(133, 108);
            this.chkSegurancaIntegrada.Name = "chkSegurancaIntegrada";
            this.chkSegurancaIntegrada.Properties.Caption = "Segurança Integrada (Windows)";
            this.chkSegurancaIntegrada.Size = new System.Drawing.Size(300, 19);
            this.chkSegurancaIntegrada.TabIndex = 12;
            // 
            // chkUtilizarArquivoMdf
            // 
            this.chkUtilizarArquivoMdf.Location = new System.Drawing.Point(133, 134);
            this.chkUtilizarArquivoMdf.Name = "chkUtilizarArquivoMdf";
            this.chkUtilizarArquivoMdf.Properties.Caption = "Utilizar Arquivo MDF";
            this.chkUtilizarArquivoMdf.Size = new System.Drawing.Size(300, 19);
            this.chkUtilizarArquivoMdf.TabIndex = 13;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(15, 163);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(110, 13);
            this.labelControl7.TabIndex = 14;
            this.labelControl7.Text = "Arquivo MDF";
            // 
            // txtArquivoMdf
            // 
            this.txtArquivoMdf.EnterMoveNextControl = true;
            this.txtArquivoMdf.Location = new System.Drawing.Point(135, 160);
            this.txtArquivoMdf.Name = "txtArquivoMdf";
            this.txtArquivoMdf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::DorsaTra.ZenreLin.Properties.Resources.open_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.txtArquivoMdf.Size = new System.Drawing.Size(300, 20);
            this.txtArquivoMdf.TabIndex = 15;
            this.txtArquivoMdf.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtArquivoMdf_ButtonClick);
            // 
            // btnTestar
            // 
            this.btnTestar.Location = new System.Drawing.Point(12, 333);
            this.btnTestar.Name = "btnTestar";
            this.btnTestar.Size = new System.Drawing.Size(145, 35);
            this.btnTestar.TabIndex = 2;
            this.btnTestar.Text = "TESTAR CONEXÃO";
            this.btnTestar.Click += new System.EventHandler(this.btnTestar_Click);
            // 
            // btnGravar
            // 
            this.btnGravar.Location = new System.Drawing.Point(162, 333);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(145, 35);
            this.btnGravar.TabIndex = 3;
            this.btnGravar.Text = "GRAVAR";
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(312, 333);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(145, 35);
            this.btnSair.TabIndex = 4;
            this.btnSair.Text = "Sair";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmConfigDb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 378);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnGravar);
            this.Controls.Add(this.btnTestar);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigDb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuração do Banco de Dados";
            this.Load += new System.EventHandler(this.frmConfigDb_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorLocal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorRede.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorExterno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsuario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArquivoMdf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSegurancaIntegrada.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUtilizarArquivoMdf.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.TextEdit txtServidorLocal;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtServidorRede;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtServidorExterno;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtDataBase;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtUsuario;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtSenha;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ButtonEdit txtArquivoMdf;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit chkSegurancaIntegrada;
        private DevExpress.XtraEditors.CheckEdit chkUtilizarArquivoMdf;
        private DevExpress.XtraEditors.SimpleButton btnTestar;
        private DevExpress.XtraEditors.SimpleButton btnGravar;
        private DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
