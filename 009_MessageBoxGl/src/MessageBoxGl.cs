/*
 * Shows a modal-style message box drawn with OpenGL, with a title icon, a wrapped message and
 * either one center button or a left/right button pair. A MessageShow overload fills the buttons
 * and text, picks which buttons are visible and shows the control. OnPaint word-wraps Text to the
 * width of TextMainAreaRectangle and centers the lines vertically in it. A button click hides the
 * box and leaves the answer in ResuOk for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using _KeyIconTextGl;
using _OpenGLControl;
using _RenderingEngine;

namespace _MessageBoxGl
{
    public class MessageBoxGl : OpenGLControl
    {
        public int TextMainMarginH = 10;              // 中間Text左右常數, 寬度需要再自行扣除
        public Rectangle TextMainAreaRectangle = new Rectangle();

        /// <summary>
        /// Written only by the button handlers: true for the center or right button, false for the
        /// left. It keeps its old value until a button is clicked.
        /// </summary>
        public bool ResuOk;
        public string TitleIconImgName;

        private KeyIconTextGL IconTextCenter;
        private KeyIconTextGL IconTextLeft;
        private KeyIconTextGL IconTextRight;
        /// <summary>
        /// Set by whichever MessageShow overload was called last; true means the two-button layout,
        /// which OnPaint marks with an extra image.
        /// </summary>
        private bool OkCancel;

        public MessageBoxGl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // OpenGLControl
            //
            this.FontFamily = "Microsoft JhengHei UI";
            this.FontBold = 0;
            this.FontSize = 30f;
            this.Text = "你確定要離開嗎???";
            this.ForeColor = SolidColor.Black;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MessageBoxGL";
            this.BackColor = SolidColor.Transparent;
            this.BkgndImgName = "MessageBoxBG";
            this.BkgndOverColor = SolidColor.Transparent;
            this.Size = new System.Drawing.Size(512, 472);
            this.Visible = false;

            TextMainAreaRectangle.X = 66;
            TextMainAreaRectangle.Y = 140;
            TextMainAreaRectangle.Width = 380;
            TextMainAreaRectangle.Height = 192;

            IconTextCenter = new KeyIconTextGL();
            IconTextCenter.Location = new Point(56, 332);
            this.IconTextCenter.Click += new EventHandler(this.BtnCenter_Click);
            this.IconTextCenter.ForeColor = SolidColor.Green1;
            this.IconTextCenter.Visible = false;
            this.Controls.Add(this.IconTextCenter);

            IconTextLeft = new KeyIconTextGL();
            IconTextLeft.Location = new Point(56, 332);
            this.IconTextLeft.Click += new EventHandler(this.BtnLeft_Click);
            this.IconTextLeft.Visible = false;
            this.IconTextLeft.Size = new System.Drawing.Size(199, 84);
            this.IconTextLeft.ForeColor = SolidColor.Red1;
            this.IconTextLeft.Visible = false;
            this.Controls.Add(this.IconTextLeft);

            this.IconTextRight = new KeyIconTextGL();
            IconTextRight.Location = new Point(257, 332);
            this.IconTextRight.Click += new EventHandler(this.BtnRight_Click);
            this.IconTextRight.Visible = false;
            this.IconTextRight.Size = new System.Drawing.Size(199, 84);
            this.IconTextRight.ForeColor = SolidColor.Green1;
            this.Controls.Add(this.IconTextRight);

            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (TitleIconImgName != null && TitleIconImgName != string.Empty)
            {
                Size titlesize = GetImageSize(TitleIconImgName);
                // The title icon is centered horizontally with its top at y = 99.
                RenderImage(TitleIconImgName, Width / 2f, 99, Align.Top);
            }

            if (Text != null && Text != string.Empty)
            {
                List<string> sl = new List<string>();
                string str = Text;
                List<string> sl2 = new List<string>();
                // Greedy word wrap: words are appended one by one until the measured width passes
                // TextMainAreaRectangle.Width, then the words that still fit become one line.
                sl = str.Split(' ').ToList();

                while (sl.Count > 0)
                {
                    string s = string.Empty;
                    string s2 = string.Empty;
                    bool b = false;
                    for (int j = 0; j < sl.Count; j++)
                    {
                        s2 = s;
                        // Each candidate line starts with a leading space, and that space is
                        // included in the measured width.
                        s = s + " " + sl[j];
                        if (GetTextSize(FontFamily, FontBold, 0, FontSize, s).Width > TextMainAreaRectangle.Width)
                        {
                            b = true;
                            // A first word that is wider than the area still gets its own line, so
                            // every pass removes at least one word and the loop ends.
                            if (j == 0)
                            {
                                sl2.Add(s);
                                sl.RemoveAt(0);
                            }
                            else
                            {
                                sl2.Add(s2);
                                sl.RemoveRange(0, j);
                            }
                            break;
                        }
                    }
                    // Nothing overflowed, so all remaining words go on the last line.
                    if (b == false)
                    {
                        sl2.Add(s);
                        sl.RemoveRange(0, sl.Count);
                    }
                }

                int l;
                for (int k = 0; k < sl2.Count; k++)
                {
                    Size size = GetTextSize(FontFamily, FontBold, 0, FontSize, sl2[k]);

                    // Total block height with a 20% gap between lines; e.g. h = 40, 3 lines: 120 +
                    // 8*2 = 136, StartY = (192-136)/2 + 140 = 168, lines at 168, 216, 264.
                    l = size.Height * (sl2.Count) + (int)(size.Height * 0.2f) * (sl2.Count - 1);
                    int StartY = (TextMainAreaRectangle.Height - l) / 2 + TextMainAreaRectangle.Y;
                    int SpaceH = size.Height + (int)(size.Height * 0.2f);
                    int PosY = StartY + k * SpaceH;

                    RenderText(FontFamily, FontBold, 0, FontSize, Align.Top, TextMainAreaRectangle.X, PosY, TextMainAreaRectangle.Width, SpaceH, sl2[k], ForeColor);
                }
            }

            if (OkCancel == true)
            {
                RenderImage("MessageBoxAlert1", 255, 332, Align.Left);
            }
        }

        /// <summary>
        /// One-button layout: only the center button is shown.
        /// </summary>
        public void MessageShow(string TituleIconName, string ButtonCenterIconName, string ButtonCenterText, string TextInfo)
        {
            TitleIconImgName = TituleIconName;

            IconTextCenter.IconImgName = ButtonCenterIconName;
            IconTextCenter.Text = ButtonCenterText;
            this.Text = TextInfo;

            IconTextLeft.Visible = false;
            IconTextCenter.Visible = true;
            IconTextRight.Visible = false;

            this.Visible = true;

            OkCancel = false;
        }

        /// <summary>
        /// Two-button layout: the left and right buttons are shown and the center one is hidden.
        /// </summary>
        public void MessageShow(string TituleIconName, string ButtonLeftIconName, string ButtonLeftText, string ButtonRightIconName, string ButtonRightText, string TextInfo)
        {
            TitleIconImgName = TituleIconName;

            IconTextLeft.IconImgName = ButtonLeftIconName;
            IconTextLeft.Text = ButtonLeftText;

            IconTextRight.IconImgName = ButtonRightIconName;
            IconTextRight.Text = ButtonRightText;

            this.Text = TextInfo;

            IconTextLeft.Visible = true;
            IconTextCenter.Visible = false;
            IconTextRight.Visible = true;

            OkCancel = true;

            Visible = true;
        }

        private void BtnCenter_Click(object sender, EventArgs e)
        {
            Visible = false;
            ResuOk = true;
        }

        /// <summary>
        /// Left is the negative answer, so the box closes with ResuOk false.
        /// </summary>
        private void BtnLeft_Click(object sender, EventArgs e)
        {
            Visible = false;
            ResuOk = false;
        }

        private void BtnRight_Click(object sender, EventArgs e)
        {
            Visible = false;
            ResuOk = true;
        }
    }
}
