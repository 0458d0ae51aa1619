using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DorsaTra.SydeLix;
using DorsaTra.TorlaLor;

namespace DorsaTra.ZenreLin
{
    /// <summary>
    /// Pesquisa genérica: mostra numa grade os registros da tabela (select * from tabela) e devolve
    /// em idRegistroSelecionado o Id da linha escolhida (duplo clique, Enter ou SELECIONAR), com DialogResult.OK.
    /// </summary>
    public partial class frmPesquisaSimples : Form
    {
        private readonly string nomeTabela;
        private string colunaCodigo = string.Empty;
        private string legendaCodigo = string.Empty;

        /// <summary>
        /// Id do registro escolhido (0 quando nenhum)
        /// </summary>
        public long idRegistroSelecionado = 0;

        public frmPesquisaSimples(string _NomeTabela)
        {
            InitializeComponent();
            nomeTabela = _NomeTabela;
            this.Text = "Pesquisa - " + _NomeTabela;
        }

        /// <summary>
        /// Coluna de código da tabela: a grade é ordenada por ela e a mostra com a legenda informada
        /// </summary>
        public void SetColunaCodigo(string _NomeColuna, string _Legenda)
        {
            colunaCodigo = _NomeColuna;
            legendaCodigo = _Legenda;
        }

        private void frmPesquisaSimples_Load(object sender, EventArgs e)
        {
            try
            {
                gridControl1.DataSource = DbHelper.ConsultaDataTable(nomeTabela, string.Empty, colunaCodigo);
                var coluna = gridView1.Columns.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == colunaCodigo);
                if (coluna != null)
                    coluna.Caption = legendaCodigo;
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void Selecionar()
        {
            idRegistroSelecionado = ConversaoObjetos.GetDBInt64(gridView1.GetFocusedRowCellValue("Id"));
            if (idRegistroSelecionado == 0)
                return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSelecionar_Click(object sender, EventArgs e)
        {
            Selecionar();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            Selecionar();
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Selecionar();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
