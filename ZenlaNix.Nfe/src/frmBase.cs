/*
 * Base window that gives derived forms a DevExpress wait form, driven through SplashScreenManager,
 * and a right-click menu that copies the form's screen area to the clipboard. ShowLoading opens
 * frmWait, SetWaitCaption and SetWaitDescription update it while it is showing, and CloseLoading
 * closes it.
 */
using System;
using System.Drawing;
using Image = System.Drawing.Image;
using Clipboard = System.Windows.Forms.Clipboard;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ZenlaNix.Util;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZenlaNix.Nfe
{
    public class frmBase : XtraForm
    {
        private System.Windows.Forms.ContextMenuStrip contextMenuStripUtilitarios;
        private System.Windows.Forms.ToolStripMenuItem copiarTelaToolStripMenuItem;
        private IContainer components = null;

        public frmBase()
        {
            InitializeComponent();
        }

        public void ShowLoading()
        {
            // Checking Default keeps a second wait form from opening when ShowLoading is called
            // while one is already showing.
            if (SplashScreenManager.Default == null)
                SplashScreenManager.ShowForm(typeof(frmWait), false, false);
        }

        public void CloseLoading()
        {
            SplashScreenManager.CloseForm(false);
        }

        public void SetWaitDescription(String description)
        {
            // Does nothing when no wait form is open, so callers need not track whether
            // ShowLoading was called.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.Default.SetWaitFormDescription(description);
        }

        public void SetWaitCaption(String caption)
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.Default.SetWaitFormCaption(caption);
        }

        private void copiarTelaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the screen rectangle at the form's Location with its outer Size, so the
            // border, title bar and any window overlapping the form are captured too.
            Graphics myGraphics = CreateGraphics();
            Size s = Size;
            Bitmap memoryImage = new Bitmap(s.Width, s.Height, myGraphics);
            Graphics memoryGraphics =
                                Graphics.FromImage(memoryImage);
            memoryGraphics.CopyFromScreen(Location.X, Location.Y,
                                                      0, 0, s);
            Clipboard.SetImage(memoryImage);
        }

        private void frmBase_MouseUp(object sender, MouseEventArgs e)
        {
            // Only right clicks on the form's own surface open the menu, placed at the cursor in
            // screen coordinates.
            if (e.Button == MouseButtons.Right)
                contextMenuStripUtilitarios.Show(Control.MousePosition);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBase));
            this.contextMenuStripUtilitarios = new System.Windows.Forms.ContextMenuStrip();
            this.copiarTelaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripUtilitarios.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripUtilitarios
            // 
            this.contextMenuStripUtilitarios.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripUtilitarios.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copiarTelaToolStripMenuItem});
            this.contextMenuStripUtilitarios.Name = "contextMenuStripUtilitarios";
            this.contextMenuStripUtilitarios.Size = new System.Drawing.Size(134, 26);
            // 
            // copiarTelaToolStripMenuItem
            // 
            this.copiarTelaToolStripMenuItem.Name = "copiarTelaToolStripMenuItem";
            this.copiarTelaToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.copiarTelaToolStripMenuItem.Text = "Copiar Tela";
            this.copiarTelaToolStripMenuItem.Click += new System.EventHandler(this.copiarTelaToolStripMenuItem_Click);
            // 
            // frmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 264);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("frmBase.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "DevExpress Style";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.Name = "frmBase";
            this.Text = "Form Base";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmBase_MouseUp);
            this.contextMenuStripUtilitarios.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
