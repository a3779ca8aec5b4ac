/*
 * Pairs an image with an integer index. NumberedBitmap hides the base Image with a Bitmap-typed
 * property, so the base property stays unset.
 */
using System;
using System.Drawing;

namespace Dorrador.App.UnicView.Tools.IcoGenerator
{
    public abstract class NumberedImage
    {
        public int Index { get; set; }
        public virtual Image Image { get; set; }
    }

    public class NumberedBitmap : NumberedImage
    {
        public new Bitmap Image { get; set; }

        public NumberedBitmap(Bitmap bitmap, int index)
        {
            Image = bitmap;
            Index = index;
        }
    }
}
