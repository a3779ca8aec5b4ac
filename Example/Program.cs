/*
 * Dispatches on the first argument to one of four demos: finding a font cell size, packing
 * numbered images into an icon library, unpacking a library into PNG files, or showing the grid
 * control in a window. Any other first argument, or none at all, prints the usage line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dorrador.App.UnicView.RD.UnicViewRD.Forms;
using Dorrador.App.UnicView.Tools.FontGenerator;
using Dorrador.App.UnicView.Tools.IcoGenerator;

namespace Example
{
    /// <summary>
    /// Runs what each of the three parts offers from the command line.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the grid demo's window.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "font":
                    // Width and height come from the next two arguments; the printed size is -1 x
                    // -1 when no size covers both.
                    var size = RdSizeAproximator.GetClosestSize(new Size(int.Parse(args[1]), int.Parse(args[2])));
                    Console.WriteLine(size.Width + " x " + size.Height);
                    break;
                case "ico":
                    var bitmaps = new List<NumberedBitmap>();
                    for (int i = 2; i < args.Length; i++)
                    {
                        // Splitting at the first '=' only keeps any '=' inside the image path; an
                        // argument without '=' throws on parts[1], and a non-numeric index throws
                        // in int.Parse.
                        var parts = args[i].Split(new[] { '=' }, 2);
                        using (var image = new Bitmap(parts[1]))
                        {
                            // The copy is kept because the loaded image is disposed at the end of
                            // the using block, which also releases its file.
                            bitmaps.Add(new NumberedBitmap(IconGenerator.CloneBitmap(image), int.Parse(parts[0])));
                        }
                    }
                    // The library is written to args[1] only after every image has been read.
                    IconGenerator.GenerateIcoFile(bitmaps, args[1]);
                    break;
                case "open":
                    var icons = IconGenerator.OpenFile(args[1]);
                    if (icons == null)
                    {
                        Console.WriteLine("Nothing was read.");
                        break;
                    }
                    foreach (var icon in icons)
                    {
                        Console.Write(icon.ToString());
                        // Each icon becomes icon_<index>.png inside the directory given as
                        // args[2].
                        icon.GetBitmap().Save(Path.Combine(args[2], "icon_" + icon.IconIndex + ".png"), ImageFormat.Png);
                    }
                    break;
                case "grid":
                    var grid = new CustomGrid { Dock = DockStyle.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
                    grid.Columns.Add("id", "Icon number");
                    grid.Columns.Add("file", "File");
                    grid.Rows.Add("0", "first.png");
                    grid.Rows.Add("1", "second.png");
                    grid.Rows.Add("2", "third.png");
                    var form = new Form { Text = "CustomGrid" };
                    form.Controls.Add(grid);
                    Application.Run(form);
                    break;
                default:
                    Console.WriteLine("Example font W H | ico LIB N=IMAGE ... | open LIB DIR | grid");
                    break;
            }
        }
    }
}
