/* Stands in for user32.dll: window properties, the screen DC, and the desktop host's notifier window as a message log. */
#include <pthread.h>
#include "native.h"

void *CreateDCA(const char *driver, const char *device, const char *output, void *devmode);
BOOL DeleteDC(void *hdc);

/* ---- The desktop host's notifier window: it exists when DESKTOPDOCK_HOST_LOG names a file,
   and every message sent or posted to it is appended there as "<msg> <wParam> <lParam>". ---- */

#define HOST_WINDOW ((void *)0x40000001) /* above every X11 window id, so no Mono window has it */
#define PROGMAN_WINDOW ((void *)0x40000002) /* the shell's desktop window, which Windows always has */
#define HWND_MESSAGE ((void *)-3)

static const char *host_log(void)
{
    const char *log = getenv("DESKTOPDOCK_HOST_LOG");
    return log && *log ? log : NULL;
}

static int is_host(void *hwnd)
{
    return hwnd == HOST_WINDOW && host_log();
}

static BOOL log_message(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    FILE *f = is_host(hwnd) ? fopen(host_log(), "a") : NULL;
    if (!f)
        return FALSE;
    fprintf(f, "%u %lld %lld\n", msg, (long long)wParam, (long long)lParam);
    fclose(f);
    return TRUE;
}

intptr_t SendMessageW(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    log_message(hwnd, msg, wParam, lParam);
    return 0;
}
intptr_t SendMessageA(void *, uint32_t, intptr_t, intptr_t) __attribute__((alias("SendMessageW")));

BOOL PostMessageW(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    return log_message(hwnd, msg, wParam, lParam);
}
BOOL PostMessageA(void *, uint32_t, intptr_t, intptr_t) __attribute__((alias("PostMessageW")));

/* Static, not one export calling the other: Mono's libMonoSupportW also exports FindWindowExW and would take the call. */
static void *find_window(void *parent, void *after, const char *cls)
{
    if (!parent && !after && cls && !strcasecmp(cls, "Progman"))
        return PROGMAN_WINDOW;
    if ((parent && parent != HWND_MESSAGE) || after || !cls || strcasecmp(cls, "FencesNotifierWindow") || !host_log())
        return NULL;
    return HOST_WINDOW;
}

void *FindWindowW(const WCHAR *cls, const WCHAR *name)
{
    char *c = w2u(cls);
    void *h = find_window(NULL, NULL, c);
    free(c);
    return h;
}

void *FindWindowExW(void *parent, void *after, const WCHAR *cls, const WCHAR *name)
{
    char *c = w2u(cls);
    void *h = find_window(parent, after, c);
    free(c);
    return h;
}

BOOL IsWindow(void *hwnd) { return is_host(hwnd); }

/* The desktop window covers the primary screen; other windows are not known here. */
BOOL GetWindowRect(void *hwnd, int32_t *rect)
{
    int s[1][4];
    if (hwnd != PROGMAN_WINDOW || !screens(s, 1))
        return FALSE;
    rect[0] = s[0][0], rect[1] = s[0][1], rect[2] = s[0][0] + s[0][2], rect[3] = s[0][1] + s[0][3];
    return TRUE;
}

/* ---- Window properties, kept per window handle and name (names without case) ---- */

struct prop { void *hwnd; char *name; void *data; struct prop *next; };
static struct prop *props;
static pthread_mutex_t prop_lock = PTHREAD_MUTEX_INITIALIZER;

static struct prop **prop_find(void *hwnd, const char *name)
{
    struct prop **p = &props;
    while (*p && ((*p)->hwnd != hwnd || strcasecmp((*p)->name, name)))
        p = &(*p)->next;
    return p;
}

static BOOL set_prop(void *hwnd, const char *name, void *data)
{
    if (!hwnd || !name)
        return FALSE;
    pthread_mutex_lock(&prop_lock);
    struct prop **p = prop_find(hwnd, name);
    if (!*p)
    {
        *p = calloc(1, sizeof **p);
        (*p)->hwnd = hwnd;
        (*p)->name = strdup(name);
    }
    (*p)->data = data;
    pthread_mutex_unlock(&prop_lock);
    return TRUE;
}

static void *get_prop(void *hwnd, const char *name, int remove)
{
    if (!name)
        return NULL;
    pthread_mutex_lock(&prop_lock);
    struct prop **p = prop_find(hwnd, name), *found = *p;
    void *data = found ? found->data : NULL;
    if (found && remove)
    {
        *p = found->next;
        free(found->name);
        free(found);
    }
    pthread_mutex_unlock(&prop_lock);
    return data;
}

BOOL SetPropW(void *hwnd, const WCHAR *name, void *data)
{
    char *n = w2u(name);
    BOOL ok = set_prop(hwnd, n, data);
    free(n);
    return ok;
}

void *GetPropW(void *hwnd, const WCHAR *name)
{
    char *n = w2u(name);
    void *data = get_prop(hwnd, n, 0);
    free(n);
    return data;
}

void *RemovePropW(void *hwnd, const WCHAR *name)
{
    char *n = w2u(name);
    void *data = get_prop(hwnd, n, 1);
    free(n);
    return data;
}

/* ---- DCs: only the screen's (hwnd 0); there are no Windows windows to draw into ---- */

void *GetDC(void *hwnd) { return hwnd ? NULL : CreateDCA("DISPLAY", NULL, NULL, NULL); }
void *GetWindowDC(void *hwnd) { return GetDC(hwnd); }
int ReleaseDC(void *hwnd, void *hdc) { return !hwnd && DeleteDC(hdc); }

/* Nothing scales here: the process already sees 96 DPI (gdi32 GetDeviceCaps). */
BOOL SetProcessDPIAware(void) { return TRUE; }

/* The code asks only for SM_DIGITIZER (95): there is no pen or touch input here. */
int GetSystemMetrics(int index)
{
    return 0;
}

/* ---- Calls that need a real Windows window: there is none, so they fail ---- */

void *SetParent(void *child, void *parent) { return NULL; }
int32_t GetWindowLongW(void *hwnd, int index) { return 0; }
int32_t SetWindowLongW(void *hwnd, int index, int32_t value) { return 0; }
void *GetWindow(void *hwnd, uint32_t cmd) { return NULL; }
void *GetParent(void *hwnd) { return NULL; }
void *GetAncestor(void *hwnd, uint32_t flags) { return NULL; }
BOOL IsWindowVisible(void *hwnd) { return FALSE; }
BOOL IsIconic(void *hwnd) { return FALSE; }
BOOL SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, uint32_t flags) { return FALSE; }
BOOL UpdateLayeredWindow(void *hwnd, void *hdcDst, void *pptDst, void *psize, void *hdcSrc, void *pptSrc, uint32_t key, void *blend, uint32_t flags) { return FALSE; }
BOOL PrintWindow(void *hwnd, void *hdc, uint32_t flags) { return FALSE; }
BOOL InvalidateRect(void *hwnd, const void *rect, BOOL erase) { return FALSE; }
BOOL DestroyIcon(void *hicon) { return FALSE; } /* no icon handles are ever made here */
