/*
 * Displays a glyph string as text. Its constructors set the glyph and optionally the foreground
 * brush and font size, and each one chains to the parameterless constructor.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 字体图标
    /// </summary>
    public class FontIcon : TextBlock
    {
        static FontIcon()
        {
            // Overriding the default style key makes WPF look for a style keyed to FontIcon
            // instead of reusing TextBlock's, so a style defined for this type is applied to every
            // instance.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FontIcon), new FrameworkPropertyMetadata(typeof(FontIcon)));
        }

        public FontIcon()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="glyph">图标码点</param>
        public FontIcon(string glyph) : this()
        {
            // The glyph is stored as the TextBlock's Text, so it renders in whatever FontFamily
            // the style or caller supplies.
            Text = glyph;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="glyph">图标码点</param>
        /// <param name="foreground">字体色</param>
        public FontIcon(string glyph, Brush foreground) : this()
        {
            Text = glyph;
            Foreground = foreground;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="glyph">图标码点</param>
        /// <param name="foreground">字体色</param>
        /// <param name="fontSize">字体大小</param>
        public FontIcon(string glyph, Brush foreground, double fontSize) : this()
        {
            Text = glyph;
            FontSize = fontSize;
            Foreground = foreground;
        }
    }
}
