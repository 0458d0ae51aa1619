/*
 * Shows a message in a topmost dialog with no control box and up to three buttons chosen from a
 * MessageBoxButtons value, and closes itself after 30 seconds while a label counts down. The
 * constructors only store the text and button kind; Load writes the text and sets each button's
 * caption and DialogResult. All three buttons share one click handler, which copies the clicked
 * button's DialogResult to the form and closes it.
 */
using System;
using System.Windows.Forms;

namespace DorsaTra.TorlaLor
{
    public partial class frmMensagem : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Read only in Load; a value that matches no case falls to the default branch, which gives
        /// the same layout as OK.
        /// </summary>
        MessageBoxButtons tipoBotao;
        string mensagem;
        /// <summary>
        /// Seconds still shown by the countdown; Load sets it to 29 because the designer label
        /// already reads 30.
        /// </summary>
        int tempo = 0;
        public frmMensagem(string _Mensagem, MessageBoxButtons _TipoBotao)
        {
            InitializeComponent();
            this.tipoBotao = _TipoBotao;
            this.mensagem = _Mensagem;
        }

        public frmMensagem(string _Mensagem)
        {
            InitializeComponent();
            this.tipoBotao = MessageBoxButtons.OK;
            this.mensagem = _Mensagem;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The clicked button's DialogResult was set in Load, and for modal callers ShowDialog
            // returns this value.
            this.DialogResult = (sender as DevExpress.XtraEditors.SimpleButton).DialogResult;
            this.Close();
        }

        private void frmMensagem_Load(object sender, EventArgs e)
        {
            lblMensagem.EditValue = this.mensagem;
            switch (tipoBotao)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    btn01.Text = "&ABORTAR";
                    btn01.DialogResult = DialogResult.Abort;
                    btn02.Text = "&REPETIR";
                    btn02.DialogResult = DialogResult.Retry;
                    btn03.Text = "&IGNORAR";
                    btn03.DialogResult = DialogResult.Ignore;
                    btn03.Focus();
                    break;
                case MessageBoxButtons.OK:
                    // Buttons sit left to right as btn01, btn02, btn03, so hiding the first two
                    // leaves only the rightmost button.
                    btn01.Visible = false;
                    btn02.Visible = false;
                    btn03.Text = "&OK";
                    btn03.DialogResult = DialogResult.OK;
                    btn03.Focus();
                    break;
                case MessageBoxButtons.OKCancel:
                    btn01.Visible = false;
                    btn02.Text = "&CANCELAR";
                    btn02.DialogResult = DialogResult.Cancel;
                    btn03.Text = "&OK";
                    btn03.DialogResult = DialogResult.OK;
                    btn03.Focus();
                    break;
                case MessageBoxButtons.RetryCancel:
                    btn01.Visible = false;
                    btn02.Text = "&REPETIR";
                    btn02.DialogResult = DialogResult.Retry;
                    btn03.Text = "&CANCELAR";
                    btn03.DialogResult = DialogResult.Cancel;
                    btn03.Focus();
                    break;
                case MessageBoxButtons.YesNo:
                    btn01.Visible = false;
                    btn02.Text = "&NÃO";
                    btn02.DialogResult = DialogResult.No;
                    btn03.Text = "&SIM";
                    btn03.DialogResult = DialogResult.Yes;
                    btn03.Focus();
                    break;
                case MessageBoxButtons.YesNoCancel:
                    // YesNoCancel is one of two layouts that use all three buttons, with Cancel on
                    // the left.
                    btn01.Text = "&CANCELAR";
                    btn01.DialogResult = DialogResult.Cancel;
                    btn02.Text = "&NÃO";
                    btn02.DialogResult = DialogResult.No;
                    btn03.Text = "&SIM";
                    btn03.DialogResult = DialogResult.Yes;
                    btn03.Focus();
                    break;
                default:
                    btn01.Visible = false;
                    btn02.Visible = false;
                    btn03.Text = "&OK";
                    btn03.DialogResult = DialogResult.OK;
                    btn03.Focus();
                    break;
            }
            // Keyboard focus lands on btn03 whichever branch ran, so Enter or Space presses the
            // rightmost button.
            btn03.Focus();
            this.tempo = 29;
            // timer1 fires once after 30,000 ms and closes the form; timer2 ticks every 1,000 ms
            // to update the label.
            timer1.Interval = 30000;
            timer2.Interval = 1000;
            timer1.Enabled = true;
            timer2.Enabled = true;
        }

        /// <summary>
        /// KeyPreview lets the form see Escape before the focused button; closing with no button
        /// clicked leaves DialogResult unset, which a modal form reports as Cancel.
        /// </summary>
        private void frmMensagem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timeout closes the form the same way Escape does, so a modal caller also
            // receives Cancel.
            this.Close();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Shows tempo and then decrements it: the tick at 1 s shows 29, and the tick at k
            // seconds shows 30 minus k.
            labelControl1.Text = this.tempo.ToString("n0") + " seg";
            this.tempo--;
        }
    }
}
