using System;
using DevExpress.XtraWaitForm;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Tela de espera padrão do UtilitariosDevExpress.ShowLoading(): título e descrição vêm de SetWaitCaption/SetWaitDescription
    /// </summary>
    public partial class frmWait : WaitForm
    {
        public frmWait()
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
        }
    }
}
