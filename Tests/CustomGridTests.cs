/*
 * Checks that pressing Enter in the grid commits the cell being edited and leaves the current cell
 * on the same row, for both full-row and cell selection.
 */
using System.Windows.Forms;
using Dorrador.App.UnicView.RD.UnicViewRD.Forms;
using Xunit;

namespace Tests
{
    public class CustomGridTests
    {
        /// <summary>
        /// This subclass exists only to reach the protected ProcessDialogKey, whose true result
        /// means the grid handled the key.
        /// </summary>
        private class EnterGrid : CustomGrid
        {
            public bool PressEnter()
            {
                return ProcessDialogKey(Keys.Return);
            }
        }

        // CellSelect leaves only the edited cell selected.
        [Theory]
        [InlineData(DataGridViewSelectionMode.FullRowSelect)]
        [InlineData(DataGridViewSelectionMode.CellSelect)]
        public void Enter_CommitsTheEditAndStaysOnTheRow(DataGridViewSelectionMode mode)
        {
            using (var form = new Form())
            {
                var grid = new EnterGrid { SelectionMode = mode };
                form.Controls.Add(grid);
                grid.Columns.Add("id", "Icon number");
                grid.Columns.Add("file", "File");
                grid.Rows.Add("1", "a.bmp");
                grid.Rows.Add("2", "b.bmp");
                // Showing the form gives the grid a window, so that editing can start.
                form.Show();

                // Column 1, row 0 is the file cell of the first row.
                grid.CurrentCell = grid[1, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "new.bmp";

                Assert.True(grid.PressEnter());
                Assert.Equal("new.bmp", grid[1, 0].Value);
                Assert.False(grid.IsCurrentCellInEditMode);
                Assert.Equal(0, grid.CurrentCell.RowIndex);
            }
        }
    }
}
