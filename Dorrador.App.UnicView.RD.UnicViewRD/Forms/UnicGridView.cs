/*
 * Event argument types for picture events, carrying picture ids and, where derived from
 * NewImagesSelectedEventArgs, a DataTable. Constructors set every value. Only TopSpeed and Bit24
 * have public setters, so handlers can overwrite them. No argument is checked, so a null list or
 * table is stored as given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Dorrador.App.UnicView.RD.UnicViewRD.Picture;

namespace Dorrador.App.UnicView.RD.UnicViewRD.Forms
{
    public class PicID_ChangeRequestedEventArgs : NewImagesSelectedEventArgs
    {
        /// <summary>
        /// The table goes to the base class, so handlers read it through TableIdFilePaths, the same
        /// as for a new-image selection.
        /// </summary>
        public PicID_ChangeRequestedEventArgs(int OldPicId, int NewPicId, DataTable TableIdFilePaths)
            : base(TableIdFilePaths)
        {
            this.OldPicId = OldPicId;
            this.NewPicId = NewPicId;
        }

        public int OldPicId { get; private set; }
        public int NewPicId { get; private set; }
    }

    public class Images_DeletedEventArgs : NewImagesSelectedEventArgs
    {
        public Images_DeletedEventArgs(List<int> PicIdsToDelete, DataTable TableIdFilePaths)
            : base(TableIdFilePaths)
        {
            // Stores the caller's list itself, so later changes to that list show through these
            // event args.
            this.PicIdsToDelete = PicIdsToDelete;
        }

        public List<int> PicIdsToDelete { get; private set; }
    }

    public class CurrentImage_ChangedEventArgs : EventArgs
    {
        public CurrentImage_ChangedEventArgs(int PicId)
        {
            this.PicId = PicId;
        }

        public int PicId { get; private set; }
    }

    public class ImageRefreshRequestedEventArgs : EventArgs
    {
        public int PicId { get; private set; }

        public ImageRefreshRequestedEventArgs(int PicId)
        {
            this.PicId = PicId;
        }
    }

    public class SendImagesEventArgs : EventArgs
    {
        public List<int> PicIds { get; private set; }

        public bool TopSpeed { get; set; }

        public bool Bit24 { get; set; }

        public SendImagesEventArgs(List<int> picIds, bool topSpeed, bool bit24)
        {
            PicIds = picIds;
            TopSpeed = topSpeed;
            Bit24 = bit24; 
        }
    }
}
