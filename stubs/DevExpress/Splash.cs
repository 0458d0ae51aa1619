// Stand-in for DevExpress (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm): SplashScreenManager shows one WaitForm
// at a time (created from the type it is given) above the application's windows and hands it the caption and
// description texts; the form is repainted at once, since the caller keeps the UI thread busy while it is open.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }

        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>A caption over a description, as the wait form shows its progress.</summary>
    public class ProgressPanel : Control
    {
        string caption = "", description = "";

        public ProgressPanel() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public string Caption { get => caption; set { caption = value ?? ""; Invalidate(); } }
        public string Description { get => description; set { description = value ?? ""; Invalidate(); } }
        public bool AutoHeight { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public int ImageHorzOffset { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var fonteTitulo = AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : new Font(Font.FontFamily, 12f);
            var fonteTexto = AppearanceDescription.Options.UseFont && AppearanceDescription.Font != null ? AppearanceDescription.Font : Font;
            int x = ImageHorzOffset;
            TextRenderer.DrawText(e.Graphics, caption, fonteTitulo, new Point(x, 0), ForeColor);
            TextRenderer.DrawText(e.Graphics, description, fonteTexto, new Point(x, fonteTitulo.Height + 2), ForeColor);
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        readonly WaitForm form;

        SplashScreenManager(WaitForm form) { this.form = form; }

        /// <summary>The manager of the open wait form; null while none is open.</summary>
        public static SplashScreenManager Default { get; private set; }

        public static void ShowForm(Type tipoWaitForm, bool useFadeIn, bool useFadeOut)
        {
            if (Default != null) throw new InvalidOperationException("Splash Form has already been displayed");
            var form = (WaitForm)Activator.CreateInstance(tipoWaitForm);
            Default = new SplashScreenManager(form);
            form.Show();
            form.Refresh();
        }

        // The callers close on both the success and the error path, so closing when none is open is no error.
        public static void CloseForm() => CloseForm(false);

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            var atual = Default;
            if (atual == null)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form has already been closed");
                return;
            }
            Default = null;
            atual.form.Close();
            atual.form.Dispose();
        }

        public void SetWaitFormCaption(string caption)
        {
            form.SetCaption(caption);
            form.Refresh();
        }

        public void SetWaitFormDescription(string description)
        {
            form.SetDescription(description);
            form.Refresh();
        }
    }
}
