/*
 * Writes small icon libraries to a temporary file and checks the byte layout, the round trip
 * through OpenFile and GetBitmap, and CloneBitmap's copying. The layout has eight-byte entries at
 * offset index times 8, then pixel data from DataStart as big-endian 16-bit colours. Every test
 * reuses the same path, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Dorrador.App.UnicView.Tools.IcoGenerator;
using Xunit;

namespace Tests
{
    public class IconGeneratorTests : IDisposable
    {
        /// <summary>
        /// Entries store this byte offset, 262144, as the word address 0x00020000, that is 131072
        /// two-byte words.
        /// </summary>
        private const int DataStart = 256 * 1024;
        private readonly string path = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(path);
        }

        // Icon 5 (2x1: red, blue) and icon 2 (1x2: green, white) given out of index order.
        private void WriteLibrary()
        {
            var five = new Bitmap(2, 1);
            five.SetPixel(0, 0, Color.Red);
            five.SetPixel(1, 0, Color.Blue);
            var two = new Bitmap(1, 2);
            two.SetPixel(0, 0, Color.Lime);
            two.SetPixel(0, 1, Color.White);
            IconGenerator.GenerateIcoFile(new List<NumberedBitmap> { new NumberedBitmap(five, 5), new NumberedBitmap(two, 2) }, path);
        }

        private static byte[] Slice(byte[] bytes, int start, int count)
        {
            var part = new byte[count];
            Array.Copy(bytes, start, part, 0, count);
            return part;
        }

        [Fact]
        public void GenerateIcoFile_WritesBigEndianHeaderEntriesAndPixels()
        {
            WriteLibrary();
            var bytes = File.ReadAllBytes(path);

            // width, height, word address, transparent colour = pixel (0,0)
            Assert.Equal(new byte[] { 1, 2, 0x00, 0x02, 0x00, 0x00, 0x07, 0xE0 }, Slice(bytes, 2 * 8, 8));
            // Icon 5's pixels follow icon 2's four bytes, so its word address is 0x00020002, which
            // is byte offset DataStart + 4; data follows index order, not list order.
            Assert.Equal(new byte[] { 2, 1, 0x00, 0x02, 0x00, 0x02, 0xF8, 0x00 }, Slice(bytes, 5 * 8, 8));
            // Slot 3 holds no icon and stays all zeros.
            Assert.Equal(new byte[8], Slice(bytes, 3 * 8, 8));
            // Icon 2's green and white come first, then icon 5's red and blue, two bytes each, and
            // nothing follows them.
            Assert.Equal(new byte[] { 0x07, 0xE0, 0xFF, 0xFF, 0xF8, 0x00, 0x00, 0x1F }, Slice(bytes, DataStart, 8));
            Assert.Equal(DataStart + 8, bytes.Length);
        }

        [Fact]
        public void OpenFile_ReadsEachUsedSlot()
        {
            WriteLibrary();
            var icons = IconGenerator.OpenFile(path);

            // Only used slots come back, in index order, with ImageAddress given in bytes rather
            // than words.
            Assert.Equal(2, icons.Count);
            Assert.Equal(new object[] { (ushort)2, (byte)1, (byte)2, (uint)DataStart, (ushort)0x07E0 },
                new object[] { icons[0].IconIndex, icons[0].Width, icons[0].Height, icons[0].ImageAddress, icons[0].AlphaColor });
            Assert.Equal(new object[] { (ushort)5, (byte)2, (byte)1, (uint)DataStart + 4, (ushort)0xF800 },
                new object[] { icons[1].IconIndex, icons[1].Width, icons[1].Height, icons[1].ImageAddress, icons[1].AlphaColor });
            // Image is indexed [x, y], so the 1x2 icon gives a 1-by-2 array; white 0xFFFF reads
            // back as -1 in a signed short.
            Assert.Equal(new short[,] { { 0x07E0, -1 } }, icons[0].Image);
            Assert.Equal(new short[,] { { unchecked((short)0xF800) }, { 0x001F } }, icons[1].Image);
        }

        [Fact]
        public void OpenFile_OfNoFile_GivesNull()
        {
            Assert.Null(IconGenerator.OpenFile(path + ".missing"));
        }

        [Fact]
        public void GetBitmap_GivesBackTheColoursWritten()
        {
            var bitmap = new Bitmap(2, 1);
            bitmap.SetPixel(0, 0, Color.FromArgb(200, 100, 50));
            bitmap.SetPixel(1, 0, Color.Blue);
            IconGenerator.GenerateIcoFile(new List<NumberedBitmap> { new NumberedBitmap(bitmap, 0) }, path);

            var shown = IconGenerator.OpenFile(path)[0].GetBitmap();

            // The stored 16-bit colour keeps fewer bits per channel, so 200, 100, 50 comes back as
            // 206, 101, 49, while pure blue survives exactly.
            Assert.Equal(Color.FromArgb(206, 101, 49).ToArgb(), shown.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(1, 0).ToArgb());
        }

        [Fact]
        public void CloneBitmap_GivesAnUnsharedCopy_OrNoFileFound()
        {
            var source = new Bitmap(2, 2, PixelFormat.Format32bppArgb);
            source.SetPixel(1, 1, Color.Red);

            var copy = IconGenerator.CloneBitmap(source);
            source.SetPixel(1, 1, Color.Blue);

            // The 32-bit source comes back as 24-bit RGB, and changing the source afterwards
            // leaves the copy untouched.
            Assert.Equal(PixelFormat.Format24bppRgb, copy.PixelFormat);
            Assert.Equal(Color.Red.ToArgb(), copy.GetPixel(1, 1).ToArgb());
            Assert.Equal("No file found!", Assert.Throws<Exception>(() => IconGenerator.CloneBitmap(null)).Message);
        }
    }
}
