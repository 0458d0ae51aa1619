using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Model;
using DorsaTra.ZenreLin;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // As telas de 006 abertas como o Program.Main as abre depois da licença ("caixa": Startup.ConfigurarAmbiente() e a
    // tela), com o INI que o configdb/configconexao gravam (na pasta_ini) apontado para um banco novo do dublê do SQL Server.
    public abstract class Telas : IDisposable
    {
        readonly string anterior = Environment.CurrentDirectory;

        protected Telas()
        {
            ConfiguracaoBancoTests.ConfigurarBanco("Telas" + Guid.NewGuid().ToString("N"));
            Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pasta_ini");
            Startup.ConfigurarAmbiente();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Environment.CurrentDirectory = anterior;
        }

        protected static T Abrir<T>(T tela) where T : Form
        {
            tela.Show();
            return tela;
        }

        protected static T Campo<T>(Form tela, string nome) where T : Control => (T)tela.Controls.Find(nome, true).Single();

        protected static object Valor(Form tela, string nome) => Campo<BaseEdit>(tela, nome).EditValue;

        protected static void Preencher(Form tela, params (string nome, object valor)[] campos)
        {
            foreach (var (nome, valor) in campos)
                Campo<BaseEdit>(tela, nome).EditValue = valor;
        }

        // Faz a ação e devolve as mensagens que ela mostrou (TorlaLorError/XtraMessageBox, respondidas com OK/Sim),
        // respondendo às demais janelas modais, na ordem, com as respostas dadas.
        protected static List<string> Com(Action acao, params Action<Form>[] respostas)
        {
            using (var dialogos = new Dialogos(respostas))
            {
                acao();
                return dialogos.Mensagens;
            }
        }

        internal static List<string> Clicar(Form tela, string botao, params Action<Form>[] respostas) =>
            Com(() => Campo<SimpleButton>(tela, botao).PerformClick(), respostas);

        // O botão de um ButtonEdit (ButtonClick).
        protected static List<string> ClicarEditor(Form tela, string editor, params Action<Form>[] respostas)
        {
            var edit = Campo<ButtonEdit>(tela, editor);
            return Com(() => edit.PerformClick(edit.Properties.Buttons[0]), respostas);
        }

        // O editor perde o foco: dispara o Validated (o que o Designer ligou a ele).
        protected static List<string> Validar(Form tela, string nome) =>
            Disparar(Campo<Control>(tela, nome), "OnValidated", EventArgs.Empty);

        // Dispara o tratador que o Designer ligou a um evento (o KeyDown de uma grade...).
        protected static List<string> Disparar(object alvo, string metodo, params object[] argumentos) =>
            Com(() => alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(alvo, argumentos));

        // Põe o foco da grade (gridControl1) na linha em que a coluna tem o valor dado.
        protected static void Focar(Form tela, string coluna, object valor)
        {
            var grade = Campo<Control>(tela, "gridControl1").Controls.OfType<DataGridView>().Single();
            grade.CurrentCell = grade.Rows.Cast<DataGridViewRow>()
                .First(r => Convert.ToString(((DataRowView)r.DataBoundItem)[coluna]) == Convert.ToString(valor)).Cells[0];
        }

        // Resposta ao frmPesquisaSimples: escolhe a linha em que a coluna tem o valor dado.
        protected static Action<Form> Escolher(string coluna, object valor) => pesquisa =>
        {
            Focar(pesquisa, coluna, valor);
            Campo<Button>(pesquisa, "btnSelecionar").PerformClick();
        };

        protected static DataTable Linhas(string tabela) => DbHelper.ConsultaDataTable(tabela, string.Empty, "Id");

        sealed class Dialogos : IDisposable
        {
            public readonly List<string> Mensagens = new List<string>();
            readonly Queue<Action<Form>> respostas;
            // As janelas já abertas (a que está sendo respondida, quando um Com roda dentro de uma resposta) não são desta vez.
            readonly HashSet<Form> vistos = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            readonly Timer timer = new Timer { Interval = 50 };

            public Dialogos(Action<Form>[] respostas)
            {
                this.respostas = new Queue<Action<Form>>(respostas);
                timer.Tick += (s, e) => Responder();
                timer.Start();
            }

            void Responder()
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || !vistos.Add(f))
                        continue;
                    if (f is frmMensagem)
                    {
                        Mensagens.Add(Convert.ToString(f.Controls.OfType<MemoEdit>().Single().EditValue));
                        f.Controls.OfType<SimpleButton>().First(b => b.Visible).PerformClick();
                    }
                    else if (f is XtraMessageBoxForm)
                    {
                        Mensagens.Add(f.Controls.Find("lblMensagem", true)[0].Text);
                        ((Button)(f.Controls.Find("btnYes", true).FirstOrDefault() ?? f.Controls.Find("btnOK", true)[0])).PerformClick();
                    }
                    else
                        respostas.Dequeue()(f);
                }
            }

            public void Dispose()
            {
                timer.Dispose();
                Assert.Empty(respostas);
            }
        }
    }
}
