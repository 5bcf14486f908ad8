// Stand-in for the DevExpress localizers (not served on NuGet here): a localizer answers the text for a string id; the
// project's localizers override GetLocalizedString and hand the ids they do not translate on to the base, which answers the
// id's name. Active holds the localizer in use. Each string-id enum carries just the ids the project's localizers name.
using DevExpress.Utils.Localization;

namespace DevExpress.Utils.Localization
{
    public abstract class XtraLocalizer<T> where T : struct
    {
        public static XtraLocalizer<T> Active { get; set; }

        public virtual string GetLocalizedString(T id)
        {
            return id.ToString();
        }
    }
}

namespace DevExpress.Xpf.Core
{
    public class DXMessageBoxLocalizer : XtraLocalizer<DXMessageBoxStringId>
    {
    }

    public enum DXMessageBoxStringId
    {
        Cancel, CancelButton, No, NoButton, Ok, OkButton, Yes, YesButton
    }
}

namespace DevExpress.Xpf.Editors
{
    public class EditorLocalizer : XtraLocalizer<EditorStringId>
    {
    }

    public enum EditorStringId
    {
        AlignmentCenter, AlignmentJustify, AlignmentLeft, AlignmentRight, Bold, BulletedList, Cancel, Center, Font,
        FontColor, FontSize, ImagePopupCancelText, ImagePopupOriginalSize, ImagePopupRotateClockwise,
        ImagePopupRotateCounterclockwise, ImagePopupZoomIn, ImagePopupZoomOut, Indent, Italic, Justify, Left,
        ListBoxCancelButtonText, NumberedList, OK, Outdent, Right, Underline
    }
}

namespace DevExpress.Xpf.Grid
{
    public class GridControlLocalizer : XtraLocalizer<GridControlStringId>
    {
    }

    public enum GridControlStringId
    {
        ColumnFilterApply, ColumnFilterEditor, FilterClauseBetween, FilterClauseContains, FilterClauseDoesNotContain,
        FilterClauseDoesNotEndWith, FilterClauseDoesNotStartWith, FilterClauseEnds, FilterClauseEqual,
        FilterClauseGreater, FilterClauseGreaterOrEqual, FilterClauseLess, FilterClauseLessOrEqual, FilterClauseLike,
        FilterClauseNotBetween, FilterClauseNotEqual, FilterClauseNotLike, FilterClauseStartsWith,
        FilterRowClearButtonContent, FilterRowClearButtonContentTooltip, GroupPanelDescription, GroupPanelRemoveGroup,
        MenuColumnAutoFilterRow, MenuColumnBestFit, MenuColumnBestFitAllColumns, MenuColumnClearSorting,
        MenuColumnConditionalFormatting, MenuColumnFilterEditor, MenuColumnGroup, MenuColumnRemoveColumn,
        MenuColumnRemoveColumnFromGrouping, MenuColumnShowGroupPanel, MenuColumnSortLargest, MenuColumnSortSmallest,
        MenuColumnUnGroup, MenuFooterSum, MenuGroupPanelSortRowByGroups, UnboundType
    }
}

namespace DevExpress.Xpf.Printing
{
    public class PrintingLocalizer : XtraLocalizer<PrintingStringId>
    {
    }

    public enum PrintingStringId
    {
        Action_Continue, Action_Export, Action_Print, AnnotationOperationsGroup, Author, Back, Cancel, Charset,
        CharsetUnicode, CharsetWestern, ContentCopyingGroup, ContentModificationGroup, CustomizeParamText,
        DocumentPassword, DownloadGroup, EditPageButtonContent, EditPageHFTabText, EditPageTabText, ExportFileTabHeader,
        ExportToCsv, ExportToHtm, ExportToImage, ExportToMht, ExportToPdf, ExportToRtf, ExportToXls, ExportToXlsx,
        FileButtonContent, FirstPageButtonHint, FormFillingGroup, Information, Instructions1, Landscape,
        LastPageButtonHint, LeftRightMargins, LoadingDocument, MarginsButtonContent, MarginsHeader, MarginsHint,
        MarginsPageSetupText, NavigationPanelText, NextPageButtonHint, PageInfoFormat, PageOrientationButtonContent,
        PageSetupButtonContent, PaperSizeButtonContent, ParametersPanelText, ParametersReset,
        PasswordSecurityWarningText, PermissionSecurityWarningText, Portrait, PrevPageButtonHint, PrintButtonContent,
        PrintingGroup, Redo, ReportHasNoPages, Security, SecurityConfirmationHeader, SecurityQuestionOption_NoForAll,
        SecurityQuestionOption_YesForAll, SecurityQuestionText, Title, TopBottomMargins, Undo, Unit_Cm, Unit_Hundredths,
        Unit_In, Unit_Mm, UserPassword, UserPasswordRe, ViewGroup
    }
}

namespace DevExpress.Xpf.RichEdit
{
    using DevExpress.Xpf.RichEdit.Localization;

    public class XpfRichEditLocalizer : XtraLocalizer<RichEditControlStringId>
    {
    }
}

namespace DevExpress.Xpf.RichEdit.Localization
{
    public enum RichEditControlStringId
    {
        BorderLeftBottomControlText, BorderLeftTopControlText, CmdAlignText, CmdAlignTextCenterDefaultText,
        CmdAlignTextCenterDescription, CmdAlignTextCenterTooltip, CmdAlignTextDefaultText,
        CmdAlignTextJustifyDefaultText, CmdAlignTextJustifyDescription, CmdAlignTextJustifyTooltip,
        CmdAlignTextLeftDefaultText, CmdAlignTextLeftDescription, CmdAlignTextLeftTooltip, CmdAlignTextRightDefaultText,
        CmdAlignTextRightDescription, CmdAlignTextRightTooltip, CmdAlignTextSelectorText,
        CmdAlignTextSelectorTooltipText, CmdCancelButtonText, CmdCaseConvertionCapitalizeEachWordCaseHelp,
        CmdCaseConvertionDefaultText, CmdCaseConvertionHelp, CmdCaseConvertionLowerCaseHelp,
        CmdCaseConvertionSentenceCaseHelp, CmdCaseConvertionToggleCaseHelp, CmdCaseConvertionUpperCaseHelp,
        CmdClearFormattingDefaultButtonDescription, CmdClearFormattingDefaultText, CmdClearFormattingDescription,
        CmdClearFormattingTooltip, CmdClearFormattingTooltipText, CmdClosePageSetupButtonText,
        CmdDecreaseFontSizeTooltip, CmdFormatColumnsLeftPresetDefaultText, CmdFormatColumnsRightPresetDefaultText,
        CmdFormatColumnsThreePresetDefaultText, CmdFormatColumnsTwoPresetDefaultText,
        CmdFormatDashDotDotHeavyUnderlineDescription, CmdFormatDashDotDotUnderlineDescription,
        CmdFormatDashDotHeavyUnderlineDescription, CmdFormatDashDotUnderlineDescription,
        CmdFormatDashedHeavyUnderlineDescription, CmdFormatDashedUnderlineDescription,
        CmdFormatDecreaseIndentDefaultText, CmdFormatDecreaseIndentDescription, CmdFormatDecreaseIndentTooltip,
        CmdFormatDottedUnderlineDescription, CmdFormatDoubleStrikethroughDescription,
        CmdFormatDoubleUnderlineDescription, CmdFormatFontBackColorAutomaticDescription,
        CmdFormatFontBackColorDescription, CmdFormatFontBoldDescription, CmdFormatFontForeColorAutomaticDescription,
        CmdFormatFontForeColorDefaultText, CmdFormatFontForeColorDescription, CmdFormatFontForeColorTooltip,
        CmdFormatFontItalicDescription, CmdFormatFontSize, CmdFormatFontSizeAdd, CmdFormatFontSizeAddTooltip,
        CmdFormatFontSizeTooltip, CmdFormatFontUnderlineDescription, CmdFormatFontUnderlineTooltip,
        CmdFormatGrowFontSizeDescription, CmdFormatHeavyWaveUnderlineDescription, CmdFormatIncreaseIndentDefaultText,
        CmdFormatIncreaseIndentDescription, CmdFormatIncreaseIndentTooltip,
        CmdFormatLongDashedHeavyUnderlineDescription, CmdFormatLongDashedUnderlineDescription,
        CmdFormatShrinkFontSizeDescription, CmdFormatStrikethroughDescription, CmdFormatSubscriptDescription,
        CmdFormatSuperscriptDescription, CmdFormatSuperscriptTooltip, CmdFormatThickUnderlineDescription,
        CmdFormatWaveUnderlineDescription, CmdFormatWordUnderlineDescription, CmdGroupByFootNoteDefaultText,
        CmdGroupByFootNoteTooltip, CmdHighlightColorSelector, CmdHyphenationUpDownDescription,
        CmdInsertColumnBreakDescription, CmdInsertColumnBreakTooltip, CmdInsertCurrentDateTimeSelectorDefaultText,
        CmdInsertFieldDefaultText, CmdInsertHyphenationDocumentDefaultText, CmdInsertHyphenationDocumentText,
        CmdInsertMergeFieldDefaultText, CmdInsertMergeFieldDescription, CmdInsertPageBreakDescription,
        CmdInsertPageBreakTooltip, CmdInsertPageCountDefaultText, CmdInsertPageCountDescription,
        CmdInsertPageNumberDefaultText, CmdInsertPageNumberDescription, CmdInsertPictureSymbolIcon,
        CmdInsertSectionBreakContinuousDefaultText, CmdInsertSectionBreakContinuousDescription,
        CmdInsertSectionBreakContinuousDescription2, CmdInsertSectionBreakEvenPageDefaultText,
        CmdInsertSectionBreakEvenPageDescription, CmdInsertSectionBreakEvenPageDescription2,
        CmdInsertSectionBreakEvenPageTooltip, CmdInsertSectionBreakNextPageDescription,
        CmdInsertSectionBreakNextPageDescription2, CmdInsertSectionBreakNextPageText,
        CmdInsertSectionBreakNextPageTooltip, CmdInsertSectionBreakOddPageDefaultText,
        CmdInsertSectionBreakOddPageDescription, CmdInsertSectionBreakOddPageDescription2,
        CmdInsertSectionBreakOddPageTooltip, CmdInsertTableMoreParametersTooltip,
        CmdPasteOptionsMergeFormattingDescription, CmdPasteOptionsMergeFormattingText, CmdPasteOptionsPlainText,
        CmdPasteOptionsPlainText2, CmdPasteOptionsPlainTextDescription,
        CmdPasteSpecialFormatDestinationNoFormattingDescription,
        CmdPasteSpecialFormatDestinationNoFormattingSeparateParagraphsDescription,
        CmdPasteSpecialFormatDestinationNoFormattingSingleParagraphDescription, CmdPickColor,
        CmdRemoveColumnPresetContentButtonText, CmdRemoveHyphenationDocumentDefaultText,
        CmdRemoveHyphenationDocumentDefaultText2, CmdRemoveHyphenationDocumentText, CmdRestrictEditingDefaultText,
        CmdRestrictEditingEdit, CmdRestrictFormattingDefaultText, CmdRestrictFormattingEdit,
        CmdRestrictFormattingToStylesDefaultText, CmdRestrictFormattingToStylesEdit, CmdShowHiddenText,
        CmdShowHiddenTextDefaultText, CmdShowMergeOptionsDescription, CmdShowMergeOptionsText,
        CmdShowMergeOptionsTooltip, CmdShowParagraphMarks, CmdShowParagraphMarksDefaultText,
        CmdShowParagraphMarksTooltip, CmdShowWhitespace, CmdShowWhitespaceDefaultText, CmdShowWhitespaceDescription,
        CmdShowWhitespaceTooltip, CmdSpellingBoundingColumnDefaultText, CmdSpellingBoundingParagraphDefaultText,
        CmdSpellingBoundingSectionDefaultText, CmdSpellingDialogAddWordButtonText, CmdSpellingDialogChangeAllButtonText,
        CmdSpellingDialogChangeButtonText, CmdSpellingDialogDesignModeResources,
        CmdSpellingDialogDesignModeResourcesNotAvailable, CmdSpellingDialogIgnoreAllButtonText,
        CmdSpellingDialogIgnoreOnceButtonText, CmdSpellingDialogUndoButtonText,
        CmdSpellingHyphenationDocumentOptionText, CmdSpellingHyphenationOptionsCaption,
        CmdSpellingMainDictionaryDefaultText, CmdSubscriptTooltip, CmdUseEmbeddedRegionalSettingsTooltip,
        DashDotDotHeavyUnderlineControlText, DashDotDotUnderlineControlText, DashDotHeavyUnderlineControlText,
        DashDotUnderlineControlText, DashedHeavyUnderlineControlText, DashedUnderlineControlText,
        DefaultPrintPreviewButtonText, DottedHeavyUnderlineControlText, DottedUnderlineControlText,
        DoubleStrikethroughControlText, DoubleUnderlineControlText, EditFieldDialogShowFieldCodeTextActiveStatusText,
        EditHyperlinkControlText, EditingRestrictionWindowCaption, ExceedEdgeLimitsButtonText,
        ExceedPaperLimitsAdjustPage, ExceedPaperLimitsFloatingObjectsDescription, ExceedPaperLimitsOtherDescription,
        ExceedPaperLimitsRestartMargins, ExceedPaperLimitsTableDescription, FindContextualTabText,
        FormattingEditingRestrictionButtonText, HeavyWaveUnderlineControlText, HowToCropStatusStringAfterFirstClick,
        HowToCropStatusStringBeforeFirstClick, HyperlinkDescriptionText, IllegibleSignature, InsertDateTimeSelectorText,
        InsertHyperlinkControlText, LongDashedHeavyUnderlineControlText, LongDashedUnderlineControlText,
        MarkAsFinalControlText, OtherDocumentFormattingEditingRestrictionDescriptionFormattingLimits,
        PageSetupDefaultButtonContent, PageSetupDefaultButtonDescription, PageSetupWindowCaption,
        PasswordProtectionWindowCaption, PrintDefaultText, PrintDescription, PrintPreviewDefaultButtonDescription,
        PrintPreviewDefaultText, PrintPreviewDescription, PrintPreviewTooltip, PrintTooltip, RemoveHyperlinkControlText,
        RenamableOptionsBoxControlText, RenamableOptionsBoxControlTooltipText, ReplaceCommandDescription,
        ReplaceEverythingCommandDescription, RestartPageNumberControlText, RevealFormattingContextualTabText,
        SectionStartHelp, ShowMarkupControlText, SpellcheckerOptions, SpellingButtonText, SpellingExceptionsButtonText,
        SpellingOptionsCommandText, SpellingSettingsButtonDescription, SpellingSettingsButtonText,
        StrikethroughControlText, SubscriptControlText, SubscriptControlTooltip, SuperscriptControlText,
        SuperscriptControlTooltip, TableAlign, TableCellTabGroupText, TableMerge, TablePreferredHeadingRowHeightError,
        TablePreferredRowHeightError, TablePreferredWidthError, ThickUnderlineControlText,
        TrackChangesDisableOptionDefaultText, UnderlineControlText, UnderlineStyleControlText,
        UnlockDocumentForMeButtonText, UnprotectDocumentButtonText, UnprotectDocumentDescription,
        UpdateFieldFormulaControlText, WaveUnderlineControlText, WordUnderlineControlText
    }
}
