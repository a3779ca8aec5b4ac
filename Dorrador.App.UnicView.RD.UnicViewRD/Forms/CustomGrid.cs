/*
 * A DataGridView that handles the Return key itself: it commits the current cell edit and consumes
 * the key instead of passing it to the base grid.
 */
using System.Windows.Forms;

namespace Dorrador.App.UnicView.RD.UnicViewRD.Forms
{
    public class CustomGrid : DataGridView
    {
        protected override bool  ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                this.EndEdit();
                if (SelectedCells.Count > 1)
                {
                    SelectedCells[1].Selected = false;
                }
                // Returning true marks the key as handled, so the base grid never sees Return.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
