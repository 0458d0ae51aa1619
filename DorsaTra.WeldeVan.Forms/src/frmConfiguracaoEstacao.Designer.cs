namespace DorsaTra.WeldeVan.Forms
{
    partial class frmConfiguracaoEstacao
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
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            chkImprimirPedidoCaixa = new DevExpress.XtraEditors.CheckEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtImpressoraCaixa = new DevExpress.XtraEditors.ButtonEdit();
            txtLinhasQuebraPagina = new DevExpress.XtraEditors.TextEdit();
            cmbTipoImpressao = new DevExpress.XtraEditors.ImageComboBoxEdit();
            cmbFonteCaixa = new DevExpress.XtraEditors.ImageComboBoxEdit();
            grpToolbar = new DevExpress.XtraEditors.PanelControl();
            btnSair = new DevExpress.XtraEditors.SimpleButton();
            btnGravar = new DevExpress.XtraEditors.SimpleButton();
            chkImpressoraGrafica = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkImprimirPedidoCaixa.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtImpressoraCaixa.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLinhasQuebraPagina.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbTipoImpressao.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbFonteCaixa.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpToolbar).BeginInit();
            grpToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkImpressoraGrafica.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(xtraTabControl1);
            panelControl1.Location = new System.Drawing.Point(6, 45);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(609, 334);
            panelControl1.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(2, 2);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.Size = new System.Drawing.Size(605, 330);
            xtraTabControl1.TabIndex = 4;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1 });
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(chkImpressoraGrafica);
            xtraTabPage1.Controls.Add(chkImprimirPedidoCaixa);
            xtraTabPage1.Controls.Add(labelControl4);
            xtraTabPage1.Controls.Add(labelControl3);
            xtraTabPage1.Controls.Add(labelControl1);
            xtraTabPage1.Controls.Add(labelControl2);
            xtraTabPage1.Controls.Add(txtImpressoraCaixa);
            xtraTabPage1.Controls.Add(txtLinhasQuebraPagina);
            xtraTabPage1.Controls.Add(cmbTipoImpressao);
            xtraTabPage1.Controls.Add(cmbFonteCaixa);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(599, 302);
            xtraTabPage1.Text = "Dados Gerais";
            // 
            // chkImprimirPedidoCaixa
            // 
            chkImprimirPedidoCaixa.Location = new System.Drawing.Point(21, 114);
            chkImprimirPedidoCaixa.Name = "chkImprimirPedidoCaixa";
            chkImprimirPedidoCaixa.Properties.Caption = "Imprimir Pedido Caixa";
            chkImprimirPedidoCaixa.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            chkImprimirPedidoCaixa.Size = new System.Drawing.Size(134, 19);
            chkImprimirPedidoCaixa.TabIndex = 5;
            chkImprimirPedidoCaixa.ToolTip = "Utiliza API para impressao de pedidos do caixa";
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(61, 93);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(73, 13);
            labelControl4.TabIndex = 5;
            labelControl4.Text = "Tipo Impressão";
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(47, 67);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(87, 13);
            labelControl3.TabIndex = 5;
            labelControl3.Text = "Tipo Fonte Cupom";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(29, 41);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(105, 13);
            labelControl1.TabIndex = 5;
            labelControl1.Text = "Linhas Quebra Cupom";
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(50, 15);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(84, 13);
            labelControl2.TabIndex = 5;
            labelControl2.Text = "Impressora Caixa";
            // 
            // txtImpressoraCaixa
            // 
            txtImpressoraCaixa.Location = new System.Drawing.Point(140, 11);
            txtImpressoraCaixa.Name = "txtImpressoraCaixa";
            txtImpressoraCaixa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtImpressoraCaixa.Properties.ValidateOnEnterKey = true;
            txtImpressoraCaixa.Size = new System.Drawing.Size(450, 20);
            txtImpressoraCaixa.TabIndex = 0;
            txtImpressoraCaixa.ButtonClick += txtImpressoraCaixa_ButtonClick;
            // 
            // txtLinhasQuebraPagina
            // 
            txtLinhasQuebraPagina.Location = new System.Drawing.Point(140, 37);
            txtLinhasQuebraPagina.Name = "txtLinhasQuebraPagina";
            txtLinhasQuebraPagina.Properties.ValidateOnEnterKey = true;
            txtLinhasQuebraPagina.Size = new System.Drawing.Size(95, 20);
            txtLinhasQuebraPagina.TabIndex = 1;
            // 
            // cmbTipoImpressao
            // 
            cmbTipoImpressao.Location = new System.Drawing.Point(139, 89);
            cmbTipoImpressao.Name = "cmbTipoImpressao";
            cmbTipoImpressao.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbTipoImpressao.Properties.ValidateOnEnterKey = true;
            cmbTipoImpressao.Size = new System.Drawing.Size(161, 20);
            cmbTipoImpressao.TabIndex = 3;
            // 
            // cmbFonteCaixa
            // 
            cmbFonteCaixa.Location = new System.Drawing.Point(140, 63);
            cmbFonteCaixa.Name = "cmbFonteCaixa";
            cmbFonteCaixa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbFonteCaixa.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Fonte 8", 8, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Fonte 7", 7, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Fonte 6", 6, -1) });
            cmbFonteCaixa.Properties.ValidateOnEnterKey = true;
            cmbFonteCaixa.Size = new System.Drawing.Size(161, 20);
            cmbFonteCaixa.TabIndex = 2;
            // 
            // grpToolbar
            // 
            grpToolbar.Controls.Add(btnSair);
            grpToolbar.Controls.Add(btnGravar);
            grpToolbar.Location = new System.Drawing.Point(6, 6);
            grpToolbar.Name = "grpToolbar";
            grpToolbar.Size = new System.Drawing.Size(612, 34);
            grpToolbar.TabIndex = 0;
            // 
            // btnSair
            // 
            btnSair.ImageOptions.Image = Properties.Resources.door_in_icon_16x16;
            btnSair.Location = new System.Drawing.Point(549, 6);
            btnSair.Name = "btnSair";
            btnSair.Size = new System.Drawing.Size(55, 22);
            btnSair.TabIndex = 1;
            btnSair.Text = "Sai&r";
            btnSair.ToolTip = "Encerra a função atual e fecha";
            btnSair.Click += btnSair_Click;
            // 
            // btnGravar
            // 
            btnGravar.ImageOptions.Image = Properties.Resources.save_16x16;
            btnGravar.Location = new System.Drawing.Point(9, 6);
            btnGravar.Name = "btnGravar";
            btnGravar.Size = new System.Drawing.Size(71, 22);
            btnGravar.TabIndex = 0;
            btnGravar.Text = "&Gravar";
            btnGravar.ToolTip = "Atualiza o registro em edição";
            btnGravar.Click += btnGravar_Click;
            // 
            // chkImpressoraGrafica
            // 
            chkImpressoraGrafica.Location = new System.Drawing.Point(306, 89);
            chkImpressoraGrafica.Name = "chkImpressoraGrafica";
            chkImpressoraGrafica.Properties.Caption = "Impressora Grafica";
            chkImpressoraGrafica.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            chkImpressoraGrafica.Size = new System.Drawing.Size(119, 19);
            chkImpressoraGrafica.TabIndex = 4;
            // 
            // frmConfiguracaoEstacao
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(624, 391);
            Controls.Add(grpToolbar);
            Controls.Add(panelControl1);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "frmConfiguracaoEstacao";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Configuração Estação";
            Load += frmEmpresa_Load;
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chkImprimirPedidoCaixa.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtImpressoraCaixa.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLinhasQuebraPagina.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbTipoImpressao.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbFonteCaixa.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpToolbar).EndInit();
            grpToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkImpressoraGrafica.Properties).EndInit();
            ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
        public DevExpress.XtraEditors.SimpleButton btnGravar;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ButtonEdit txtImpressoraCaixa;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtLinhasQuebraPagina;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFonteCaixa;
        private DevExpress.XtraEditors.CheckEdit chkImprimirPedidoCaixa;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoImpressao;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.CheckEdit chkImpressoraGrafica;
    }
}
