/*
 * Draws a key-style OpenGL control split into an optional title strip (background, icon, title
 * text, gap image) and a body (background image, item image, main text with either a small caption
 * or a right-side image, and an optional pair of lines). Most settings come in numbered sets 0–3
 * that ItemIndex selects, while the content text color comes from six slots that SubItemIndex
 * selects. The UpdateDato/UpdateIndexColor methods set those indices and Text from status values,
 * so the next OnPaint picks the matching assets. When the main text is wider than its area,
 * RenderContentText enables scissoring and slides the text by the RenderTimes count, and OnPaint
 * disables scissoring after the body text. SendEvent3Sec raises Event3Sec once a held press has
 * lasted the set time.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using OpenGLES;
using _RenderingEngine;
using _OpenGLControl;

namespace _KeyMultiInfoGl
{
    public class KeyMultiInfoGl : OpenGLControl
    {
        /// <summary>
        /// Matches the six ContentTxtColor slots (0–5) that SubItemIndex chooses from.
        /// </summary>
        protected const int _subItemCount = 6;

        /// <summary>
        /// Scissor-test capability passed to gl.Enable and gl.Disable. RenderContentText enables it
        /// only when text overflows, and each OnPaint branch disables it again after drawing its
        /// body content.
        /// </summary>
        private const uint GlScissorTest = 0x0C11;

        #region Protected Fields

        //섹션Image: 클릭해도 변하지 않는 정적인 감초 같은 배경
        public string TitleBkgndImgName;
        /// <summary>
        /// Tint for the title background image. UpdateIndexColor_teclaFPModule changes this object
        /// in place through Set and SetbyPercent rather than replacing it.
        /// </summary>
        public GradientColor TitleBkgndColor;

        //섹션Image: 
        public string TitleIconImgName0;
        public string TitleIconImgName1;
        public string TitleIconImgName2;
        public string TitleIconImgName3;
        public GradientColor TitleIconColor;
        public string TitleTxtFontFamily;

        //섹션Txt: 
        public string TitleTxt0;
        public string TitleTxt1;
        public string TitleTxt2;
        public string TitleTxt3;

        //섹션Image: 
        public string TitleContentGapImgName;

        //섹션Image: 아이템 간에 변하지 않는 정격이 배경
        public string ContentBkgndImgName;

        //섹션Image: 영상들
        public string NormalImgName0;
        public string NormalImgName1;
        public string NormalImgName2;
        public string NormalImgName3;
        public string PressedImgName0;
        public string PressedImgName1;
        public string PressedImgName2;
        public string PressedImgName3;
        /// <summary>
        /// These have no initializer; GetImgColor falls back to the normal color of the same index
        /// when the selected pressed color is null.
        /// </summary>
        public GradientColor PressedImgColor0;
        public GradientColor PressedImgColor1;
        public GradientColor PressedImgColor2;
        public GradientColor PressedImgColor3;

        //섹션Txt: 
        public string FontFamily0;
        public string FontFamily1;
        public string FontFamily2;
        public string FontFamily3;

        //섹션Txt: 
        public string ContentSmallTxtFontFamily;
        public string ContentSmallTxt0;
        public string ContentSmallTxt1;
        public string ContentSmallTxt2;
        public string ContentSmallTxt3;

        //섹션Image: 
        public string ContentRightImgName0;
        public string ContentRightImgName1;
        public string ContentRightImgName2;
        public string ContentRightImgName3;

        //섹션Txt: 
        public string ContentUpLineTxtFontFamily;
        public string ContentUpLineTxt;
        public string ContentDownLineTxtFontFamily;
        public string ContentDownLineTxt;

        #endregion

        #region Event Declarations

        /// <summary>
        /// Backing delegate for Event3Sec; SendEvent3Sec invokes it.
        /// </summary>
        private EventHandler _event3Sec;

        #endregion

        public Bitmap ImageBack0;

        /// <summary>
        /// Written through the TimerCurrent and TimerSetMs setters. SendEvent3Sec compares
        /// _timerCurrent minus PressedTickCount against _timerSetMs.
        /// </summary>
        protected int _timerCurrent = 0;
        protected int _timerSetMs = 0;

        /// <summary>
        /// RotateItem takes ItemIndex modulo ItemCount, so ItemCount must be positive;
        /// InitializeComponent sets 1, which keeps ItemIndex at 0.
        /// </summary>
        public int ItemCount = -1;
        /// <summary>
        /// Selects slot 0–3 for titles, images, fonts, small text and right images. Outside that
        /// range most getters return null, black or white defaults.
        /// </summary>
        public int ItemIndex = -1;
        /// <summary>
        /// Selects one of ContentTxtColor0–5; any other value makes ContentTxtColor read black.
        /// </summary>
        public int SubItemIndex = -1;

        #region Public Fields

        /// <summary>
        /// A value of 0 or less hides the whole title section, and OnPaint treats negatives as 0
        /// for layout.
        /// </summary>
        public int TitleAreaHeight = -1;

        public int TitleIconImgLeftMargin = -1;
        public int TitleTxtFontBold = -1;
        public float TitleTxtFontSize = -1f;
        
        public GradientColor TitleTxtColor0 = SolidColor.Black;
        public GradientColor TitleTxtColor1 = SolidColor.Black;
        public GradientColor TitleTxtColor2 = SolidColor.Black;
        public GradientColor TitleTxtColor3 = SolidColor.Black;

        public GradientColor NormalImgColor0 = SolidColor.White;
        public GradientColor NormalImgColor1 = SolidColor.White;
        public GradientColor NormalImgColor2 = SolidColor.White;
        public GradientColor NormalImgColor3 = SolidColor.White;

        public int FontBold0 = -1;
        public int FontBold1 = -1;
        public int FontBold2 = -1;
        public int FontBold3 = -1;
        public float FontSize0 = -1f;
        public float FontSize1 = -1f;
        public float FontSize2 = -1f;
        public float FontSize3 = -1f;

        /// <summary>
        /// Scroll cycle lengths counted in RenderTimes steps: hold at the start, move, hold at the
        /// end. The defaults give a 120-step cycle, and BodyMovingTimes must be non-zero.
        /// </summary>
        public int HeadKeepingTimes = 30;
        public int BodyMovingTimes = 60;
        public int TailKeepingTimes = 30;

        public GradientColor ContentTxtColor0 = SolidColor.Black;
        public GradientColor ContentTxtColor1 = SolidColor.Black;
        public GradientColor ContentTxtColor2 = SolidColor.Black;
        public GradientColor ContentTxtColor3 = SolidColor.Black;
        public GradientColor ContentTxtColor4 = SolidColor.Black;
        public GradientColor ContentTxtColor5 = SolidColor.Black;

        public int ContentSmallTxtFontBold = -1;
        public float ContentSmallTxtFontSize = -1f;

        public int ContentUpLineTxtFontBold = -1;
        public float ContentUpLineTxtFontSize = -1f;
        public int ContentDownLineTxtFontBold = -1;
        public float ContentDownLineTxtFontSize = -1f;

        #endregion

        #region Constructors

        public KeyMultiInfoGl()
        {
            InitializeComponent();
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Sections are drawn back to front in this order, so later images and text cover earlier
        /// ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //
            //  +----------------------------+
            //  | if()TitleAreaHeight > 0    |
            //  | title bkgnd img            |
            //  | icon img                   |
            //  | title txt                  |
            //  | title-body color gap img   |
            //  +----------------------------+
            //  | body bkgnd img             |
            //  | body img                   |
            //  | Text                       |
            //  |    h : font, image, side   |
            //  | ContentUpLineTxt           |
            //  | ContentDownLineTxt         |
            //  +----------------------------+
            //

            #region Prepare

            int titleHeight;
            {
                int titleAreaHeight = TitleAreaHeight;
                if (titleAreaHeight < 0)
                    titleAreaHeight = 0;
                // The body starts one row below the title area, where the gap image's top sits.
                // Example: TitleAreaHeight 30 gives titleHeight 31, and a hidden title still gives
                // titleHeight 1.
                titleHeight = titleAreaHeight + 1;
            }

            string iconImgName;
            string titleTxt;
            string fontFileName;
            int fontBold;
            float fontSize;
            string smallTxt;
            string rightImgName;

            int width = Width;
            // Height of the body band below the title; all body layout centers within it.
            int height = Height - titleHeight;
            string imgName;
            #endregion

            #region 섹션: 타이틀 

            // Title drawing uses the raw TitleAreaHeight, so a negative value hides the title just
            // as 0 does.
            if (TitleAreaHeight > 0)
            {
                // header bkgnd image
                if (TitleBkgndImgName != null && TitleBkgndImgName != String.Empty)
                    base.RenderImage(TitleBkgndImgName, 0f, 0f, Align.LeftTop, Flip.None, TitleBkgndColor);

                // icon image
                iconImgName = GetTitleIconImgName();
                if (iconImgName != null && iconImgName != String.Empty)
                {
                    Size sz = base.GetImageSize(iconImgName);
                    // Icon x is margin plus half the icon width, so its left edge lands on the
                    // margin. Example: margin 5 and a 20-wide icon give center 15, spanning 5–25,
                    // vertically centered in the title.
                    base.RenderImage(iconImgName,
                        TitleIconImgLeftMargin + sz.Width / 2f, TitleAreaHeight / 2f,
                        Align.Center, Flip.None, TitleIconColor);
                }

                // header text 
                titleTxt = GetTitleTxt();
                if (titleTxt != null && titleTxt != String.Empty)
                {
                    int marginX = 32;
                    // Titles of 6 or more characters start 2 pixels further left in a box 2 pixels
                    // wider: x 30 with width Width-30 instead of x 32 with width Width-32. The
                    // right edge stays at Width in both cases.
                    int compX = titleTxt.Length >= 6 ? 2 : 0;
                    base.RenderText(TitleTxtFontFamily, TitleTxtFontBold, 0, TitleTxtFontSize,
                        Align.Left, marginX - compX, 0, Width - marginX + compX, TitleAreaHeight, titleTxt,
                        TitleTxtColor);
                }

                // gap image
                if (TitleContentGapImgName != null && TitleContentGapImgName != String.Empty)
                {
                    // Drawn at y = TitleAreaHeight, the extra row that titleHeight reserves.
                    base.RenderImage(TitleContentGapImgName, 0f, titleHeight - 1,
                        Align.LeftTop);
                }
            }

            #endregion

            #region  섹션: 몸체배경타이틀이미지

            // 판단기준: ContentBkgndImgName?
            if (ContentBkgndImgName != null && ContentBkgndImgName != String.Empty)
            {
                // Body background is anchored at its top-left corner just below the title row.
                base.RenderImage(ContentBkgndImgName, 0, titleHeight, Align.LeftTop);
            }

            #endregion

            #region 섹션: 몸체이미지

            // 판단기준: 아이템인덱스 커서
            imgName = GetImgName();
            if (imgName != null && imgName != String.Empty)
            {
                // Item image is centered in the body band, using the pressed or normal name and
                // color according to Capture.
                base.RenderImage(imgName, Width / 2f, titleHeight + height / 2f, Align.Center, Flip.None, GetImgColor());
            }

            #endregion

            #region 섹션: 몸체테스트 기존

            #region 몸체텍스트

            // [KO 고정텍스트]
            if (Text != null && Text != String.Empty)
            {
                // Main Text
                fontFileName = GetFontFamily();
                fontBold = GetFontBold();
                fontSize = GetFontSize();
                // Measured once; its width decides overflow in RenderContentText, and its height
                // sets the vertical margin used for the small text.
                Size sz = base.GetTextSize(fontFileName, fontBold, 0, fontSize, Text);

                // Small Text
                smallTxt = GetContentSmallTxt();
                // Small text takes priority: the right image is considered only when the current
                // item's small text is null or empty.
                if (smallTxt == null || smallTxt == String.Empty)
                {
                    // Right Image
                    rightImgName = GetContentRightImgName();
                    if (rightImgName != null && rightImgName != String.Empty)
                    {
                        Size imageSize = base.GetImageSize(rightImgName);
                        int rm = 3; // right margin
                        // Text area runs from x 0 to textX, leaving room for the image plus
                        // margin. Example: body width 200 and a 24-wide image give textX 173.
                        int textX = width - imageSize.Width - rm;

                        bool overflow;
                        int right;
                        // The returned right is the right edge of the centered text. Example: area
                        // 173 and text 100 give right 136, so the image is centered at 136+3+12 =
                        // 151.
                        RenderContentText(fontFileName, fontBold, 0, fontSize,
                            Align.Center, 0, titleHeight, textX, height, sz.Width, out overflow, out right);

                        base.RenderImage(rightImgName, right + rm + imageSize.Width / 2f, titleHeight + height / 2f,
                            Align.Center);

                        // Scissoring stays on through the right image draw and is turned off only
                        // here, after the text and image.
                        if (overflow)
                            gl.Disable(GlScissorTest);
                    }
                    else
                    {
                        bool overflow;
                        int right;
                        // With no small text and no right image, the text is centered across the
                        // full body width.
                        RenderContentText(fontFileName, fontBold, 0, fontSize,
                            Align.Center, 0, titleHeight, width, height, sz.Width, out overflow, out right);

                        if (overflow)
                            gl.Disable(GlScissorTest);
                    }
                }
                else
                {
                    Size szSmall = base.GetTextSize(ContentSmallTxtFontFamily, ContentSmallTxtFontBold, 0,
                                                    ContentSmallTxtFontSize, smallTxt);
                    int rm = 3; // right-margin
                    int textX = width - szSmall.Width - rm;
                    // Margin is the space left above or below the main text when it is centered
                    // vertically in the body.
                    int margin = (height - sz.Height) / 2;

                    bool overflow;
                    int right;
                    // center text
                    RenderContentText(fontFileName, fontBold, 0, fontSize,
                                           Align.Center, 0, titleHeight, textX, height, sz.Width, out overflow, out right);

                    // down text
                    int smallHeight = (margin * 2) + szSmall.Height;
                    // The small text box ends at the body bottom and is margin*2 taller than the
                    // small text. Example: body 69, main 40, small 20 gives margin 14, box 48
                    // starting at titleHeight+21. Centering in that box puts the small text's
                    // bottom level with the main text's bottom.
                    int smallStartY = titleHeight + (height - smallHeight);

                    // Small text starts rm pixels right of the main text's right edge and uses the
                    // SubItemIndex color, like the main text.
                    base.RenderText(ContentSmallTxtFontFamily, ContentSmallTxtFontBold, 0,
                                    ContentSmallTxtFontSize,
                                    Align.Center, right + rm, smallStartY, szSmall.Width, smallHeight, smallTxt,
                                    ContentTxtColor);

                    if (overflow)
                        gl.Disable(GlScissorTest);
                }
            }

            #endregion

            #region 몸체 맨 위와 바닥에 나타나는 그림자

            // Both the up and down lines need non-empty text, or neither is drawn.
            if (ContentUpLineTxt != null && ContentUpLineTxt != String.Empty && ContentDownLineTxt != null &&
                ContentDownLineTxt != String.Empty)
            {
                Size szUpSmall = base.GetTextSize(ContentUpLineTxtFontFamily, ContentUpLineTxtFontBold, 0,
                                ContentUpLineTxtFontSize, ContentUpLineTxt);
                Size szDownSmall = base.GetTextSize(ContentDownLineTxtFontFamily, ContentDownLineTxtFontBold, 0,
                    ContentDownLineTxtFontSize, ContentDownLineTxt);

                int fg = 8; // found gap
                // Each box omits the other line's height plus fg at one end. Centering text in
                // these boxes pushes the up line toward the body top and the down line toward the
                // body bottom.
                int smallDownStartY = height - szDownSmall.Height - fg;
                int smallUpStartY = height - szUpSmall.Height - fg;

                base.RenderText(ContentUpLineTxtFontFamily, ContentUpLineTxtFontBold, 0,
                    ContentUpLineTxtFontSize,
                    Align.Center, 0, titleHeight, Width, smallDownStartY, ContentUpLineTxt, ContentTxtColor);

                // This box starts smallUpStartY below the body top, so it always ends exactly at
                // titleHeight + height.
                base.RenderText(ContentDownLineTxtFontFamily, ContentDownLineTxtFontBold, 0,
                    ContentDownLineTxtFontSize,
                    Align.Center, 0, titleHeight + height - smallUpStartY, Width, smallUpStartY, ContentDownLineTxt,
                    ContentTxtColor);
            }

            #endregion

            #endregion

        }

        #region Method

        /// <summary>
        /// Runs from the constructor after the field initializers, so its values win. For example,
        /// TitleTxtColor0–3 end up white rather than black, and ItemIndex and SubItemIndex start at
        /// 0 rather than -1. Layout is suspended around the assignments.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = SolidColor.Transparent;
            BkgndOverColor = new SolidColor(0x7F4040FF);
            ContentBkgndImgName = "texture\\key_menu_bkgnd.png";
            ContentDownLineTxtFontFamily = null;
            ContentDownLineTxtFontBold = 0;
            ContentDownLineTxtFontSize = 40f;
            ContentRightImgName0 = null;
            ContentRightImgName1 = null;
            ContentRightImgName2 = null;
            ContentRightImgName3 = null;
            ContentSmallTxt0 = String.Empty;
            ContentSmallTxt1 = String.Empty;
            ContentSmallTxt2 = String.Empty;
            ContentSmallTxt3 = String.Empty;
            ContentSmallTxtFontFamily = null;
            ContentSmallTxtFontBold = 0;
            ContentSmallTxtFontSize = 16f;
            ContentTxtColor0 = SolidColor.White;
            ContentTxtColor1 = VertGradientColor.Green1;
            ContentTxtColor2 = new SolidColor(0xFFECAC00);
            ContentTxtColor3 = VertGradientColor.Red2;
            ContentTxtColor4 = new SolidColor(0xFFADBE13);
            ContentTxtColor5 = VertGradientColor.Gray2;
            ContentUpLineTxtFontFamily = null;
            ContentUpLineTxtFontBold = 0;
            ContentUpLineTxtFontSize = 28f;
            FontFamily0 = null;
            FontFamily1 = null;
            FontFamily2 = null;
            FontFamily3 = null;
            FontBold0 = 0;
            FontBold1 = 0;
            FontBold2 = 0;
            FontBold3 = 0;
            FontSize0 = 36f;
            FontSize1 = 36f;
            FontSize2 = 36f;
            FontSize3 = 36f;
            ForeColor = SolidColor.White;
            ItemCount = 1;
            ItemIndex = 0;
            Name = "KeyControl2";
            NormalImgName0 = null;
            PressedImgName0 = null;
            SubItemIndex = 0;
            Text = String.Empty;
            TitleBkgndColor = new GradientColor(HorzGradientColor.Black1);
            TitleBkgndImgName = "texture\\key_title_bkgnd.png";
            TitleAreaHeight = 30;
            TitleContentGapImgName = "texture\\key_title_gap.png";
            TitleIconColor = SolidColor.Orange1;
            TitleIconImgName0 = null;
            TitleIconImgName1 = null;
            TitleIconImgName2 = null;
            TitleIconImgName3 = null;
            TitleIconImgLeftMargin = 5;
            TitleTxt0 = String.Empty;
            TitleTxt1 = String.Empty;
            TitleTxt2 = String.Empty;
            TitleTxt3 = String.Empty;
            TitleTxtColor0 = SolidColor.White;
            TitleTxtColor1 = SolidColor.White;
            TitleTxtColor2 = SolidColor.White;
            TitleTxtColor3 = SolidColor.White;
            TitleTxtFontFamily = null;
            TitleTxtFontBold = 0;
            TitleTxtFontSize = 18f;
            ResumeLayout(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Maps ItemIndex 0–3 to an icon name; any other index returns null, which OnPaint treats
        /// as no icon.
        /// </summary>
        public string GetTitleIconImgName()
        {
            switch (ItemIndex)
            {
                case 0: return TitleIconImgName0;
                case 1: return TitleIconImgName1;
                case 2: return TitleIconImgName2;
                case 3: return TitleIconImgName3;
            }
            return null;
        }

        public string GetTitleTxt()
        {
            switch (ItemIndex)
            {
                case 0: return TitleTxt0;
                case 1: return TitleTxt1;
                case 2: return TitleTxt2;
                case 3: return TitleTxt3;
            }
            return null;
        }

        /// <summary>
        /// Reads and writes the slot that ItemIndex selects. Writing with ItemIndex outside 0–3
        /// changes nothing, and reading then returns black.
        /// </summary>
        public GradientColor TitleTxtColor
        {
            get
            {
                switch (ItemIndex)
                {
                    case 0: return TitleTxtColor0;
                    case 1: return TitleTxtColor1;
                    case 2: return TitleTxtColor2;
                    case 3: return TitleTxtColor3;
                }
                return SolidColor.Black;
            }
            set
            {
                switch (ItemIndex)
                {
                    case 0: TitleTxtColor0 = value; break;
                    case 1: TitleTxtColor1 = value; break;
                    case 2: TitleTxtColor2 = value; break;
                    case 3: TitleTxtColor3 = value; break;
                }
            }
        }

        public string GetNormalImgName()
        {
            switch (ItemIndex)
            {
                case 0: return NormalImgName0;
                case 1: return NormalImgName1;
                case 2: return NormalImgName2;
                case 3: return NormalImgName3;
            }
            return null;
        }

        public GradientColor GetNormalImgColor()
        {
            switch (ItemIndex)
            {
                case 0: return NormalImgColor0;
                case 1: return NormalImgColor1;
                case 2: return NormalImgColor2;
                case 3: return NormalImgColor3;
            }
            return SolidColor.White;
        }

        public string GetPressedImgName()
        {
            switch (ItemIndex)
            {
                case 0: return PressedImgName0;
                case 1: return PressedImgName1;
                case 2: return PressedImgName2;
                case 3: return PressedImgName3;
            }
            return null;
        }

        public GradientColor GetPressedImgColor()
        {
            switch (ItemIndex)
            {
                case 0: return PressedImgColor0;
                case 1: return PressedImgColor1;
                case 2: return PressedImgColor2;
                case 3: return PressedImgColor3;
            }
            return SolidColor.White;
        }

        /// <summary>
        /// While Capture is set, the pressed name is used if it is non-empty; otherwise the normal
        /// name for the same ItemIndex is used.
        /// </summary>
        public string GetImgName()
        {
            if (Capture)
            {
                return GetPressedImgName() is var imgName && imgName != null && imgName != String.Empty ?
                    imgName : GetNormalImgName();
            }

            return GetNormalImgName();
        }

        /// <summary>
        /// Same choice as GetImgName, but for the tint: the pressed color is used only when it is
        /// not null.
        /// </summary>
        public GradientColor GetImgColor()
        {
            if (Capture)
            {
                return GetPressedImgColor() is var color && !ReferenceEquals(color, null) ? color : GetNormalImgColor();
            }

            return GetNormalImgColor();
        }


        /// <summary>
        /// Any ItemIndex other than 1–3, including -1, falls through to FontFamily0.
        /// </summary>
        public string GetFontFamily()
        {
            switch (ItemIndex)
            {
                case 1: return FontFamily1;
                case 2: return FontFamily2;
                case 3: return FontFamily3;
            }
            return FontFamily0;
        }

        public int GetFontBold()
        {
            switch (ItemIndex)
            {
                case 1: return FontBold1;
                case 2: return FontBold2;
                case 3: return FontBold3;
            }
            return FontBold0;
        }

        public float GetFontSize()
        {
            switch (ItemIndex)
            {
                case 1: return FontSize1;
                case 2: return FontSize2;
                case 3: return FontSize3;
            }
            return FontSize0;
        }

        /// <summary>
        /// Indexed by SubItemIndex rather than ItemIndex, so a status update can recolor the text
        /// without changing the item's images.
        /// </summary>
        public GradientColor ContentTxtColor
        {
            get
            {
                switch (SubItemIndex)
                {
                    case 0: return ContentTxtColor0;
                    case 1: return ContentTxtColor1;
                    case 2: return ContentTxtColor2;
                    case 3: return ContentTxtColor3;
                    case 4: return ContentTxtColor4;
                    case 5: return ContentTxtColor5;
                }
                return SolidColor.Black;
            }
            set
            {
                switch (SubItemIndex)
                {
                    case 0: ContentTxtColor0 = value; break;
                    case 1: ContentTxtColor1 = value; break;
                    case 2: ContentTxtColor2 = value; break;
                    case 3: ContentTxtColor3 = value; break;
                    case 4: ContentTxtColor4 = value; break;
                    case 5: ContentTxtColor5 = value; break;
                }
            }
        }

        /// <summary>
        /// Out-of-range ItemIndex returns null, which OnPaint handles like empty and which leads it
        /// to the right-image branch.
        /// </summary>
        public string GetContentSmallTxt()
        {
            switch (ItemIndex)
            {
                case 0: return ContentSmallTxt0;
                case 1: return ContentSmallTxt1;
                case 2: return ContentSmallTxt2;
                case 3: return ContentSmallTxt3;
            }
            return null;
        }

        /// <summary>
        /// Right-image name for the current ItemIndex; null for indices outside 0–3.
        /// </summary>
        public string GetContentRightImgName()
        {
            switch (ItemIndex)
            {
                case 0: return ContentRightImgName0;
                case 1: return ContentRightImgName1;
                case 2: return ContentRightImgName2;
                case 3: return ContentRightImgName3;
            }
            return null;
        }

        #region Additinal Methods - RenderingEngine

        /// <summary>
        /// Draws Text in ContentTxtColor inside the given box. When textWidth reaches the box
        /// width, it enables scissoring over the whole control, replaces x with the scroll offset
        /// and reports overflow, so the caller must disable scissoring afterwards. right assumes
        /// the text is centered: x plus half of width plus textWidth.
        /// </summary>
        public void RenderContentText(string fontFileName, int bold, int italic, float fontSize, Align align, int x,
                                      int y,
                                      int width, int height, int textWidth, out bool overflow, out int right)
        {
            if (textWidth >= width)
            {
                gl.Enable(GlScissorTest);
                SetScissor(0, 0, Width, Height);
                overflow = true;
                x = CalcContentTextPos(textWidth, width);
            }
            else
                overflow = false;

            base.RenderText(fontFileName, bold, italic, fontSize, align, x, y, width, height, Text, ContentTxtColor);
            // Example: x 0, width 173, textWidth 100 gives (173+100)/2 = 136, the centered text's
            // right edge.
            right = x + (width + textWidth) / 2;
        }

        #endregion

        protected int CalcContentTextPos(int textWidth, int textAreaWidth)
        {
            // The extra 4 pixels keep a 2-pixel margin at each end of the scroll. Example: text
            // 210 in area 200 gives overhang 14, so offsets run from +7 to -7. Centered text
            // starting at -5 then moves between left edge 2 and right edge 198.
            int maxOverhang = textWidth + 4 - textAreaWidth;

            int totalTimes = HeadKeepingTimes + BodyMovingTimes + TailKeepingTimes;
            // Position within the current cycle, taken from the RenderTimes counter modulo the
            // total of the three phases.
            int cycleT = RenderTimes % totalTimes;

            if (cycleT <= HeadKeepingTimes)
                return maxOverhang / 2;
            else if (cycleT <= (HeadKeepingTimes + BodyMovingTimes))
            {
                cycleT -= HeadKeepingTimes;
                // Linear move from +overhang/2 down to -overhang/2. Example: overhang 14 and
                // BodyMovingTimes 60; at cycleT 30 after the head phase the offset is 7 - 14*30/60
                // = 0.
                return maxOverhang / 2 - maxOverhang * cycleT / BodyMovingTimes;
            }

            // Tail phase holds the far end until the cycle wraps back to the start offset.
            return -maxOverhang / 2;
        }

        #endregion

        #endregion

        #region Event Methods

        /// <summary>
        /// Add and remove are synchronized on the instance so concurrent subscriptions don't lose
        /// updates to _event3Sec.
        /// </summary>
        public event EventHandler Event3Sec
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _event3Sec += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _event3Sec -= value; }
        }

        #region Additinal Methods

        public bool KeyActive
        {
            // Active means item slot 1; setting false selects slot 0, not the previous slot.
            get { return ItemIndex == 1; }
            set { ItemIndex = value ? 1 : 0; }
        }

        /// <summary>
        /// Alias that reads and writes Text directly.
        /// </summary>
        public string TextKey
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Write-only; every write rechecks the long-press condition through SendEvent3Sec.
        /// </summary>
        public int TimerCurrent
        {
            set
            {
                _timerCurrent = value;
                SendEvent3Sec();
            }
        }

        /// <summary>
        /// Write-only; changing the threshold also triggers a recheck right away.
        /// </summary>
        public int TimerSetMs
        {
            set
            {
                _timerSetMs = value;
                SendEvent3Sec();
            }
        }

        public void RotateItem()
        {
            // Cycles through the items. Example: ItemCount 4 moves ItemIndex from 3 back to 0.
            ItemIndex = (ItemIndex + 1) % ItemCount;
        }

        // 이 함수는 누르고 있을 때마다 호출되야 한다.
        public void SendEvent3Sec()
        {
            // Fires only with a subscriber, while Capture is held, and once elapsed time reaches
            // the threshold. Clearing Capture first makes it fire once per press and switches
            // GetImgName back to the normal image.
            if (_event3Sec != null
                && Capture && (_timerCurrent - PressedTickCount) >= _timerSetMs)
            {
                Capture = false;
                _event3Sec(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// With a signal, the count of GPS satellites used picks the color slot: up to 4 gives 3,
        /// 5–7 gives 2, and 8 or more gives 1. No signal gives slot 0 and no antenna gives slot 5.
        /// numberOfGpsUsed must parse as an integer whenever a signal is reported.
        /// </summary>
        public void UpdateDato_teclaFPGps(bool isAntennaConnected, bool isSignAvailable,
                                          string typeSignAvailable, string numberOfGpsUsed)
        {
            if (isAntennaConnected)
            {
                if (isSignAvailable)
                {
                    int ngu = Int32.Parse(numberOfGpsUsed);
                    if (ngu <= 4)
                        SubItemIndex = 3;
                    else if (ngu <= 7)
                        SubItemIndex = 2;
                    else
                        SubItemIndex = 1;

                    // A one-character count is zero-padded. Example: type T with count "9" becomes
                    // "T; 09" in color slot 1.
                    Text = typeSignAvailable + "; " + (numberOfGpsUsed.Length == 1 ? "0" : String.Empty) +
                           numberOfGpsUsed;
                }
                else
                {
                    SubItemIndex = 0;
                    Text = "FINDING" + "; " + (numberOfGpsUsed.Length == 1 ? "0" : String.Empty) + numberOfGpsUsed;
                }
            }
            else
            {
                SubItemIndex = 5;
                Text = "GPS OFF";
            }
        }

        /// <summary>
        /// Only an empty string counts as a missing value. Missing data or no signal shows "--" in
        /// slot 0, tinted gray.
        /// </summary>
        public void UpdateDato_teclaFPDop(bool isAntennaConnected, bool isSignAvailable, string positionDilutionPresicion)
        {
            if (!isAntennaConnected || !isSignAvailable || positionDilutionPresicion == String.Empty)
            {
                SubItemIndex = 0;
                positionDilutionPresicion = "--";
                ContentTxtColor0 = VertGradientColor.Gray2;
            }
            else
            {
                ContentTxtColor0 = SolidColor.White;

                // Double.Parse follows the current culture's number format. Example: "1.5" is not
                // below 1.2 but is below 1.8, giving slot 2; 1.8 and above give slot 3.
                double? pdopVal = Double.Parse(positionDilutionPresicion);
                if (pdopVal < 1.2)
                    SubItemIndex = 1;
                else if(pdopVal < 1.8)
                     SubItemIndex = 2;
                else
                    SubItemIndex = 3;
            }
            
            Text = positionDilutionPresicion;
        }

        /// <summary>
        /// An open job shows the file name with item 0 and color 0; otherwise item 1 with color
        /// slot 5 and a fixed label.
        /// </summary>
        public void UpdateDato_teclaFP1_1teclaFPGestionMapas(bool thereIsMapJobOpen, string fileToJob)
        {
            if (thereIsMapJobOpen)
            {
                ItemIndex = 0;
                SubItemIndex = 0;
                Text = fileToJob;
            }
            else
            {
                ItemIndex = 1;
                SubItemIndex = 5;
                Text = "SIN MAPA";
            }
        }

        /// <summary>
        /// When the module is enabled, ItemIndex 0 is raised to 1 and other items are kept, and
        /// SubItemIndex reflects the RS-232 failure flag. With monitoring on, SetbyPercent recolors
        /// the title from the real and base values. Dark title text and icon are used only when it
        /// comes out green. The TitleTxtColor writes go to the current ItemIndex slot only, so they
        /// happen after ItemIndex is adjusted.
        /// </summary>
        public void UpdateIndexColor_teclaFPModule(bool UEnableModulo,
                                                bool EnableMonitoring, bool StatusRs232Fail,
                                                float realVal, float baseVal, float safePercentTolerance, float maxPercentTolerance)
        {
            if (UEnableModulo)
            {
                if (ItemIndex == 0) // 모듈의 설정값이 0인 경우 --> 0을 1로: 
                    ItemIndex = 1;

                SubItemIndex = StatusRs232Fail ? 0 : 1;

                if (EnableMonitoring)
                {
                    TitleBkgndColor.SetbyPercent(realVal, baseVal, safePercentTolerance, maxPercentTolerance,
                        SolidColor.Green, HorzGradientColor.Black1, VertGradientColor.Red2);

                    if (TitleBkgndColor.Equals(SolidColor.Green)) // [2013.2.12]
                    {
                        TitleTxtColor = SolidColor.Black1;
                        TitleIconColor = SolidColor.Black2;
                    }
                    else
                    {
                        TitleTxtColor = SolidColor.White;
                        TitleIconColor = SolidColor.White;
                    }
                }
                else
                {
                    TitleBkgndColor.Set(HorzGradientColor.Black1);
                    TitleTxtColor = SolidColor.White;
                    TitleIconColor = SolidColor.Orange1;
                }
            }
            else
            {
                // Disabled module resets to item 0 and color 0 and restores the default title
                // colors.
                ItemIndex = 0;
                SubItemIndex = 0;

                TitleBkgndColor.Set(HorzGradientColor.Black1);
                TitleTxtColor = SolidColor.White;         
                TitleIconColor = SolidColor.Orange1;
            }
		}

        #endregion

        #endregion
    }
}
