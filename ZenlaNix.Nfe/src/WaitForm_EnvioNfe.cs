/*
 * A wait form shown during SEFAZ communication. It keeps a timestamped log of every description it
 * receives and shows a seconds countdown from 60 on a label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;


namespace ZenlaNix.Nfe
{
    public partial class WaitForm_EnvioNfe :WaitForm
    {
        private String mensagem=string.Empty;
        /// <summary>
        /// Starts at 60 to match the label's initial text of 60 seg.
        /// </summary>
        private int tempoTimeOut = 60;

        public WaitForm_EnvioNfe()
        {
            InitializeComponent();
            this.progressPanel1.AutoHeight = true;
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            this.progressPanel1.Caption = caption;
        }
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.progressPanel1.Description = description;
            // Each description is appended as a new timestamped line, so the memo shows the whole
            // history since the form was created, not just the latest step.
            this.mensagem = mensagem+DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - "+description + "\r\n";
            this.txtMensagem.EditValue = this.mensagem;
        }
        public override void ProcessCommand(Enum cmd, Object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        private void WaitForm_EnvioNfe_Load(object sender, EventArgs e)
        {
            this.timer1.Start();
        }

        /// <summary>
        /// Runs once a second after Load starts the timer. It only lowers the count and updates the
        /// label, and takes no action when the count reaches zero.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.tempoTimeOut--;
            this.labelControl1.Text = this.tempoTimeOut.ToString() + " seg";
        }
    }

   
}
