using System.Windows.Media;

namespace LANREVEX.Common.WPF.Helpers
{
    public static class ColorHelper
    {
        /// <summary>
        /// A light colour, whose weighted brightness 0.299 R + 0.587 G + 0.114 B is at least half
        /// of full, gets the dark brush; a dark colour gets the light brush. A null dark brush
        /// stands for black and a null light brush for white.
        /// </summary>
        public static Brush GetContrastColorBrush(this Color color, Brush darkBrush, Brush lightBrush) {

            var brightness = 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
            return brightness >= 255 / 2d ? darkBrush ?? Brushes.Black : lightBrush ?? Brushes.White;

        }

        public static Brush GetContrastColorBrush(this System.Drawing.Color color, Brush darkBrush, Brush lightBrush) {

            return Color.FromArgb(color.A, color.R, color.G, color.B).GetContrastColorBrush(darkBrush, lightBrush);

        }
    }
}
