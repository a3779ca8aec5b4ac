/*
 * Event data wrapping one DataTable, whose public setter lets handlers replace it; the picture
 * change and delete args derive from it.
 */
using System;
using System.Data;

namespace Dorrador.App.UnicView.RD.UnicViewRD.Picture
{
    public class NewImagesSelectedEventArgs : EventArgs
    {
        public DataTable TableIdFilePaths { get; set; }

        public NewImagesSelectedEventArgs(DataTable TableIdFilePaths)
        {
            this.TableIdFilePaths = TableIdFilePaths;
        }
    }
}
