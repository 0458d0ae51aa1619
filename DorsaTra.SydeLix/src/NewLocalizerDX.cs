using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Translates the DevExpress message box button captions into Portuguese. It takes effect once
    /// assigned to Localizer.Active.
    /// </summary>
    public class NewLocalizerDX : Localizer
    {
        public override string GetLocalizedString(StringId id)
        {

            switch (id)
            {

                case StringId.MsgButtonYes:
                    // The "&" makes the following letter the Alt keyboard shortcut.
                    return "&Sim";

                case StringId.MsgButtonNo:
                    return "&Não";

                case StringId.MsgButtonOK:
                    return "&OK";

                case StringId.MsgButtonAbort:
                    return "&Abortar";

                case StringId.MsgButtonCancel:
                    return "&Cancelar";

                case StringId.MsgButtonIgnore:
                    return "&Ignorar";

                case StringId.MsgButtonRetry:
                    return "&Tentar Novamente";

                default:
                    // Every other string id keeps the base localizer's text.
                    return base.GetLocalizedString(id);

            }

        }

    }
}
