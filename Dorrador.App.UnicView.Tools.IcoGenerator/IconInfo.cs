/*
 * Holds one icon table entry and its pixels as 16-bit values indexed [x, y], and turns them back
 * into 24-bit colors for display. GetBitmap calls GetConvertedImage, which reads Image, so Image
 * must be set before either is called.
 */
using System;
using System.Drawing;
using Dorrador.Lib.ImageTypeConverter;
using ColorConverter = Dorrador.Lib.ImageTypeConverter.ColorConverter;

namespace Dorrador.App.UnicView.Tools.IcoGenerator
{
    public class IconInfo
    {
        public ushort IconIndex { get; set; }
        public ushort AlphaColor { get; set; }
        public uint ImageAddress { get; set; }
        public byte Width { get; set; }
        public byte Height { get; set; }

        /// <summary>
        /// This counts pixels, not bytes, and the data takes twice this many bytes.
        /// </summary>
        public int ImageLength
        {
            get { return Width * Height; }
        }

        public short[,] Image { get; set; }

        public string SourceFileInformation { get; set; }

        public IconInfo(ushort iconId, byte width, byte height, uint address, ushort alphaColor)
        {
            this.IconIndex = iconId;
            this.AlphaColor = alphaColor;
            this.ImageAddress = address;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Returns true when any stored field is nonzero. IconIndex is not counted, so an all-zero
        /// table slot is invalid at any position.
        /// </summary>
        public bool ValidInfo()
        {
            return (AlphaColor + ImageAddress + Width + Height) > 0;
        }

        public Color[,] GetConvertedImage()
        {
            var img = new Color[Width, Height];
            for (int i = 0; i < Width; i++)
            {
                for (int j = 0; j < Height; j++)
                {
                    // Each 16-bit value is converted to a Color through ColorConverter.
                    img[i, j] = ColorConverter.PixelBmp16ToBmp24(Image[i, j]);
                }
            }
            return img;
        }

        public Bitmap GetBitmap()
        {
            // Uses Bitmap's default pixel format and copies pixels one at a time with SetPixel.
            var bmp = new Bitmap(Width, Height);
            var img = GetConvertedImage();
            for (int i = 0; i < Width; i++)
            {
                for (int j = 0; j < Height; j++)
                {
                    bmp.SetPixel(i, j, img[i, j]);
                }
            }
            return bmp;
        }

        public override string ToString()
        {
            // ImageAddress shows the in-memory byte offset, not the word count stored on disk.
            return "IconId: " + IconIndex + Environment.NewLine + "AlphaColor: 0x" + AlphaColor.ToString("X4") +
                Environment.NewLine + "ImageAddress: 0x" + ImageAddress.ToString("X4") +
                Environment.NewLine + "Width: " + Width +
                Environment.NewLine + "Height: " + Height + Environment.NewLine;
        }
    }
}
