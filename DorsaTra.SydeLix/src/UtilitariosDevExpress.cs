/*
 * Static helpers for a DevExpress WinForms desktop app. They show and hide one shared wait form
 * through SplashScreenManager, export grids to Excel, keep grid layouts as XML files in a fixed
 * folder on drive C, email error reports over SMTP, enable or clear controls recursively, open
 * forms by type name through reflection, and format or fill date, numeric and combo editors. The
 * methods hold no fields. The only shared state is the DevExpress default splash manager and the
 * layout files on disk, which the save, load and reset methods locate by the same form, container
 * and view names. Several combo loaders add a Delete button wired to one handler that sets the
 * editor's value to null.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// A stateless container of static helpers. LimpaControles and GetListaId_ComboBoxEdit are
    /// extension methods, so they can also be called on a control instance.
    /// </summary>
    public static class UtilitariosDevExpress
    {
        #region Load
        /// <summary>
        /// Shows the given wait form type only when no splash form is already active, so nested or
        /// repeated calls don't open a second one. Pair each call with CloseLoading.
        /// </summary>
        public static void ShowLoading(System.Type tipoWaitForm)
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default == null)
                SplashScreenManager.ShowForm(tipoWaitForm, false, false);
        }

        /// <summary>
        /// Same guard as the overload above, but always uses frmWait as the wait form type.
        /// </summary>
        public static void ShowLoading()
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default == null)
                SplashScreenManager.ShowForm(typeof(frmWait), false, false);
        }

        /// <summary>
        /// Closes the active splash form and does nothing when none is shown, so it is harmless in
        /// finally blocks or after an earlier close.
        /// </summary>
        public static void CloseLoading()
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Updates the caption of the active wait form. When ShowLoading hasn't been called, the
        /// text is silently dropped.
        /// </summary>
        public static void SetWaitCaption(string mensagem)
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                SplashScreenManager.Default.SetWaitFormCaption(mensagem);
        }

        /// <summary>
        /// Updates the description line of the active wait form. It is ignored when no wait form is
        /// active, just like SetWaitCaption.
        /// </summary>
        public static void SetWaitDescription(string mensagem)
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                SplashScreenManager.Default.SetWaitFormDescription(mensagem);
        }
        #endregion


        /// <summary>
        /// Asks the user for a target path and writes the grid's current contents there as an xlsx
        /// workbook. If the dialog is cancelled, nothing is written.
        /// </summary>
        public static void ExportaGridExcel(GridControl _GridControl)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            // Filter text uses the "description | pattern" form; FilterIndex 1 selects this single
            // entry.
            saveFileDialog1.Filter = "Planilha Excel 2007/2010 (xlsx) | *.xlsx";
            saveFileDialog1.CheckPathExists = true;
            // CreatePrompt asks before a new file is created and OverwritePrompt asks before an
            // existing one is replaced. AddExtension appends .xlsx when the user types a name
            // without it.
            saveFileDialog1.CreatePrompt = true;
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.AddExtension = true;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _GridControl.ExportToXlsx(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Deletes the saved layout file, so the next LoadLayoutGrid finds nothing and the grid
        /// keeps its designer layout. The path is built the same way as in SalvarLayoutGrid. When
        /// _Form is null, nothing happens.
        /// </summary>
        public static void RestauraPadraoGrid(GridView _GridView, Form _Form, string usuarioLogin, Control _Control)
        {
            // Creating the folder first keeps File.Delete from failing on a missing directory.
            // File.Delete does not throw when only the file is absent.
            if (!System.IO.Directory.Exists(@"c:\DorsaTra\Configuracoes\GridControl"))
                System.IO.Directory.CreateDirectory(@"c:\DorsaTra\Configuracoes\GridControl");

            if (_Form != null)
            {
                if (_Control != null)
                    System.IO.File.Delete(@"c:\DorsaTra\Configuracoes\GridControl\" + _Form.Name + "_" + _Control.Name + "_" + _GridView.Name + ".xml");
                else
                    System.IO.File.Delete(@"c:\DorsaTra\Configuracoes\GridControl\" + _Form.Name + "_" + _GridView.Name + ".xml");
            }
        }

        /// <summary>
        /// Writes the view's current layout to an XML file named after the form, the optional
        /// container and the view. With form frmPedido, container tabPage1 and view gridView2, the
        /// file is frmPedido_tabPage1_gridView2.xml. With no container, it is
        /// frmPedido_gridView2.xml. The naming must stay identical in all three layout methods or
        /// saved layouts stop being found. When _Form is null, nothing is saved.
        /// </summary>
        public static void SalvarLayoutGrid(GridView _GridView, Form _Form, string usuarioLogin, Control _Control)
        {
            // SaveLayoutToXml writes into this folder, so it must exist before the save.
            if (!System.IO.Directory.Exists(@"c:\DorsaTra\Configuracoes\GridControl"))
                System.IO.Directory.CreateDirectory(@"c:\DorsaTra\Configuracoes\GridControl");

            if (_Form != null)
            {
                string stringCaminho;

                // The container name distinguishes two views that share a name on one form, for
                // example the same user control placed twice.
                if (_Control != null)
                    stringCaminho = @"c:\DorsaTra\Configuracoes\GridControl\" + _Form.Name + "_" + _Control.Name + "_" + _GridView.Name + ".xml";
                else
                    stringCaminho = @"c:\DorsaTra\Configuracoes\GridControl\" + _Form.Name + "_" + _GridView.Name + ".xml";

                _GridView.SaveLayoutToXml(stringCaminho);
            }
        }

        /// <summary>
        /// Restores a layout written earlier by SalvarLayoutGrid, using the same file-name rule.
        /// Call it after the view's columns exist so the restored settings have columns to apply
        /// to.
        /// </summary>
        public static void LoadLayoutGrid(GridView _GridView, Form _Form, string usuarioLogin, Control _Control)
        {
            if (!System.IO.Directory.Exists(@"c:\DorsaTra\Configuracoes\GridControl"))
                System.IO.Directory.CreateDirectory(@"c:\DorsaTra\configuracoes\GridControl");

            if (_Form != null)
            {
                string stringCaminho;

                if (_Control != null)
                    stringCaminho = @"c:\DorsaTra\Configuracoes\GridControl\" + _Form.Name + "_" + _Control.Name + "_" + _GridView.Name + ".xml";
                else
                    stringCaminho = @"c:\DorsaTra\Configuracoes\GridControl\" + _Form.Name + "_" + _GridView.Name + ".xml";

                // The existence check lets first use, or use after RestauraPadraoGrid, fall back
                // to the designer layout instead of failing.
                if (File.Exists(stringCaminho))
                    _GridView.RestoreLayoutFromXml(stringCaminho);
            }
        }

        /// <summary>
        /// Sends one HTML message to every address in emailDestinatarios. The message has a fixed
        /// sender and fixed credentials. The text is placed unchanged inside a single paragraph, so
        /// any markup in it is rendered as HTML. Errors from building or sending the message reach
        /// the caller.
        /// </summary>
        public static void EmailSendErro(String[] emailDestinatarios, String assunto, string mensagemTexto)
        {
            try
            {
                string emailHtml = string.Format(@"
<html>
	<body>
		<p>{0}</p>
	</body>
</html>", mensagemTexto);

                // Port 587 together with EnableSsl makes SmtpClient upgrade the connection with
                // STARTTLS before it authenticates.
                SmtpClient client = new SmtpClient("smtp.mail.yahoo.com.br", 587);
                MailMessage mailMessage = new MailMessage();
                // From carries a display name plus address; Sender is set to the bare address.
                mailMessage.From = new MailAddress("DorsaTra <erros@sistema.example>");
                mailMessage.Sender = new MailAddress("erros@sistema.example");
                mailMessage.Subject = assunto;
                mailMessage.IsBodyHtml = true;
                mailMessage.Body = emailHtml;
                client.Credentials = new NetworkCredential("erros", "<SMTP_PASSWORD>");
                client.EnableSsl = true;

                // MailAddressCollection.Add parses each string, and a malformed entry throws
                // before anything is sent. All recipients go on the To line of a single message.
                foreach (var item in emailDestinatarios)
                {
                    mailMessage.To.Add(item);
                }

                client.Send(mailMessage);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace; this try/catch adds no
                // handling, so callers must catch failures themselves.
                throw;
            }
        }

        /// <summary>
        /// Builds an HTML error report with labelled paragraphs for class, method and message. It
        /// sends the report to one fixed recipient under a fixed subject, with the same connection
        /// settings as the overload above. The three strings are inserted unescaped.
        /// </summary>
        public static void EmailSendErro(String _Classe, String _Metodo, String _Erro)
        {
            try
            {
                string emailHtml = string.Format(@"<html><body>
                                    <h1 style='font-family:verdana;'>Erro DrateRia</h1>
                                    <p><b>Classe: </b>{0}</p>
                                    <p><b>Método: </b>{1}</p>
                                    <p><b>Mensagem: </b>{2}</p>
                                    </body></html>", _Classe, _Metodo, _Erro);

                SmtpClient client = new SmtpClient("smtp.mail.yahoo.com.br", 587);
                MailMessage mailMessage = new MailMessage();
                mailMessage.From = new MailAddress("DrateRia <erros@sistema.example>");
                mailMessage.Sender = new MailAddress("erros@sistema.example");
                mailMessage.Subject = "Erro DrateRia";
                mailMessage.To.Add("erros@sistema.example");
                mailMessage.IsBodyHtml = true;
                mailMessage.Body = emailHtml;
                client.Credentials = new NetworkCredential("erros", "<SMTP_PASSWORD>");
                client.EnableSsl = true;

                client.Send(mailMessage);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Recursively sets the enabled state of every descendant of _Controle but not of _Controle
        /// itself. Any control named "grpToolBar" and any ToolStrip is skipped together with its
        /// whole subtree, so toolbar buttons keep working while the rest of the form is locked or
        /// unlocked.
        /// </summary>
        public static void HabilitaComponentes(Control _Controle, bool _True)
        {
            foreach (Control controle in _Controle.Controls)
            {
                if (controle.Name != "grpToolBar")
                {
                    // ToolStrip controls and their items are skipped, so their state is never
                    // changed by this method.
                    if (controle is ToolStrip)
                    {
                        continue;
                    }

                    // Children are handled before their parent is changed, so each nested control
                    // gets its own Enabled value. A child left unset would keep its old state when
                    // the container is enabled again.
                    if (controle.HasChildren)
                        HabilitaComponentes(controle, _True);

                    // TrackBarControl is toggled through ReadOnly = !_True instead of Enabled.
                    // With _True false it becomes read-only but stays enabled.
                    if (controle is TrackBarControl)
                        (controle as TrackBarControl).Properties.ReadOnly = !_True;
                    else
                        controle.Enabled = _True;
                }
            }
        }

        /// <summary>
        /// Limpa recursivamente os editores do container: EditValue = null nos editores DevExpress
        /// e texto vazio nas TextBox.
        /// </summary>
        public static void LimpaControles(this Control _Controle)
        {
            // The tests are checked in order. A BaseEdit or TextBox is cleared and never descended
            // into, and only controls that are neither are searched for children. Labels, buttons
            // and other controls without children are left untouched.
            foreach (Control controle in _Controle.Controls)
            {
                if (controle is BaseEdit)
                    (controle as BaseEdit).EditValue = null;
                else if (controle is TextBox)
                    controle.Text = string.Empty;
                else if (controle.HasChildren)
                    LimpaControles(controle);
            }
        }

        /// <summary>
        /// Opens a form from its namespace and class name. Type.GetType with a plain name searches
        /// only the executing assembly and mscorlib, so the form must live there or the name must
        /// be assembly-qualified. An unknown name does nothing at all. A non-empty _IdRegistro
        /// selects a constructor that takes one string; otherwise the parameterless constructor is
        /// used. A missing constructor or a type that is not an XtraForm throws.
        /// </summary>
        public static void ChamaFormDevExpress(String _NameSpace, String _FormName, bool _ShowDialog, XtraForm _FormMdiParent, string _IdRegistro, string _Tabela)
        {
            try
            {
                // For example, "DorsaTra.SydeLix" and "frmCliente" become
                // "DorsaTra.SydeLix.frmCliente".
                System.Type type = System.Type.GetType(_NameSpace + "." + _FormName);

                if (type != null)
                {
                    XtraForm formIncluir;

                    // Both null and the empty string choose the parameterless constructor, so an
                    // empty id opens the form in its blank, new-record state.
                    if (_IdRegistro != null && _IdRegistro != "")
                        formIncluir = (XtraForm)Activator.CreateInstance(type, _IdRegistro);
                    else
                        formIncluir = (XtraForm)Activator.CreateInstance(type);

                    // ShowDialog blocks until the form closes and ignores _FormMdiParent.
                    // Otherwise the form becomes an MDI child, which requires the parent to be an
                    // MDI container; a null parent leaves the form as a top-level window.
                    if (_ShowDialog == true)
                        formIncluir.ShowDialog();
                    else
                    {
                        formIncluir.MdiParent = _FormMdiParent;
                        formIncluir.Show();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same behaviour as the overload above, but _FormName must already be the full type name,
        /// such as "DorsaTra.SydeLix.frmCliente", or an assembly-qualified name.
        /// </summary>
        public static void ChamaFormDevExpress(String _FormName, bool _ShowDialog, XtraForm _FormMdiParent, string _IdRegistro, string _Tabela)
        {
            try
            {
                System.Type type = System.Type.GetType(_FormName);

                if (type != null)
                {
                    XtraForm formIncluir;

                    if (_IdRegistro != null && _IdRegistro != "")
                        formIncluir = (XtraForm)Activator.CreateInstance(type, _IdRegistro);
                    else
                        formIncluir = (XtraForm)Activator.CreateInstance(type);

                    if (_ShowDialog == true)
                        formIncluir.ShowDialog();
                    else
                    {
                        formIncluir.MdiParent = _FormMdiParent;
                        formIncluir.Show();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// With the local flags as set, this creates the form through its parameterless
        /// constructor, makes it an MDI child of _FormMdiParent and shows it without blocking. An
        /// unresolved name does nothing, and a type that is not a Form throws on the cast.
        /// </summary>
        public static void ChamaFormDotNet(String _FormName, System.Windows.Forms.Form _FormMdiParent)
        {
            bool ehForm = true;
            bool ehShowDialog = false;

            try
            {
                System.Type type = System.Type.GetType(_FormName);

                if (type != null)
                {
                    if (ehForm)
                    {
                        System.Windows.Forms.Form formIncluir = (System.Windows.Forms.Form)Activator.CreateInstance(type);

                        if (ehShowDialog == true)
                            formIncluir.ShowDialog();
                        else
                            formIncluir.MdiParent = _FormMdiParent;

                        formIncluir.Show();
                    }
                    else
                    {
                        XtraForm formIncluir = (XtraForm)Activator.CreateInstance(type);

                        if (ehShowDialog == true)
                            formIncluir.ShowDialog();
                        else
                            formIncluir.MdiParent = _FormMdiParent;

                        formIncluir.Show();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Null, empty, or the exact text that DateTime.MinValue.ToString() gives under the current
        /// culture clear the editor. Any other text is parsed with the current culture, and text
        /// that doesn't parse throws FormatException. The sentinel match depends on culture, so a
        /// MinValue string printed under another culture is parsed instead of cleared.
        /// </summary>
        public static void PreencheDateEdit(DevExpress.XtraEditors.DateEdit _ComponenteDataEdit, String _DataValue)
        {
            if (String.IsNullOrEmpty(_DataValue) == true ||
                _DataValue == DateTime.MinValue.ToString())
                _ComponenteDataEdit.EditValue = null;
            else
                _ComponenteDataEdit.EditValue = Convert.ToDateTime(_DataValue);
        }

        /// <summary>
        /// DateTime.MinValue is the "no date" sentinel, so it becomes a null EditValue and the
        /// editor shows empty.
        /// </summary>
        public static void PreencheDateEdit(DevExpress.XtraEditors.DateEdit _ComponenteDataEdit, DateTime _DataValue)
        {
            if (_DataValue == DateTime.MinValue)
            {
                _ComponenteDataEdit.EditValue = null;
            }
            else
                _ComponenteDataEdit.EditValue = _DataValue;
        }

        /// <summary>
        /// Follows the same string rules as PreencheDateEdit, but stores the parsed DateTime in a
        /// plain TextEdit. How the date is shown then depends on the mask set by
        /// FormataTextEditAsDate.
        /// </summary>
        public static void PreencheTextEditDate(DevExpress.XtraEditors.TextEdit _ComponenteTextEdit, String _DataValue)
        {
            if (String.IsNullOrEmpty(_DataValue) == true ||
                _DataValue == DateTime.MinValue.ToString())
                _ComponenteTextEdit.EditValue = null;
            else
                _ComponenteTextEdit.EditValue = Convert.ToDateTime(_DataValue);
        }

        /// <summary>
        /// Convert.ToDateTime on a DateTime returns the same value, so this stores the date
        /// unchanged unless it is the MinValue sentinel.
        /// </summary>
        public static void PreencheTextEditDate(DevExpress.XtraEditors.TextEdit _ComponenteTextEdit, DateTime _DataValue)
        {
            if (_DataValue == DateTime.MinValue)
                _ComponenteTextEdit.EditValue = null;
            else
                _ComponenteTextEdit.EditValue = Convert.ToDateTime(_DataValue);
        }

        /// <summary>
        /// Shows the date in the current culture's short date format. A MinValue date gives an
        /// empty label.
        /// </summary>
        public static void PreencheDateLabelEdit(DevExpress.XtraEditors.LabelControl _ComponenteLabelEdit, DateTime _DataValue)
        {
            if (_DataValue == DateTime.MinValue)
            {
                _ComponenteLabelEdit.Text = null;
            }
            else
                _ComponenteLabelEdit.Text = _DataValue.ToShortDateString();
        }

        /// <summary>
        /// Shows the short date and the short time separated by a space, both in the current
        /// culture. A MinValue date gives an empty label.
        /// </summary>
        public static void PreencheDateLabelEdit(DevExpress.XtraEditors.LabelControl _ComponenteLabelEdit, DateTime _DataValue, Boolean _InserirHora)
        {
            if (_DataValue == DateTime.MinValue)
            {
                _ComponenteLabelEdit.Text = null;
            }
            else
                _ComponenteLabelEdit.Text = _DataValue.ToShortDateString() + " " + _DataValue.ToShortTimeString();
        }

        /// <summary>
        /// Same rules as PreencheTextEditDate. Text that isn't a date and isn't empty throws, so
        /// this overload accepts dates only.
        /// </summary>
        public static void PreencheTextEdit(DevExpress.XtraEditors.TextEdit _ComponenteTextEdit, String _DataValue)
        {
            if (String.IsNullOrEmpty(_DataValue) == true ||
                _DataValue == DateTime.MinValue.ToString())
                _ComponenteTextEdit.EditValue = null;
            else
                _ComponenteTextEdit.EditValue = Convert.ToDateTime(_DataValue);
        }

        /// <summary>
        /// MinValue clears the editor; any other date is stored as is.
        /// </summary>
        public static void PreencheTextEdit(DevExpress.XtraEditors.TextEdit _ComponenteTextEdit, DateTime _DataValue)
        {
            if (_DataValue == DateTime.MinValue)
            {
                _ComponenteTextEdit.EditValue = null;
            }
            else
                _ComponenteTextEdit.EditValue = _DataValue;

        }

        /// <summary>
        /// Same result as the overload above: MinValue clears the editor and any other date is
        /// stored unchanged.
        /// </summary>
        public static void PreencheTextEdit(DevExpress.XtraEditors.TextEdit _ComponenteTextEdit, DateTime _DataValue, Boolean inserirHora)
        {
            if (_DataValue == DateTime.MinValue)
            {
                _ComponenteTextEdit.EditValue = null;
            }
            else
            {
                _ComponenteTextEdit.EditValue = _DataValue;
            }
        }

        /// <summary>
        /// Shortcut for a date-only format on a grid's repository editor.
        /// </summary>
        public static void FormataRepositoryDateEdit(RepositoryItemDateEdit _ComponenteDataEdit)
        {
            FormataRepositoryDateEdit(_ComponenteDataEdit, false);
        }

        /// <summary>
        /// Configures a repository date editor shared by grid cells. F4 closes the calendar popup,
        /// and a DateTime mask uses either day/month/year or day/month/year with 24-hour time.
        /// UseMaskAsDisplayFormat makes cells that aren't being edited show the same pattern as the
        /// mask.
        /// </summary>
        public static void FormataRepositoryDateEdit(RepositoryItemDateEdit _ComponenteDataEdit, Boolean _InserirHora)
        {
            _ComponenteDataEdit.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F4);
            _ComponenteDataEdit.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.NoBorder;
            _ComponenteDataEdit.Mask.MaskType = MaskType.DateTime;
            if (_InserirHora)
                _ComponenteDataEdit.Mask.EditMask = "dd/MM/yyyy HH:mm";
            else
                _ComponenteDataEdit.Mask.EditMask = "dd/MM/yyyy";
            _ComponenteDataEdit.Mask.UseMaskAsDisplayFormat = true;
        }

        /// <summary>
        /// Date-only shortcut for a standalone DateEdit.
        /// </summary>
        public static void FormataDateEdit(DevExpress.XtraEditors.DateEdit _ComponenteDataEdit)
        {
            FormataDateEdit(_ComponenteDataEdit, false);
        }

        /// <summary>
        /// Like the repository version, but it also clears the current value and sets
        /// EnterMoveNextControl, so pressing Enter moves focus to the next control. Call it before
        /// filling the editor, not after, or the value is lost.
        /// </summary>
        public static void FormataDateEdit(DevExpress.XtraEditors.DateEdit _ComponenteDataEdit, Boolean _InserirHora)
        {
            _ComponenteDataEdit.EditValue = null;
            _ComponenteDataEdit.EnterMoveNextControl = true;
            _ComponenteDataEdit.Properties.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F4);
            _ComponenteDataEdit.Properties.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.NoBorder;
            _ComponenteDataEdit.Properties.Mask.MaskType = MaskType.DateTime;
            if (_InserirHora)
                _ComponenteDataEdit.Properties.Mask.EditMask = "dd/MM/yyyy HH:mm";
            else
                _ComponenteDataEdit.Properties.Mask.EditMask = "dd/MM/yyyy";
            _ComponenteDataEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
        }

        /// <summary>
        /// Date-only shortcut for a TextEdit used as a date field.
        /// </summary>
        public static void FormataTextEditAsDate(DevExpress.XtraEditors.TextEdit _ComponenteDataEdit)
        {
            FormataTextEditAsDate(_ComponenteDataEdit, false);
        }

        /// <summary>
        /// Gives a plain TextEdit the same date mask as FormataDateEdit, without calendar settings
        /// because a TextEdit has no popup. It also clears the value, so run it before
        /// PreencheTextEditDate.
        /// </summary>
        public static void FormataTextEditAsDate(DevExpress.XtraEditors.TextEdit _ComponenteDataEdit, Boolean _InserirHora)
        {
            _ComponenteDataEdit.EditValue = null;
            _ComponenteDataEdit.EnterMoveNextControl = true;
            _ComponenteDataEdit.Properties.Mask.MaskType = MaskType.DateTime;
            if (_InserirHora)
                _ComponenteDataEdit.Properties.Mask.EditMask = "dd/MM/yyyy HH:mm";
            else
                _ComponenteDataEdit.Properties.Mask.EditMask = "dd/MM/yyyy";
            _ComponenteDataEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
        }

        /// <summary>
        /// Shortcut with no Plus button.
        /// </summary>
        public static void FormataTextEditNumeric(Object _ComponenteTextEdit, Int32 _QuantidadeDecimais)
        {
            FormataTextEditNumeric(_ComponenteTextEdit, _QuantidadeDecimais, false);
        }

        /// <summary>
        /// Accepts an object so either a TextEdit or a SpinEdit can be passed. SpinEdit derives
        /// from TextEdit, so a SpinEdit passes both type checks and gets the same mask twice; any
        /// other object is skipped. A count of 0 gives the integer mask "d". A count of 3 gives
        /// "n3", which shows grouped thousands and three decimals.
        /// </summary>
        public static void FormataTextEditNumeric(Object _ComponenteTextEdit, Int32 _QuantidadeDecimais, Boolean _BotaoAdd)
        {
            if (_ComponenteTextEdit is DevExpress.XtraEditors.TextEdit)
            {
                DevExpress.XtraEditors.TextEdit textEdit = _ComponenteTextEdit as DevExpress.XtraEditors.TextEdit;
                textEdit.Properties.Mask.MaskType = MaskType.Numeric;
                if (_QuantidadeDecimais == 0)
                    textEdit.Properties.Mask.EditMask = "d";
                else
                    textEdit.Properties.Mask.EditMask = "n" + _QuantidadeDecimais.ToString();
                textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            }
            if (_ComponenteTextEdit is DevExpress.XtraEditors.SpinEdit)
            {
                DevExpress.XtraEditors.SpinEdit spinEdit = _ComponenteTextEdit as DevExpress.XtraEditors.SpinEdit;

                spinEdit.Properties.Mask.MaskType = MaskType.Numeric;
                if (_QuantidadeDecimais == 0)
                    spinEdit.Properties.Mask.EditMask = "d";
                else
                    spinEdit.Properties.Mask.EditMask = "n" + _QuantidadeDecimais.ToString();
                spinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            }

            // When _BotaoAdd is true the argument must be a ButtonEdit or one of its descendants,
            // such as SpinEdit. The Plus button only gets a handler if the caller wires
            // ButtonClick.
            if (_BotaoAdd)
            {
                EditorButton novaAPI = new EditorButton(ButtonPredefines.Plus);
                (_ComponenteTextEdit as ButtonEdit).Properties.Buttons.Add(novaAPI);
            }
        }

        /// <summary>
        /// Numeric mask for a repository editor shared by grid cells. It uses the same rule as
        /// FormataTextEditNumeric: 0 decimals gives "d" and n decimals gives "n" followed by that
        /// count.
        /// </summary>
        public static void FormataRepositoryEditTextNumeric(RepositoryItemTextEdit _RepositoryTextEdit, Int32 _QuantidadeDecimais)
        {
            if (_QuantidadeDecimais == 0)
                _RepositoryTextEdit.Mask.EditMask = "d";
            else
                _RepositoryTextEdit.Mask.EditMask = "n" + _QuantidadeDecimais.ToString();
            _RepositoryTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            _RepositoryTextEdit.Mask.UseMaskAsDisplayFormat = true;
        }

        /// <summary>
        /// Sets both the display format and the edit mask to an 11-digit pattern when
        /// _FormataComoCpf is true, or to a 14-digit pattern otherwise. MaskType is not changed
        /// here and keeps whatever the editor already has.
        /// </summary>
        public static void FormataEditTextCgcCpf(DevExpress.XtraEditors.TextEdit _TextEdit, Boolean _FormataComoCpf)
        {
            if (_FormataComoCpf)
            {
                _TextEdit.Properties.DisplayFormat.FormatString = "000.000.000-00";
                _TextEdit.Properties.Mask.EditMask = "000.000.000-00";
            }
            else
            {
                _TextEdit.Properties.DisplayFormat.FormatString = "00.000.000/0000-00";
                _TextEdit.Properties.Mask.EditMask = "00.000.000/0000-00";
            }
        }

        /// <summary>
        /// Month/year mask for repository date editors, with the same F4 close key and borderless
        /// popup as FormataRepositoryDateEdit.
        /// </summary>
        public static void FormataRepositoryDateEditReferencia(RepositoryItemDateEdit _ComponenteDataEdit)
        {
            _ComponenteDataEdit.CalendarTimeProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F4);
            _ComponenteDataEdit.CalendarTimeProperties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.NoBorder;
            _ComponenteDataEdit.Mask.MaskType = MaskType.DateTime;

            _ComponenteDataEdit.Mask.EditMask = "MM/yyyy";

            _ComponenteDataEdit.Mask.UseMaskAsDisplayFormat = true;
        }

        /// <summary>
        /// Sets a regex mask that accepts a month 01 to 12, a slash and a year from 1900 to 2199,
        /// with '_' marking the positions not yet typed. ButtonEdit derives from TextEdit, so a
        /// ButtonEdit goes through both blocks, and only the first block also sets a shortcut on
        /// its first button. Other object types are skipped.
        /// </summary>
        public static void FormataTextEditMesAno(Object _ComponenteTextEdit)
        {
            if (_ComponenteTextEdit is DevExpress.XtraEditors.ButtonEdit)
            {
                DevExpress.XtraEditors.ButtonEdit buttonEdit = _ComponenteTextEdit as DevExpress.XtraEditors.ButtonEdit;
                buttonEdit.Properties.Mask.MaskType = MaskType.RegEx;
                buttonEdit.Properties.Mask.EditMask = @"(0[1-9]|1[0-2])/(19|2[0-1])\d{2}";
                buttonEdit.Properties.Mask.ShowPlaceHolders = true;
                buttonEdit.Properties.Mask.PlaceHolder = '_';
                // The count check avoids an index error on a ButtonEdit whose buttons were all
                // removed.
                if (buttonEdit.Properties.Buttons.Count > 0)
                {
                    buttonEdit.Properties.Buttons[0].Shortcut = new DevExpress.Utils.KeyShortcut(Keys.LButton | Keys.MButton | Keys.Back | Keys.Control);
                }
            }
            if (_ComponenteTextEdit is DevExpress.XtraEditors.TextEdit)
            {
                DevExpress.XtraEditors.TextEdit textEdit = _ComponenteTextEdit as DevExpress.XtraEditors.TextEdit;
                textEdit.Properties.Mask.MaskType = MaskType.RegEx;
                textEdit.Properties.Mask.EditMask = @"(0[1-9]|1[0-2])/(19|2[0-1])\d{2}";
                textEdit.Properties.Mask.ShowPlaceHolders = true;
                textEdit.Properties.Mask.PlaceHolder = '_';
            }
        }

        /// <summary>
        /// Shortcut for loading without a Delete button.
        /// </summary>
        public static void CargaComboBoxEdit(ComboBoxEdit _Combo, DataTable _Tabela, String _ValueMember, String _DisplayMember)
        {
            CargaComboBoxEdit(_Combo, _Tabela, _ValueMember, _DisplayMember, false);
        }

        /// <summary>
        /// Replaces the combo's items with one entry per row. Each entry's text is the display
        /// column converted with ToString, so DBNull becomes an empty string, and its value is the
        /// raw value column. A null table leaves the list empty. A column name missing from the
        /// table throws from the row indexer.
        /// </summary>
        public static void CargaComboBoxEdit(ComboBoxEdit _Combo, DataTable _Tabela, String _ValueMember, String _DisplayMember, Boolean _CriaBotaoDelete)
        {
            _Combo.Properties.Items.Clear();

            Boolean ehEditorButton = false;
            // The Delete button is added only when none is present. The handler is subscribed only
            // together with the button, so repeated loads add neither a second button nor a second
            // subscription.
            foreach (EditorButton item in _Combo.Properties.Buttons)
            {
                if (item.Kind == ButtonPredefines.Delete)
                    ehEditorButton = true;
            }

            if (_CriaBotaoDelete && !ehEditorButton)
            {
                _Combo.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                _Combo.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
            }

            if (_Tabela != null)
            {
                foreach (DataRow registro in _Tabela.Rows)
                {
                    _Combo.Properties.Items.Add(new ImageComboBoxItem(registro[_DisplayMember].ToString(), registro[_ValueMember]));
                }
            }
        }

        /// <summary>
        /// Fills a ListBoxControl with text/value pairs using the same row rules as
        /// CargaComboBoxEdit. Existing items are cleared first, and a null table leaves it empty.
        /// </summary>
        public static void CargaListBox(ListBoxControl listBox, DataTable _Tabela, String _ValueMember, String _DisplayMember)
        {
            listBox.Items.Clear();

            if (_Tabela != null)
            {
                foreach (DataRow registro in _Tabela.Rows)
                {
                    listBox.Items.Add(new ImageComboBoxItem(registro[_DisplayMember].ToString(), registro[_ValueMember]));
                }
            }
        }

        /// <summary>
        /// Items.Add here takes the value first and the text second, the opposite of the
        /// ImageComboBoxItem constructor used elsewhere. Existing items are cleared and a null
        /// table leaves the list empty.
        /// </summary>
        public static void CargaCheckedListBoxControl(CheckedListBoxControl listBox, DataTable _Tabela, String _ValueMember, String _DisplayMember)
        {
            listBox.Items.Clear();

            if (_Tabela != null)
            {
                foreach (DataRow registro in _Tabela.Rows)
                {
                    listBox.Items.Add(registro[_ValueMember], registro[_DisplayMember].ToString());
                }
            }
        }

        /// <summary>
        /// Same as CargaCheckedListBoxControl, but for the items of a CheckedComboBoxEdit.
        /// GetListaId_ComboBoxEdit reads those values back.
        /// </summary>
        public static void CargaCheckedComboBoxControl(CheckedComboBoxEdit listBox, DataTable _Tabela, String _ValueMember, String _DisplayMember)
        {
            listBox.Properties.Items.Clear();

            if (_Tabela != null)
            {
                foreach (DataRow registro in _Tabela.Rows)
                {
                    listBox.Properties.Items.Add(registro[_ValueMember], registro[_DisplayMember].ToString());
                }
            }
        }

        /// <summary>
        /// Shortcut for loading an image combo without a Delete button.
        /// </summary>
        public static void CargaImageComboBoxEdit(ImageComboBoxEdit _Combo, DataTable _Tabela, String _ValueMember, String _DisplayMember)
        {
            CargaImageComboBoxEdit(_Combo, _Tabela, _ValueMember, _DisplayMember, false);
        }

        /// <summary>
        /// Follows the same steps as CargaComboBoxEdit: clear the items, add the Delete button once
        /// if asked, then add one item per row of a non-null table.
        /// </summary>
        public static void CargaImageComboBoxEdit(ImageComboBoxEdit _Combo, DataTable _Tabela, String _ValueMember, String _DisplayMember, Boolean _CriaBotaoDelete)
        {
            _Combo.Properties.Items.Clear();

            Boolean ehEditorButton = false;
            foreach (EditorButton item in _Combo.Properties.Buttons)
            {
                if (item.Kind == ButtonPredefines.Delete)
                    ehEditorButton = true;
            }

            if (_CriaBotaoDelete && !ehEditorButton)
            {
                _Combo.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                _Combo.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
            }

            if (_Tabela != null)
            {
                foreach (DataRow registro in _Tabela.Rows)
                {
                    _Combo.Properties.Items.Add(new ImageComboBoxItem(registro[_DisplayMember].ToString(), registro[_ValueMember]));
                }
            }
        }

        /// <summary>
        /// Produces the same result as the five-parameter overload above: the items are cleared, a
        /// Delete button is added at most once, and one item is added per row.
        /// </summary>
        public static void CargaImageComboBoxEdit(ImageComboBoxEdit _Combo, DataTable _Tabela, String _ValueMember, String _DisplayMember, Boolean _CriaBotaoDelete, String _FiltroSql)
        {
            _Combo.Properties.Items.Clear();

            Boolean ehEditorButton = false;
            foreach (EditorButton item in _Combo.Properties.Buttons)
            {
                if (item.Kind == ButtonPredefines.Delete)
                    ehEditorButton = true;
            }

            if (_CriaBotaoDelete && !ehEditorButton)
            {
                _Combo.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                _Combo.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
            }

            if (_Tabela != null)
            {
                foreach (DataRow registro in _Tabela.Rows)
                {
                    _Combo.Properties.Items.Add(new ImageComboBoxItem(registro[_DisplayMember].ToString(), registro[_ValueMember]));
                }
            }
        }

        /// <summary>
        /// Fills a repository image combo that is shared by grid cells. The list is not cleared, so
        /// repeated calls append to the existing items. The table must not be null.
        /// </summary>
        public static void CargaRepositoryItemImageComboBoxEdit(RepositoryItemImageComboBox _Combo, DataTable _dtDados, String _ValueMember, String _DisplayMember, Boolean _CriaBotaoDelete)
        {
            Boolean ehEditorButton = false;
            foreach (EditorButton item in _Combo.Buttons)
            {
                if (item.Kind == ButtonPredefines.Delete)
                    ehEditorButton = true;
            }

            if (_CriaBotaoDelete && !ehEditorButton)
            {
                _Combo.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                _Combo.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
            }

            foreach (DataRow item in _dtDados.Rows)
            {
                _Combo.Items.Add(new ImageComboBoxItem(item[_DisplayMember].ToString(), item[_ValueMember]));
            }
        }

        /// <summary>
        /// The table is read with the display column before the value column, the opposite order of
        /// the other loaders. The items are built first and added with one AddRange call. Image
        /// index -1 means no image. Existing items are kept.
        /// </summary>
        public static void CargaRepositoryItemImageComboBoxEditNovo(RepositoryItemImageComboBox _ImageComboBoxEdit, DataTable lstDados, String _FieldDisplayMember, String _FieldValueMember, Boolean _CriaBotaoDelete)
        {
            if (_CriaBotaoDelete)
            {
                Boolean ehEditorButton = false;
                foreach (EditorButton item in _ImageComboBoxEdit.Buttons)
                {
                    if (item.Kind == ButtonPredefines.Delete)
                        ehEditorButton = true;
                }

                if (!ehEditorButton)
                {
                    _ImageComboBoxEdit.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                    _ImageComboBoxEdit.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
                }
            }
            List<ImageComboBoxItem> comboBoxItemCollection = new List<ImageComboBoxItem>();
            for (int itemCont = 0; itemCont < lstDados.Rows.Count; itemCont++)
            {
                comboBoxItemCollection.Add(new ImageComboBoxItem(lstDados.Rows[itemCont][_FieldDisplayMember].ToString(), lstDados.Rows[itemCont][_FieldValueMember], -1));
            }
            _ImageComboBoxEdit.Items.AddRange(comboBoxItemCollection);
        }

        /// <summary>
        /// Only the type of lstDados matters: any value of the enum will do. Each enum member that
        /// has a DescriptionAttribute becomes an item with that description as text, and its raw
        /// constant, passed through ConversaoObjetos.GetDBInt64, as value. Members without the
        /// attribute are left out. Existing items are kept.
        /// </summary>
        public static void CargaRepositoryItemImageComboBoxEditEnum(RepositoryItemImageComboBox _ImageComboBoxEdit, Enum lstDados, Boolean _CriaBotaoDelete)
        {
            if (_CriaBotaoDelete)
            {
                Boolean ehEditorButton = false;
                foreach (EditorButton item in _ImageComboBoxEdit.Buttons)
                {
                    if (item.Kind == ButtonPredefines.Delete)
                        ehEditorButton = true;
                }

                if (!ehEditorButton)
                {
                    _ImageComboBoxEdit.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                    _ImageComboBoxEdit.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
                }
            }

            List<ImageComboBoxItem> comboBoxItemCollection = new List<ImageComboBoxItem>();
            // GetFields also returns the enum's internal instance value field. It carries no
            // DescriptionAttribute, so the Length check drops it with any other member that has no
            // description.
            foreach (var fi in lstDados.GetType().GetFields())
            {
                var atts = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (atts.Length > 0)
                {
                    // For example, members Ativo = 1 with a description and Inativo = 2 without
                    // one produce a single item, whose value is whatever GetDBInt64 returns for 1.
                    comboBoxItemCollection.Add(new ImageComboBoxItem(atts[0].Description, ConversaoObjetos.GetDBInt64(fi.GetRawConstantValue()), -1));
                }
            }

            _ImageComboBoxEdit.Items.AddRange(comboBoxItemCollection);
        }

        /// <summary>
        /// Fills the editor from an enum in the same way as the repository version, but clears the
        /// existing items first, so repeated calls replace the list.
        /// </summary>
        public static void CargaImageComboBoxEditEnum(ImageComboBoxEdit _ImageComboBoxEdit, Enum lstDados, Boolean _CriaBotaoDelete, Boolean _InserirIdDescricao)
        {
            _ImageComboBoxEdit.Properties.Items.Clear();
            if (_CriaBotaoDelete)
            {
                Boolean ehEditorButton = false;
                foreach (EditorButton item in _ImageComboBoxEdit.Properties.Buttons)
                {
                    if (item.Kind == ButtonPredefines.Delete)
                        ehEditorButton = true;
                }

                if (!ehEditorButton)
                {
                    _ImageComboBoxEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                    _ImageComboBoxEdit.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
                }
            }

            List<ImageComboBoxItem> comboBoxItemCollection = new List<ImageComboBoxItem>();
            foreach (var fi in lstDados.GetType().GetFields())
            {
                var atts = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (atts.Length > 0)
                {                   
                    comboBoxItemCollection.Add(new ImageComboBoxItem(atts[0].Description, ConversaoObjetos.GetDBInt64(fi.GetRawConstantValue()), -1));
                }
            }

            _ImageComboBoxEdit.Properties.Items.AddRange(comboBoxItemCollection);
        }

        /// <summary>
        /// Shortcut that leaves the id out of the display text.
        /// </summary>
        public static void CargaImageComboBoxEditNovo(ImageComboBoxEdit _ImageComboBoxEdit, DataTable lstDados, String _FieldDisplayMember, String _FieldValueMember, Boolean _CriaBotaoDelete)
        {
            CargaImageComboBoxEditNovo(_ImageComboBoxEdit, lstDados, _FieldDisplayMember, _FieldValueMember, _CriaBotaoDelete, false);
        }

        /// <summary>
        /// Clears the list, optionally adds the Delete button once, then builds one item per row
        /// with the display column before the value column. When _InserirIdDescricao is true the id
        /// is appended to the text: display "Centro" with value 3 becomes "Centro (3)", while the
        /// item's value stays 3.
        /// </summary>
        public static void CargaImageComboBoxEditNovo(ImageComboBoxEdit _ImageComboBoxEdit, DataTable lstDados, String _FieldDisplayMember, String _FieldValueMember, Boolean _CriaBotaoDelete, Boolean _InserirIdDescricao)
        {
            _ImageComboBoxEdit.Properties.Items.Clear();
            if (_CriaBotaoDelete)
            {
                Boolean ehEditorButton = false;
                foreach (EditorButton item in _ImageComboBoxEdit.Properties.Buttons)
                {
                    if (item.Kind == ButtonPredefines.Delete)
                        ehEditorButton = true;
                }

                if (!ehEditorButton)
                {
                    _ImageComboBoxEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                    _ImageComboBoxEdit.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
                }
            }

            List<ImageComboBoxItem> comboBoxItemCollection = new List<ImageComboBoxItem>();
            for (int itemCont = 0; itemCont < lstDados.Rows.Count; itemCont++)
            {
                String display;
                if (_InserirIdDescricao)
                    display = lstDados.Rows[itemCont][_FieldDisplayMember].ToString() + " (" + lstDados.Rows[itemCont][_FieldValueMember].ToString() + ")";
                else
                    display = lstDados.Rows[itemCont][_FieldDisplayMember].ToString();

                comboBoxItemCollection.Add(new ImageComboBoxItem(display, lstDados.Rows[itemCont][_FieldValueMember], -1));
            }
            _ImageComboBoxEdit.Properties.Items.AddRange(comboBoxItemCollection);
        }

        /// <summary>
        /// Shared ButtonClick handler. It acts only on Delete-kind buttons and only when the sender
        /// is a BaseEdit, setting its value to null. Plus or other buttons on the same editor pass
        /// through unchanged.
        /// </summary>
        public static void buttonClick_ImageComboBoxEdit_SeletcNull(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete && sender is BaseEdit)
                (sender as BaseEdit).EditValue = null;
        }

        /// <summary>
        /// Adds the Delete button and its handler at most once, without touching the items. This
        /// makes it safe to call on each load.
        /// </summary>
        public static void InsertBotaoDelete_ImageComboBoxEdit(ImageComboBoxEdit _Combo)
        {
            Boolean ehEditorButton = false;
            foreach (EditorButton item in _Combo.Properties.Buttons)
            {
                if (item.Kind == ButtonPredefines.Delete)
                    ehEditorButton = true;
            }

            if (!ehEditorButton)
            {
                _Combo.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
                _Combo.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
            }
        }

        /// <summary>
        /// Joins the checked values as quoted, comma-separated text with embedded apostrophes
        /// doubled. Checked values 1 and a'b give "'1','a''b'". A null receiver or no checked items
        /// gives an empty string. A value that GetDBString maps to null becomes ''.
        /// </summary>
        public static String GetListaId_ComboBoxEdit(this CheckedComboBoxEdit comboBoxEdit)
        {
            String ids = String.Empty;
            if (comboBoxEdit == null)
                return ids;

            var values = comboBoxEdit.Properties.Items.GetCheckedValues();
            foreach (var item in values)
            {
                ids += "'" + (ConversaoObjetos.GetDBString(item) ?? String.Empty).Replace("'", "''") + "',";
            }

            // Removes the trailing comma that the loop leaves after the last value.
            if (!String.IsNullOrEmpty(ids))
                ids = ids.Substring(0, ids.Length - 1);

            return ids;
        }

        /// <summary>
        /// Does not check for an existing Delete button. Each call adds one more button and one
        /// more subscription of the handler, so call it only once per editor or use
        /// InsertBotaoDelete.
        /// </summary>
        public static void IncluiBotaoDelete(ImageComboBoxEdit _ImageComboBoxEdit)
        {
            _ImageComboBoxEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            _ImageComboBoxEdit.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
        }

        /// <summary>
        /// Same as the ImageComboBoxEdit overload for a CheckedComboBoxEdit. The shared handler
        /// sets EditValue to null, which clears the checked state shown by the editor.
        /// </summary>
        public static void IncluiBotaoDelete(CheckedComboBoxEdit _ImageComboBoxCheckEdit)
        {
            _ImageComboBoxCheckEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
            _ImageComboBoxCheckEdit.ButtonClick += new ButtonPressedEventHandler(buttonClick_ImageComboBoxEdit_SeletcNull);
        }
    }
}
