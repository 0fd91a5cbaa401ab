/*
 * Shows a dialog, centred on the primary screen, with one button per item stacked vertically so
 * the user can toggle each item's selection. Selection lives in ResuItemsSelected, which refers to
 * the caller's array, so every toggle is visible to the caller. Green text marks selected items
 * and navy marks unselected ones. An item whose license flag is false cannot be toggled: clicking
 * it shows a message and sets ResuCreateLicense. Clicking the picture box closes the form.
 */
#pragma warning disable

namespace _SetItemsFromList
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.Generic;
    using _MensajesPro;

    public partial class SetItemsFromList : Form
    {
        private List<Button> ButtonList = new List<Button>();

        Mensaje Msg = new Mensaje();
        public bool[] ResuItemsSelected;
        public bool ResuCreateLicense;

        bool[] _ItemsLicenses;
        int _Idioma;

        bool Ok = true;

        public SetItemsFromList(int Idioma, string Caption ,string[] ItemsString, bool[] ItemsSelected, bool[] ItemsLicenses, int ButtonWidth, int ButtonHeight, float sizeFont) {

            InitializeComponent();

            this.ResuItemsSelected = new bool[ItemsString.Length];
            // After this assignment the field refers to the caller's own array, not a copy.
            this.ResuItemsSelected = ItemsSelected;

            this._ItemsLicenses = new bool[ItemsString.Length];
            this._ItemsLicenses = ItemsLicenses;

            _Idioma = Idioma;

            for (int i = 0; i < ItemsString.Length; i++){
                Button NewButton = new Button();
                NewButton.Width = ButtonWidth;
                NewButton.Height = ButtonHeight;
                NewButton.BackColor = Color.White;
                NewButton.ForeColor = Color.Navy;
                NewButton.Font = new Font("Arial", sizeFont, FontStyle.Bold);

                NewButton.Text = ItemsString[i];
                // The tag holds the item index, which NewButton_Click reads back to find the
                // matching flags.
                NewButton.Tag = i;

                // Buttons are stacked with a 3-pixel gap, so with ButtonHeight 30 they sit at y 0,
                // 33 and 66.
                int AlturaBoton = ((ButtonHeight + 3) * i);
                NewButton.Location = new Point(3, AlturaBoton);
                NewButton.Click += new EventHandler(NewButton_Click);
                
                ButtonList.Add(NewButton);
                this.Controls.Add(NewButton);
            }
            // With three 30-pixel buttons and the 60-pixel picture, the height is 25 + 99 + 7 + 60
            // = 191.
            this.Size = new Size(ButtonWidth + 3 + 3, 25 + ((ButtonHeight + 3) * ItemsString.Length) + 7 + pictureBox1.Height );
            pictureBox1.Location = new Point(this.Width - pictureBox1.Width - 6, this.Height - pictureBox1.Height - 6 - 25);
            UpdateList();
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            this.Text = Caption;
        }

        private void UpdateList()
        {
            // ResuItemsSelected must have at least as many entries as there are buttons.
            for (int i = 0; i < ButtonList.Count; i++)
            {
                if (ResuItemsSelected[i])
                {
                    ButtonList[i].ForeColor = Color.Green;
                }
                else
                {
                    ButtonList[i].ForeColor = Color.Navy;
                }
            }
        }
        
        void NewButton_Click(object sender, EventArgs e)
        {
            int i = (int)((Button)sender).Tag;
            if (this._ItemsLicenses[i])
            {
                ResuItemsSelected[i] = !ResuItemsSelected[i];
            }
            else
            {
                Msg.MostrarOK(_Idioma, 58, 540);
                // Once set, this flag is never cleared in this class.
                this.ResuCreateLicense = true;
            }
            UpdateList();
        } 

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            Close();
        }
    }
}
