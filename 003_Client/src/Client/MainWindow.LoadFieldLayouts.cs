/*
 * Fills the main window's field-layout editors from stored records for ten fields, one record per
 * ID held on App as FieldID1 to FieldID10. For each ID in order, a new FieldRecord is queried and
 * one row is read. Its position, size, border, colour, opacity, font and header values are copied
 * into the controls whose names end in the same number. After that field's controls are all set,
 * its ApplyFieldNStyle handler is called directly with null sender and arguments. The reader is
 * closed in a finally block each time, so an exception while copying still releases it before it
 * propagates and stops the remaining fields.
 */
namespace Client
{
	using FieldSettings;
	using DevExpress.Xpf.Docking;
	using DevExpress.Xpf.Editors;
	using DevExpress.Xpf.Editors.Settings;
	using DevExpress.Xpf.Grid;
	using DevExpress.Xpf.LayoutControl;
	using DevExpress.Xpf.NavBar;
	using System.CodeDom.Compiler;
	using System.Printing;
	using System.Runtime.CompilerServices;
	using System.Runtime.Versioning;
	using System.ServiceModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using System.Windows.Media;
	using System.Xaml;
	using System.Windows.Controls.Primitives;
	using System.IO.Compression;
	
	
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
	{
		
		/// <summary>
		/// NoInlining keeps the JIT from folding this method into its caller, so it always runs as
		/// its own stack frame and shows under its own name in stack traces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadFieldLayouts()
		{
			// Field 1 of ten. The same steps repeat below for IDs 2 to 10: create a record, query
			// by ID, read one row, copy every value into the matching numbered controls, apply the
			// style, close the reader.
			FieldRecord fieldRecord = new FieldRecord();
			// QueryRecord runs before the try, so the finally only covers reading the row and
			// updating the controls, not the query itself.
			fieldRecord.QueryRecord(App.FieldID1);
			try
			{
				// When ReadRecord returns false, no row exists for this ID. Every field-1 control
				// keeps whatever value it already had, and ApplyField1Style is not called.
				if (fieldRecord.ReadRecord())
				{
					// IsChecked is a nullable bool, so the stored flag converts to true or false
					// and never to the indeterminate state.
					chkField1.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull1.IsChecked = fieldRecord.FieldNotNull;
					// EditValue is typed as object on these DevExpress editors, so the stored
					// numbers are boxed and passed in as they are. No range check happens here.
					sptFieldLeft1.EditValue = fieldRecord.FieldLeft;
					sptFieldTop1.EditValue = fieldRecord.FieldTop;
					sptFieldWidth1.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight1.EditValue = fieldRecord.FieldHeight;
					// ConvertFromString returns an object that the cast unboxes to a Color; for
					// example "#FF0000" becomes A=255, R=255, G=0, B=0. A string it cannot parse
					// throws, which skips the rest of field 1 and every later field.
					FieldBorderColor1.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness1.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius1.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity1.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor1.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					// Font name and size are handed to the combo editors as stored. Nothing here
					// checks that the value appears in the combo's item list.
					cmbFieldFontName1.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize1.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold1.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic1.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader1.IsChecked = fieldRecord.HeaderVisible;
					// Header text goes straight into the text box; an empty stored string simply
					// clears the box.
					txtHeader1.Text = fieldRecord.HeaderText;
					sptHeaderLeft1.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop1.EditValue = fieldRecord.HeaderTop;
					// Same string-to-Color conversion as the border and fore colours, with the
					// same failure if the stored string cannot be parsed.
					HeaderColor1.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName1.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize1.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold1.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic1.IsChecked = fieldRecord.HeaderFontItalic;
					// Called only after every field-1 control has been set, so anything the
					// handler reads from those controls sees the loaded values rather than a mix
					// of old and new. Null sender and arguments stand in for a real event.
					ApplyField1Style(null, null);
				}
			}
			finally
			{
				// Runs whether the read succeeded, found no row, or threw part-way through
				// copying, so the reader is closed before the next record is created.
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			// A fresh FieldRecord for field 2 means no reader or row state carries over from field
			// 1.
			fieldRecord = new FieldRecord();
			// App.FieldID2 selects the row whose values feed the controls ending in 2. Swapping
			// IDs would load one field's layout into another field's editors.
			fieldRecord.QueryRecord(App.FieldID2);
			try
			{
				// A missing row leaves the field-2 editors unchanged and skips ApplyField2Style,
				// exactly as for field 1.
				if (fieldRecord.ReadRecord())
				{
					chkField2.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull2.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft2.EditValue = fieldRecord.FieldLeft;
					sptFieldTop2.EditValue = fieldRecord.FieldTop;
					sptFieldWidth2.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight2.EditValue = fieldRecord.FieldHeight;
					// Border colour for field 2; an unparseable string throws here and leaves
					// fields 2 to 10 partly or wholly unloaded.
					FieldBorderColor2.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness2.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius2.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity2.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor2.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName2.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize2.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold2.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic2.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader2.IsChecked = fieldRecord.HeaderVisible;
					txtHeader2.Text = fieldRecord.HeaderText;
					sptHeaderLeft2.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop2.EditValue = fieldRecord.HeaderTop;
					HeaderColor2.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName2.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize2.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold2.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic2.IsChecked = fieldRecord.HeaderFontItalic;
					// The style for field 2 is applied only once all 24 values above have been
					// assigned.
					ApplyField2Style(null, null);
				}
			}
			finally
			{
				// The reader for field 2 is closed before field 3's query begins.
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 3 reads the row for App.FieldID3 into the controls ending in 3.
			fieldRecord.QueryRecord(App.FieldID3);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField3.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull3.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft3.EditValue = fieldRecord.FieldLeft;
					sptFieldTop3.EditValue = fieldRecord.FieldTop;
					sptFieldWidth3.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight3.EditValue = fieldRecord.FieldHeight;
					// Each of the three colour properties is parsed separately, so any one of them
					// can stop the load.
					FieldBorderColor3.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness3.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius3.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity3.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor3.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName3.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize3.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold3.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic3.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader3.IsChecked = fieldRecord.HeaderVisible;
					txtHeader3.Text = fieldRecord.HeaderText;
					sptHeaderLeft3.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop3.EditValue = fieldRecord.HeaderTop;
					HeaderColor3.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName3.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize3.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold3.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic3.IsChecked = fieldRecord.HeaderFontItalic;
					// Applies field 3's style from its freshly loaded controls.
					ApplyField3Style(null, null);
				}
			}
			finally
			{
				// The reader is released even if a conversion above threw.
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 4 reads the row for App.FieldID4 into the controls ending in 4.
			fieldRecord.QueryRecord(App.FieldID4);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField4.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull4.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft4.EditValue = fieldRecord.FieldLeft;
					sptFieldTop4.EditValue = fieldRecord.FieldTop;
					sptFieldWidth4.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight4.EditValue = fieldRecord.FieldHeight;
					FieldBorderColor4.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness4.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius4.EditValue = fieldRecord.CornerRadius;
					// Opacity is passed through unchanged; whatever range the spin editor enforces
					// applies after this assignment, not here.
					sptFieldOpacity4.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor4.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName4.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize4.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold4.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic4.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader4.IsChecked = fieldRecord.HeaderVisible;
					txtHeader4.Text = fieldRecord.HeaderText;
					sptHeaderLeft4.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop4.EditValue = fieldRecord.HeaderTop;
					HeaderColor4.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName4.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize4.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold4.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic4.IsChecked = fieldRecord.HeaderFontItalic;
					// Applies field 4's style after the header settings, the last group read, are
					// in place.
					ApplyField4Style(null, null);
				}
			}
			finally
			{
				// The reader is closed before the field-5 record is created.
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 5 reads the row for App.FieldID5 into the controls ending in 5.
			fieldRecord.QueryRecord(App.FieldID5);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField5.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull5.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft5.EditValue = fieldRecord.FieldLeft;
					sptFieldTop5.EditValue = fieldRecord.FieldTop;
					sptFieldWidth5.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight5.EditValue = fieldRecord.FieldHeight;
					// The border colour string is converted exactly as for fields 1 to 4.
					FieldBorderColor5.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness5.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius5.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity5.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor5.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName5.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize5.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold5.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic5.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader5.IsChecked = fieldRecord.HeaderVisible;
					txtHeader5.Text = fieldRecord.HeaderText;
					sptHeaderLeft5.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop5.EditValue = fieldRecord.HeaderTop;
					HeaderColor5.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName5.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize5.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold5.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic5.IsChecked = fieldRecord.HeaderFontItalic;
					// Called only when a row was read, so a field with no stored record keeps its
					// previous look.
					ApplyField5Style(null, null);
				}
			}
			finally
			{
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 6 reads the row for App.FieldID6 into the controls ending in 6.
			fieldRecord.QueryRecord(App.FieldID6);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField6.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull6.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft6.EditValue = fieldRecord.FieldLeft;
					sptFieldTop6.EditValue = fieldRecord.FieldTop;
					sptFieldWidth6.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight6.EditValue = fieldRecord.FieldHeight;
					FieldBorderColor6.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness6.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius6.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity6.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor6.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName6.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize6.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold6.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic6.IsChecked = fieldRecord.FieldFontItalic;
					// The header visibility flag is set before the header text and position, but
					// the style call below sees all of them together.
					chkHeader6.IsChecked = fieldRecord.HeaderVisible;
					txtHeader6.Text = fieldRecord.HeaderText;
					sptHeaderLeft6.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop6.EditValue = fieldRecord.HeaderTop;
					HeaderColor6.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName6.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize6.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold6.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic6.IsChecked = fieldRecord.HeaderFontItalic;
					// Applies field 6's style.
					ApplyField6Style(null, null);
				}
			}
			finally
			{
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 7 reads the row for App.FieldID7 into the controls ending in 7.
			fieldRecord.QueryRecord(App.FieldID7);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField7.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull7.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft7.EditValue = fieldRecord.FieldLeft;
					sptFieldTop7.EditValue = fieldRecord.FieldTop;
					sptFieldWidth7.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight7.EditValue = fieldRecord.FieldHeight;
					FieldBorderColor7.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness7.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius7.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity7.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor7.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName7.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize7.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold7.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic7.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader7.IsChecked = fieldRecord.HeaderVisible;
					txtHeader7.Text = fieldRecord.HeaderText;
					sptHeaderLeft7.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop7.EditValue = fieldRecord.HeaderTop;
					HeaderColor7.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName7.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize7.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold7.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic7.IsChecked = fieldRecord.HeaderFontItalic;
					// Applies field 7's style from the values just loaded.
					ApplyField7Style(null, null);
				}
			}
			finally
			{
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 8 reads the row for App.FieldID8 into the controls ending in 8.
			fieldRecord.QueryRecord(App.FieldID8);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField8.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull8.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft8.EditValue = fieldRecord.FieldLeft;
					sptFieldTop8.EditValue = fieldRecord.FieldTop;
					sptFieldWidth8.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight8.EditValue = fieldRecord.FieldHeight;
					FieldBorderColor8.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness8.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius8.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity8.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor8.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName8.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize8.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold8.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic8.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader8.IsChecked = fieldRecord.HeaderVisible;
					txtHeader8.Text = fieldRecord.HeaderText;
					sptHeaderLeft8.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop8.EditValue = fieldRecord.HeaderTop;
					HeaderColor8.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName8.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize8.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold8.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic8.IsChecked = fieldRecord.HeaderFontItalic;
					// Applies field 8's style.
					ApplyField8Style(null, null);
				}
			}
			finally
			{
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 9 reads the row for App.FieldID9 into the controls ending in 9.
			fieldRecord.QueryRecord(App.FieldID9);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField9.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull9.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft9.EditValue = fieldRecord.FieldLeft;
					sptFieldTop9.EditValue = fieldRecord.FieldTop;
					sptFieldWidth9.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight9.EditValue = fieldRecord.FieldHeight;
					FieldBorderColor9.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness9.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius9.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity9.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor9.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName9.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize9.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold9.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic9.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader9.IsChecked = fieldRecord.HeaderVisible;
					txtHeader9.Text = fieldRecord.HeaderText;
					sptHeaderLeft9.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop9.EditValue = fieldRecord.HeaderTop;
					HeaderColor9.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName9.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize9.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold9.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic9.IsChecked = fieldRecord.HeaderFontItalic;
					// Applies field 9's style.
					ApplyField9Style(null, null);
				}
			}
			finally
			{
				fieldRecord.CloseReader();
			}
			fieldRecord = null;
			fieldRecord = new FieldRecord();
			// Field 10 is the last; the reads run in ID order, so a failure in an earlier field
			// means this block never runs.
			fieldRecord.QueryRecord(App.FieldID10);
			try
			{
				if (fieldRecord.ReadRecord())
				{
					chkField10.IsChecked = fieldRecord.FieldEnabled;
					chkFieldNotNull10.IsChecked = fieldRecord.FieldNotNull;
					sptFieldLeft10.EditValue = fieldRecord.FieldLeft;
					sptFieldTop10.EditValue = fieldRecord.FieldTop;
					sptFieldWidth10.EditValue = fieldRecord.FieldWidth;
					sptFieldHeight10.EditValue = fieldRecord.FieldHeight;
					FieldBorderColor10.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.BorderColor)));
					sptFieldBorderThickness10.EditValue = fieldRecord.BorderThickness;
					sptFieldCornerRadius10.EditValue = fieldRecord.CornerRadius;
					sptFieldOpacity10.EditValue = fieldRecord.FieldOpacity;
					FieldForeColor10.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.FieldForeColor)));
					cmbFieldFontName10.EditValue = fieldRecord.FieldFontName;
					cmbFieldFontSize10.EditValue = fieldRecord.FieldFontSize;
					chkFieldFontBold10.IsChecked = fieldRecord.FieldFontBold;
					chkFieldFontItalic10.IsChecked = fieldRecord.FieldFontItalic;
					chkHeader10.IsChecked = fieldRecord.HeaderVisible;
					txtHeader10.Text = fieldRecord.HeaderText;
					sptHeaderLeft10.EditValue = fieldRecord.HeaderLeft;
					sptHeaderTop10.EditValue = fieldRecord.HeaderTop;
					HeaderColor10.Color = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(fieldRecord.HeaderColor)));
					cmbHeaderFontName10.EditValue = fieldRecord.HeaderFontName;
					cmbHeaderFontSize10.EditValue = fieldRecord.HeaderFontSize;
					chkHeaderFontBold10.IsChecked = fieldRecord.HeaderFontBold;
					chkHeaderFontItalic10.IsChecked = fieldRecord.HeaderFontItalic;
					// Applies field 10's style, the last control update in the method.
					ApplyField10Style(null, null);
				}
			}
			finally
			{
				// Closes the last reader; after this no FieldRecord opened by this method holds a
				// reader.
				fieldRecord.CloseReader();
			}
			// Drops the only reference to the final record, leaving nothing from this load held by
			// the method when it returns.
			fieldRecord = null;
		}
	}
}
