using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// Mostra o resultado da consulta de cadastro do contribuinte na SEFAZ (UniNfeService.ConsultarDadosContribuinte):
    /// só leitura, com "SAI&amp;R" para fechar.
    /// </summary>
    public class frmCadastroContribuinte : frmBase
    {
        private TextEdit txtNome;
        private TextEdit txtCnpj;
        private TextEdit txtInsEstadual;
        private TextEdit txtUf;
        private TextEdit txtCnae;
        private TextEdit txtSituacao;
        private TextEdit txtDataInicioAtividade;
        private TextEdit txtDataUltimaSituacao;
        private MemoEdit txtEndereco;
        private SimpleButton btnSair;

        public frmCadastroContribuinte(NfeRetornoCadastro retorno)
        {
            InitializeComponent();

            txtNome.EditValue = retorno.Nome;
            txtCnpj.EditValue = retorno.Cnpj;
            txtInsEstadual.EditValue = retorno.InsEstadual;
            txtUf.EditValue = retorno.Uf;
            txtCnae.EditValue = retorno.Cnae;
            // cSit: 0 = não habilitado, 1 = habilitado.
            txtSituacao.EditValue = retorno.Situacao == 1 ? "1 - Habilitado" : retorno.Situacao + " - Não habilitado";
            txtDataInicioAtividade.EditValue = retorno.DataInicioAtividade == DateTime.MinValue ? "" : retorno.DataInicioAtividade.ToString("dd/MM/yyyy");
            txtDataUltimaSituacao.EditValue = retorno.DataUltimaSituacao == DateTime.MinValue ? "" : retorno.DataUltimaSituacao.ToString("dd/MM/yyyy");
            if (retorno.Endereco != null)
                txtEndereco.EditValue = retorno.Endereco.Logradouro + ", " + retorno.Endereco.Numero + " " + retorno.Endereco.Complemento + "\r\n"
                    + retorno.Endereco.Bairro + " - " + retorno.Endereco.Cidade + " (" + retorno.Endereco.CodigoCidadeIbge + ") - CEP " + retorno.Endereco.Cep;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private TextEdit CriarCampo(string legenda, int x, int y, int largura)
        {
            LabelControl label = new LabelControl();
            label.Location = new Point(x, y);
            label.Text = legenda;
            TextEdit campo = new TextEdit();
            campo.Location = new Point(x, y + 15);
            campo.Size = new Size(largura, 20);
            campo.Properties.ReadOnly = true;
            Controls.Add(label);
            Controls.Add(campo);
            return campo;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtNome = CriarCampo("Nome", 8, 8, 520);
            txtCnpj = CriarCampo("CNPJ/CPF", 8, 48, 170);
            txtInsEstadual = CriarCampo("Inscrição Estadual", 183, 48, 170);
            txtUf = CriarCampo("UF", 358, 48, 40);
            txtCnae = CriarCampo("CNAE", 403, 48, 125);
            txtSituacao = CriarCampo("Situação", 8, 88, 170);
            txtDataInicioAtividade = CriarCampo("Início da Atividade", 183, 88, 170);
            txtDataUltimaSituacao = CriarCampo("Última Situação", 358, 88, 170);

            LabelControl lblEndereco = new LabelControl();
            lblEndereco.Location = new Point(8, 128);
            lblEndereco.Text = "Endereço";
            txtEndereco = new MemoEdit();
            txtEndereco.Location = new Point(8, 143);
            txtEndereco.Size = new Size(520, 45);
            txtEndereco.Properties.ReadOnly = true;
            Controls.Add(lblEndereco);
            Controls.Add(txtEndereco);

            btnSair = new SimpleButton();
            btnSair.Location = new Point(453, 196);
            btnSair.Size = new Size(75, 23);
            btnSair.Text = "SAI&R";
            btnSair.Click += new EventHandler(btnSair_Click);
            Controls.Add(btnSair);

            ClientSize = new Size(536, 227);
            Name = "frmCadastroContribuinte";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Cadastro do Contribuinte";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
