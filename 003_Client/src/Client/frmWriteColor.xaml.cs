/*
 * Lets the user pick an ink colour from eight swatch rectangles. On load, the swatch whose fill
 * matches WriteColor gets the "CheckedImageRectangle" style, or the first swatch if none matches.
 * Clicking a swatch clears all checked styles, marks that swatch, stores its colour and closes the
 * window. On unload, the stored colour is written into the owner's ink canvas, so Owner must be a
 * frmSignin set before the window is shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Client
{
    /// <summary>
    /// Interaction logic for frmWriteColor.xaml
    /// </summary>
    public partial class frmWriteColor : Window
    {
        /// <summary>
        /// Holds the chosen colour. It starts as black and can be preset through WriteColor before
        /// showing, so Loaded marks the matching swatch.
        /// </summary>
        private Color _writeColor;
        public Color WriteColor {
        get {
        return _writeColor; }
        set {
        _writeColor = value; }
        
        }
        public frmWriteColor()
        {
            // Without a preset, closing without a pick writes black to the owner's ink, because
            // Unloaded always applies this value.
            _writeColor = Colors.Black;
            InitializeComponent();
        }
 
        /// <summary>
        /// Leaves _writeColor unchanged. Unloaded still applies it to the owner's ink.
        /// </summary>
        private void imgClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every swatch handler repeats the same steps. Fill must be a SolidColorBrush or the cast
        /// throws. The picked colour is stored before Close so that Unloaded reads it.
        /// </summary>
        private void rcColor1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor1.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor1.Fill).Color;
            this.Close();
        }
        private void rcColor2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor2.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor2.Fill).Color;
            this.Close();
        }
        private void rcColor3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor3.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor3.Fill).Color;
            this.Close();
        }
        private void rcColor4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor4.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor4.Fill).Color;
            this.Close();
        }
        private void rcColor5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor5.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor5.Fill).Color;
            this.Close();
        }
        private void rcColor6_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor6.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor6.Fill).Color;
            this.Close();
        }

        private void rcColor7_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor7.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor7.Fill).Color;
            this.Close();
        }

        private void rcColor8_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearColorStyles();
            rcColor8.Style = (Style)this.FindResource("CheckedImageRectangle");
            _writeColor = ((SolidColorBrush)rcColor8.Fill).Color;
            this.Close();
        }

        /// <summary>
        /// Resets all eight swatches so that at most one shows the checked style after a swatch is
        /// marked.
        /// </summary>
        private void ClearColorStyles()
        {
            rcColor1.Style = null;
            rcColor2.Style = null;
            rcColor3.Style = null;
            rcColor4.Style = null;
            rcColor5.Style = null;
            rcColor6.Style = null;
            rcColor7.Style = null;
            rcColor8.Style = null;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The owner must be a frmSignin. Setting the canvas's DefaultDrawingAttributes colour
            // makes strokes drawn after this use the picked colour.
            frmSignin frm = (frmSignin)this.Owner;
            frm.cvInk.DefaultDrawingAttributes.Color = this._writeColor;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Swatches are compared in order 1 to 8, and only the first with an equal fill colour
            // is marked. For example, if swatches 3 and 5 had the same fill, only 3 would be
            // checked.
            if (_writeColor == ((SolidColorBrush)(rcColor1.Fill)).Color)
            {
                rcColor1.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else if (_writeColor == ((SolidColorBrush)(rcColor2.Fill)).Color)
            {
                rcColor2.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else if (_writeColor == ((SolidColorBrush)(rcColor3.Fill)).Color)
            {
                rcColor3.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else if (_writeColor == ((SolidColorBrush)(rcColor4.Fill)).Color)
            {
                rcColor4.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else if (_writeColor == ((SolidColorBrush)(rcColor5.Fill)).Color)
            {
                rcColor5.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else if (_writeColor == ((SolidColorBrush)(rcColor6.Fill)).Color)
            {
                rcColor6.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else if (_writeColor == ((SolidColorBrush)(rcColor7.Fill)).Color)
            {
                rcColor7.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else if (_writeColor == ((SolidColorBrush)(rcColor8.Fill)).Color)
            {
                rcColor8.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
            else
            {
                // No swatch matches, for example a colour set in code. Swatch 1 is marked, but
                // _writeColor is not changed to its colour.
                rcColor1.Style = (Style)this.FindResource("CheckedImageRectangle");
            }
        }

    }
}
