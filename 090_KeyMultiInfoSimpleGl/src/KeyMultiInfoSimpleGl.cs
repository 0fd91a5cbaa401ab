using _KeyMultiInfoGl;
using _RenderingEngine;
using System.Windows.Forms;

namespace _KeyMultiInfoSimpleGl {
    /// <summary>
    /// A KeyMultiInfoGl without the title band: no title or content images, drawn on its own
    /// background image.
    /// </summary>
    public class KeyMultiInfoSimpleGl : KeyMultiInfoGl {

        public KeyMultiInfoSimpleGl()
            : base() {
            this.InitializeComponent();
        }

        void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SolidColor.Transparent;
            this.BkgndImgName = "texture\\key_menu_bkgnd.png";
            this.ContentBkgndImgName = null;
            this.Name = "KeyMultiInfoSimpleGl";
            this.TitleAreaHeight = 0;
            this.TitleBkgndImgName = null;
            this.TitleContentGapImgName = null;
            this.ResumeLayout(false);
        }
    }
}
