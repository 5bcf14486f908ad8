/*
 * Overrides DevExpress message box button captions so Ok and Yes both read "Close" and Cancel and
 * No both read "Cancel". Other ids keep the base localizer's text.
 */
using DevExpress.Xpf.Core;

namespace Client
{
    public class CustomDXMessageBoxLocalizer : DXMessageBoxLocalizer
    {
        public override string GetLocalizedString(DXMessageBoxStringId id)
        {
            switch (id)
            {
                case DXMessageBoxStringId.Ok:
                    return "Close";
                case DXMessageBoxStringId.Cancel:
                    return "Cancel";
                case DXMessageBoxStringId.Yes:
                    return "Close";
                case DXMessageBoxStringId.No:
                    return "Cancel";
            }
            return base.GetLocalizedString(id);
        }
    }
}
