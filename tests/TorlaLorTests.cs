using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // TorlaLorError.Show abre o frmMensagem (modal) com a mensagem e os detalhes; o botão OK o fecha.
    public class TorlaLorTests
    {
        [Fact]
        public void ShowMostraMensagemComDetalhesEFechaNoOk()
        {
            var erro = new TorlaLorError("Falha ao gravar a conta");
            erro.SetMesagem("Detalhe: mesa 12 já fechada");
            Form aberto = null;
            string texto = null, botoes = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                aberto = Application.OpenForms.OfType<frmMensagem>().FirstOrDefault();
                if (aberto == null || !aberto.Visible) return;
                timer.Stop();
                texto = (string)aberto.Controls.OfType<MemoEdit>().Single().EditValue;
                var visiveis = aberto.Controls.OfType<SimpleButton>().Where(b => b.Visible).ToList();
                botoes = string.Join("|", visiveis.Select(b => b.Text));
                visiveis.Single().PerformClick();
            };
            timer.Start();

            TorlaLorError.Show(erro);

            var nl = System.Environment.NewLine;
            Assert.Equal("Falha ao gravar a conta" + nl + "Detalhe: mesa 12 já fechada" + nl, texto);
            Assert.Equal("&OK", botoes);
            Assert.Equal(DialogResult.OK, aberto.DialogResult);
            Assert.False(aberto.Visible);
        }
    }
}
