/*
 * Drives a live preview of numbered field slots. Each slot is an edit control txtFieldN with a
 * header text block tbHeaderN, placed on a Canvas and set from settings controls that carry the
 * same number. The ToggleFieldN and ToggleHeaderN handlers respond to edit-value changes: they
 * show or collapse the pair from check boxes, then mark the window modified unless IgnoreChanges
 * is set. The ApplyFieldN handlers copy size, position, border resources, opacity, colors, fonts
 * and header text from spinners, color holders and combo boxes onto the preview. The handlers
 * share state only through the window itself: element properties, its Resources dictionary, and
 * the IsModified and IgnoreChanges members.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace Client
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Makes field 1 and its header follow two check boxes. The header shows only when both
        /// chkField1 and chkHeader1 are checked. For example, field on with header off gives a
        /// visible field and a collapsed header. Field off collapses both, whatever chkHeader1
        /// says.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleField1Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // IsChecked is a nullable bool, so .Value needs the box to hold true or false. An
            // indeterminate (null) state throws InvalidOperationException before any visibility
            // changes.
            if (this.chkField1.IsChecked.Value == true)
            {
                this.txtField1.Visibility = System.Windows.Visibility.Visible;
                // The header state is worked out again here, not just in ToggleHeader1Visibility.
                // Turning the field back on therefore restores the header from its own box instead
                // of leaving it collapsed by the else branch.
                if (this.chkHeader1.IsChecked.Value == true)
                {
                    this.tbHeader1.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.tbHeader1.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                // With the field off, the header is collapsed too, so no header is left floating
                // without its field.
                this.txtField1.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHeader1.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Visibility is applied before this check, so settings loaded by code still show in
            // the preview. Only the IsModified flag is skipped, which keeps such loads from
            // counting as a user edit.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Reads only chkHeader1 and changes only tbHeader1. The field's own check box is not
        /// consulted here, so the result follows the header box alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleHeader1Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkHeader1.IsChecked.Value == true)
            {
                this.tbHeader1.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.tbHeader1.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Same rule as the field toggle: the header change is always shown, and the dirty flag
            // is set only while IgnoreChanges is false.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Pushes every style setting for field 1 and header 1 onto the preview in one pass. It is
        /// a routed-event handler and changes neither visibility nor IsModified. It also ignores
        /// IgnoreChanges, so applying a style never marks the window modified by itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField1Style(object sender, System.Windows.RoutedEventArgs e)
        {
            // The (int) cast truncates the spinner value toward zero, so 120.7 gives a width of
            // 120. The Left and Top values below go through a double cast and keep their
            // fractions.
            this.txtField1.Width = (int)this.sptFieldWidth1.Value;
            this.txtField1.Height = (int)this.sptFieldHeight1.Value;
            // Canvas.SetLeft and SetTop set attached properties. They position the element only
            // while its parent panel is a Canvas.
            System.Windows.Controls.Canvas.SetLeft(this.txtField1, (double)this.sptFieldLeft1.Value);
            System.Windows.Controls.Canvas.SetTop(this.txtField1, (double)this.sptFieldTop1.Value);
            // Border color, thickness and corner radius are stored in the window's Resources
            // rather than set on txtField1. The keys come from the string lookup by numeric id.
            // Assigning through the indexer adds or replaces the entry, and anything that uses
            // these keys as dynamic resources picks up the new value. Each field passes its own
            // three ids.
            this.Resources[StringLookup.ResourceStrings.GetString(3254)] = this.FieldBorderColor1.Color;
            // Thickness built from one double gives all four sides the same width: a spinner value
            // of 2 gives 2,2,2,2.
            this.Resources[StringLookup.ResourceStrings.GetString(3292)] = new System.Windows.Thickness((double)this.sptFieldBorderThickness1.Value);
            // CornerRadius built from one double rounds all four corners alike, so 4 gives every
            // corner a radius of 4.
            this.Resources[StringLookup.ResourceStrings.GetString(3338)] = new System.Windows.CornerRadius((double)this.sptFieldCornerRadius1.Value);
            // The spinner holds a transparency percentage, converted here to WPF opacity. A value
            // of 0 gives 1 (fully opaque), 25 gives 0.75, and 100 gives 0, where the field is
            // invisible although its Visibility is still Visible.
            this.txtField1.Opacity = 1d - (double)this.sptFieldOpacity1.Value / 100d;
            // A new SolidColorBrush is built from the current Color value on each call. Later
            // changes to FieldForeColor1 reach the text only when this handler runs again.
            this.txtField1.Foreground = new System.Windows.Media.SolidColorBrush(this.FieldForeColor1.Color);
            // The font family comes straight from the combo box text, typed or selected.
            this.txtField1.FontFamily = new System.Windows.Media.FontFamily(this.cmbFieldFontName1.Text);
            // double.Parse uses the current culture and throws FormatException on empty or
            // non-numeric text such as "12pt". An exception here stops the method, so the weight,
            // style and all header settings below stay as they were.
            this.txtField1.FontSize = double.Parse(this.cmbFieldFontSize1.Text);
            // A checked box gives Bold and an unchecked one gives Normal; no other weights are
            // produced.
            this.txtField1.FontWeight = this.chkFieldFontBold1.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.txtField1.FontStyle = this.chkFieldFontItalic1.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            // The header has its own coordinates, so moving the field does not move its header.
            System.Windows.Controls.Canvas.SetLeft(this.tbHeader1, (double)this.sptHeaderLeft1.Value);
            System.Windows.Controls.Canvas.SetTop(this.tbHeader1, (double)this.sptHeaderTop1.Value);
            this.tbHeader1.Foreground = new System.Windows.Media.SolidColorBrush(this.HeaderColor1.Color);
            this.tbHeader1.FontFamily = new System.Windows.Media.FontFamily(this.cmbHeaderFontName1.Text);
            // Parsed the same way as the field size: text that is not a number throws before the
            // weight, style and text below are applied.
            this.tbHeader1.FontSize = double.Parse(this.cmbHeaderFontSize1.Text);
            this.tbHeader1.FontWeight = this.chkHeaderFontBold1.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.tbHeader1.FontStyle = this.chkHeaderFontItalic1.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            // The header caption is copied once; later typing in txtHeader1 appears only when this
            // handler runs again.
            this.tbHeader1.Text = this.txtHeader1.Text;
        }

        /// <summary>
        /// Same gating as field 1, applied to field 2: header 2 is shown only when chkField2 and
        /// chkHeader2 are both checked, and unchecking chkField2 collapses both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleField2Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // A null IsChecked would throw here, so both check boxes must hold a definite value.
            if (this.chkField2.IsChecked.Value == true)
            {
                this.txtField2.Visibility = System.Windows.Visibility.Visible;
                if (this.chkHeader2.IsChecked.Value == true)
                {
                    this.tbHeader2.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.tbHeader2.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                this.txtField2.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHeader2.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The preview is updated in every case; the IgnoreChanges check only decides whether
            // the change counts as a user modification.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Toggles header 2 from chkHeader2 alone, then sets IsModified unless changes are being
        /// ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleHeader2Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkHeader2.IsChecked.Value == true)
            {
                this.tbHeader2.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.tbHeader2.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Applies field 2's settings in the same order as field 1's: size, position, border
        /// resources, opacity, colors, fonts, then header text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField2Style(object sender, System.Windows.RoutedEventArgs e)
        {
            // Width and height drop any fraction, so 80.9 gives 80; position keeps the fraction.
            this.txtField2.Width = (int)this.sptFieldWidth2.Value;
            this.txtField2.Height = (int)this.sptFieldHeight2.Value;
            System.Windows.Controls.Canvas.SetLeft(this.txtField2, (double)this.sptFieldLeft2.Value);
            System.Windows.Controls.Canvas.SetTop(this.txtField2, (double)this.sptFieldTop2.Value);
            // These three keys come from ids separate from field 1's, so field 2's border color,
            // thickness and radius can differ from field 1's.
            this.Resources[StringLookup.ResourceStrings.GetString(3378)] = this.FieldBorderColor2.Color;
            this.Resources[StringLookup.ResourceStrings.GetString(3416)] = new System.Windows.Thickness((double)this.sptFieldBorderThickness2.Value);
            this.Resources[StringLookup.ResourceStrings.GetString(3462)] = new System.Windows.CornerRadius((double)this.sptFieldCornerRadius2.Value);
            // A transparency of 40 gives an opacity of 1 - 40/100 = 0.6.
            this.txtField2.Opacity = 1d - (double)this.sptFieldOpacity2.Value / 100d;
            this.txtField2.Foreground = new System.Windows.Media.SolidColorBrush(this.FieldForeColor2.Color);
            this.txtField2.FontFamily = new System.Windows.Media.FontFamily(this.cmbFieldFontName2.Text);
            // Non-numeric size text throws FormatException here, and the header styling below is
            // then skipped.
            this.txtField2.FontSize = double.Parse(this.cmbFieldFontSize2.Text);
            this.txtField2.FontWeight = this.chkFieldFontBold2.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.txtField2.FontStyle = this.chkFieldFontItalic2.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            System.Windows.Controls.Canvas.SetLeft(this.tbHeader2, (double)this.sptHeaderLeft2.Value);
            System.Windows.Controls.Canvas.SetTop(this.tbHeader2, (double)this.sptHeaderTop2.Value);
            this.tbHeader2.Foreground = new System.Windows.Media.SolidColorBrush(this.HeaderColor2.Color);
            this.tbHeader2.FontFamily = new System.Windows.Media.FontFamily(this.cmbHeaderFontName2.Text);
            this.tbHeader2.FontSize = double.Parse(this.cmbHeaderFontSize2.Text);
            this.tbHeader2.FontWeight = this.chkHeaderFontBold2.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.tbHeader2.FontStyle = this.chkHeaderFontItalic2.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            // Copies the caption typed in txtHeader2 into the preview header.
            this.tbHeader2.Text = this.txtHeader2.Text;
        }

        /// <summary>
        /// Field 3 toggle: the field follows chkField3, and the header shows only if chkHeader3 is
        /// also checked. For example, field off with header on leaves both collapsed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleField3Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkField3.IsChecked.Value == true)
            {
                this.txtField3.Visibility = System.Windows.Visibility.Visible;
                if (this.chkHeader3.IsChecked.Value == true)
                {
                    this.tbHeader3.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.tbHeader3.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                this.txtField3.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHeader3.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Skipping only the IsModified assignment lets code-driven updates refresh the preview
            // without marking the settings modified.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Header 3 follows its own check box only; the flag is then set unless IgnoreChanges is
        /// on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleHeader3Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkHeader3.IsChecked.Value == true)
            {
                this.tbHeader3.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.tbHeader3.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Copies field 3's settings onto txtField3 and tbHeader3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField3Style(object sender, System.Windows.RoutedEventArgs e)
        {
            // Truncating casts: a spinner value of 50.5 gives a height of 50.
            this.txtField3.Width = (int)this.sptFieldWidth3.Value;
            this.txtField3.Height = (int)this.sptFieldHeight3.Value;
            System.Windows.Controls.Canvas.SetLeft(this.txtField3, (double)this.sptFieldLeft3.Value);
            System.Windows.Controls.Canvas.SetTop(this.txtField3, (double)this.sptFieldTop3.Value);
            // Writes border color, uniform thickness and uniform corner radius under field 3's own
            // resource keys; an entry already under the same key is replaced.
            this.Resources[StringLookup.ResourceStrings.GetString(3502)] = this.FieldBorderColor3.Color;
            this.Resources[StringLookup.ResourceStrings.GetString(3540)] = new System.Windows.Thickness((double)this.sptFieldBorderThickness3.Value);
            this.Resources[StringLookup.ResourceStrings.GetString(3586)] = new System.Windows.CornerRadius((double)this.sptFieldCornerRadius3.Value);
            // A transparency of 100 makes the field fully transparent but leaves it in place and
            // visible.
            this.txtField3.Opacity = 1d - (double)this.sptFieldOpacity3.Value / 100d;
            this.txtField3.Foreground = new System.Windows.Media.SolidColorBrush(this.FieldForeColor3.Color);
            this.txtField3.FontFamily = new System.Windows.Media.FontFamily(this.cmbFieldFontName3.Text);
            // The size combo must hold plain numeric text in the current culture, or parsing
            // throws.
            this.txtField3.FontSize = double.Parse(this.cmbFieldFontSize3.Text);
            this.txtField3.FontWeight = this.chkFieldFontBold3.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.txtField3.FontStyle = this.chkFieldFontItalic3.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            System.Windows.Controls.Canvas.SetLeft(this.tbHeader3, (double)this.sptHeaderLeft3.Value);
            System.Windows.Controls.Canvas.SetTop(this.tbHeader3, (double)this.sptHeaderTop3.Value);
            this.tbHeader3.Foreground = new System.Windows.Media.SolidColorBrush(this.HeaderColor3.Color);
            this.tbHeader3.FontFamily = new System.Windows.Media.FontFamily(this.cmbHeaderFontName3.Text);
            this.tbHeader3.FontSize = double.Parse(this.cmbHeaderFontSize3.Text);
            this.tbHeader3.FontWeight = this.chkHeaderFontBold3.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.tbHeader3.FontStyle = this.chkHeaderFontItalic3.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            // Header text is copied last, so it is updated only if every earlier step succeeded.
            this.tbHeader3.Text = this.txtHeader3.Text;
        }

        /// <summary>
        /// Field 4 toggle, same rules as the others: the header needs both boxes checked, and the
        /// field box off hides both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleField4Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkField4.IsChecked.Value == true)
            {
                this.txtField4.Visibility = System.Windows.Visibility.Visible;
                if (this.chkHeader4.IsChecked.Value == true)
                {
                    this.tbHeader4.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.tbHeader4.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                this.txtField4.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHeader4.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The visibility change above is already done, so returning here affects only the
            // dirty flag.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Header 4 visibility depends on chkHeader4 only; IsModified is set unless changes are
        /// ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleHeader4Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkHeader4.IsChecked.Value == true)
            {
                this.tbHeader4.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.tbHeader4.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Applies field 4's size, position, border, opacity, colors and fonts, then header 4's
        /// position, color, font and text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField4Style(object sender, System.Windows.RoutedEventArgs e)
        {
            this.txtField4.Width = (int)this.sptFieldWidth4.Value;
            this.txtField4.Height = (int)this.sptFieldHeight4.Value;
            System.Windows.Controls.Canvas.SetLeft(this.txtField4, (double)this.sptFieldLeft4.Value);
            System.Windows.Controls.Canvas.SetTop(this.txtField4, (double)this.sptFieldTop4.Value);
            // Each value goes into the window's resource dictionary under a key looked up by
            // numeric id. The thickness is uniform on all four sides and the corner radius on all
            // four corners.
            this.Resources[StringLookup.ResourceStrings.GetString(3626)] = this.FieldBorderColor4.Color;
            this.Resources[StringLookup.ResourceStrings.GetString(3664)] = new System.Windows.Thickness((double)this.sptFieldBorderThickness4.Value);
            this.Resources[StringLookup.ResourceStrings.GetString(3710)] = new System.Windows.CornerRadius((double)this.sptFieldCornerRadius4.Value);
            // Example: a transparency of 10 gives an opacity of 0.9.
            this.txtField4.Opacity = 1d - (double)this.sptFieldOpacity4.Value / 100d;
            this.txtField4.Foreground = new System.Windows.Media.SolidColorBrush(this.FieldForeColor4.Color);
            this.txtField4.FontFamily = new System.Windows.Media.FontFamily(this.cmbFieldFontName4.Text);
            // Throws on text that is not a number, leaving the rest of field 4 and all of header 4
            // unchanged.
            this.txtField4.FontSize = double.Parse(this.cmbFieldFontSize4.Text);
            this.txtField4.FontWeight = this.chkFieldFontBold4.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.txtField4.FontStyle = this.chkFieldFontItalic4.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            System.Windows.Controls.Canvas.SetLeft(this.tbHeader4, (double)this.sptHeaderLeft4.Value);
            System.Windows.Controls.Canvas.SetTop(this.tbHeader4, (double)this.sptHeaderTop4.Value);
            this.tbHeader4.Foreground = new System.Windows.Media.SolidColorBrush(this.HeaderColor4.Color);
            this.tbHeader4.FontFamily = new System.Windows.Media.FontFamily(this.cmbHeaderFontName4.Text);
            this.tbHeader4.FontSize = double.Parse(this.cmbHeaderFontSize4.Text);
            this.tbHeader4.FontWeight = this.chkHeaderFontBold4.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.tbHeader4.FontStyle = this.chkHeaderFontItalic4.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            // The header caption comes from txtHeader4 as it stands when this runs.
            this.tbHeader4.Text = this.txtHeader4.Text;
        }

        /// <summary>
        /// Field 5 toggle: txtField5 follows chkField5, and tbHeader5 shows only when chkHeader5 is
        /// checked too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleField5Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkField5.IsChecked.Value == true)
            {
                this.txtField5.Visibility = System.Windows.Visibility.Visible;
                if (this.chkHeader5.IsChecked.Value == true)
                {
                    this.tbHeader5.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.tbHeader5.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                this.txtField5.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHeader5.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Programmatic loads set IgnoreChanges so the preview updates without flagging a
            // change; user edits reach the assignment below.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Shows or collapses header 5 from chkHeader5 alone, then marks the settings modified
        /// unless IgnoreChanges is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleHeader5Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkHeader5.IsChecked.Value == true)
            {
                this.tbHeader5.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.tbHeader5.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Copies field 5's settings in one pass; this handler neither reads nor sets IsModified.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField5Style(object sender, System.Windows.RoutedEventArgs e)
        {
            // Both dimensions are truncated to whole numbers, while Canvas offsets keep fractions.
            this.txtField5.Width = (int)this.sptFieldWidth5.Value;
            this.txtField5.Height = (int)this.sptFieldHeight5.Value;
            System.Windows.Controls.Canvas.SetLeft(this.txtField5, (double)this.sptFieldLeft5.Value);
            System.Windows.Controls.Canvas.SetTop(this.txtField5, (double)this.sptFieldTop5.Value);
            // Field 5's border settings live under its own three looked-up keys in this.Resources.
            this.Resources[StringLookup.ResourceStrings.GetString(3750)] = this.FieldBorderColor5.Color;
            this.Resources[StringLookup.ResourceStrings.GetString(3788)] = new System.Windows.Thickness((double)this.sptFieldBorderThickness5.Value);
            this.Resources[StringLookup.ResourceStrings.GetString(3834)] = new System.Windows.CornerRadius((double)this.sptFieldCornerRadius5.Value);
            // The transparency percentage becomes opacity: 75 gives 0.25.
            this.txtField5.Opacity = 1d - (double)this.sptFieldOpacity5.Value / 100d;
            this.txtField5.Foreground = new System.Windows.Media.SolidColorBrush(this.FieldForeColor5.Color);
            this.txtField5.FontFamily = new System.Windows.Media.FontFamily(this.cmbFieldFontName5.Text);
            // Like the other sizes, this needs numeric text; a parse failure ends the method
            // early.
            this.txtField5.FontSize = double.Parse(this.cmbFieldFontSize5.Text);
            this.txtField5.FontWeight = this.chkFieldFontBold5.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.txtField5.FontStyle = this.chkFieldFontItalic5.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            System.Windows.Controls.Canvas.SetLeft(this.tbHeader5, (double)this.sptHeaderLeft5.Value);
            System.Windows.Controls.Canvas.SetTop(this.tbHeader5, (double)this.sptHeaderTop5.Value);
            this.tbHeader5.Foreground = new System.Windows.Media.SolidColorBrush(this.HeaderColor5.Color);
            this.tbHeader5.FontFamily = new System.Windows.Media.FontFamily(this.cmbHeaderFontName5.Text);
            this.tbHeader5.FontSize = double.Parse(this.cmbHeaderFontSize5.Text);
            this.tbHeader5.FontWeight = this.chkHeaderFontBold5.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.tbHeader5.FontStyle = this.chkHeaderFontItalic5.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            // Caption copied from txtHeader5; later edits need another call.
            this.tbHeader5.Text = this.txtHeader5.Text;
        }

        /// <summary>
        /// Field 6 toggle: both check boxes must be checked for the header to show, and the field
        /// box alone controls txtField6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleField6Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkField6.IsChecked.Value == true)
            {
                this.txtField6.Visibility = System.Windows.Visibility.Visible;
                if (this.chkHeader6.IsChecked.Value == true)
                {
                    this.tbHeader6.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.tbHeader6.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                this.txtField6.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHeader6.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The preview always updates; only the IsModified flag is held back while
            // IgnoreChanges is set.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Header 6 follows chkHeader6 only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleHeader6Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkHeader6.IsChecked.Value == true)
            {
                this.tbHeader6.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.tbHeader6.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }

        /// <summary>
        /// Copies field 6's layout, border, opacity, color and font settings, then header 6's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyField6Style(object sender, System.Windows.RoutedEventArgs e)
        {
            this.txtField6.Width = (int)this.sptFieldWidth6.Value;
            this.txtField6.Height = (int)this.sptFieldHeight6.Value;
            System.Windows.Controls.Canvas.SetLeft(this.txtField6, (double)this.sptFieldLeft6.Value);
            System.Windows.Controls.Canvas.SetTop(this.txtField6, (double)this.sptFieldTop6.Value);
            // Writes field 6's border resources under keys separate from the other fields' ids.
            this.Resources[StringLookup.ResourceStrings.GetString(3874)] = this.FieldBorderColor6.Color;
            this.Resources[StringLookup.ResourceStrings.GetString(3912)] = new System.Windows.Thickness((double)this.sptFieldBorderThickness6.Value);
            this.Resources[StringLookup.ResourceStrings.GetString(3958)] = new System.Windows.CornerRadius((double)this.sptFieldCornerRadius6.Value);
            // Transparency 0 keeps field 6 fully opaque, 50 gives half opacity.
            this.txtField6.Opacity = 1d - (double)this.sptFieldOpacity6.Value / 100d;
            this.txtField6.Foreground = new System.Windows.Media.SolidColorBrush(this.FieldForeColor6.Color);
            this.txtField6.FontFamily = new System.Windows.Media.FontFamily(this.cmbFieldFontName6.Text);
            // The size combo must contain a parseable number, or this throws and the steps below
            // are skipped.
            this.txtField6.FontSize = double.Parse(this.cmbFieldFontSize6.Text);
            this.txtField6.FontWeight = this.chkFieldFontBold6.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.txtField6.FontStyle = this.chkFieldFontItalic6.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            System.Windows.Controls.Canvas.SetLeft(this.tbHeader6, (double)this.sptHeaderLeft6.Value);
            System.Windows.Controls.Canvas.SetTop(this.tbHeader6, (double)this.sptHeaderTop6.Value);
            this.tbHeader6.Foreground = new System.Windows.Media.SolidColorBrush(this.HeaderColor6.Color);
            this.tbHeader6.FontFamily = new System.Windows.Media.FontFamily(this.cmbHeaderFontName6.Text);
            this.tbHeader6.FontSize = double.Parse(this.cmbHeaderFontSize6.Text);
            this.tbHeader6.FontWeight = this.chkHeaderFontBold6.IsChecked.Value == true ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            this.tbHeader6.FontStyle = this.chkHeaderFontItalic6.IsChecked.Value == true ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            // Header text from txtHeader6 is copied last.
            this.tbHeader6.Text = this.txtHeader6.Text;
        }

        /// <summary>
        /// Field 7 toggle: txtField7 follows chkField7, and tbHeader7 shows only when chkHeader7 is
        /// checked as well. Both check boxes must hold true or false, since .Value on a null
        /// IsChecked throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleField7Visibility(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (this.chkField7.IsChecked.Value == true)
            {
                this.txtField7.Visibility = System.Windows.Visibility.Visible;
                if (this.chkHeader7.IsChecked.Value == true)
                {
                    this.tbHeader7.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.tbHeader7.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                this.txtField7.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHeader7.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The visibility update is done even under IgnoreChanges; only the modified flag is
            // skipped.
            if (this.IgnoreChanges)
                return;
            this.IsModified = true;
        }
    }
}
