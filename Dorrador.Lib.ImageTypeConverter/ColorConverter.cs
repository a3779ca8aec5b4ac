using System.Drawing;

namespace Dorrador.Lib.ImageTypeConverter
{
    /// <summary>
    /// The display's 16-bit RGB565 colour: red in bits 15-11, green in 10-5, blue in 4-0.
    /// </summary>
    public static class ColorConverter
    {
        public static short PixelBmp24ToBmp16(Color color)
        {
            return (short)(((color.R >> 3) << 11) | ((color.G >> 2) << 5) | (color.B >> 3));
        }

        /// <summary>
        /// The top bits are repeated into the low ones, so full intensity gives 255 again.
        /// </summary>
        public static Color PixelBmp16ToBmp24(short pixel)
        {
            int red = (pixel >> 11) & 0x1F;
            int green = (pixel >> 5) & 0x3F;
            int blue = pixel & 0x1F;
            return Color.FromArgb((red << 3) | (red >> 2), (green << 2) | (green >> 4), (blue << 3) | (blue >> 2));
        }
    }
}
