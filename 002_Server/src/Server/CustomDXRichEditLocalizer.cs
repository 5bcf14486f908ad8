/*
 * Replaces the text that the DevExpress WPF rich text editor shows for a fixed set of commands,
 * tooltips, descriptions, dialog buttons and messages, and hands every other string id to the
 * library's built-in localizer. One override maps each listed RichEditControlStringId to a literal
 * string, and ids with no case fall through to the base implementation. The class keeps no state,
 * so each lookup is a plain switch on the id. The same id always yields the same text, and the
 * order of calls never matters.
 */
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.RichEdit.Localization;

namespace Server
{
    /// <summary>
    /// Derives from the library's WPF rich edit localizer, so only GetLocalizedString is overridden
    /// and all other behaviour is inherited unchanged. This includes the text for every id not
    /// handled below. The class declares no fields, so one instance can answer any number of
    /// lookups without any setup.
    /// </summary>
    public class CustomDXRichEditLocalizer : XpfRichEditLocalizer
    {
        /// <summary>
        /// Resolves an id by exact match against the case labels. A listed id returns its literal
        /// at once and the base localizer is not consulted. For example, PrintTooltip returns
        /// "Print (Ctrl+P)" and PrintDefaultText returns "Print". An unlisted id reaches the
        /// default branch and receives whatever the base class returns.
        /// </summary>
        public override string GetLocalizedString(RichEditControlStringId id)
        {
            // C# rejects duplicate case labels, so each enum member can be overridden at most once
            // in this switch. To change a string, edit its existing case rather than adding a
            // second one. The order of the cases has no effect on which string is returned.
            switch (id)
            {
                // The ampersand marks the letter after it as the access key wherever the caption
                // is shown as a menu or button label. "Text &Alignment" reads as "Text Alignment"
                // with A as the key. Moving the ampersand changes the key, and deleting it leaves
                // the caption with no access key.
                case RichEditControlStringId.CmdAlignText:
                    return "Text &Alignment";
                case RichEditControlStringId.CmdShowWhitespace:
                    return "Show &Whitespace";
                case RichEditControlStringId.CmdShowParagraphMarks:
                    return "Show Each Paragraph &Mark";
                case RichEditControlStringId.CmdShowHiddenText:
                    return "&Hidden Text";
                // These three restriction captions end in "Edit" and have counterparts further
                // down that end in "DefaultText". The pairs carry the same wording with different
                // capitalisation, such as "&Read Only" here and "&Read only" below. Each id is
                // looked up on its own, so editing one string leaves its counterpart unchanged.
                case RichEditControlStringId.CmdRestrictFormattingToStylesEdit:
                    return "&Only Allow Formatting with Styles";
                case RichEditControlStringId.CmdRestrictEditingEdit:
                    return "&Read Only";
                case RichEditControlStringId.CmdRestrictFormattingEdit:
                    return "Allow Only This Type of Editing in the &Document:";
                case RichEditControlStringId.CmdPickColor:
                    return "&Custom Color...";
                // Short labels like these carry no ampersand, so they define no access key. Adding
                // one later only changes the returned text; this method does no other processing
                // of the strings it returns.
                case RichEditControlStringId.CmdInsertPictureSymbolIcon:
                    return "Symbol";
                case RichEditControlStringId.CmdFormatFontSize:
                    return "Font Size";
                case RichEditControlStringId.CmdHighlightColorSelector:
                    return "Text Highlight Color";
                // Tooltips that mention a shortcut carry it as plain text in parentheses. The
                // string only names the key combination and does not bind it. Changing
                // "Ctrl+Shift+I" here changes what the user reads, not which keys run the command.
                case RichEditControlStringId.PrintPreviewTooltip:
                    return "Preview (Ctrl+Shift+I)";
                case RichEditControlStringId.PrintPreviewDescription:
                    return "Preview the document before printing";
                case RichEditControlStringId.PrintTooltip:
                    return "Print (Ctrl+P)";
                case RichEditControlStringId.PrintDescription:
                    return "Print the document.";
                // Tooltip and description ids come in pairs for the same command, such as
                // CmdAlignTextCenterTooltip and CmdAlignTextCenterDescription. The tooltip holds
                // the short name with its shortcut, and the description holds a full sentence.
                // Both must be edited to keep them consistent.
                case RichEditControlStringId.CmdAlignTextCenterTooltip:
                    return "Center (Ctrl+E)";
                case RichEditControlStringId.CmdAlignTextCenterDescription:
                    return "Center the paragraph.";
                case RichEditControlStringId.CmdShowParagraphMarksTooltip:
                    return "Show/Hide Paragraph Marks (Ctrl+*)";
                case RichEditControlStringId.CmdClearFormattingTooltip:
                    return "Clear Formatting (Ctrl+Shift+N)";
                case RichEditControlStringId.CmdClearFormattingDescription:
                    return "Remove all direct paragraph, character, and section formatting from the selected text.";
                case RichEditControlStringId.CmdFormatFontSizeTooltip:
                    return "Grow Font (Ctrl+Shift+>)";
                case RichEditControlStringId.CmdFormatGrowFontSizeDescription:
                    return "Grow the font size of the selected text.";
                case RichEditControlStringId.CmdDecreaseFontSizeTooltip:
                    return "Shrink Font (Ctrl+Shift+<)";
                case RichEditControlStringId.CmdFormatShrinkFontSizeDescription:
                    return "Shrink the font size of the selected text.";
                // Here the ampersand sits before the second letter, so e rather than S becomes the
                // access key of "Set Custom Size...". The trailing ellipsis is part of the
                // returned caption, and nothing in this method adds or strips it.
                case RichEditControlStringId.CmdFormatFontSizeAdd:
                    return "S&et Custom Size...";
                case RichEditControlStringId.CmdFormatSuperscriptDescription:
                    return "Superscripts selected characters.";
                case RichEditControlStringId.CmdSubscriptTooltip:
                    return "Subscript (Ctrl+=)";
                case RichEditControlStringId.CmdFormatSubscriptDescription:
                    return "Subscripts selected characters";
                case RichEditControlStringId.CmdFormatSuperscriptTooltip:
                    return "Superscript (Ctrl+Shift++)";
                // Each underline style has two ids: a long description in this run of cases, and a
                // short control text near the end of the switch. For example,
                // CmdFormatDoubleUnderlineDescription and DoubleUnderlineControlText return "Adds
                // double underline to the selected text." and "Double". Renaming a style means
                // editing both cases.
                case RichEditControlStringId.CmdFormatDoubleUnderlineDescription:
                    return "Adds double underline to the selected text.";
                case RichEditControlStringId.CmdFormatWordUnderlineDescription:
                    return "Adds underline to the words of the selected text but not the spaces between them.";
                case RichEditControlStringId.CmdFormatDottedUnderlineDescription:
                    return "Underlines the selected text with a dotted line.";
                case RichEditControlStringId.CmdFormatDashedUnderlineDescription:
                    return "Underlines the selected text with a dashed line.";
                case RichEditControlStringId.CmdFormatDashedHeavyUnderlineDescription:
                    return "Underlines the selected text with bold dashes.";
                case RichEditControlStringId.CmdFormatDashDotUnderlineDescription:
                    return "Underlines the selected text with bold dashes followed by a single dot.";
                case RichEditControlStringId.CmdFormatDashDotHeavyUnderlineDescription:
                    return "Underlines the selected text with a dot-dashed heavy line.";
                case RichEditControlStringId.CmdFormatDashDotDotUnderlineDescription:
                    return "Underlines the selected text with dashes followed by double dots.";
                case RichEditControlStringId.CmdFormatDashDotDotHeavyUnderlineDescription:
                    return "Underlines the selected text with dashes followed by two bold dots";
                case RichEditControlStringId.CmdFormatLongDashedUnderlineDescription:
                    return "Underlines the selected text with dashes separated by long gaps";
                case RichEditControlStringId.CmdFormatLongDashedHeavyUnderlineDescription:
                    return "Underlines the selected text with dashes separated by long gaps";
                case RichEditControlStringId.CmdFormatThickUnderlineDescription:
                    return "Underlines the selected text with a bold line";
                case RichEditControlStringId.CmdFormatHeavyWaveUnderlineDescription:
                    return "Underlines the selected text with two wavy lines.";
                case RichEditControlStringId.CmdFormatWaveUnderlineDescription:
                    return "Underlines the selected text with a single wavy line.";
                case RichEditControlStringId.CmdFormatStrikethroughDescription:
                    return "Adds strikethrough to selected without propagating changes to subscripts and superscripts";
                case RichEditControlStringId.CmdFormatDoubleStrikethroughDescription:
                    return "Adds a double strikethrough line through the selected text.";
                case RichEditControlStringId.CmdFormatFontForeColorDescription:
                    return "Applies the selected color to the text";
                case RichEditControlStringId.CmdFormatFontForeColorAutomaticDescription:
                    return "Automatically assigns text color.";
                case RichEditControlStringId.CmdFormatFontBackColorDescription:
                    return "Fills the background of the selected text with the specified color";
                // The general help string speaks of five capitalisation options. Exactly five
                // case-conversion help ids follow it: sentence case, lower case, upper case,
                // capitalize each word and toggle case. If an option's case is added or removed,
                // the count in this sentence no longer matches what is listed.
                case RichEditControlStringId.CmdCaseConvertionHelp:
                    return "Changes the selected text to one of five capitalization options.";
                case RichEditControlStringId.CmdCaseConvertionSentenceCaseHelp:
                    return "The first letter of the first word of each selected sentence is capitalized.";
                case RichEditControlStringId.CmdCaseConvertionLowerCaseHelp:
                    return "All characters of selected text are changed to lower case.";
                case RichEditControlStringId.CmdCaseConvertionUpperCaseHelp:
                    return "All characters of selected text are changed to upper case.";
                case RichEditControlStringId.CmdCaseConvertionCapitalizeEachWordCaseHelp:
                    return "The first letter of each selected word is capitalized.";
                case RichEditControlStringId.CmdCaseConvertionToggleCaseHelp:
                    return "All selected character except the first letter of each word are changed to lower case.";
                case RichEditControlStringId.CmdFormatDecreaseIndentDescription:
                    return "Decreases the indentation of selected paragraphs.";
                case RichEditControlStringId.CmdFormatIncreaseIndentDescription:
                    return "Increases the indentation of selected paragraphs.";
                case RichEditControlStringId.CmdFormatFontBackColorAutomaticDescription:
                    return "Sets the background color of the selected text as transparent";
                // Left and right alignment each use a separate tooltip id and description id. The
                // description ids describe justifying paragraphs to a page edge. Only the ids are
                // matched, so the tooltip and description of one command can be reworded
                // independently.
                case RichEditControlStringId.CmdAlignTextLeftTooltip:
                    return "Align the alignment tab to the left.";
                case RichEditControlStringId.CmdAlignTextLeftDescription:
                    return "Justify the selected paragraphs to the left edge of the printed page.";
                case RichEditControlStringId.CmdAlignTextRightTooltip:
                    return "Align the alignment tab to the right.";
                case RichEditControlStringId.CmdAlignTextRightDescription:
                    return "Justify the selected paragraphs to the right edge of the printed page.";
                case RichEditControlStringId.CmdAlignTextJustifyTooltip:
                    return "Justify paragraph to both sides. (Ctrl+J)";
                case RichEditControlStringId.CmdAlignTextJustifyDescription:
                    return "Justify the selected paragraphs to both the left and right edges spacing characters to fill the entire line evenly.";
                case RichEditControlStringId.CmdShowMergeOptionsTooltip:
                    return "Show options for style conflicts.";
                case RichEditControlStringId.CmdShowMergeOptionsDescription:
                    return "Choose how a pasted style should work in relation to existing styles.";
                case RichEditControlStringId.CmdFormatFontUnderlineDescription:
                    return "Underlines the text of the selected characters.";
                case RichEditControlStringId.CmdFormatFontBoldDescription:
                    return "Formats the selected characters as bold.";
                case RichEditControlStringId.CmdFormatFontItalicDescription:
                    return "Formats the selected characters as italic.";
                // The whitespace toggle has three separate ids in this class: the command caption
                // "Show &Whitespace" near the top, this tooltip and description, and
                // CmdShowWhitespaceDefaultText further down. Each can carry its own wording and
                // its own access key.
                case RichEditControlStringId.CmdShowWhitespaceTooltip:
                    return "Show/Hide All Formatting Marks";
                case RichEditControlStringId.CmdShowWhitespaceDescription:
                    return "Shows hidden formatting marks, such as spaces, tabs, and paragraph marks.";
                // Clear formatting has several independent ids. The default text here returns
                // "Clear Formatting", and the tooltip and default button description below return
                // their own wording. CmdClearFormattingTooltip near the top returns yet another
                // string, so each place the command appears can read differently.
                case RichEditControlStringId.CmdClearFormattingDefaultText:
                    return "Clear Formatting";
                // Section break ids exist as Tooltip, Description, Text, DefaultText and
                // Description2 variants. The verbatim @ literals contain no backslashes or quotes,
                // so they produce exactly the same strings as ordinary literals. Switching between
                // the two forms changes nothing here.
                case RichEditControlStringId.CmdInsertSectionBreakNextPageTooltip:
                    return "Next Page";
                case RichEditControlStringId.CmdInsertSectionBreakNextPageDescription:
                    return @"Inserts a section break for the next section and begins the new section on the next page.";
                case RichEditControlStringId.CmdInsertSectionBreakNextPageText:
                    return "Next Page";
                case RichEditControlStringId.CmdInsertSectionBreakOddPageTooltip:
                    return "Odd Page";
                case RichEditControlStringId.CmdInsertSectionBreakEvenPageTooltip:
                    return "Even Page";
                case RichEditControlStringId.CmdInsertSectionBreakEvenPageDescription:
                    return @"Inserts a section break for the next section and begins the new section on the next even-numbered page.";
                case RichEditControlStringId.CmdInsertPageBreakTooltip:
                    return "Page Break (Ctrl+Enter)";
                case RichEditControlStringId.CmdInsertPageBreakDescription:
                    return "Insert a page break at the current position. A page break is a point where one page ends and another begins.";
                case RichEditControlStringId.CmdInsertColumnBreakTooltip:
                    return "Column Break (Ctrl+Shift+Enter)";
                case RichEditControlStringId.CmdInsertColumnBreakDescription:
                    return "Insert a column break at the cursor position. Any text after the break will be moved to the next column.";
                // Each Description2 id returns the same sentence as the matching Description id
                // elsewhere in the switch. For example, the next-page pair both return "Inserts a
                // section break ... on the next page.", and the continuous pair both return "...
                // starts the new section on the same page.". The text is duplicated rather than
                // shared, so an edit must be made in both cases to keep them equal.
                case RichEditControlStringId.CmdInsertSectionBreakNextPageDescription2:
                    return @"Inserts a section break for the next section and begins the new section on the next page.";
                case RichEditControlStringId.CmdInsertSectionBreakEvenPageDescription2:
                    return @"Inserts a section break for the next section and begins the new section on the next even-numbered page.";
                case RichEditControlStringId.CmdInsertSectionBreakContinuousDescription2:
                    return @"Inserts a section break for the next section starts the new section on the same page.";
                case RichEditControlStringId.CmdInsertSectionBreakOddPageDescription2:
                    return @"Inserts a section break for the next section and begins the new section on the next odd-numbered page.";
                // Indent commands also have both Tooltip and DefaultText ids, and here both return
                // the same words "Increase Indent" and "Decrease Indent". The descriptions further
                // up hold the longer sentences.
                case RichEditControlStringId.CmdFormatIncreaseIndentTooltip:
                    return "Increase Indent";
                case RichEditControlStringId.CmdFormatDecreaseIndentTooltip:
                    return "Decrease Indent";
                case RichEditControlStringId.CmdFormatFontForeColorTooltip:
                    return "Font Color";
                case RichEditControlStringId.CmdFormatFontForeColorDefaultText:
                    return "Red, Accent 1, Darker 50%";
                case RichEditControlStringId.CmdInsertCurrentDateTimeSelectorDefaultText:
                    return "Date & Time";
                // Page setup strings cover the button caption, its description and, further down,
                // the window caption "Page Setup". The button caption keeps its ellipsis, while
                // the window caption does not.
                case RichEditControlStringId.PageSetupDefaultButtonContent:
                    return "Page Setup...";
                case RichEditControlStringId.PageSetupDefaultButtonDescription:
                    return "Change margins, paper size, and other settings. To see, in the document, click Preview.";
                case RichEditControlStringId.DefaultPrintPreviewButtonText:
                    return "Preview";
                case RichEditControlStringId.PrintPreviewDefaultButtonDescription:
                    return "Check how the document prints out.";
                case RichEditControlStringId.CmdClearFormattingTooltipText:
                    return "Clear all enhancements  (Ctrl+Shift+z)";
                case RichEditControlStringId.CmdClearFormattingDefaultButtonDescription:
                    return "Restore text to normal";
                // The alignment-tab selector has its own caption and tooltip ids, separate from
                // the paragraph alignment commands above. Editing paragraph alignment text does
                // not affect these two strings.
                case RichEditControlStringId.CmdAlignTextSelectorText:
                    return "Alignment Tab Toggle";
                case RichEditControlStringId.CmdAlignTextSelectorTooltipText:
                    return "Cycles through the alignment options to place text at the alignment tab";
                // These DefaultText ids place the ampersand before S. The command ids near the top
                // use W, M and H for the same features, so the access key a user sees depends on
                // which id the editor requests.
                case RichEditControlStringId.CmdShowWhitespaceDefaultText:
                    return "&Show Whitespace";
                case RichEditControlStringId.CmdShowParagraphMarksDefaultText:
                    return "&Show Each Paragraph Mark";
                case RichEditControlStringId.CmdShowHiddenTextDefaultText:
                    return "&Show Hidden Text";
                case RichEditControlStringId.CmdGroupByFootNoteDefaultText:
                    return "&Find the following in footnotes:";
                case RichEditControlStringId.CmdRestrictFormattingToStylesDefaultText:
                    return "&Only allow formatting with styles";
                case RichEditControlStringId.CmdRestrictEditingDefaultText:
                    return "&Read only";
                case RichEditControlStringId.CmdRestrictFormattingDefaultText:
                    return "Allow only this type of editing in the &document:";
                case RichEditControlStringId.PrintPreviewDefaultText:
                    return "Print Preview";
                case RichEditControlStringId.PrintDefaultText:
                    return "Print";
                // The four alignment captions use L, C, R and J as access keys, so no two of them
                // share a key if they appear together in one menu.
                case RichEditControlStringId.CmdAlignTextLeftDefaultText:
                    return "Align &Left";
                case RichEditControlStringId.CmdAlignTextCenterDefaultText:
                    return "Align &Center";
                case RichEditControlStringId.CmdAlignTextRightDefaultText:
                    return "Align &Right";
                case RichEditControlStringId.CmdAlignTextJustifyDefaultText:
                    return "&Justify";
                case RichEditControlStringId.CmdFormatDecreaseIndentDefaultText:
                    return "Decrease Indent";
                case RichEditControlStringId.CmdFormatIncreaseIndentDefaultText:
                    return "Increase Indent";
                // The custom-size tooltip returns the caption without its ampersand or ellipsis,
                // while CmdFormatFontSizeAdd above returns "S&et Custom Size...". The two ids are
                // not linked in any way.
                case RichEditControlStringId.CmdFormatFontSizeAddTooltip:
                    return "Set Custom Size";
                case RichEditControlStringId.SuperscriptControlText:
                    return "Superscript";
                case RichEditControlStringId.SuperscriptControlTooltip:
                    return "Turns superscript Mode on or off (Ctrl+Shift++)";
                case RichEditControlStringId.SubscriptControlText:
                    return "Subscript";
                case RichEditControlStringId.SubscriptControlTooltip:
                    return "Turns superscript Mode on or off (Ctrl+=)";
                case RichEditControlStringId.CmdFormatFontUnderlineTooltip:
                    return "Underline (Ctrl+U)";
                // The insert-field captions each end in an ellipsis, while the matching
                // description ids further down return full sentences without one.
                case RichEditControlStringId.CmdInsertFieldDefaultText:
                    return "Insert Field...";
                case RichEditControlStringId.CmdInsertMergeFieldDefaultText:
                    return "Insert Merge Field...";
                case RichEditControlStringId.CmdInsertPageNumberDefaultText:
                    return "Insert Page Number...";
                case RichEditControlStringId.CmdInsertPageCountDefaultText:
                    return "Insert Page Count...";
                // The continuous section break has a DefaultText id and a Description id here,
                // alongside a Description2 id above that returns the same sentence.
                case RichEditControlStringId.CmdInsertSectionBreakContinuousDefaultText:
                    return "Continuous";
                case RichEditControlStringId.CmdInsertSectionBreakContinuousDescription:
                    return "Inserts a section break for the next section starts the new section on the same page.";
                case RichEditControlStringId.CmdInsertSectionBreakEvenPageDefaultText:
                    return "Even Page";
                case RichEditControlStringId.CmdInsertSectionBreakOddPageDefaultText:
                    return "Odd Page";
                case RichEditControlStringId.CmdInsertSectionBreakOddPageDescription:
                    return "Inserts a section break for the next section and begins the new section on the next odd-numbered page.";
                // The hyphenation default texts and the CmdInsertHyphenationDocumentText and
                // CmdRemoveHyphenationDocumentText ids further down are separate ids. Each returns
                // its own literal with no shared source.
                case RichEditControlStringId.CmdInsertHyphenationDocumentDefaultText:
                    return "The current and subsequent pages";
                case RichEditControlStringId.CmdRemoveHyphenationDocumentDefaultText:
                    return "Current Page";
                case RichEditControlStringId.CmdRemoveHyphenationDocumentDefaultText2:
                    return "The current and subsequent section pages";
                // Column preset captions are single words. Each id maps to one fixed literal and
                // no formatting or counting is applied to it.
                case RichEditControlStringId.CmdFormatColumnsTwoPresetDefaultText:
                    return "Two";
                case RichEditControlStringId.CmdFormatColumnsThreePresetDefaultText:
                    return "Three";
                case RichEditControlStringId.CmdFormatColumnsLeftPresetDefaultText:
                    return "Left";
                case RichEditControlStringId.CmdFormatColumnsRightPresetDefaultText:
                    return "Right";
                case RichEditControlStringId.CmdSpellingBoundingColumnDefaultText:
                    return "Column";
                case RichEditControlStringId.CmdSpellingBoundingParagraphDefaultText:
                    return "Paragraph";
                case RichEditControlStringId.CmdSpellingBoundingSectionDefaultText:
                    return "Section";
                case RichEditControlStringId.CmdSpellingMainDictionaryDefaultText:
                    return "Main Dictionary";
                // The control text ids return short labels for style pickers, while the Cmd
                // description ids return the longer help sentences. Both kinds are ordinary
                // strings to this method.
                case RichEditControlStringId.UnderlineControlText:
                    return "Underline";
                case RichEditControlStringId.UnderlineStyleControlText:
                    return "Underline Style";
                case RichEditControlStringId.StrikethroughControlText:
                    return "Strikethrough";
                case RichEditControlStringId.RestartPageNumberControlText:
                    return "Restart At";
                case RichEditControlStringId.InsertDateTimeSelectorText:
                    return "Available Formats:";
                case RichEditControlStringId.ShowMarkupControlText:
                    return "Display For Review";
                case RichEditControlStringId.SpellingButtonText:
                    return "Check Spelling";
                case RichEditControlStringId.FindContextualTabText:
                    return "Find Options";
                case RichEditControlStringId.RevealFormattingContextualTabText:
                    return "Revealing Options";
                case RichEditControlStringId.TableCellTabGroupText:
                    return "Table Cell";
                case RichEditControlStringId.TableAlign:
                    return "Align";
                case RichEditControlStringId.TableMerge:
                    return "Merge";
                // These are only the message texts. Changing "Must be greater than 0." does not
                // change the bound that a value is checked against, so the wording and the check
                // can drift apart if only one is edited.
                case RichEditControlStringId.TablePreferredRowHeightError:
                    return "Must be greater than 0.";
                case RichEditControlStringId.TablePreferredWidthError:
                    return "Must be equal to or greater than 0 ";
                case RichEditControlStringId.TablePreferredHeadingRowHeightError:
                    return "Must be equal to or greater than 0.";
                case RichEditControlStringId.InsertHyperlinkControlText:
                    return "Insert Hyperlink";
                case RichEditControlStringId.EditHyperlinkControlText:
                    return "Edit Hyperlink";
                case RichEditControlStringId.RemoveHyperlinkControlText:
                    return "Remove Hyperlink";
                // The string is returned exactly as written, including the spacing between its two
                // sentences.
                case RichEditControlStringId.HyperlinkDescriptionText:
                    return "Add a web or internal link to selected document text.If no text is selected, the link uses the URL as the link text.";
                case RichEditControlStringId.MarkAsFinalControlText:
                    return "Mark as Final";
                case RichEditControlStringId.CmdInsertMergeFieldDescription:
                    return "Insert text or graphics that identify the data fields from a data source in the main document.";
                case RichEditControlStringId.CmdInsertPageNumberDescription:
                    return "Insert the page number at the cursor position.";
                case RichEditControlStringId.CmdInsertPageCountDescription:
                    return "Insert the page number count at the cursor position.";
                // The "\r\n" in an ordinary literal inserts a carriage return and a line feed, so
                // this description becomes two lines. The first line states what the value means,
                // and the second line is "Click to specify an appropriate value.".
                case RichEditControlStringId.CmdHyphenationUpDownDescription:
                    return "Represents the maximum number of consecutive lines that may end with a hyphen.\r\nClick to specify an appropriate value.";
                case RichEditControlStringId.CmdGroupByFootNoteTooltip:
                    return "Footnotes & Endnotes";
                // Paste option ids give a caption and a description for each mode.
                // CmdPasteOptionsPlainText and CmdPasteOptionsPlainText2 return different captions
                // ("Keep Text Only" and "Plain Text") for separate ids.
                case RichEditControlStringId.CmdPasteOptionsMergeFormattingText:
                    return "Merge Formatting";
                case RichEditControlStringId.CmdPasteOptionsMergeFormattingDescription:
                    return "Applies the destination theme's styles and direct formatting to the pasted content.";
                case RichEditControlStringId.CmdPasteOptionsPlainText:
                    return "Keep Text Only";
                case RichEditControlStringId.CmdPasteOptionsPlainText2:
                    return "Plain Text";
                case RichEditControlStringId.CmdPasteOptionsPlainTextDescription:
                    return "Removes all formatting from the pasted content.";
                case RichEditControlStringId.CmdShowMergeOptionsText:
                    return "Paste Options";
                case RichEditControlStringId.BorderLeftTopControlText:
                    return "Top Left Diagonal Border";
                case RichEditControlStringId.BorderLeftBottomControlText:
                    return "Bottom Left Diagonal Border";
                case RichEditControlStringId.RenamableOptionsBoxControlText:
                    return "New Name for Visibility Option";
                case RichEditControlStringId.RenamableOptionsBoxControlTooltipText:
                    return "Enter a New Name for the Visibility Option";
                // The paste-special descriptions are short noun phrases rather than sentences. The
                // method returns whichever literal matches and does no case or punctuation
                // handling.
                case RichEditControlStringId.CmdPasteSpecialFormatDestinationNoFormattingDescription:
                    return "No formatting";
                case RichEditControlStringId.CmdPasteSpecialFormatDestinationNoFormattingSingleParagraphDescription:
                    return "Inserted in the same paragraph";
                case RichEditControlStringId.CmdPasteSpecialFormatDestinationNoFormattingSeparateParagraphsDescription:
                    return "Inserted as separate paragraphs";
                case RichEditControlStringId.CmdCaseConvertionDefaultText:
                    return "Change Case...";
                case RichEditControlStringId.CmdAlignTextDefaultText:
                    return "Alignment";
                // Short underline style names correspond to the description ids higher up. For
                // example, DashedHeavyUnderlineControlText returns "Bold Dashed", while
                // CmdFormatDashedHeavyUnderlineDescription returns "Underlines the selected text
                // with bold dashes."
                case RichEditControlStringId.DoubleUnderlineControlText:
                    return "Double";
                case RichEditControlStringId.WordUnderlineControlText:
                    return "Words Only";
                case RichEditControlStringId.DottedUnderlineControlText:
                    return "Dotted";
                case RichEditControlStringId.DottedHeavyUnderlineControlText:
                    return "Bold Dotted";
                case RichEditControlStringId.DashedUnderlineControlText:
                    return "Dashed";
                case RichEditControlStringId.DashedHeavyUnderlineControlText:
                    return "Bold Dashed";
                case RichEditControlStringId.DashDotUnderlineControlText:
                    return "Dash Dot";
                case RichEditControlStringId.DashDotHeavyUnderlineControlText:
                    return "Bold Dash Dot";
                case RichEditControlStringId.DashDotDotUnderlineControlText:
                    return "Dash Dot Dot";
                case RichEditControlStringId.DashDotDotHeavyUnderlineControlText:
                    return "Bold Dash Dot Dot";
                case RichEditControlStringId.LongDashedUnderlineControlText:
                    return "Long Dashed";
                case RichEditControlStringId.LongDashedHeavyUnderlineControlText:
                    return "Bold Long Dashed";
                case RichEditControlStringId.WaveUnderlineControlText:
                    return "Wavy";
                case RichEditControlStringId.HeavyWaveUnderlineControlText:
                    return "Double Wavy";
                case RichEditControlStringId.ThickUnderlineControlText:
                    return "Thick";
                case RichEditControlStringId.DoubleStrikethroughControlText:
                    return "Double Strikethrough";
                case RichEditControlStringId.SectionStartHelp:
                    return "Display the options for restarting page numbering.";
                case RichEditControlStringId.ExceedPaperLimitsTableDescription:
                    return "Table extends past the width of your paper. You can fix this by adjusting the table size.";
                case RichEditControlStringId.ExceedPaperLimitsFloatingObjectsDescription:
                    return "Floating object will be partially positioned off your paper.  You can fix this by repositioning or employing the Arrange Panel";
                case RichEditControlStringId.UpdateFieldFormulaControlText:
                    return "Update";
                // Like the hyphenation description, this literal uses "\r\n" to split the text.
                // The second line covers the case where text is already selected.
                case RichEditControlStringId.ReplaceCommandDescription:
                    return "Find first occurrence after the current selection and replace it with specified text.\r\nIf any text is selected, replace the first occurrence inside the selection.";
                case RichEditControlStringId.ReplaceEverythingCommandDescription:
                    return "Find all occurrences in the document and replace them with the specified text.";
                case RichEditControlStringId.SpellcheckerOptions:
                    return "Spelling Options";
                case RichEditControlStringId.TrackChangesDisableOptionDefaultText:
                    return "Track Changes is turned off";
                case RichEditControlStringId.UnlockDocumentForMeButtonText:
                    return "Unlock For Me";
                case RichEditControlStringId.UnprotectDocumentButtonText:
                    return "Unprotect Document";
                // The <b> and </b> tags are ordinary characters in this string. The method returns
                // them as they are and does not interpret or strip them.
                case RichEditControlStringId.OtherDocumentFormattingEditingRestrictionDescriptionFormattingLimits:
                    return "This document prevents use of unapproved styles.\r\nThe <b>Styles</b> gallery is limited to formats you can use.";
                case RichEditControlStringId.CmdInsertTableMoreParametersTooltip:
                    return "Insert Table";
                case RichEditControlStringId.FormattingEditingRestrictionButtonText:
                    return "Stop Protection";
                case RichEditControlStringId.SpellingSettingsButtonDescription:
                    return "Customize spelling corrections for this document.";
                case RichEditControlStringId.SpellingSettingsButtonText:
                    return "Spelling Settings";
                case RichEditControlStringId.SpellingExceptionsButtonText:
                    return "Spelling Exceptions";
                // The angle brackets are part of the returned text. This method treats them as
                // plain characters like any other.
                case RichEditControlStringId.IllegibleSignature:
                    return "<illegible signature>";
                case RichEditControlStringId.EditingRestrictionWindowCaption:
                    return "Editing Restrictions";
                case RichEditControlStringId.CmdInsertHyphenationDocumentText:
                    return "Add blank lines for this page";
                case RichEditControlStringId.CmdRemoveHyphenationDocumentText:
                    return "Remove blank lines for this page";
                case RichEditControlStringId.PasswordProtectionWindowCaption:
                    return "Password Protection";
                case RichEditControlStringId.UnprotectDocumentDescription:
                    return "To make changes to the protected document, click Unprotect Document.";
                // The crop status text has two ids. BeforeFirstClick returns only the first
                // sentence of the AfterFirstClick string, so the status line gains its second
                // sentence after the first click.
                case RichEditControlStringId.HowToCropStatusStringAfterFirstClick:
                    return "Click and drag to cut away part of a picture. Click anywhere outside the picture when you are done.";
                case RichEditControlStringId.ExceedPaperLimitsOtherDescription:
                    return "Item is partially positioned off your paper.  You can fix this by repositioning.";
                // The spelling dialog buttons each have their own id. Some captions carry an
                // access key, such as "Ignore &All" and "&Undo", while others, such as "Accept",
                // have none.
                case RichEditControlStringId.CmdSpellingDialogIgnoreAllButtonText:
                    return "Ignore &All";
                case RichEditControlStringId.CmdSpellingDialogIgnoreOnceButtonText:
                    return "Accept as is";
                case RichEditControlStringId.CmdSpellingDialogAddWordButtonText:
                    return "Accept";
                case RichEditControlStringId.CmdSpellingDialogUndoButtonText:
                    return "&Undo";
                case RichEditControlStringId.SpellingOptionsCommandText:
                    return "&Show:";
                // Under the same ampersand convention, the doubled "&&" stands for one literal
                // ampersand in the shown caption rather than marking an access key.
                case RichEditControlStringId.CmdSpellingHyphenationOptionsCaption:
                    return "Spelling && Grammar: English(United States)";
                case RichEditControlStringId.CmdSpellingDialogDesignModeResources:
                    return "Design Mode Config";
                case RichEditControlStringId.CmdSpellingDialogDesignModeResourcesNotAvailable:
                    return "Configuration info not available";
                case RichEditControlStringId.CmdSpellingHyphenationDocumentOptionText:
                    return "Document:";
                case RichEditControlStringId.CmdUseEmbeddedRegionalSettingsTooltip:
                    return "Beta Version of .NET Framework with Non-US Formatting";
                // CmdCancelButtonText returns "&Cancel" with C as its access key, while
                // CmdClosePageSetupButtonText returns plain "Cancel". Because they are separate
                // ids, each button keeps its own form.
                case RichEditControlStringId.CmdCancelButtonText:
                    return "&Cancel";
                case RichEditControlStringId.CmdClosePageSetupButtonText:
                    return "Cancel";
                case RichEditControlStringId.CmdRemoveColumnPresetContentButtonText:
                    return "Remove Column";
                case RichEditControlStringId.ExceedEdgeLimitsButtonText:
                    return "Fix It";
                case RichEditControlStringId.PageSetupWindowCaption:
                    return "Page Setup";
                case RichEditControlStringId.HowToCropStatusStringBeforeFirstClick:
                    return "Click and drag to cut away part of a picture.";
                // The two paper-limit choices and the "Fix It" button text above are separate ids,
                // so each can be reworded without touching the others.
                case RichEditControlStringId.ExceedPaperLimitsRestartMargins:
                    return "Fit all contents on the page";
                case RichEditControlStringId.ExceedPaperLimitsAdjustPage:
                    return "Continue and move contents down";
                case RichEditControlStringId.EditFieldDialogShowFieldCodeTextActiveStatusText:
                    return "Show field code";
                // "&Change" and "Change A&ll" use C and l as their access keys, so the two buttons
                // do not share a key.
                case RichEditControlStringId.CmdSpellingDialogChangeButtonText:
                    return "&Change";
                case RichEditControlStringId.CmdSpellingDialogChangeAllButtonText:
                    return "Change A&ll";
                // Any id without a case above receives the base localizer's text. Deleting a case
                // therefore restores the library's own wording for that id rather than leaving the
                // label empty.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
