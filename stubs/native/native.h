/* Helpers shared by the Windows DLL stand-ins: UTF-16 strings, Windows paths, INI files, screens.
   As in Windows, the ...A entry points take char strings (Mono passes UTF-8 for CharSet Ansi and Auto)
   and the ...W ones UTF-16 (CharSet Unicode); Mono tries "Name" before "NameA" and "NameW" before "Name". */
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;
typedef int BOOL;
#define TRUE 1
#define FALSE 0

/* UTF-16 (what Mono passes for CharSet.Unicode) to a malloc'd UTF-8 string; NULL stays NULL. */
static inline char *w2u(const WCHAR *w)
{
    if (!w)
        return NULL;
    size_t n = 0;
    while (w[n])
        n++;
    char *u = malloc(n * 3 + 1), *p = u;
    for (size_t i = 0; i < n; i++)
    {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80)
            *p++ = c;
        else if (c < 0x800)
            *p++ = 0xC0 | c >> 6, *p++ = 0x80 | (c & 0x3F);
        else if (c < 0x10000)
            *p++ = 0xE0 | c >> 12, *p++ = 0x80 | (c >> 6 & 0x3F), *p++ = 0x80 | (c & 0x3F);
        else
            *p++ = 0xF0 | c >> 18, *p++ = 0x80 | (c >> 12 & 0x3F), *p++ = 0x80 | (c >> 6 & 0x3F), *p++ = 0x80 | (c & 0x3F);
    }
    *p = 0;
    return u;
}

/* UTF-8 into a UTF-16 buffer of size units, cut to size - 1 units; returns the units written. */
static inline int u2w(const char *u, WCHAR *out, int size)
{
    const unsigned char *s = (const unsigned char *)u;
    int n = 0;
    if (size <= 0)
        return 0;
    while (*s)
    {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        while (more-- && (*s & 0xC0) == 0x80)
            c = c << 6 | (*s++ & 0x3F);
        if (c >= 0x10000)
        {
            if (n + 2 > size - 1)
                break;
            out[n++] = 0xD800 + ((c - 0x10000) >> 10);
            out[n++] = 0xDC00 + ((c - 0x10000) & 0x3FF);
        }
        else
        {
            if (n + 1 > size - 1)
                break;
            out[n++] = c;
        }
    }
    out[n] = 0;
    return n;
}

/* Opens a Windows-style path: backslashes become slashes and each part is matched without case, as on Windows. */
static inline FILE *win_fopen(const char *winpath, const char *mode)
{
    char *path = strdup(winpath), *found, *part, *save;
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    FILE *f = fopen(path, mode);
    if (f)
    {
        free(path);
        return f;
    }
    found = malloc(strlen(path) + 3);
    strcpy(found, path[0] == '/' ? "" : ".");
    for (part = strtok_r(path, "/", &save); part; part = strtok_r(NULL, "/", &save))
    {
        DIR *d = opendir(found[0] ? found : "/");
        struct dirent *e = NULL;
        while (d && (e = readdir(d)) && strcasecmp(e->d_name, part))
            ;
        strcat(found, "/");
        strcat(found, e ? e->d_name : part);
        if (d)
            closedir(d);
    }
    f = fopen(found, mode);
    free(found);
    free(path);
    return f;
}

static inline char *trim(char *s)
{
    while (isspace((unsigned char)*s))
        s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* Looks a key up in an INI file (UTF-16LE with BOM, UTF-8 or ANSI) as GetPrivateProfileString does:
   sections and keys without case, first section of the name only, value trimmed and unquoted.
   Returns a malloc'd value, or NULL when the file, section or key is missing. */
static inline char *ini_get(const char *file, const char *section, const char *key)
{
    FILE *f = file ? win_fopen(file, "rb") : NULL;
    if (!f || !section || !key)
    {
        if (f)
            fclose(f);
        return NULL;
    }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *raw = calloc(n + 2, 1), *text = raw, *value = NULL, *line, *save;
    n = fread(raw, 1, n, f);
    fclose(f);
    if (n >= 2 && (unsigned char)raw[0] == 0xFF && (unsigned char)raw[1] == 0xFE)
        text = w2u((WCHAR *)(raw + 2));
    else if (n >= 3 && !memcmp(raw, "\xEF\xBB\xBF", 3))
        text = raw + 3;
    int inSection = 0;
    for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save))
    {
        char *l = trim(line), *eq;
        if (*l == '[')
        {
            if (inSection)
                break;
            char *end = strchr(l, ']');
            if (end)
                *end = 0;
            inSection = !strcasecmp(trim(l + 1), section);
        }
        else if (inSection && *l != ';' && (eq = strchr(l, '=')))
        {
            *eq = 0;
            if (strcasecmp(trim(l), key))
                continue;
            char *v = trim(eq + 1);
            size_t len = strlen(v);
            if (len >= 2 && (v[0] == '"' || v[0] == '\'') && v[len - 1] == v[0])
                v[len - 1] = 0, v++;
            value = strdup(v);
            break;
        }
    }
    if (text != raw && text != raw + 3)
        free(text);
    free(raw);
    return value;
}

/* The X display's default screen through libX11, loaded when first asked: width, height, width in mm and
   depth; FALSE when there is no display. */
static inline BOOL x_screen(int *w, int *h, int *mm, int *depth)
{
    static void *(*open)(const char *);
    static int (*def)(void *), (*width)(void *, int), (*height)(void *, int), (*width_mm)(void *, int), (*bits)(void *, int);
    static void *dpy;
    if (!open)
    {
        void *x = dlopen("libX11.so.6", RTLD_LAZY);
        if (!x)
            return FALSE;
        def = dlsym(x, "XDefaultScreen"), width = dlsym(x, "XDisplayWidth"), height = dlsym(x, "XDisplayHeight");
        width_mm = dlsym(x, "XDisplayWidthMM"), bits = dlsym(x, "XDefaultDepth");
        open = dlsym(x, "XOpenDisplay");
    }
    if (!dpy)
        dpy = open(NULL);
    if (!dpy)
        return FALSE;
    int s = def(dpy);
    *w = width(dpy, s), *h = height(dpy, s), *mm = width_mm(dpy, s), *depth = bits(dpy, s);
    return TRUE;
}

/* This machine's screens for the stand-ins: DESKTOPDOCK_SCREENS lists them as "WIDTHxHEIGHT[+X+Y]"
   separated by ';', the first being the primary (e.g. "1920x1080;1280x1024+1920+0").
   Without it, the X display's screen. Fills up to max entries of x, y, width, height; returns the count. */
static inline int screens(int (*out)[4], int max)
{
    const char *s = getenv("DESKTOPDOCK_SCREENS");
    int n = 0, mm, depth;
    if (!s && max > 0 && x_screen(&out[0][2], &out[0][3], &mm, &depth))
    {
        out[0][0] = out[0][1] = 0;
        return 1;
    }
    while (s && *s && n < max)
    {
        int x = 0, y = 0, w, h;
        if (sscanf(s, " %dx%d%d%d", &w, &h, &x, &y) >= 2)
        {
            out[n][0] = x, out[n][1] = y, out[n][2] = w, out[n][3] = h;
            n++;
        }
        s = strchr(s, ';');
        if (s)
            s++;
    }
    return n;
}
