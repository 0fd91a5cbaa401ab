/*
 * Exposes a native rendering library to managed code through P/Invoke declarations, together with
 * the color and alignment types its callers use. Colors are packed 0xAARRGGBB uints. GradientColor
 * holds one such color per rectangle corner, and ColorUtility blends them channel by channel. The
 * static RenderingEngine class turns each GradientColor into four vertex-color arguments and each
 * Align or Flip into an int. It also resolves resource file names against a Resources folder
 * beside the executing assembly before passing the resulting paths to the native calls.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace _RenderingEngine
{
    /// <summary>
    /// Single-bit flags with composites built by bitwise OR, e.g. LeftTop = Left|Top = 1|2 = 3 and
    /// Center = HCenter|VCenter = 16|32 = 48; the value reaches the native side as a plain int.
    /// </summary>
    public enum Align
    {
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        HCenter = 16,
        VCenter = 32,
        LeftTop = 3,
        RightTop = 6,
        LeftBottom = 9,
        RightBottom = 12,
        LeftCenter = 33,
        TopCenter = 18,
        RightCenter = 36,
        BottomCenter = 24,
        Center = 48,
    };

    /// <summary>
    /// Horz and Vert are separate bits, so All = Horz|Vert = 1|2 = 3; sent to native code as an
    /// int.
    /// </summary>
    public enum Flip
    {
        None = 0,
        Horz = 1,       // 수평 Flip
        Vert = 2,       // 수직 Flip
        All = 3,        // 수평 + 수직 Flip
    };

    /// <summary>
    /// Helpers over colors packed as 0xAARRGGBB in a uint.
    /// </summary>
    public static class ColorUtility
    {
        public static uint Alpha(uint color)
        {
            // No mask is needed because shifting a uint right by 24 leaves only the top 8 bits.
            return color >> 24;
        }

        public static uint Red(uint color)
        {
            return (color >> 16) & 0xff;
        }

        public static uint Green(uint color)
        {
            return (color >> 8) & 0xff;
        }

        public static uint Blue(uint color)
        {
            return color & 0xff;
        }

        /// <summary>
        /// Components are not masked, so each must already be 0..255; a larger value would spill
        /// into the neighbouring channel.
        /// </summary>
        public static uint FromARGB(uint a, uint r, uint g, uint b)
        {
            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        public static bool IsTransparent(uint color)
        {
            return Alpha(color) == 0;
        }

        /// <summary>
        /// If high &lt; low, the uint subtraction wraps and the int cast (in the default unchecked
        /// context) restores the negative difference, e.g. low=200, high=100, slope=0.5: 200 +
        /// (-100)*0.5 = 150. The float result is truncated toward zero by the uint cast, and a
        /// slope outside 0..1 extrapolates beyond the two inputs.
        /// </summary>
        public static uint SlopeComponent(uint low, uint high, float slope)
        {
            return (uint)((float)low + (int)(high - low) * slope);
        }

        /// <summary>
        /// Each channel, alpha included, is interpolated independently, e.g. low 0xFF000000, high
        /// 0xFFFF0000, slope 0.25: red = 255*0.25 = 63.75, truncated to 63, giving 0xFF3F0000.
        /// </summary>
        public static uint SlopeColor(uint low, uint high, float slope)
        {
            uint aclr = SlopeComponent(Alpha(low), Alpha(high), slope);
            uint rclr = SlopeComponent(Red(low), Red(high), slope);
            uint gclr = SlopeComponent(Green(low), Green(high), slope);
            uint bclr = SlopeComponent(Blue(low), Blue(high), slope);
            return FromARGB(aclr, rclr, gclr, bclr);
        }
    }

    // 사각형의 색상(Gradient color를 적용할 수 있도록 4개의 Vertex Color를 사용)
    public class GradientColor : ICloneable
    {
        public uint ltClr;      // left top vertex color       0xAARRGGBB형식
        public uint rtClr;      // right top vertex color      0xAARRGGBB형식
        public uint rbClr;      // right bottom vertex color   0xAARRGGBB형식
        public uint lbClr;      // left bottom vertex color    0xAARRGGBB형식

        /// <summary>
        /// Copies the four corner values from another instance; a null argument fails inside Set
        /// when its fields are read.
        /// </summary>
        public GradientColor(GradientColor color)
        {
            Set(color);
        }

        public GradientColor(uint ltClr, uint rtClr, uint rbClr, uint lbClr)
        {
            Set(ltClr, rtClr, rbClr, lbClr);
        }

        /// <summary>
        /// Fills each corner by interpolating between the matching corners of low and high.
        /// </summary>
        public GradientColor(GradientColor low, GradientColor high, float slope)
        {
            Set(low, high, slope);
        }

        /// <summary>
        /// Picks a corner set from green, black or red by how far realVal deviates from baseVal;
        /// see SetbyPercent.
        /// </summary>
        public GradientColor(
            float realVal, float baseVal,
            float safePercentTolerance, float maxPercentTolerance,
            GradientColor green, GradientColor black, GradientColor red)
        {
            SetbyPercent(
                realVal, baseVal,
                safePercentTolerance, maxPercentTolerance,
                green, black, red);
        }

        // ICloneable 인터페이스 구현
        public object Clone()
        {
            // Always returns a plain GradientColor built by the copy constructor, so a clone of a
            // SolidColor or VertGradientColor is no longer of the derived type.
            return new GradientColor(this);
        }

        // 적용 Vertex Color가 모두 투명할 경우 true를 리턴
        public bool IsTransparent
        {
            get
            {
                return
                    ColorUtility.IsTransparent(ltClr) &&
                    ColorUtility.IsTransparent(rtClr) &&
                    ColorUtility.IsTransparent(rbClr) &&
                    ColorUtility.IsTransparent(lbClr);
            }
        }

        /// <summary>
        /// An overload, not an override of object.Equals, so == and hash-based collections still
        /// compare by reference; a null argument throws.
        /// </summary>
        public bool Equals(GradientColor color)
        {
            return
                ltClr == color.ltClr &&
                rtClr == color.rtClr &&
                rbClr == color.rbClr &&
                lbClr == color.lbClr;
        }

        // 각 vertex color 설정.
        public void Set(GradientColor color)
        {
            this.ltClr = color.ltClr;
            this.rtClr = color.rtClr;
            this.rbClr = color.rbClr;
            this.lbClr = color.lbClr;
        }

        // 각 vertex color 설정.  
        public void Set(uint ltClr, uint rtClr, uint rbClr, uint lbClr)
        {
            this.ltClr = ltClr;
            this.rtClr = rtClr;
            this.rbClr = rbClr;
            this.lbClr = lbClr;
        }

        // low와 high의 각 vertex color에서 slope 비율로 증/감한 vertex color로 설정
        // ; low의 각 요소에 slope * (high - low) 만큼의 결과값을 vertex color 으로 대입.
        public void Set(GradientColor low, GradientColor high, float slope)
        {
            // Each corner is blended on its own, so a vertical gradient blended with a solid color
            // stays a vertical gradient.
            this.ltClr = ColorUtility.SlopeColor(low.ltClr, high.ltClr, slope);
            this.rtClr = ColorUtility.SlopeColor(low.rtClr, high.rtClr, slope);
            this.rbClr = ColorUtility.SlopeColor(low.rbClr, high.rbClr, slope);
            this.lbClr = ColorUtility.SlopeColor(low.lbClr, high.lbClr, slope);
        }

        // realVal과 baseVal의 편차 비율(%)에 따라 색상을 설정
        // a = | (realVal - baseVal) / baseVal | * 100  (baseVal이 0에 가까우면 | realVal - baseVal |)
        public void SetbyPercent(
            float realVal, float baseVal,
            float safePercentTolerance, float maxPercentTolerance,
            GradientColor green, GradientColor black, GradientColor red)
        {
            // Example: realVal=110, baseVal=100 gives a = 10; with safe=5 and max=20 the level-2
            // slope is (10-5)/(20-5) = 0.333, a third of the way from black toward red. When
            // baseVal is near zero, a is the raw absolute difference but is still compared against
            // the percentage tolerances. The final branch only runs when safe < a < max, so its
            // divisor is always positive; if max <= safe, every value above safe goes straight to
            // red.
            float a = Math.Abs(baseVal) > 0.00001 ?
                Math.Abs((realVal - baseVal) / baseVal) * 100.0f :
                Math.Abs(realVal - baseVal);

            // Level1 : a가 safePercentTolerance 이하. green
            if (a <= safePercentTolerance) Set(green);
            // Level3 : a가 maxPercentTolerance 이상. red
            else if (a >= maxPercentTolerance) Set(red);
            // Level2 : safePercentTolerance < a < maxPercentTolerance. black과 red 사이의 비율 색상
            else Set(black, red, (a - safePercentTolerance) / (maxPercentTolerance - safePercentTolerance));
        }
    }

    // 단색인 Gradient Color
    public class SolidColor : GradientColor
    {
        /// <summary>
        /// These are public, non-readonly shared instances with public fields, so calling Set on
        /// one, such as White, changes the color every later user sees, including the default tint
        /// of RenderResImage.
        /// </summary>
        public static SolidColor Transparent = new SolidColor(0x00000000);
        public static SolidColor White = new SolidColor(0xFFFFFFFF);
        public static SolidColor Black = new SolidColor(0xFF000000);
        public static SolidColor Black1 = new SolidColor(0xE5000000);
        public static SolidColor Black2 = new SolidColor(0x97000000);
        public static SolidColor Orange = new SolidColor(0xFFECAC00);
        public static SolidColor Red1 = new SolidColor(0xFFCA4F1C);
        public static SolidColor Orange1 = new SolidColor(0xFFFBBA00);
        public static SolidColor Green = new SolidColor(0xFF4EEC00);
        public static SolidColor Green1 = new SolidColor(0xFFB1BD32);
        public static SolidColor Blue = new SolidColor(0xFF0000FF);
        public static SolidColor Grey = new SolidColor(0xFF737173);
        /// <summary>
        /// Uses the same color for all four corners.
        /// </summary>
        public SolidColor(uint color)
            : base(color, color, color, color)
        {
        }
    }

    // 좌우로 진해지는 Gradient Color
    public class HorzGradientColor : GradientColor
    {
        /// <summary>
        /// Follows the base order lt, rt, rb, lb, so the left corners (lt, lb) take leftClr and the
        /// right corners (rt, rb) take rightClr.
        /// </summary>
        public static HorzGradientColor Black1 = new HorzGradientColor(0xFF1F1F1F, 0xFF333333);

        public HorzGradientColor(uint leftClr, uint rightClr)
            : base(leftClr, rightClr, rightClr, leftClr)
        {
        }
    }

    // 상하로 진해지는 Gradient Color
    public class VertGradientColor : GradientColor
    {
        public static VertGradientColor Green1 = new VertGradientColor(0xFF6DEA00, 0xFF55A500);
        public static VertGradientColor Green2 = new VertGradientColor(0xFF55A500, 0xFF6DEA00);
        public static VertGradientColor Red1 = new VertGradientColor(0xFFFF5555, 0xFFFF0000);
        public static VertGradientColor Red2 = new VertGradientColor(0xFFFF0000, 0xFFFF5555);
        public static VertGradientColor Gray1 = new VertGradientColor(0xFF8C8C8C, 0xFF6D6D6D);
        public static VertGradientColor Gray2 = new VertGradientColor(0xFF6D6D6D, 0xFF8C8C8C);

        /// <summary>
        /// The top corners (lt, rt) take topClr and the bottom corners (rb, lb) take bottomClr.
        /// </summary>
        public VertGradientColor(uint topClr, uint bottomClr)
            : base(topClr, topClr, bottomClr, bottomClr)
        {
        }
    }

    /// <summary>
    /// Every extern binds to the same native DLL. No CharSet is given, so string arguments use the
    /// DllImport default (ANSI) marshaling, and the native side reads colors in the same 0xAARRGGBB
    /// packing.
    /// </summary>
    public static class RenderingEngine
    {
        [DllImport("RenderingEngineV10.dll")]
        public static extern void InitializeRenderingEngine();

        [DllImport("RenderingEngineV10.dll")]
        public static extern void FinalizeRenderingEngine();

        [DllImport("RenderingEngineV10.dll")]
        public static extern void ReleaseGLResources();

        // 사각형 렌더링
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderRect1(int x, int y, int width, int height, uint color);
        /// <summary>
        /// The native side receives the corners clockwise from top-left (lt, rt, rb, lb), the same
        /// order GradientColor stores them in.
        /// </summary>
        [DllImportAttribute("RenderingEngineV10.dll")]
        public static extern void RenderRect4(
            int x, int y, int width, int height, uint ltClr, uint rtClr, uint rbClr, uint lbClr);
        /// <summary>
        /// Goes through RenderRect4 for every GradientColor, so a SolidColor is sent as four equal
        /// corner colors.
        /// </summary>
        public static void RenderRect(int x, int y, int width, int height, GradientColor color)
        {
            RenderRect4(x, y, width, height, color.ltClr, color.rtClr, color.rbClr, color.lbClr);
        }

        // 이미지 렌더링
        [DllImport("RenderingEngineV10.dll")]
        public static extern void GetImageSizeWithoutCache(string imageFilePath, out int width, out int height);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void GetImageSize(string imageFilePath, out int width, out int height);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderImage1(string imageFilePath, float x, float y, int align, int flip, uint color);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderImage4(string imageFilePath, float x, float y, int align, int flip,
            uint ltClr, uint rtClr, uint rbClr, uint lbClr);
        // 리소스 폴더의 이미지 파일 열기
        public static Size GetResImageSizeWithoutCache(string imageFileName)
        {
            int width, height;
            // The bare file name is joined to the Resources folder before the native size query
            // fills width and height.
            GetImageSizeWithoutCache(GetResourcePath(imageFileName), out width, out height);
            return new Size(width, height);
        }
        public static Size GetResImageSize(string imageFileName)
        {
            int width, height;
            GetImageSize(GetResourcePath(imageFileName), out width, out height);
            return new Size(width, height);
        }
        /// <summary>
        /// These overloads chain to the six-argument form, supplying LeftTop, Flip.None and
        /// SolidColor.White wherever arguments are omitted.
        /// </summary>
        public static void RenderResImage(string imageFileName, float x, float y)
        {
            RenderResImage(imageFileName, x, y, Align.LeftTop, Flip.None, SolidColor.White);
        }
        public static void RenderResImage(string imageFileName, float x, float y, Align align)
        {
            RenderResImage(imageFileName, x, y, align, Flip.None, SolidColor.White);
        }
        public static void RenderResImage(string imageFileName, float x, float y, Align align, Flip flip)
        {
            RenderResImage(imageFileName, x, y, align, flip, SolidColor.White);
        }
        public static void RenderResImage(string imageFileName, float x, float y, Align align, Flip flip, GradientColor color)
        {
            // Align and Flip are cast to their underlying ints, so composite flags like LeftTop
            // arrive as 3.
            RenderImage4(GetResourcePath(imageFileName), x, y, (int)align, (int)flip,
                color.ltClr, color.rtClr, color.rbClr, color.lbClr);
        }

        // 폰트 렌더링
        [DllImport("RenderingEngineV10.dll")]
        public static extern void SetFontDpi(int dpiX, int dpiY);
        /// <summary>
        /// bold and italic are passed as ints rather than bool; the measured size comes back
        /// through the out parameters.
        /// </summary>
        [DllImport("RenderingEngineV10.dll")]
        public static extern void GetTextSize(string fontFilePath, int bold, int italic, float fontSize,
            string text, out int width, out int height);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderText1(string fontFilePath, int bold, int italic, float fontSize, int align,
            int x, int y, int width, int height, string text, uint color);
        [DllImportAttribute("RenderingEngineV10.dll")]
        public static extern void RenderText4(string fontFilePath, int bold, int italic, float fontSize, int align,
            int x, int y, int width, int height, string text, uint ltClr, uint rtClr, uint rbClr, uint lbClr);
        // 리소스 폴더의 폰트 파일 열기
        public static Size GetTextSizeByResFont(string fontFileName, int bold, int italic, float fontSize, string text)
        {
            int width, height;
            // The font is resolved from the Resources folder the same way images are.
            GetTextSize(GetResourcePath(fontFileName), bold, italic, fontSize, text, out width, out height);
            return new Size(width, height);
        }
        public static void RenderTextByResFont(string fontFileName, int bold, int italic, float fontSize,
            Align align, int x, int y, int width, int height, string text, GradientColor color)
        {
            // Always uses the four-color native call; x, y, width and height describe the box that
            // align positions the text within.
            RenderText4(GetResourcePath(fontFileName), bold, italic, fontSize, (int)align, x, y, width, height, text,
                color.ltClr, color.rtClr, color.rbClr, color.lbClr);
        }

        // 3D 모델링 렌더링
        [DllImport("RenderingEngineV10.dll")]
        public static extern void LoadTractorModel(string objDirPath, string objFileName);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderTractor();
        /// <summary>
        /// Unlike the image and font helpers, the directory (with its trailing backslash) and the
        /// object file name are passed separately to the native loader; the skybox and crops-field
        /// helpers below follow the same pattern.
        /// </summary>
        public static void LoadTractorModelFromRes(string objFileName)
        {
            LoadTractorModel(GetResourcePath(), objFileName);
        }

        [DllImport("RenderingEngineV10.dll")]
        public static extern void LoadSkyBoxModel(string objDirPath, string objFileName);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderSkyBox(float gpsX, float gpsY);
        /// <summary>
        /// Same directory-plus-name split as the tractor model loader.
        /// </summary>
        public static void LoadSkyBoxModelFromRes(string objFileName)
        {
            LoadSkyBoxModel(GetResourcePath(), objFileName);
        }

        [DllImport("RenderingEngineV10.dll")]
        public static extern void LoadCropsFieldModel(string objDirPath, string objFileName);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderCropsField(float gpsX, float gpsY);
        /// <summary>
        /// Same directory-plus-name split as the tractor model loader.
        /// </summary>
        public static void LoadCropsFieldModelFromRes(string objFileName)
        {
            LoadCropsFieldModel(GetResourcePath(), objFileName);
        }

        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderMalla(float squareSize, uint color, float gpsX, float gpsY);

        // 미니맵 렌더링
        [DllImport("RenderingEngineV10.dll")]
        public static extern void InitMiniMapGeomData(int geometryCount);
        /// <summary>
        /// Raw pointers carry no length, so partCount and pointCount tell the native side how many
        /// elements to read. The caller must keep the buffers pinned (e.g. with fixed) for the
        /// duration of the call, and the project must allow unsafe code.
        /// </summary>
        [DllImport("RenderingEngineV10.dll")]
        public static unsafe extern void SetMiniMapGeometryData(int index, int* partData, int partCount, float* pointData, int pointCount);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void MarkAsMiniMapGeomDataLoaded();

        /// <summary>
        /// data must point to at least count floats and stay pinned during the call.
        /// </summary>
        [DllImport("RenderingEngineV10.dll")]
        public static unsafe extern void SetMiniMapDosis(float* data, int count);

        /// <summary>
        /// colorMins, colorMaxs and colors are parallel buffers, each read for count entries.
        /// </summary>
        [DllImport("RenderingEngineV10.dll")]
        public static unsafe extern void SetMiniMapColorRange(float* colorMins, float* colorMaxs, int* colors, int count);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void SetMiniMapColorInfo(float DoseMax, float DoseMin);

        /// <summary>
        /// The value comes back through the out parameter rather than as a return value.
        /// </summary>
        [DllImport("RenderingEngineV10.dll")]
        public static extern void GetMiniMapCenterDosis(out float dosis);

        [DllImport("RenderingEngineV10.dll")]
        public static extern void SetMiniMapStencilMask(float left, float top, float width, float height, float radius);
        [DllImport("RenderingEngineV10.dll")]
        public static extern void SetMiniMapFontFilePath(string fontFilePath);
        /// <summary>
        /// referToGPS is passed as an int rather than a bool.
        /// </summary>
        [DllImport("RenderingEngineV10.dll")]
        public static extern void RenderMiniMap(int referToGPS,
            float left, float top, float width, float height,
            float centerX, float centerY, float factorUTM, float zoomAllScreenStd, float zoomGrf,
            float gpsX, float gpsY, float angle);

        /// <summary>
        /// CodeBase is a file URI; Uri.LocalPath converts it to a local path and GetDirectoryName
        /// drops the assembly file name, leaving its folder. The path is recomputed on every call.
        /// </summary>
        public static string GetResourcePath()
        {
            // The result ends with a backslash so that file names can be appended directly.
            return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\Resources\\";
        }
        public static string GetResourcePath(string resourceFileName)
        {
            // Plain concatenation rather than Path.Combine, so a relative name with subfolders
            // such as "icons\\a.png" resolves under Resources.
            return GetResourcePath() + resourceFileName;
        }
    }
}
