using System.Drawing;
using DevExpress.XtraWaitForm;

namespace DorsaTra.ObdaLin
{
    /// <summary>
    /// Wait form shown while the SAT works (frmTesteSat, frmMenuCaixa): the caption and the
    /// description that UtilitariosDevExpress.SetWaitCaption/SetWaitDescription set.
    /// </summary>
    public class WaitForm_EnvioNfe : WaitForm
    {
        private ProgressPanel progressPanel1;

        public WaitForm_EnvioNfe()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.progressPanel1 = new ProgressPanel();
            this.SuspendLayout();
            this.progressPanel1.Caption = "Comunicação com o SAT";
            this.progressPanel1.Description = "Processando Comando...";
            this.progressPanel1.Location = new Point(8, 8);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new Size(420, 40);
            this.ClientSize = new Size(436, 56);
            this.Controls.Add(this.progressPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WaitForm_EnvioNfe";
            this.ShowIcon = false;
            this.Text = "Comunicador SAT";
            this.ResumeLayout(false);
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
        }
    }
}
