/*
 * Stand-in for coredll.dll, the Windows CE system library, for the program running under Mono on
 * Linux (App.config maps "coredll.dll" and "coredll" to libcoredll.so with <dllmap>).
 *
 * Only the calls the C# declares with [DllImport("coredll...")] are here, with the signatures the
 * C# gives them (Mono x86_64: IntPtr = void*, int/uint = 32 bits, string = UTF-8 char*):
 *   GetSystemTime        053_part MainForm*.cs    void (ref SystemTime)      real UTC time
 *   SetSystemTime        053_part MainForm.cs     uint (ref SystemTime)      clock left alone, 0
 *   GetDC                019_OpenGL OpenGL.cs     IntPtr (IntPtr)            dummy non-zero HDC
 *   AddFontResource      053_part NativeFontLoader int (string)              1 font "added"
 *   SendMessage          053_part NativeFontLoader int (IntPtr,int,IntPtr,IntPtr)  0
 *   CeSetThreadAffinity  028_Utility UtilityJr    uint (IntPtr, uint)        TRUE, nothing done
 *   CeSetProcessAffinity 028_Utility UtilityJr    uint (IntPtr, uint)        TRUE, nothing done
 * GetCurrentProcess / GetCurrentThread are written in C# (UtilityJr) and not imported; they are
 * exported here too, returning the same Windows CE pseudo-handles, for any later declaration.
 */
#include <stddef.h>
#include <stdint.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

/* Win32 SYSTEMTIME: eight 16-bit fields in this order (wDayOfWeek: 0 = Sunday). */
typedef struct {
    uint16_t year, month, dayOfWeek, day, hour, minute, second, milliseconds;
} SYSTEMTIME;

EXPORT void GetSystemTime(SYSTEMTIME *st)
{
    struct timespec ts;
    struct tm tm;

    if (st == NULL)
        return;
    clock_gettime(CLOCK_REALTIME, &ts);
    gmtime_r(&ts.tv_sec, &tm);
    st->year = (uint16_t)(tm.tm_year + 1900);
    st->month = (uint16_t)(tm.tm_mon + 1);
    st->dayOfWeek = (uint16_t)tm.tm_wday;
    st->day = (uint16_t)tm.tm_mday;
    st->hour = (uint16_t)tm.tm_hour;
    st->minute = (uint16_t)tm.tm_min;
    st->second = (uint16_t)(tm.tm_sec > 59 ? 59 : tm.tm_sec);
    st->milliseconds = (uint16_t)(ts.tv_nsec / 1000000);
}

/* The machine's clock is not the program's to set: nothing changes and FALSE is returned. */
EXPORT uint32_t SetSystemTime(const SYSTEMTIME *st)
{
    (void)st;
    return 0;
}

/* There is no GDI; a non-zero pseudo device context reports success. */
EXPORT void *GetDC(void *hWnd)
{
    (void)hWnd;
    return (void *)(intptr_t)1;
}

/* Number of fonts added; Mono/fontconfig find the program's fonts on their own. */
EXPORT int32_t AddFontResource(const void *fontPath)
{
    (void)fontPath;
    return 1;
}

/* No window messages are delivered; 0 is the result of a handled message such as WM_FONTCHANGE. */
EXPORT int32_t SendMessage(void *hWnd, int32_t msg, void *wParam, void *lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

/* Core affinity is left to Linux; TRUE reports success. */
EXPORT uint32_t CeSetThreadAffinity(void *thread, uint32_t affinity)
{
    (void)thread; (void)affinity;
    return 1;
}

EXPORT uint32_t CeSetProcessAffinity(void *process, uint32_t affinity)
{
    (void)process; (void)affinity;
    return 1;
}

/* Windows CE pseudo-handles: SYS_HANDLE_BASE (64) + SH_CURPROC (2) / SH_CURTHREAD (1). */
EXPORT void *GetCurrentProcess(void)
{
    return (void *)(intptr_t)0x42;
}

EXPORT void *GetCurrentThread(void)
{
    return (void *)(intptr_t)0x41;
}
