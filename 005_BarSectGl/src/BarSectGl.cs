/*
 * Draws one numbered section of a segmented bar on an OpenGL control. Properties store the section
 * number, section count, work mode, play flag and section state, and OnPaint reads them on every
 * repaint. OnPaint picks a gradient color from the mode and state, then picks an end or middle
 * image from the section's position. It renders that image, the section number above it and a
 * marker image below the number. Setting the mode also resets the three-way state to Off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using _RenderingEngine;
using _SectClassAux;
using _OpenGLControl;

namespace _BarSectGl
{
    /// <summary>
    /// This is stored as a byte. The values matter only in MANUALBUTTON mode.
    /// </summary>
    public enum SectionState : byte
    {
        /// <summary>
        /// In MANUALBUTTON mode, Off paints the red gradient, OnLeft paints green and OnRight
        /// paints gray.
        /// </summary>
        Off = 0,
        OnLeft = 1,
        OnRight = 2
    }


    public class BarSectGl : OpenGLControl
    {

        #region Build-in parametrs
        #region private fields
        private bool UClearBackground = true;
        private int UPorcentTop = 70;                 // 70 % by default
        private Font UBarSectFont = new Font("DefaultFont", 14f, FontStyle.Bold);
        private SolidBrush UTextSolidBrush = new SolidBrush(Color.White);
        private bool UPlayMode = false;
        private int UNumberSection = 0;
        private Color URenterTextColor = Color.White;
        private bool UNeedSimpleStateAuto = true;
        private bool UNeedSimpleStateManual = true;
        /// <summary>
        /// Starts as Off (zero) and is put back to Off each time UModeWork is assigned.
        /// </summary>
        private SectionState UNeedStateFull;
        private SectionsModeWork UStatesWork = SectionsModeWork.MANUALBUTTON;
        /// <summary>
        /// OnPaint only draws when this is between 1 and 14. Its value minus one becomes part of
        /// the image name, so 5 sections give "BarSectR4End".
        /// </summary>
        public int UCountSections;
        private SolidBrush USolidBrush = new SolidBrush(Color.Red);
        private Color USectionOffColor = Color.Gray;
        private Color USectionOnLeftColor = Color.Green;
        private Color USectionOnRightColor = Color.Red;
        public SectionState UStateFullLast;
        #endregion

        #region constructor
        public BarSectGl(Int32 w, Int32 h)
        {
            InitializeComponent();
            Height = h;
            Width = w;
        }
        #endregion
        #endregion
        #region events

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Outside the range 1 to 14, only the base painting runs.
            if (UCountSections<1 || UCountSections> 14)
            {
                return;
            }

            // A number above the count draws nothing. Zero is not rejected: with 3 sections,
            // UNumber 0 fails both the first and last checks, so it takes the middle image and
            // shows the text "0".
            if(UNumber > UCountSections)
            {
                return;
            }

            // This green default stays in place when the mode matches none of the cases below.
            string UEtalonImage = "BarSectGreen1";
            switch (UStatesWork)
            {
                case SectionsModeWork.AUTOREAL:
                case SectionsModeWork.AUTOVIRTUAL:
                    // Both auto modes light the section green only while play mode is on and the
                    // auto flag is set. Otherwise they use gray.
                    if (UPlayMode && UNeedSimpleStateAuto==true)
                    {
                        UEtalonImage = "BarSectGreen1";
                    }
                    else
                    {
                        UEtalonImage = "BarSectGray";
                    }
                    break;
                case SectionsModeWork.MANUAL:
                    if (UPlayMode && UNeedSimpleStateManual == true)
                    {
                        UEtalonImage = "BarSectGreen1";
                    }
                    else
                    {
                        UEtalonImage = "BarSectGray";
                    }
                    break;
                case SectionsModeWork.MANUALBUTTON:

                    // Only MANUALBUTTON mode reads the three-way section state. The other modes use
                    // the boolean flags instead.
                    switch (UNeedStateFull)
                    {
                        case  SectionState.Off:
                            UEtalonImage = "BarSectRed2";
                            break;
                        case SectionState.OnLeft:
                            UEtalonImage = "BarSectGreen1";
                            break;
                        case SectionState.OnRight:
                            UEtalonImage = "BarSectGray";
                            break;
                    }
                    break;
                // This mode ignores play mode and reads only the manual flag.
                case SectionsModeWork.MANUALVIRTUAL:
                    if (UStateSimpleManual)
                    {
                        UEtalonImage = "BarSectGreen1";
                    }
                    else
                    {
                        UEtalonImage = "BarSectGray";
                    }
                    break;

            }


            // Maps the chosen image name to a gradient: green and red map directly, and any other
            // name falls back to gray.
            GradientColor UBarColor= VertGradientColor.Green1;

            if (UEtalonImage == "BarSectGreen1")
            {
                UBarColor = VertGradientColor.Green1;
            }
            else if (UEtalonImage == "BarSectRed2")
            {
                UBarColor = VertGradientColor.Red2;
            }
            else
            {
                UBarColor = VertGradientColor.Gray2;
            }



            string UName = string.Concat("BarSectR", (UCountSections-1).ToString(),"End");
            Size USizeSectR = GetImageSize(UName);

            // The middle image shares the same count-based prefix. For example, 4 sections give
            // "BarSectR3End" and "BarSectR3Middle".
            string UName2 = string.Concat("BarSectR", (UCountSections-1).ToString(), "Middle");

            string UName3 = "BarSectVubMetki";
            Size USizeSectV = GetImageSize(UName3);

            // Horizontal offset that centers the marker under the section image. A section 40 wide
            // and a marker 20 wide give 10.
            int UCenterImageX = (USizeSectR.Width - USizeSectV.Width) / 2;

            string UImageEnd;
            Flip UflipImage;
            // The first section draws the End image as is, the last draws the same End image
            // flipped vertically, and the rest use the Middle image. With a single section,
            // UNumber 1 matches this first branch, so the image is not flipped.
            if (UNumber == 1)
            {
                UImageEnd = UName;
                UflipImage = Flip.None;
            }
            else if (UNumber == UCountSections)
            {
                UImageEnd = UName;
                UflipImage = Flip.Vert;
            }            
            else
            {
                UImageEnd = UName2;
                UflipImage = Flip.None;
            }

            // The section image is drawn from the left edge, 12 units down, tinted with the
            // gradient chosen above.
            RenderImage(UImageEnd, 0, 12f, Align.LeftTop, UflipImage,UBarColor);

            // The number is drawn into a band as wide as the section image and 45 high. The marker
            // below starts at that same height of 45.
            RenderText(FontFamily, FontBold, 0, FontSize, Align.Top, 0, 0, USizeSectR.Width, 45, UNumber.ToString(), ForeColor);          
            RenderImage(UName3, UCenterImageX, 45, Align.LeftTop);

        }
        #endregion

        #region properties

        public bool EnableClearBackground
        {
            get { return UClearBackground; }
            set { UClearBackground = value; }
        }

        public Int32 UPorcenjeTop
        {
            get { return UPorcentTop; }
            set { UPorcentTop = value; }
        }

        public Int32 UNumber
        {
            get { return UNumberSection; }
            set { UNumberSection = value; }
        }

        public Font UFont
        {
            get { return UBarSectFont; }
            set { UBarSectFont = value; }
        }

        public Color UTextColor
        {
            get { return URenterTextColor; }
            // Also updates the text brush so its color matches the stored text color.
            set { URenterTextColor = value; UTextSolidBrush.Color = URenterTextColor; ; }
        }

        public bool UPlay
        {
            get { return UPlayMode; }
            set
            {
                if (value == true && UPlayMode == false ||
                    value == false && UPlayMode == true)
                {
                    UPlayMode = value;
                }
                UPlayMode = value;
            }
        }

        public bool UStateSimpleAuto
        {
            get { return UNeedSimpleStateAuto; }
            set { UNeedSimpleStateAuto = value; }
        }

        public bool UStateSimpleManual
        {
            get { return UNeedSimpleStateManual; }
            set { UNeedSimpleStateManual = value; }
        }

        public SectionState UStateFull
        {
            get { return UNeedStateFull; }
            set { UNeedStateFull = value; }
        }

        public SectionsModeWork UModeWork
        {
            get { return UStatesWork;}
            set
            {
                // When moving from AUTOREAL to MANUAL with the auto flag
                // on, the manual flag is forced on. This keeps the section lit across the switch.
                if (value == SectionsModeWork.MANUAL && 
                    UStatesWork == SectionsModeWork.AUTOREAL &&
                    UNeedSimpleStateAuto ==true)
                {
                    UNeedSimpleStateManual = true;
                }
                UStatesWork = value;
                // This runs on every assignment, even to the current mode, so a section in
                // MANUALBUTTON mode shows red after any mode set.
                UNeedStateFull = SectionState.Off;
            }
        }

        public Color UStateOffColor
        {
            get { return USectionOffColor; }
            set { USectionOffColor = value; }
        }

        public Color UStateOnLeftColor
        {
            get { return USectionOnLeftColor; }
            set { USectionOnLeftColor = value; }
        }

        public Color UStateOnRightColor
        {
            get { return USectionOnRightColor; }
            set { USectionOnRightColor = value; }
        }
        #endregion

        #region HDD methods
        /// <summary>
        /// Sets up DPI-based autoscaling with a 96 DPI base. The constructor applies the width and
        /// height after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "BarSectGl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
