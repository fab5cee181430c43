/* Stands in for the desktop host's DesktopDock.dll / DesktopDock64.dll: shortcut files, screens, no white label, no shell icons or font dialog. */
#include "native.h"

#define OUT_CHARS 4000 /* the callers' buffers for paths and names */

/* Not a white-label build: no edition name, no white-label features. */
BOOL GetWL(int test, WCHAR *mode)
{
    mode[0] = 0;
    return FALSE;
}

BOOL GetWLA(int test)
{
    return FALSE;
}

/* "[x|y|width|height|primary|\\.\DISPLAYn]" per screen, joined by ';' (screens from DESKTOPDOCK_SCREENS or the X display, see native.h);
   with no screens the result is empty and FALSE. The callers' buffer holds 5000 characters. */
BOOL GetResolutionFingerprint(WCHAR *result)
{
    int s[16][4], n = screens(s, 16);
    char text[16 * 96] = "";
    for (int i = 0; i < n; i++)
        sprintf(text + strlen(text), "%s[%d|%d|%d|%d|%d|\\\\.\\DISPLAY%d]", i ? ";" : "", s[i][0], s[i][1], s[i][2], s[i][3], i == 0, i + 1);
    u2w(text, result, 5000);
    return n > 0;
}

/* An Internet shortcut is an INI file: [InternetShortcut] URL=... */
BOOL Shell_GetUrlPath(const WCHAR *path, WCHAR *pathOut)
{
    char *p = w2u(path), *url = ini_get(p, "InternetShortcut", "URL");
    u2w(url ? url : "", pathOut, OUT_CHARS);
    free(p);
    free(url);
    return url != NULL;
}

/* The shell's name of an existing file: its last path part, without the extension for the kinds the shell never shows (.lnk, .url). */
BOOL Shell_GetName(const WCHAR *path, WCHAR *nameOut)
{
    char *p = w2u(path);
    FILE *f = win_fopen(p, "r");
    nameOut[0] = 0;
    if (f)
    {
        fclose(f);
        char *end = p + strlen(p), *name, *dot;
        while (end > p && (end[-1] == '\\' || end[-1] == '/'))
            *--end = 0;
        for (name = end; name > p && name[-1] != '\\' && name[-1] != '/'; name--)
            ;
        dot = strrchr(name, '.');
        if (dot && (!strcasecmp(dot, ".lnk") || !strcasecmp(dot, ".url")))
            *dot = 0;
        u2w(name, nameOut, OUT_CHARS);
    }
    free(p);
    return f != NULL;
}

/* ---- Shell links (.lnk, the MS-SHLLINK format) ---- */

static uint32_t rd(const unsigned char *b, long n, long at, int size)
{
    uint32_t v = 0;
    for (int i = size - 1; i >= 0; i--)
        v = v << 8 | (at + i < n ? b[at + i] : 0);
    return v;
}

/* Appends up to max characters of a string in the file at b + at (UTF-16 or ANSI, ending at NUL) to a UTF-16 buffer. */
static void put(WCHAR *out, int *len, const unsigned char *b, long n, long at, int unicode, uint32_t max)
{
    for (; max-- && at >= 0 && at + unicode < n && *len < OUT_CHARS - 1; at += 1 + unicode)
    {
        WCHAR c = unicode ? rd(b, n, at, 2) : b[at];
        if (!c)
            break;
        out[(*len)++] = c;
    }
    out[*len] = 0;
}

/* Reads the target path (local volume), arguments and working folder; a link with no file system path gives its item ID list as a PIDL (free with Pidl_Free). */
BOOL Shell_GetLnkPath(const WCHAR *path, WCHAR *pathOut, WCHAR *argumentsOut, WCHAR *workingPathOut, void **pidlOut, int32_t *pidlSizeOut)
{
    char *p = w2u(path);
    FILE *f = win_fopen(p, "rb");
    free(p);
    pathOut[0] = argumentsOut[0] = workingPathOut[0] = 0;
    if (!f)
        return FALSE;
    unsigned char b[65536];
    long n = fread(b, 1, sizeof b, f), at = 76, idList = 0;
    fclose(f);
    uint32_t flags = rd(b, n, 20, 4);
    int len = 0, unicode = (flags & 0x80) ? 1 : 0;
    if (n < 76 || rd(b, n, 0, 4) != 0x4C)
        return FALSE;
    if (flags & 0x01) /* HasLinkTargetIDList */
    {
        idList = at;
        at += 2 + rd(b, n, at, 2);
    }
    if (flags & 0x02) /* HasLinkInfo */
    {
        uint32_t headerSize = rd(b, n, at + 4, 4);
        if (rd(b, n, at + 8, 4) & 0x01) /* VolumeIDAndLocalBasePath */
        {
            if (headerSize >= 0x24)
            {
                put(pathOut, &len, b, n, at + rd(b, n, at + 28, 4), 1, -1);
                put(pathOut, &len, b, n, at + rd(b, n, at + 32, 4), 1, -1);
            }
            else
            {
                put(pathOut, &len, b, n, at + rd(b, n, at + 16, 4), 0, -1);
                put(pathOut, &len, b, n, at + rd(b, n, at + 24, 4), 0, -1);
            }
        }
        at += rd(b, n, at, 4);
    }
    /* StringData: name, relative path, working folder, arguments, icon location, each counted */
    for (int bit = 0x04; bit <= 0x40; bit <<= 1)
        if (flags & bit)
        {
            uint32_t count = rd(b, n, at, 2);
            int outLen = 0;
            if (bit == 0x10 || bit == 0x20)
                put(bit == 0x10 ? workingPathOut : argumentsOut, &outLen, b, n, at + 2, unicode, count);
            at += 2 + count * (1 + unicode);
        }
    if (!pathOut[0] && idList && idList + 2 + rd(b, n, idList, 2) <= n)
    {
        *pidlSizeOut = rd(b, n, idList, 2);
        *pidlOut = malloc(*pidlSizeOut);
        memcpy(*pidlOut, b + idList + 2, *pidlSizeOut);
    }
    return TRUE;
}

void Pidl_Free(void *pidl)
{
    free(pidl);
}

/* Shell icons come from the Windows shell's image lists, which are not here. */
BOOL ShellGraphics_LoadIconOfFile(const WCHAR *path, void *pidl, void **bitmapHandle, void **bitsOut, int *width, int *height)
{
    return FALSE;
}

/* No font dialog can be shown here: the answer is Cancel (2) and the apply callback never runs. */
int ChooseFontDlg(const WCHAR *fontName, double fontSize, int fontWeight, int fontItalics, void (*apply)(const WCHAR *, double, int, int))
{
    return 2;
}
