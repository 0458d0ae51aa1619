/*
 * Lets the user pick a file and send it as an email attachment through SMTP. The editor's button
 * opens a file dialog and stores the chosen path in the editor text. The "Enviar via Email" click
 * handler checks the fixed recipient with ValidaEnderecoEmail, builds a message with a fixed
 * sender, subject and body, attaches that path, and sends it with credentials whose password comes
 * from app settings. The outcome or any error is shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Net.Mime;
using System.Net;

namespace DorsaTra.SydeLix
{
    public class frmEnvioFtp : System.Windows.Forms.Form
    {
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        

        public frmEnvioFtp()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        

        /// <summary>
        /// Every exception raised here, including a missing file or a refused send, ends in the
        /// catch below and is shown only as its message, so none reaches the form.
        /// </summary>
        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            try
            {
                string destinatario = "destinatario@envio.example", remetente = "remetente@envio.example", assunto = "DorsaTra - Envio arquivo", corpo = "Segue arquivo enviado...";

                bool valido = ValidaEnderecoEmail(destinatario);

                if (valido)
                {

                    MailMessage email = new MailMessage(remetente, destinatario, assunto, corpo);
                    // An empty or missing path in the editor makes this constructor throw before
                    // any connection is opened. The Octet type marks the file as generic binary.
                    Attachment anexo = new Attachment(buttonEdit1.Text, MediaTypeNames.Application.Octet);

                    email.Attachments.Add(anexo);

                    SmtpClient smtp = new SmtpClient("smtp.gmail.com", 587); //'Usa-se o nome do host ao invés do ip.

                    smtp.EnableSsl = true; // É preciso habilitar este recuro, pois o Gmail trabalha com SSL.

                    NetworkCredential cred = new NetworkCredential("remetente@envio.example", Utilitarios.RecuperaAppSetting("SenhaEmailEnvioArquivo"));

                    smtp.Credentials = cred;

                    smtp.UseDefaultCredentials = true; //esta parada me deu uns problemas e descobri¡ que acrescentando esta linha o correio passa.. simples/// OK



                    // Blocks the UI thread until the server accepts or rejects the message.
                    smtp.Send(email);

                    MessageBox.Show("Mensagem enviada para " + destinatario + " às " + System.DateTime.Now.ToString() + ".");
                }
                else
                {
                    MessageBox.Show("Email do destinatário inválido: " + destinatario);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static bool ValidaEnderecoEmail(string enderecoEmail)
        {
            try
            {
                string textoEmail = enderecoEmail;
                System.Text.RegularExpressions.Regex expressaoRegEx = new System.Text.RegularExpressions.Regex(@"\w+@[a-zA-Z_]+?\.[a-zA-Z]{2,3}");

                if (expressaoRegEx.IsMatch(textoEmail))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // A null address makes IsMatch throw, and that exception is passed unchanged to
                // the caller.
                throw;
            }
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            DialogResult result = dialog.ShowDialog();

            // Cancelling the dialog keeps the previously chosen path.
            if (result != DialogResult.OK)
                return;

            buttonEdit1.EditValue = dialog.FileName;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(336, 90);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(108, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Enviar Via FTP";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(222, 90);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(108, 23);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "Enviar via Email";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(105, 54);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Size = new System.Drawing.Size(348, 20);
            this.buttonEdit1.TabIndex = 2;
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 57);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(91, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Arquivo para Envio";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.RoyalBlue;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(462, 39);
            this.panelControl1.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl2.Location = new System.Drawing.Point(9, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(182, 23);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Envio arquivo WEB";
            // 
            // frmEnvioFtp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 126);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Name = "frmEnvioFtp";
            this.Text = "Envio Arquivo via Web";
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
