namespace DorsaTra.WeldeVan.Forms
{
    partial class frmImportacaoDados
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
            this.btnImportarGrupoProduto = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarProduto = new DevExpress.XtraEditors.SimpleButton();
            this.btnLimparContas = new DevExpress.XtraEditors.SimpleButton();
            this.btnLimparProdutos = new DevExpress.XtraEditors.SimpleButton();
            this.btnLimparNotasFiscais = new DevExpress.XtraEditors.SimpleButton();
            this.btnLimparGrupoProdutos = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnImportarGrupoProduto
            // 
            this.btnImportarGrupoProduto.Text = "Importar Grupos de Produto";
            this.btnImportarGrupoProduto.Location = new System.Drawing.Point(12, 12);
            this.btnImportarGrupoProduto.Name = "btnImportarGrupoProduto";
            this.btnImportarGrupoProduto.Size = new System.Drawing.Size(220, 26);
            this.btnImportarGrupoProduto.TabIndex = 0;
            this.btnImportarGrupoProduto.Click += new System.EventHandler(this.btnImportarGrupoProduto_Click);
            // 
            // btnImportarProduto
            // 
            this.btnImportarProduto.Text = "Importar Produtos";
            this.btnImportarProduto.Location = new System.Drawing.Point(12, 42);
            this.btnImportarProduto.Name = "btnImportarProduto";
            this.btnImportarProduto.Size = new System.Drawing.Size(220, 26);
            this.btnImportarProduto.TabIndex = 1;
            this.btnImportarProduto.Click += new System.EventHandler(this.btnImportarProduto_Click);
            // 
            // btnLimparContas
            // 
            this.btnLimparContas.Text = "Limpar Contas";
            this.btnLimparContas.Location = new System.Drawing.Point(12, 72);
            this.btnLimparContas.Name = "btnLimparContas";
            this.btnLimparContas.Size = new System.Drawing.Size(220, 26);
            this.btnLimparContas.TabIndex = 2;
            this.btnLimparContas.Click += new System.EventHandler(this.btnLimparContas_Click);
            // 
            // btnLimparProdutos
            // 
            this.btnLimparProdutos.Text = "Limpar Produtos";
            this.btnLimparProdutos.Location = new System.Drawing.Point(12, 102);
            this.btnLimparProdutos.Name = "btnLimparProdutos";
            this.btnLimparProdutos.Size = new System.Drawing.Size(220, 26);
            this.btnLimparProdutos.TabIndex = 3;
            this.btnLimparProdutos.Click += new System.EventHandler(this.btnLimparProdutos_Click);
            // 
            // btnLimparNotasFiscais
            // 
            this.btnLimparNotasFiscais.Text = "Limpar Notas Fiscais";
            this.btnLimparNotasFiscais.Location = new System.Drawing.Point(12, 132);
            this.btnLimparNotasFiscais.Name = "btnLimparNotasFiscais";
            this.btnLimparNotasFiscais.Size = new System.Drawing.Size(220, 26);
            this.btnLimparNotasFiscais.TabIndex = 4;
            this.btnLimparNotasFiscais.Click += new System.EventHandler(this.btnLimparNotasFiscais_Click);
            // 
            // btnLimparGrupoProdutos
            // 
            this.btnLimparGrupoProdutos.Text = "Limpar Grupos de Produto";
            this.btnLimparGrupoProdutos.Location = new System.Drawing.Point(12, 162);
            this.btnLimparGrupoProdutos.Name = "btnLimparGrupoProdutos";
            this.btnLimparGrupoProdutos.Size = new System.Drawing.Size(220, 26);
            this.btnLimparGrupoProdutos.TabIndex = 5;
            this.btnLimparGrupoProdutos.Click += new System.EventHandler(this.btnLimparGrupoProdutos_Click);
            // 
            // btnSair
            // 
            this.btnSair.Text = "Sai&r";
            this.btnSair.Location = new System.Drawing.Point(12, 192);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(220, 26);
            this.btnSair.TabIndex = 6;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmImportacaoDados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(244, 222);
            this.Controls.Add(this.btnImportarGrupoProduto);
            this.Controls.Add(this.btnImportarProduto);
            this.Controls.Add(this.btnLimparContas);
            this.Controls.Add(this.btnLimparProdutos);
            this.Controls.Add(this.btnLimparNotasFiscais);
            this.Controls.Add(this.btnLimparGrupoProdutos);
            this.Controls.Add(this.btnSair);
            this.Name = "frmImportacaoDados";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importação de Dados";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnImportarGrupoProduto;
        private DevExpress.XtraEditors.SimpleButton btnImportarProduto;
        private DevExpress.XtraEditors.SimpleButton btnLimparContas;
        private DevExpress.XtraEditors.SimpleButton btnLimparProdutos;
        private DevExpress.XtraEditors.SimpleButton btnLimparNotasFiscais;
        private DevExpress.XtraEditors.SimpleButton btnLimparGrupoProdutos;
        private DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
