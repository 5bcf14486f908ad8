/*
 * Replaces a few DevExpress editor captions with fixed English text: image popup buttons, the list
 * box cancel button, and OK and Cancel. Ids the switch does not match go to the base localizer.
 */
using DevExpress.Xpf.Editors;

namespace Client
{
    public class CustomDXEditorLocalizer : EditorLocalizer
    {
        public override string GetLocalizedString(EditorStringId id)
        {
            switch (id)
            {
                case EditorStringId.ImagePopupCancelText:
                    return "Close";
                case EditorStringId.ImagePopupRotateClockwise:
                    return "Clockwise";
                case EditorStringId.ImagePopupRotateCounterclockwise:
                    return "CounterClockwise";
                case EditorStringId.ListBoxCancelButtonText:
                    return "Close";
                case EditorStringId.ImagePopupZoomOut:
                    return "Zoom Out";
                case EditorStringId.ImagePopupZoomIn:
                    return "Zoom In";
                case EditorStringId.ImagePopupOriginalSize:
                    return "Original Size";
                // OK returns "Close" rather than "OK", so editor confirm buttons read "Close".
                // ListBoxCancelButtonText and ImagePopupCancelText get the same caption.
                case EditorStringId.OK:
                    return "Close";
                case EditorStringId.Cancel:
                    return "Cancel";


            }
            return base.GetLocalizedString(id);
        }
    }
}
