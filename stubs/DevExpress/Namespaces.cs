// Stand-in for DevExpress: the small pieces the code names only to create or import them. BehaviorManager is created by
// frmRecebimento's designer and does nothing here; the other types exist so that the namespaces the code imports with
// `using` (DevExpress.Utils.Menu, .Utils.Svg, .XtraEditors.DXErrorProvider, .XtraGrid.EditForm.Helpers) are there.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : ContextMenuStrip { }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider { }
}

namespace DevExpress.XtraGrid.EditForm.Helpers
{
    public class EditFormOwner { }
}
