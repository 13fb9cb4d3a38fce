/*
 * A details-mode ListView that paints its own column headers and draws one chosen column as push
 * buttons, turning a left-button release on that column into the ListViewExBeforeItemDelete event.
 * Both constructors hook the same three handlers, and OnCreateControl turns on owner drawing so
 * the two draw handlers run. On mouse-up, the click's X picks the column by summing widths, its
 * point picks the row by item bounds, and that row index is what subscribers receive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace PhotoLocker
{
    public delegate void ListViewExBeforeItemDeleteHandler(int nItem);


    public class ListViewEx : ListView
    {
        public Font HeaderFont { get; set; }
        public Color HeaderBackColor { get; set; }
        public Color HeaderTextColor { get; set; }

        /// <summary>
        /// Index of the column whose cells are drawn as buttons and whose clicks raise
        /// ListViewExBeforeItemDelete; SetDeleteButtonColumn writes this same field.
        /// </summary>
        public int DelBtnColumnIndex = -1;
        public event ListViewExBeforeItemDeleteHandler ListViewExBeforeItemDelete;

        public ListViewEx()
        {
            this.DrawSubItem += new DrawListViewSubItemEventHandler(ListViewEx_DrawSubItem);
            this.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(ListViewEx_DrawColumnHeader);

            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListViewEx_MouseUp);
        }

        public ListViewEx(IContainer container)
        {
            container.Add(this);

            this.DrawSubItem += new DrawListViewSubItemEventHandler(ListViewEx_DrawSubItem);
            this.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(ListViewEx_DrawColumnHeader);

            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListViewEx_MouseUp);

        }

        private void ListViewEx_MouseUp(Object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // GetItemIndex returns -1 when the release lands below the last row, and that -1
                // is still passed to subscribers if the column matches.
                int nItem = GetItemIndex(e.X, e.Y);
                int nColIndex = GetColumnIndex(e.X);
                if (nColIndex == this.DelBtnColumnIndex)
                {
                    if (ListViewExBeforeItemDelete != null)
                        ListViewExBeforeItemDelete(nItem);
                }
            }
        }

        private int GetColumnIndex(int nX)
        {
            int nWidth = 0;
            for (int i= 0; i<this.Columns.Count; i++)
            {
                nWidth += this.Columns[i].Width;
                // The test is inclusive and follows Columns order from x = 0: with widths 100 and
                // 80, X = 100 gives 0, X = 150 gives 1, and X = 200 gives -1.
                if (nX <= nWidth)
                    return i;
            }
            return -1;
        }

        private int GetItemIndex(int nX, int nY)
        {
            Point ptMouse = new Point(nX, nY);
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].Bounds.Contains(ptMouse))
                    return i;
            }
            return -1;
        }

        public void SetDeleteButtonColumn(int nCol)
        {
            this.DelBtnColumnIndex = nCol;
        }

        protected override void OnCreateControl()
        {
            // These settings run when the handle is created, so header colours and a font assigned
            // before then are replaced by maroon, white and an 11-point font of the control's own
            // face.
            this.View = View.Details;

            HeaderBackColor = Color.Maroon;
            HeaderTextColor = Color.White;
            HeaderFont = new Font(this.Font.Name, 11);

            this.GridLines = true;
            this.OwnerDraw = true;
            this.FullRowSelect = true;

            base.OnCreateControl();
        }

        private void ListViewEx_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();

            Brush brhBkgrnd = new SolidBrush(this.HeaderBackColor);
            Pen pn = new Pen(Color.Black, 2);
            // The band is a fixed 40 pixels tall whatever the header's own height, and the 2-pixel
            // black pen outlines it; the text rectangle below is inset one pixel inside that
            // outline.
            Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, 40);
            e.Graphics.FillRectangle(brhBkgrnd, rect);
            e.Graphics.DrawRectangle(pn, rect);

            Rectangle rctTmp = new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 2, rect.Height - 2);

            Brush brh = new SolidBrush(this.HeaderTextColor);
            e.Graphics.DrawString(e.Header.Text, this.HeaderFont, brh, rctTmp);
            brh.Dispose();
            pn.Dispose();
            brhBkgrnd.Dispose();
        }

        private void ListViewEx_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Every column except the button column falls back to stock drawing; the button shows
            // the sub-item's text in the normal, unpressed state.
            if (e.ColumnIndex != this.DelBtnColumnIndex)
            {
                e.DrawDefault = true;
                return;
            }

            e.DrawFocusRectangle(e.Bounds);
            ButtonRenderer.DrawButton(e.Graphics, e.Bounds, e.SubItem.Text, this.Font, false, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
        }
    }
}
