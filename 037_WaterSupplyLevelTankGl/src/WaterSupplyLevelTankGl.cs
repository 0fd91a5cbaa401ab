/*
 * Draws a water-tank gauge inside a titled info panel: a tank image, a liters reading and a
 * percent reading. Update turns a real and a base value into shared fields (image suffix, the two
 * texts, the symbol flags) and into title and content colors, and OnPaint reads those fields to
 * draw. Update only sets state, so its results appear on the next paint.
 */
using _RenderingEngine;
using _KeyMultiInfoGl;
using System.Windows.Forms;

namespace _WaterSupplyLevelTankGl {
    public class WaterSupplyLevelTankGl : KeyMultiInfoGl {
        /// <summary>
        /// Picks the tank image: OnPaint builds its file name from this suffix, so each value needs
        /// a matching image file.
        /// </summary>
        public string TankImageSuffix = string.Empty;

        public string Liters = string.Empty;
        public bool ShowLiterSymbol = true;

        public string Percents = string.Empty;
        public bool ShowPercentSymbol = true;

        #region CTORS

        public WaterSupplyLevelTankGl()
            : base() {
            this.InitializeComponent();
        }

        #endregion CTORS

        #region METHODS

        #region INITIALIZE COMPONENT

        /// <summary>
        /// Starts with empty texts and the "1x2x1y" tank, so until Update fills the texts only the
        /// tank image is drawn.
        /// </summary>
        void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SolidColor.Transparent;
            this.Liters = "";
            this.Name = "";
            this.Percents = "";
            this.ShowLiterSymbol = true;
            this.ShowPercentSymbol = true;
            this.TankImageSuffix = "1x2x1y";
            this.ResumeLayout(false);
        }

        #endregion INITIALIZE COMPONENT

        #region OVERRIDE mtd

        #region OnPaint

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // Render  IconTB
            base.RenderImage(
                "watersupplylevelgl\\image\\" + this.TankImageSuffix + "tb_Tank.gif", 7,
                base.TitleAreaHeight + 9, Align.Center);

            // With either text missing, only the title and tank image are drawn; this holds right
            // after construction.
            if (
                this.Liters == null ||
                this.Liters == string.Empty ||
                this.Percents == null ||
                this.Percents == string.Empty
            ) {
                return;
            }

            // Render  Liters
            int RemainWidth = this.Width - 80, RemianHeight = 60;
            // The text column starts at x=80, right of the tank image; the top band of 60 pixels
            // below the title holds the liters value.
            base.RenderText(
                "Segoe UI", 0, 0, 26, Align.LeftCenter, 80, base.TitleAreaHeight, RemainWidth, RemianHeight,
                this.Liters, base.ContentTxtColor
            );
            // The symbol column is the last 30 pixels of the width, overlapping the end of the
            // liters area.
            if (this.ShowLiterSymbol) {
                // Render  L
                base.RenderText(
                    "Tahoma", 0, 0, 16, Align.LeftCenter, this.Width - 30, base.TitleAreaHeight,
                    30, this.Height - base.TitleAreaHeight, "點", base.ContentTxtColor
                );
            }

            // Render  Percents
            if (this.ShowPercentSymbol) {
                // Render  Percents
                base.RenderText(
                    "Segoe UI", 0, 0, 20, Align.LeftCenter, 80, this.Height - 32,
                    RemainWidth - 11, 32, this.Percents, base.ContentTxtColor
                );
                // Render  Percent Symbol
                base.RenderText(
                    "Tahoma", 0, 0, 13, Align.LeftCenter, this.Width - 30,
                    this.Height - 32, 30, 32, "%", base.ContentTxtColor
                );
            } else {
                // Render  Percents
                base.RenderText(
                    "Segoe UI", 0, 0, 20, Align.LeftCenter, 80, this.Height - 32,
                    RemainWidth, 32, this.Percents, base.ContentTxtColor
                );
            }
        }

        #endregion OnPaint

        #endregion OVERRIDE mtd

        #region PUBLIC mtd

        /// <summary>
        /// Three modes: module off shows fixed text in both fields; module on sets the title colors
        /// by monitoring and the content from the percent of realVal over baseVal.
        /// </summary>
        public void Update(
            bool UEnableModulo, bool EnableMonitoring, float realVal,
            float baseVal, float safePercentTolerance, float maxPercentTolerance
        ) {
            if (UEnableModulo) {
                // 模組開啟
                if (EnableMonitoring) {
                    // 啟用監控
                    base.TitleBkgndColor.SetbyPercent(
                        realVal, baseVal,
                        safePercentTolerance, maxPercentTolerance,
                        SolidColor.Green,
                        HorzGradientColor.Black1,
                        VertGradientColor.Red2
                    );

                    // A green title background gets dark title text and icon, and any other title
                    // background gets white ones.
                    if (base.TitleBkgndColor.Equals(SolidColor.Green)) {
                        base.TitleTxtColor = SolidColor.Black1;
                        base.TitleIconColor = SolidColor.Black2;
                    } else {
                        base.TitleTxtColor = SolidColor.White;
                        base.TitleIconColor = SolidColor.White;
                    }
                } else {
                    // 關閉監控
                    base.TitleBkgndColor.Set(HorzGradientColor.Black1);
                    base.TitleTxtColor = SolidColor.White;
                    base.TitleIconColor = SolidColor.Orange1;
                }

                this.Liters = realVal.ToString("0");
                this.ShowLiterSymbol = true;

                // A baseVal of zero or less gives 0 instead of dividing by it; for example 37 over
                // 50 gives 74.
                float CurPercent = baseVal <= 0 ? 0 : (float)realVal / baseVal * 100;
                // Zero or negative levels use the "0" tank image, red text and fixed text in place
                // of the number.
                if (CurPercent <= 0) {
                    base.ContentTxtColor = VertGradientColor.Red2;
                    this.TankImageSuffix = "0";
                    this.Percents = "無水";
                    this.ShowPercentSymbol = false;
                } else {
                    base.ContentTxtColor = SolidColor.White;

                    // The image is chosen from the rounded text value, so it matches the percent
                    // that is displayed.
                    string TmpCurPercent = CurPercent.ToString("##0.0");
                    float FloatTmpCurPercent = float.Parse(TmpCurPercent);
                    // Levels at or below 1 percent get their own image rather than rounding up to
                    // 5.
                    if (CurPercent <= 1 || TmpCurPercent == "0.0") {
                        this.TankImageSuffix = "1x1x1y";
                    } else {
                        // Rounds up to the next multiple of 5. For example, 73.2 gives
                        // int(14.64)*5 = 70, which differs from 73.2, so the suffix becomes 75. A
                        // value of exactly 100.0 stays 100.
                        int TankSuffix = (int)((float)FloatTmpCurPercent / 5) * 5;
                        if (TankSuffix != FloatTmpCurPercent) {
                            TankSuffix += 5;
                        }
                        // Levels above 100 percent, such as 103 (which rounds up to 105), are
                        // capped to the 100 image.
                        if (TankSuffix > 100) {
                            TankSuffix = 100;
                        }
                        this.TankImageSuffix = TankSuffix.ToString();
                    }

                    this.Percents = CurPercent.ToString("##0.0");
                    this.ShowPercentSymbol = true;
                }
            } else {
                // 關閉
                base.TitleBkgndColor.Set(HorzGradientColor.Black1);
                base.TitleTxtColor = SolidColor.White;
                base.TitleIconColor = SolidColor.Orange1;

                base.ContentTxtColor = SolidColor.White;
                // Module off reuses the "1x2x1y" image shown after construction, and both symbols
                // are hidden because the texts are not numbers.
                this.TankImageSuffix = "1x2x1y";
                this.Liters = "關閉";
                this.ShowLiterSymbol = false;
                this.Percents = "關閉";
                this.ShowPercentSymbol = false;
            }
        }

        #endregion PUBLIC mtd

        #endregion METHODS
    }
}
