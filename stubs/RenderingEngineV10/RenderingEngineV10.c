/*
 * Stand-in for RenderingEngineV10.dll, the program's native renderer, which is not rebuilt.
 * App.config maps "RenderingEngineV10.dll" to libRenderingEngineV10.so with <dllmap>.
 *
 * It exports the 30 functions declared in 032_RenderingEngine/src/RenderingEngineWrapper.cs with
 * the signatures given there (Mono x86_64: int = int32_t, uint = uint32_t, float = float,
 * string = UTF-8 char*, out int/float and int* or float* = pointers). All return void.
 *   - Lifetime calls (Initialize/Finalize/ReleaseGLResources) succeed and do nothing.
 *   - RenderRect1/RenderRect4 fill the rectangle with its colour(s) through GLES 1.1.
 *   - Image, text, 3D model and grid calls draw nothing. GetImageSize* give the size read from
 *     the PNG/BMP header of the file (0 x 0 when it is missing or not PNG/BMP); GetTextSize gives
 *     an estimate from the text length and font size.
 *   - The mini-map draws nothing. It keeps the polygons and their doses it is given, and the
 *     centre it was last drawn around: the machine (gpsX, gpsY, in the map's metres) when it
 *     refers to GPS, else the map's centre (0, 0); GetMiniMapCenterDosis gives the dose of the
 *     polygon under that centre (0 when none).
 *
 * RenderRect coordinates: the C# passes screen pixels with the origin at the top left, x to the
 * right and y down (OpenGLControl adds _leftInScreen/_topInScreen), over the viewport the program
 * sets each frame (OpenGl.PrepareRender: 0, 0, 1026, 793 - the same area OpenGLControl.SetScissor
 * flips with 793). The native engine kept its own 2D projection, while the C# leaves the 3D
 * perspective of OpenGl.MoveCamara in place, so this stand-in draws a quad with client arrays
 * under a temporary orthographic projection (0..viewport width, 0..viewport height, y down) read
 * from GL_VIEWPORT, and puts back what it changes. A quad (not glScissor + glClear) keeps the
 * four corner colours (gradients), alpha blending, and the caller's own scissor/stencil clipping.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <dirent.h>
#include <sys/stat.h>
#include <GLES/gl.h>

#define EXPORT __attribute__((visibility("default")))

static int fontDpiY = 96;

/* ---- lifetime ---------------------------------------------------------------------------- */

EXPORT void InitializeRenderingEngine(void) {}
EXPORT void FinalizeRenderingEngine(void) {}
EXPORT void ReleaseGLResources(void) {}

/* ---- rectangles -------------------------------------------------------------------------- */

static void set_rgba(GLubyte *out, uint32_t argb)
{
    out[0] = (GLubyte)(argb >> 16);
    out[1] = (GLubyte)(argb >> 8);
    out[2] = (GLubyte)argb;
    out[3] = (GLubyte)(argb >> 24);
}

static void set_cap(GLenum cap, GLboolean on)
{
    if (on) glEnable(cap); else glDisable(cap);
}

static void set_client(GLenum array, GLboolean on)
{
    if (on) glEnableClientState(array); else glDisableClientState(array);
}

static void fill_rect(int32_t x, int32_t y, int32_t w, int32_t h,
                      uint32_t lt, uint32_t rt, uint32_t rb, uint32_t lb)
{
    GLint vp[4] = {0, 0, 0, 0};
    GLint mode = GL_MODELVIEW, buffer = 0, blendSrc = GL_ONE, blendDst = GL_ZERO, shade = GL_SMOOTH;
    GLfloat projection[16], modelview[16], current[4];
    GLboolean caps[6], clients[4];
    static const GLenum capList[6] = {
        GL_TEXTURE_2D, GL_DEPTH_TEST, GL_CULL_FACE, GL_LIGHTING, GL_ALPHA_TEST, GL_BLEND };
    static const GLenum clientList[4] = {
        GL_VERTEX_ARRAY, GL_COLOR_ARRAY, GL_TEXTURE_COORD_ARRAY, GL_NORMAL_ARRAY };
    GLfloat v[8];
    GLubyte c[16];
    int i;

    if (w <= 0 || h <= 0)
        return;
    glGetIntegerv(GL_VIEWPORT, vp);
    if (vp[2] <= 0 || vp[3] <= 0)
        return; /* no current context (or no viewport): nothing to draw on */

    /* Save what is changed below. */
    glGetIntegerv(GL_MATRIX_MODE, &mode);
    glGetFloatv(GL_PROJECTION_MATRIX, projection);
    glGetFloatv(GL_MODELVIEW_MATRIX, modelview);
    glGetFloatv(GL_CURRENT_COLOR, current);
    glGetIntegerv(GL_ARRAY_BUFFER_BINDING, &buffer);
    glGetIntegerv(GL_BLEND_SRC, &blendSrc);
    glGetIntegerv(GL_BLEND_DST, &blendDst);
    glGetIntegerv(GL_SHADE_MODEL, &shade);
    for (i = 0; i < 6; i++)
        caps[i] = glIsEnabled(capList[i]);
    for (i = 0; i < 4; i++)
        clients[i] = glIsEnabled(clientList[i]);

    /* Pixels of the viewport, origin top left, y down. */
    glMatrixMode(GL_PROJECTION);
    glLoadIdentity();
    glOrthof(0.0f, (GLfloat)vp[2], (GLfloat)vp[3], 0.0f, -1.0f, 1.0f);
    glMatrixMode(GL_MODELVIEW);
    glLoadIdentity();

    for (i = 0; i < 5; i++)
        glDisable(capList[i]);
    glEnable(GL_BLEND);
    glBlendFunc(GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA);
    glShadeModel(GL_SMOOTH);
    glBindBuffer(GL_ARRAY_BUFFER, 0);
    glEnableClientState(GL_VERTEX_ARRAY);
    glEnableClientState(GL_COLOR_ARRAY);
    glDisableClientState(GL_TEXTURE_COORD_ARRAY);
    glDisableClientState(GL_NORMAL_ARRAY);

    /* Triangle strip: left top, right top, left bottom, right bottom. */
    v[0] = (GLfloat)x;       v[1] = (GLfloat)y;
    v[2] = (GLfloat)x + w;   v[3] = (GLfloat)y;
    v[4] = (GLfloat)x;       v[5] = (GLfloat)y + h;
    v[6] = (GLfloat)x + w;   v[7] = (GLfloat)y + h;
    set_rgba(c + 0, lt);
    set_rgba(c + 4, rt);
    set_rgba(c + 8, lb);
    set_rgba(c + 12, rb);
    glVertexPointer(2, GL_FLOAT, 0, v);
    glColorPointer(4, GL_UNSIGNED_BYTE, 0, c);
    glDrawArrays(GL_TRIANGLE_STRIP, 0, 4);

    /* Put back the caller's state (the vertex/colour array pointers are left as set here). */
    for (i = 0; i < 4; i++)
        set_client(clientList[i], clients[i]);
    for (i = 0; i < 6; i++)
        set_cap(capList[i], caps[i]);
    glBindBuffer(GL_ARRAY_BUFFER, (GLuint)buffer);
    glBlendFunc((GLenum)blendSrc, (GLenum)blendDst);
    glShadeModel((GLenum)shade);
    glColor4f(current[0], current[1], current[2], current[3]);
    glMatrixMode(GL_PROJECTION);
    glLoadMatrixf(projection);
    glMatrixMode(GL_MODELVIEW);
    glLoadMatrixf(modelview);
    glMatrixMode((GLenum)mode);
}

EXPORT void RenderRect1(int32_t x, int32_t y, int32_t width, int32_t height, uint32_t color)
{
    fill_rect(x, y, width, height, color, color, color, color);
}

EXPORT void RenderRect4(int32_t x, int32_t y, int32_t width, int32_t height,
                        uint32_t ltClr, uint32_t rtClr, uint32_t rbClr, uint32_t lbClr)
{
    fill_rect(x, y, width, height, ltClr, rtClr, rbClr, lbClr);
}

/* ---- images ------------------------------------------------------------------------------ */

/*
 * The C# builds paths as Path.GetDirectoryName(CodeBase) + "\Resources\" + name, so they may
 * start with "file:" and use backslashes. Turn that into a Linux path, then match each part of
 * it without regard to case (Windows CE names are case-insensitive) when the exact path is absent.
 */
static int resolve_path(const char *in, char *out, size_t size)
{
    char tmp[4096], *part, *save = NULL;
    size_t n = 0;
    struct stat st;

    if (in == NULL || *in == '\0')
        return 0;
    if (strncasecmp(in, "file:", 5) == 0) {
        in += 5;
        while (in[0] == '/' && in[1] == '/')
            in++;
    }
    for (; *in != '\0' && n + 1 < sizeof tmp; in++, n++)
        tmp[n] = (*in == '\\') ? '/' : *in;
    tmp[n] = '\0';
    if (stat(tmp, &st) == 0) {
        snprintf(out, size, "%s", tmp);
        return 1;
    }

    snprintf(out, size, "%s", tmp[0] == '/' ? "" : ".");
    for (part = strtok_r(tmp, "/", &save); part != NULL; part = strtok_r(NULL, "/", &save)) {
        DIR *dir = opendir(out[0] ? out : "/");
        struct dirent *e;
        const char *found = NULL;
        size_t len = strlen(out);

        if (dir == NULL)
            return 0;
        while ((e = readdir(dir)) != NULL)
            if (strcasecmp(e->d_name, part) == 0) {
                found = e->d_name;
                break;
            }
        if (found == NULL || len + 1 + strlen(found) >= size) {
            closedir(dir);
            return 0;
        }
        snprintf(out + len, size - len, "/%s", found);
        closedir(dir);
    }
    return stat(out, &st) == 0 && S_ISREG(st.st_mode);
}

static uint32_t be32(const unsigned char *p)
{
    return ((uint32_t)p[0] << 24) | ((uint32_t)p[1] << 16) | ((uint32_t)p[2] << 8) | p[3];
}

static int32_t le32(const unsigned char *p)
{
    return (int32_t)((uint32_t)p[0] | ((uint32_t)p[1] << 8) | ((uint32_t)p[2] << 16) |
                     ((uint32_t)p[3] << 24));
}

static void image_size(const char *imageFilePath, int32_t *width, int32_t *height)
{
    char path[4096];
    unsigned char head[26];
    int32_t w = 0, h = 0;
    FILE *f;

    if (resolve_path(imageFilePath, path, sizeof path) && (f = fopen(path, "rb")) != NULL) {
        if (fread(head, 1, sizeof head, f) == sizeof head) {
            if (memcmp(head, "\x89PNG\r\n\x1a\n", 8) == 0 && memcmp(head + 12, "IHDR", 4) == 0) {
                w = (int32_t)be32(head + 16);
                h = (int32_t)be32(head + 20);
            } else if (head[0] == 'B' && head[1] == 'M') {
                w = le32(head + 18);
                h = le32(head + 22);
                if (h < 0)
                    h = -h; /* top-down bitmap */
            }
        }
        fclose(f);
    }
    if (w <= 0 || h <= 0)
        w = h = 0;
    if (width != NULL)
        *width = w;
    if (height != NULL)
        *height = h;
}

EXPORT void GetImageSizeWithoutCache(const char *imageFilePath, int32_t *width, int32_t *height)
{
    image_size(imageFilePath, width, height);
}

EXPORT void GetImageSize(const char *imageFilePath, int32_t *width, int32_t *height)
{
    image_size(imageFilePath, width, height);
}

EXPORT void RenderImage1(const char *imageFilePath, float x, float y, int32_t align, int32_t flip,
                         uint32_t color)
{
    (void)imageFilePath; (void)x; (void)y; (void)align; (void)flip; (void)color;
}

EXPORT void RenderImage4(const char *imageFilePath, float x, float y, int32_t align, int32_t flip,
                         uint32_t ltClr, uint32_t rtClr, uint32_t rbClr, uint32_t lbClr)
{
    (void)imageFilePath; (void)x; (void)y; (void)align; (void)flip;
    (void)ltClr; (void)rtClr; (void)rbClr; (void)lbClr;
}

/* ---- text -------------------------------------------------------------------------------- */

EXPORT void SetFontDpi(int32_t dpiX, int32_t dpiY)
{
    (void)dpiX;
    fontDpiY = dpiY > 0 ? dpiY : 96;
}

/*
 * Estimate: the font size is in points at the DPI given to SetFontDpi; a character is about
 * half an em wide (a tenth more in bold) and a line 1.2 em high. Length counts UTF-8 characters.
 */
EXPORT void GetTextSize(const char *fontFilePath, int32_t bold, int32_t italic, float fontSize,
                        const char *text, int32_t *width, int32_t *height)
{
    float em = fontSize > 0.0f ? fontSize * (float)fontDpiY / 72.0f : 0.0f;
    int32_t chars = 0;
    const unsigned char *p;

    (void)fontFilePath; (void)italic;
    for (p = (const unsigned char *)text; p != NULL && *p != '\0'; p++)
        if ((*p & 0xC0) != 0x80)
            chars++;
    if (width != NULL)
        *width = (int32_t)(chars * em * (bold ? 0.55f : 0.5f) + 0.5f);
    if (height != NULL)
        *height = (int32_t)(em * 1.2f + 0.5f);
}

EXPORT void RenderText1(const char *fontFilePath, int32_t bold, int32_t italic, float fontSize,
                        int32_t align, int32_t x, int32_t y, int32_t width, int32_t height,
                        const char *text, uint32_t color)
{
    (void)fontFilePath; (void)bold; (void)italic; (void)fontSize; (void)align;
    (void)x; (void)y; (void)width; (void)height; (void)text; (void)color;
}

EXPORT void RenderText4(const char *fontFilePath, int32_t bold, int32_t italic, float fontSize,
                        int32_t align, int32_t x, int32_t y, int32_t width, int32_t height,
                        const char *text, uint32_t ltClr, uint32_t rtClr, uint32_t rbClr,
                        uint32_t lbClr)
{
    (void)fontFilePath; (void)bold; (void)italic; (void)fontSize; (void)align;
    (void)x; (void)y; (void)width; (void)height; (void)text;
    (void)ltClr; (void)rtClr; (void)rbClr; (void)lbClr;
}

/* ---- 3D models and grid: nothing is loaded or drawn -------------------------------------- */

EXPORT void LoadTractorModel(const char *objDirPath, const char *objFileName)
{
    (void)objDirPath; (void)objFileName;
}

EXPORT void RenderTractor(void) {}

EXPORT void LoadSkyBoxModel(const char *objDirPath, const char *objFileName)
{
    (void)objDirPath; (void)objFileName;
}

EXPORT void RenderSkyBox(float gpsX, float gpsY)
{
    (void)gpsX; (void)gpsY;
}

EXPORT void LoadCropsFieldModel(const char *objDirPath, const char *objFileName)
{
    (void)objDirPath; (void)objFileName;
}

EXPORT void RenderCropsField(float gpsX, float gpsY)
{
    (void)gpsX; (void)gpsY;
}

EXPORT void RenderMalla(float squareSize, uint32_t color, float gpsX, float gpsY)
{
    (void)squareSize; (void)color; (void)gpsX; (void)gpsY;
}

/* ---- mini-map: the polygons and doses are kept to answer the dose under the machine ---- */

typedef struct { int32_t *parts; int32_t partCount; float *points; int32_t pointCount; } MiniPolygon;

static MiniPolygon *miniPolygons;
static int32_t miniPolygonCount;
static float *miniDoses;
static int32_t miniDoseCount;
static float miniX, miniY;

EXPORT void InitMiniMapGeomData(int32_t geometryCount)
{
    for (int32_t i = 0; i < miniPolygonCount; i++) {
        free(miniPolygons[i].parts);
        free(miniPolygons[i].points);
    }
    free(miniPolygons);
    miniPolygonCount = geometryCount > 0 ? geometryCount : 0;
    miniPolygons = calloc(miniPolygonCount ? miniPolygonCount : 1, sizeof(MiniPolygon));
}

/* partData holds the first point of each ring; pointData the x, y pairs of all rings. */
EXPORT void SetMiniMapGeometryData(int32_t index, int32_t *partData, int32_t partCount,
                                   float *pointData, int32_t pointCount)
{
    if (index < 0 || index >= miniPolygonCount || partCount < 0 || pointCount < 0)
        return;
    MiniPolygon *p = &miniPolygons[index];
    free(p->parts);
    free(p->points);
    p->parts = malloc((partCount + 1) * sizeof(int32_t));
    p->points = malloc((pointCount + 1) * 2 * sizeof(float));
    memcpy(p->parts, partData, partCount * sizeof(int32_t));
    memcpy(p->points, pointData, pointCount * 2 * sizeof(float));
    p->partCount = partCount;
    p->pointCount = pointCount;
}

EXPORT void MarkAsMiniMapGeomDataLoaded(void) {}

EXPORT void SetMiniMapDosis(float *data, int32_t count)
{
    free(miniDoses);
    miniDoseCount = count > 0 ? count : 0;
    miniDoses = malloc((miniDoseCount + 1) * sizeof(float));
    memcpy(miniDoses, data, miniDoseCount * sizeof(float));
}

/* Even-odd rule over every ring of the polygon, so holes are left out. */
static int MiniPolygonHolds(const MiniPolygon *p, float x, float y)
{
    int inside = 0;
    for (int32_t r = 0; r < p->partCount; r++) {
        int32_t from = p->parts[r];
        int32_t to = r + 1 < p->partCount ? p->parts[r + 1] : p->pointCount;
        if (from < 0 || to > p->pointCount)
            continue;
        for (int32_t i = from, j = to - 1; i < to; j = i++) {
            float xi = p->points[2 * i], yi = p->points[2 * i + 1];
            float xj = p->points[2 * j], yj = p->points[2 * j + 1];
            if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                inside = !inside;
        }
    }
    return inside;
}

EXPORT void SetMiniMapColorRange(float *colorMins, float *colorMaxs, int32_t *colors, int32_t count)
{
    (void)colorMins; (void)colorMaxs; (void)colors; (void)count;
}

EXPORT void SetMiniMapColorInfo(float doseMax, float doseMin)
{
    (void)doseMax; (void)doseMin;
}

EXPORT void GetMiniMapCenterDosis(float *dosis)
{
    if (dosis == NULL)
        return;
    *dosis = 0.0f;
    for (int32_t i = 0; i < miniPolygonCount && i < miniDoseCount; i++) {
        if (MiniPolygonHolds(&miniPolygons[i], miniX, miniY)) {
            *dosis = miniDoses[i];
            return;
        }
    }
}

EXPORT void SetMiniMapStencilMask(float left, float top, float width, float height, float radius)
{
    (void)left; (void)top; (void)width; (void)height; (void)radius;
}

EXPORT void SetMiniMapFontFilePath(const char *fontFilePath)
{
    (void)fontFilePath;
}

EXPORT void RenderMiniMap(int32_t referToGPS, float left, float top, float width, float height,
                          float centerX, float centerY, float factorUTM, float zoomAllScreenStd,
                          float zoomGrf, float gpsX, float gpsY, float angle)
{
    (void)referToGPS; (void)left; (void)top; (void)width; (void)height; (void)centerX;
    (void)centerY; (void)factorUTM; (void)zoomAllScreenStd; (void)zoomGrf; (void)angle;
    miniX = referToGPS ? gpsX : 0.0f;
    miniY = referToGPS ? gpsY : 0.0f;
}
