/*
 * Supplies mostly Polish interface text for the DevExpress WPF printing, grid, text-editor and
 * message-box components. It does this by subclassing each component's localizer and overriding
 * GetLocalizedString. Each override is a switch over that component's string-id enum: listed ids
 * return fixed text, and every other id falls through to the base localizer's built-in string. The
 * library asks the active localizer for text when it builds a caption, so none of these classes
 * has any effect until an instance is installed as the active localizer for its component. The
 * file also holds UserStat, a plain property bag unrelated to the localizers.
 */
using DevExpress.Xpf;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;


namespace Server
{
    /// <summary>
    /// Localizer for the print preview, page setup and export interface. It keeps no fields, so its
    /// answers depend only on the id passed in, and one instance can serve every lookup.
    /// </summary>
    public class CustomDXPrintingLocalizer : PrintingLocalizer
    {
        /// <summary>
        /// Maps a PrintingStringId to display text. C# rejects duplicate case labels, so each id
        /// can appear only once. To change a caption, edit its case. To restore the library's own
        /// text, delete the case so the id reaches the default branch. Several ids return English
        /// text, and that text is shown exactly as written.
        /// </summary>
        public override string GetLocalizedString(PrintingStringId id)
        {
            switch (id)
            {
                // The returned sentence tells the user to load data with a button labelled
                // 'Wczytaj json'. The quoted label here is plain text and is not linked to any
                // real button caption.
                case PrintingStringId.Instructions1:
                    return "Świetnie! Teraz wczytaj go do programu za pomocą przycisku 'Wczytaj json'.";
                // A composite format string. The library fills {0} with the current page number
                // and {1} with the page count, so page 3 of a 10-page document shows 'Strona 3 z
                // 10'. Keep both placeholders and add no higher index, because an index with no
                // matching argument makes String.Format throw a FormatException.
                case PrintingStringId.PageInfoFormat:
                    return "Strona {0} z {1}";
                case PrintingStringId.MarginsHeader:
                    return "Marginesy";
                case PrintingStringId.LoadingDocument:
                    return "Wczytywanie...";
                case PrintingStringId.ExportToImage:
                    return "Eksport do obrazku";
                case PrintingStringId.ExportToCsv:
                    return "Eksport do pliku CSV";
                case PrintingStringId.ExportToPdf:
                    return "Eksport do pliku PDF";
                case PrintingStringId.ExportToHtm:
                    return "Eksport do pliku HTML";
                case PrintingStringId.ExportToMht:
                    return "Eksport do pliku MHT";
                case PrintingStringId.ExportToRtf:
                    return "Eksport do pliku RTF";
                case PrintingStringId.ExportToXls:
                    return "Eksport do pliku XLS";
                case PrintingStringId.ExportToXlsx:
                    return "Eksport do pliku XLSX";
                case PrintingStringId.PrintButtonContent:
                    return "Drukuj";
                case PrintingStringId.PageSetupButtonContent:
                    return "Obramowanie strony";
                case PrintingStringId.PageOrientationButtonContent:
                    return "Orientacja strony";
                case PrintingStringId.PaperSizeButtonContent:
                    return "Rozmiar papieru";
                case PrintingStringId.MarginsButtonContent:
                    return "Marginesy";
                case PrintingStringId.EditPageButtonContent:
                    return "Edytuj stronę";
                case PrintingStringId.FileButtonContent:
                    return "Plik";
                case PrintingStringId.FirstPageButtonHint:
                    return "Pierwsza strona";
                case PrintingStringId.PrevPageButtonHint:
                    return "Poprzednia strona";
                case PrintingStringId.NextPageButtonHint:
                    return "Następna strona";
                case PrintingStringId.LastPageButtonHint:
                    return "Ostatnia strona";
                case PrintingStringId.Portrait:
                    return "Portret";
                case PrintingStringId.Landscape:
                    return "Krajobraz";
                case PrintingStringId.Redo:
                    return "Ponów";
                case PrintingStringId.Undo:
                    return "Cofnij";
                case PrintingStringId.Cancel:
                    return "Anuluj";
                case PrintingStringId.Unit_In:
                    return "Cal";
                case PrintingStringId.Unit_Mm:
                    return "Milimetr";
                case PrintingStringId.Unit_Cm:
                    return "Centymetr";
                case PrintingStringId.Unit_Hundredths:
                    return "Setne cala";
                // Returns the same word as PrintButtonContent, so the print button and the print
                // action read alike. Change both cases together if the wording changes.
                case PrintingStringId.Action_Print:
                    return "Drukuj";
                case PrintingStringId.Action_Export:
                    return "Eksport";
                case PrintingStringId.Action_Continue:
                    return "Kontynuuj";
                case PrintingStringId.ReportHasNoPages:
                    return "Raport nie zawiera żadnych stron.";
                case PrintingStringId.ParametersPanelText:
                    return "Parameters panel";
                case PrintingStringId.NavigationPanelText:
                    return "Navigation panel";
                case PrintingStringId.EditPageTabText:
                    return "Edit Page";
                case PrintingStringId.EditPageHFTabText:
                    return "Edit Header and Footer";
                case PrintingStringId.ExportFileTabHeader:
                    return "ExportFile";
                case PrintingStringId.Back:
                    return "Wstecz";
                case PrintingStringId.CharsetUnicode:
                    return "Unicode (UTF-8)";
                case PrintingStringId.CharsetWestern:
                    return "Western European (Windows)";
                case PrintingStringId.Charset:
                    return "Charset";
                case PrintingStringId.ParametersReset:
                    return "Resetuj";
                case PrintingStringId.Title:
                    return "Tytuł";
                case PrintingStringId.Author:
                    return "Autor";
                case PrintingStringId.UserPassword:
                    return "Hasło dostępu do dokumentu";
                case PrintingStringId.UserPasswordRe:
                    return "Retype password";
                case PrintingStringId.Security:
                    return "Security";
                case PrintingStringId.Information:
                    return "Informacja";
                case PrintingStringId.ViewGroup:
                    return "View group";
                case PrintingStringId.DownloadGroup:
                    return "Download group";
                case PrintingStringId.PrintingGroup:
                    return "Printing group";
                case PrintingStringId.ContentCopyingGroup:
                    return "Content copying group";
                case PrintingStringId.ContentModificationGroup:
                    return "Content modification group";
                case PrintingStringId.AnnotationOperationsGroup:
                    return "Annotation operations group";
                case PrintingStringId.FormFillingGroup:
                    return "FormFilling group";
                case PrintingStringId.SecurityConfirmationHeader:
                    return "Security confirmation";
                // The embedded \r\n splits the prompt onto two lines. The backslash-escaped quotes
                // put literal quote marks around Yes and No in the displayed text.
                case PrintingStringId.SecurityQuestionText:
                    return "Attempt to disable security has been detected.\r\nClick \"Yes\" if you would like secure exported document to be decrypted back or click \"No\" to save it unchanged";
                case PrintingStringId.SecurityQuestionOption_YesForAll:
                    return "Yes to all";
                case PrintingStringId.SecurityQuestionOption_NoForAll:
                    return "No to all";
                case PrintingStringId.DocumentPassword:
                    return "Document open password";
                case PrintingStringId.PermissionSecurityWarningText:
                    return "SecurityWarning";
                case PrintingStringId.PasswordSecurityWarningText:
                    return "SecurityWarnin";
                case PrintingStringId.CustomizeParamText:
                    return "Application menu";
                case PrintingStringId.MarginsPageSetupText:
                    return "Margins";
                case PrintingStringId.LeftRightMargins:
                    return "Left right margins";
                case PrintingStringId.TopBottomMargins:
                    return "Top bottom margins";
                case PrintingStringId.MarginsHint:
                    return "Margins hint";
                // Any id not listed above gets the base class's built-in string, so every
                // PrintingStringId still yields text even though only a subset is overridden here.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }

    /// <summary>
    /// Localizer for grid captions: the filter row, column filter clauses, the group panel and the
    /// column header context menu. Like the printing localizer, it keeps no state.
    /// </summary>
    public class CustomDXGridLocalizer : GridControlLocalizer
    {
        /// <summary>
        /// Same lookup scheme as the printing localizer: one case per overridden
        /// GridControlStringId, and the base string for everything else.
        /// </summary>
        public override string GetLocalizedString(GridControlStringId id)
        {
            switch (id)
            {
                // The clear button and its tooltip return the identical word, so changing one
                // without the other makes them differ.
                case GridControlStringId.FilterRowClearButtonContent:
                    return "Czyść";
                case GridControlStringId.FilterRowClearButtonContentTooltip:
                    return "Czyść";
                case GridControlStringId.GroupPanelDescription:
                    return "Przeciągnij do nagłówka kolumny, aby pogrupować po tej kolumnie";
                case GridControlStringId.UnboundType:
                    return "Niezdefiniowana wartość";
                case GridControlStringId.FilterClauseEnds:
                    return "Kończy się";
                case GridControlStringId.ColumnFilterApply:
                    return "Dodaj";
                case GridControlStringId.ColumnFilterEditor:
                    return "Edytor filtra";
                case GridControlStringId.FilterClauseBetween:
                    return "Pomiędzy";
                case GridControlStringId.FilterClauseDoesNotContain:
                    return "Nie zawiera";
                case GridControlStringId.FilterClauseContains:
                    return "Zawiera";
                case GridControlStringId.FilterClauseStartsWith:
                    return "Zaczyna się od";
                case GridControlStringId.FilterClauseDoesNotEndWith:
                    return "Nie kończy się";
                case GridControlStringId.FilterClauseDoesNotStartWith:
                    return "Nie zaczyna się";
                // The trailing spaces in this value, and in the Like and Equal captions, are part
                // of the returned strings. Trimming them changes the exact text handed to the
                // grid.
                case GridControlStringId.FilterClauseNotLike:
                    return "Nie jak ";
                case GridControlStringId.FilterClauseLike:
                    return "jak ";
                case GridControlStringId.GroupPanelRemoveGroup:
                    return "Usuń grupę";
                case GridControlStringId.MenuFooterSum:
                    return "Suma";
                case GridControlStringId.FilterClauseNotBetween:
                    return "Nie pomiędzy";
                case GridControlStringId.FilterClauseGreaterOrEqual:
                    return "Większe lub równe";
                case GridControlStringId.FilterClauseLessOrEqual:
                    return "Mniejsze lub równe";
                case GridControlStringId.FilterClauseGreater:
                    return "Większe niż";
                case GridControlStringId.FilterClauseLess:
                    return "Mniejsze niż";
                case GridControlStringId.FilterClauseNotEqual:
                    return "Rózne występowanie";
                case GridControlStringId.FilterClauseEqual:
                    return "Takie samo jak ";
                // The sorting, grouping and best-fit captions below are menu entries. Their text
                // is returned as is, with no format placeholders, so no arguments are substituted
                // into them.
                case GridControlStringId.MenuGroupPanelSortRowByGroups:
                    return "Posortuj wiersze według grupy";
                case GridControlStringId.MenuColumnRemoveColumn:
                    return "Usuń kolumnę";
                case GridControlStringId.MenuColumnConditionalFormatting:
                    return "Formatowanie warunkowe";
                case GridControlStringId.MenuColumnShowGroupPanel:
                    return "Pokaż panel grupowania";
                case GridControlStringId.MenuColumnRemoveColumnFromGrouping:
                    return "Usuń kolumnę z grupy";
                case GridControlStringId.MenuColumnGroup:
                    return "Grupuj";
                case GridControlStringId.MenuColumnUnGroup:
                    return "Odgrupuj";
                case GridControlStringId.MenuColumnSortLargest:
                    return "Sortuj Od największego do najmniejszego";
                case GridControlStringId.MenuColumnSortSmallest:
                    return "Sortuj Od najmniejszego do największego";
                case GridControlStringId.MenuColumnClearSorting:
                    return "Czyść sortowanie";
                case GridControlStringId.MenuColumnFilterEditor:
                    return "Filtr...";
                case GridControlStringId.MenuColumnAutoFilterRow:
                    return "Automatyczne filtry";
                case GridControlStringId.MenuColumnBestFit:
                    return "Dopasuj szerokość tej kolumny";
                case GridControlStringId.MenuColumnBestFitAllColumns:
                    return "Dopasuj szerokości dla wszystkich kolumn";
                // Unlisted grid ids, such as other menu or summary captions, fall back to the base
                // localizer's text.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }

    /// <summary>
    /// Data holder with four auto-properties and no constructor or validation. A new instance has
    /// null strings and a PresenceCount of 0 until they are set. All setters are public, so any
    /// code holding an instance can change any field.
    /// </summary>
    public class UserStat {
        public string UserName { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// Accepts any int, negative values included; the class itself places no limit on the
        /// count.
        /// </summary>
        public int PresenceCount { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// Localizer for rich-text editing captions: alignment, font, list and indent commands.
    /// </summary>
    public class CustomDXEditorLocalizer : EditorLocalizer
    {
        /// <summary>
        /// AlignmentCenter and Center return the same word, and so do AlignmentJustify and Justify,
        /// even though they are separate ids. Change both cases of a pair to keep the two captions
        /// consistent.
        /// </summary>
        public override string GetLocalizedString(EditorStringId id)
        {
            switch (id)
            {
                case EditorStringId.AlignmentCenter:
                    return "Centruj";
                case EditorStringId.AlignmentJustify:
                    return "Wyjustuj";
                case EditorStringId.AlignmentLeft:
                    return "Wyrownaj do lewej";
                case EditorStringId.AlignmentRight:
                    return "Wyrownaj do prawej";
                case EditorStringId.Bold:
                    return "Pogrubiony";
                case EditorStringId.BulletedList:
                    return "Wypunktowanie";
                case EditorStringId.Center:
                    return "Centruj";
                case EditorStringId.Font:
                    return "Czcionka";
                case EditorStringId.FontColor:
                    return "Kolor czcionki";
                case EditorStringId.FontSize:
                    return "Rozmiar czcionki";
                case EditorStringId.Indent:
                    return "Wciecia";
                case EditorStringId.Italic:
                    return "Italic";
                case EditorStringId.Justify:
                    return "Wyjustuj";
                case EditorStringId.Left:
                    return "Do lewej";
                case EditorStringId.NumberedList:
                    return "Numerowanie";
                case EditorStringId.Outdent:
                    return "Wciecie wstecz";
                case EditorStringId.Right:
                    return "Do prawej";
                case EditorStringId.Underline:
                    return "Podkreslony";
                default:
                    // Ids outside the listed formatting commands receive the base editor
                    // localizer's text.
                    return base.GetLocalizedString(id);
            }
        }
    }

    /// <summary>
    /// Localizer for the captions on the standard message-box buttons.
    /// </summary>
    public class CustomDXMessageBoxLocalizer : DXMessageBoxLocalizer
    {
        /// <summary>
        /// Handles only the OK, Cancel, Yes and No button ids and returns the base text for any
        /// other DXMessageBoxStringId.
        /// </summary>
        public override string GetLocalizedString(DXMessageBoxStringId id)
        {
            switch (id)
            {
                case DXMessageBoxStringId.OkButton:
                    return "Ok";
                // Matches the Cancel text in the printing localizer, so message boxes and print
                // dialogs label cancelling the same way.
                case DXMessageBoxStringId.CancelButton:
                    return "Anuluj";
                case DXMessageBoxStringId.YesButton:
                    return "Tak";
                case DXMessageBoxStringId.NoButton:
                    return "Nie";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
