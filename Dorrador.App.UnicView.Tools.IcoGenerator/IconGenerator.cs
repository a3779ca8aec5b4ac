/*
 * Reads and writes a binary icon library. The library starts with a 256 KiB table of 8-byte
 * entries, each holding width, height, a pixel address counted in 16-bit words and an alpha color
 * value. The 16-bit pixel data follows the table. OpenFile parses the table into IconInfo objects,
 * then seeks to and loads each icon's pixels. GenerateIcoFile turns numbered bitmaps into IconInfo
 * entries with consecutive addresses after the table and passes them to WriteIcoFile. In memory
 * addresses are byte offsets, and they are halved only on disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using Dorrador.Lib.ImageTypeConverter;
using ColorConverter = Dorrador.Lib.ImageTypeConverter.ColorConverter;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.Tools.IcoGenerator
{
    public static class IconGenerator
    {
        public static List<IconInfo> OpenFile(string filePath)
        {
            // Path.GetFileName returns empty for a path ending in a directory separator and null
            // for a null path, so either case stops here before any file is opened.
            string fileName = Path.GetFileName(filePath);
            if (string.IsNullOrEmpty(fileName))
            {
                MessageBox.Show("Select LibID!");
                return null;
            }

            BinaryReader br;
            try
            {
                br = new BinaryReader(File.OpenRead(filePath));
            }
            catch (Exception)
            {
                return null;
            }

            var icons = new List<IconInfo>();
            // Entries are read back to back until the 256 KiB table area ends, so entry n sits at
            // byte offset n*8.
            while (br.BaseStream.Position < 256 * 1024)
            {
                // A file that ends inside the table returns the entries read so far, and their
                // Image is still null.
                if (br.BaseStream.Position >= br.BaseStream.Length)
                {
                    br.Close();
                    return icons;
                }

                try
                {
                    // Arguments are evaluated left to right, so the index comes from the position
                    // before the entry's bytes are read: an entry at offset 16 gets index 2. The
                    // stored address counts 16-bit words and is doubled into a byte offset, so
                    // 0x20000 becomes 0x40000.
                    var icon = new IconInfo((ushort)(br.BaseStream.Position / 8),//index
                        br.ReadByte(),//width
                        br.ReadByte(),//height
                        br.ReadUInt32().ReverseBytes() * 2,//address
                        br.ReadUInt16().ReverseBytes());//alphaColor
                    icon.SourceFileInformation = filePath + "_" + icon.IconIndex;
                    // All-zero entries mark unused slots and are dropped, so gaps can appear in
                    // the index sequence.
                    if (icon.ValidInfo())
                    {
                        icons.Add(icon);
                    }
                }
                catch (Exception)
                {
                    // This catch is reached when a read runs past the end of the stream partway
                    // through an entry.
                    br.Close();
                    throw new Exception();
                }
            }

            foreach(var icon in icons)
            {
                var data = new List<short>();
                // Pixels are read only after the whole table is known, seeking to each entry's
                // byte offset.
                br.BaseStream.Seek(icon.ImageAddress, SeekOrigin.Begin);
                for (int k = 0; k < icon.ImageLength; k++)
                {
                    data.Add(br.ReadInt16().ReverseBytes());
                }
                
                var img = new short[icon.Width, icon.Height];
                for (int i = 0; i < icon.Width; i++)
                {
                    for (int j = 0; j < icon.Height; j++)
                    {
                        // Data is row-major, so pixel (x, y) is at x + y*width: for width 16,
                        // pixel (3, 2) is element 35.
                        img[i, j] = data[i + (j * icon.Width)];
                    }
                }
                icon.Image = img;
            }
            br.Close();
            return icons;
        }

        public static void GenerateIcoFile(List<NumberedBitmap> numberedBitmaps, string outputPath)
        {
            // Sorting changes the caller's list, and addresses are then handed out in index order.
            numberedBitmaps.Sort((x, y) => x.Index.CompareTo(y.Index));

            // Pixel data starts right after the 256 KiB table, which is the same limit OpenFile
            // scans.
            var address = 256 * 1024;
            var iconList = new List<IconInfo>();
            foreach (var bitmap in numberedBitmaps)
            {
                iconList.Add(ConvertBitmapToIconInfo(bitmap.Image, bitmap.Index, address));
                // Each pixel takes two bytes, so a 16x16 image advances the address by 512, from
                // 262144 to 262656.
                address += bitmap.Image.Width * bitmap.Image.Height * 2;
            }

            WriteIcoFile(iconList, outputPath);
        }

        public static Bitmap CloneBitmap(Bitmap sourceBitmap)
        {
            Bitmap cloneBitmap;

            try
            {
                cloneBitmap = sourceBitmap.Clone(new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                // Drawing into a new 24bpp bitmap gives one that does not share the source's pixel
                // data (new Bitmap(cloneBitmap) would be 32bpp).
                var copy = new Bitmap(cloneBitmap.Width, cloneBitmap.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                using (var graphics = Graphics.FromImage(copy))
                {
                    graphics.DrawImage(cloneBitmap, new Rectangle(0, 0, copy.Width, copy.Height));
                }
                cloneBitmap.Dispose();
                cloneBitmap = copy;
            }
            catch (System.Exception)
            {
                // Any failure while cloning or copying is reported with this one message.
                throw new Exception("No file found!");
            }

            return cloneBitmap;
        }

        private static void WriteIcoFile(List<IconInfo> iconList, string outputPath)
        {
            var bw = new BinaryWriter(File.Open(outputPath, FileMode.Create));
            foreach (var icon in iconList)
            {
                // Each entry is written into its own slot by index, so the written entries need
                // not be contiguous.
                bw.BaseStream.Seek(icon.IconIndex * 8, SeekOrigin.Begin);
                bw.Write(icon.Width);
                bw.Write(icon.Height);
                // Halving turns the in-memory byte offset back into the 16-bit word count that
                // OpenFile doubles.
                bw.Write((icon.ImageAddress / 2).ReverseBytes());
                bw.Write(icon.AlphaColor.ReverseBytes());

                bw.BaseStream.Seek(icon.ImageAddress, SeekOrigin.Begin);
                // Rows form the outer loop and columns the inner one, giving the same x + y*width
                // layout that OpenFile reads.
                for (int i = 0; i < icon.Height; i++)
                {
                    for (int j = 0; j < icon.Width; j++)
                    {
                        bw.Write(icon.Image[j, i].ReverseBytes());
                    }
                }
            }
            bw.Close();
        }

        public static IconInfo ConvertBitmapToIconInfo(Bitmap sourceImage, int iconId, int address)
        {
            // Width and height are cast to byte, so only sizes up to 255 fit. The top-left pixel's
            // 16-bit value becomes AlphaColor.
            var icon = new IconInfo((ushort)iconId, (byte)sourceImage.Width, (byte)sourceImage.Height, (uint)address, (ushort)ColorConverter.PixelBmp24ToBmp16(sourceImage.GetPixel(0, 0)));
            var img = new short[sourceImage.Width, sourceImage.Height];
            for (int i = 0; i < sourceImage.Width; i++)
            {
                for (int j = 0; j < sourceImage.Height; j++)
                {
                    img[i, j] = ColorConverter.PixelBmp24ToBmp16(sourceImage.GetPixel(i, j));
                }
            }
            icon.Image = img;

            return icon;
        }
    }
}
