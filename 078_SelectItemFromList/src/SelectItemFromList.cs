/*
 * Shows a list of items as stacked buttons with a close key under them, and reports the tapped
 * item's value in ResuSelected. Each button's Tag keeps its index, and ValueOf maps that index to
 * a value, either from the optional value array or the index itself. The button whose value equals
 * ItemSelected is drawn green. ResuSelected starts as ItemSelected, so closing without a tap hands
 * that value back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace _SelectItemFromList
{
    /// <summary>
    /// One button per item, stacked as in SetItemsFromList. Tapping an item puts its value in
    /// ResuSelected and closes; the close key keeps the value the list opened with. Without a
    /// value array the value of an item is its index.
    /// </summary>
    public class SelectItemFromList : Form
    {
        public int ResuSelected;

        private List<Button> ButtonList = new List<Button>();
        private int[] _Values;
        private Button ButtClose;

        /// <summary>
        /// Passes a null value array, so each item's index is its value.
        /// </summary>
        public SelectItemFromList(string Caption, string[] ItemsString, int ItemSelected, int ButtonWidth, int ButtonHeight, float sizeFont)
            : this(Caption, ItemsString, null, ItemSelected, ButtonWidth, ButtonHeight, sizeFont)
        {
        }

        /// <summary>
        /// A list that only shows its items: nothing starts selected.
        /// </summary>
        public SelectItemFromList(string Caption, string[] ItemsString, int ButtonWidth, int ButtonHeight, float sizeFont)
            : this(Caption, ItemsString, null, -1, ButtonWidth, ButtonHeight, sizeFont)
        {
        }

        public SelectItemFromList(string Caption, string[] ItemsString, int[] ItemsValue, int ItemSelected, int ButtonWidth, int ButtonHeight, float sizeFont)
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = Caption;

            // A value array needs at least as many entries as ItemsString, or ValueOf throws for
            // the later items.
            _Values = ItemsValue;
            ResuSelected = ItemSelected;

            for (int i = 0; i < ItemsString.Length; i++)
            {
                Button NewButton = new Button();
                NewButton.Width = ButtonWidth;
                NewButton.Height = ButtonHeight;
                NewButton.BackColor = Color.White;
                // Without values, ItemSelected 2 turns the third button green; -1 turns none
                // green, since indexes are never negative.
                NewButton.ForeColor = (ValueOf(i) == ItemSelected) ? Color.Green : Color.Navy;
                NewButton.Font = new Font("Arial", sizeFont, FontStyle.Bold);
                NewButton.Text = ItemsString[i];
                // The index, not the value, is stored, so a click goes through ValueOf like the
                // highlight test does.
                NewButton.Tag = i;
                // Items sit 3 pixels apart; with ButtonHeight 50, item 2 is at y 109.
                NewButton.Location = new Point(3, (ButtonHeight + 3) * i + 3);
                NewButton.Click += new EventHandler(NewButton_Click);
                ButtonList.Add(NewButton);
                this.Controls.Add(NewButton);
            }

            ButtClose = new Button();
            ButtClose.Size = new Size(60, 60);
            ButtClose.BackColor = Color.White;
            ButtClose.ForeColor = Color.Navy;
            ButtClose.Font = new Font("Arial", 20f, FontStyle.Bold);
            ButtClose.Text = "X";
            // Right-aligned with the item buttons' right edge and 6 pixels below the last item.
            ButtClose.Location = new Point(ButtonWidth + 3 - ButtClose.Width, (ButtonHeight + 3) * ItemsString.Length + 6);
            ButtClose.Click += new EventHandler(ButtClose_Click);
            this.Controls.Add(ButtClose);

            // ButtonWidth + 6 leaves a 3-pixel margin on both sides of the item buttons.
            this.ClientSize = new Size(ButtonWidth + 6, ButtClose.Bottom + 3);
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        }

        private int ValueOf(int Index)
        {
            return (_Values == null) ? Index : _Values[Index];
        }

        void NewButton_Click(object sender, EventArgs e)
        {
            // The Tag holds a boxed int, so the cast unboxes it back to the index.
            ResuSelected = ValueOf((int)((Button)sender).Tag);
            Close();
        }

        void ButtClose_Click(object sender, EventArgs e)
        {
            // ResuSelected is left alone, so it keeps ItemSelected, or -1 from the show-only
            // constructor.
            Close();
        }
    }
}
