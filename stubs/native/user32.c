/* Stands in for user32.dll: window properties, the screen DC, screen metrics, and the desktop host's notifier window as a message log. */
#include <pthread.h>
#include "native.h"

void *CreateDC(const char *driver, const char *device, const char *output, void *devmode);
BOOL DeleteDC(void *hdc);

/* ---- The desktop host's notifier window: it exists when DESKTOPDOCK_HOST_LOG names a file,
   and every message sent or posted to it is appended there as "<msg> <wParam> <lParam>". ---- */

#define HOST_WINDOW ((void *)0x40000001) /* above every X11 window id, so no Mono window has it */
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

intptr_t SendMessage(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    log_message(hwnd, msg, wParam, lParam);
    return 0;
}
intptr_t SendMessageA(void *, uint32_t, intptr_t, intptr_t) __attribute__((alias("SendMessage")));
intptr_t SendMessageW(void *, uint32_t, intptr_t, intptr_t) __attribute__((alias("SendMessage")));

BOOL PostMessage(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    return log_message(hwnd, msg, wParam, lParam);
}
BOOL PostMessageA(void *, uint32_t, intptr_t, intptr_t) __attribute__((alias("PostMessage")));
BOOL PostMessageW(void *, uint32_t, intptr_t, intptr_t) __attribute__((alias("PostMessage")));

static void *find_window(void *parent, void *after, const char *cls)
{
    if ((parent && parent != HWND_MESSAGE) || after || !cls || strcasecmp(cls, "FencesNotifierWindow") || !host_log())
        return NULL;
    return HOST_WINDOW;
}

void *FindWindow(const char *cls, const char *name) { return find_window(NULL, NULL, cls); }
void *FindWindowA(const char *, const char *) __attribute__((alias("FindWindow")));
void *FindWindowEx(void *parent, void *after, const char *cls, const char *name) { return find_window(parent, after, cls); }
void *FindWindowExA(void *, void *, const char *, const char *) __attribute__((alias("FindWindowEx")));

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

BOOL SetProp(void *hwnd, const char *name, void *data) { return set_prop(hwnd, name, data); }
BOOL SetPropA(void *, const char *, void *) __attribute__((alias("SetProp")));
void *GetProp(void *hwnd, const char *name) { return get_prop(hwnd, name, 0); }
void *GetPropA(void *, const char *) __attribute__((alias("GetProp")));
void *RemoveProp(void *hwnd, const char *name) { return get_prop(hwnd, name, 1); }
void *RemovePropA(void *, const char *) __attribute__((alias("RemoveProp")));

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

void *GetDC(void *hwnd) { return hwnd ? NULL : CreateDC("DISPLAY", NULL, NULL, NULL); }
void *GetWindowDC(void *hwnd) { return GetDC(hwnd); }
int ReleaseDC(void *hwnd, void *hdc) { return !hwnd && DeleteDC(hdc); }

/* ---- Screen metrics from the screens the stand-ins know (DESKTOPDOCK_SCREENS, see native.h) ---- */

enum { SM_CXSCREEN = 0, SM_CYSCREEN = 1, SM_XVIRTUALSCREEN = 76, SM_YVIRTUALSCREEN, SM_CXVIRTUALSCREEN, SM_CYVIRTUALSCREEN, SM_CMONITORS };

int GetSystemMetrics(int index)
{
    int s[16][4], n = screens(s, 16), left = 0, top = 0, right = 0, bottom = 0;
    for (int i = 0; i < n; i++)
    {
        if (!i || s[i][0] < left)
            left = s[i][0];
        if (!i || s[i][1] < top)
            top = s[i][1];
        if (!i || s[i][0] + s[i][2] > right)
            right = s[i][0] + s[i][2];
        if (!i || s[i][1] + s[i][3] > bottom)
            bottom = s[i][1] + s[i][3];
    }
    switch (index)
    {
    case SM_CXSCREEN:
        return n ? s[0][2] : 0;
    case SM_CYSCREEN:
        return n ? s[0][3] : 0;
    case SM_XVIRTUALSCREEN:
        return left;
    case SM_YVIRTUALSCREEN:
        return top;
    case SM_CXVIRTUALSCREEN:
        return right - left;
    case SM_CYVIRTUALSCREEN:
        return bottom - top;
    case SM_CMONITORS:
        return n;
    }
    return 0; /* everything else, e.g. SM_DIGITIZER (95): no such device here */
}

/* ---- Calls that need a real Windows window: there is none, so they fail ---- */

BOOL SetProcessDPIAware(void) { return TRUE; }
void *SetParent(void *child, void *parent) { return NULL; }
int32_t GetWindowLong(void *hwnd, int index) { return 0; }
int32_t GetWindowLongA(void *, int) __attribute__((alias("GetWindowLong")));
int32_t GetWindowLongW(void *, int) __attribute__((alias("GetWindowLong")));
int32_t SetWindowLong(void *hwnd, int index, int32_t value) { return 0; }
int32_t SetWindowLongA(void *, int, int32_t) __attribute__((alias("SetWindowLong")));
int32_t SetWindowLongW(void *, int, int32_t) __attribute__((alias("SetWindowLong")));
void *GetWindow(void *hwnd, uint32_t cmd) { return NULL; }
void *GetParent(void *hwnd) { return NULL; }
void *GetAncestor(void *hwnd, uint32_t flags) { return NULL; }
BOOL IsWindowVisible(void *hwnd) { return FALSE; }
BOOL IsIconic(void *hwnd) { return FALSE; }
BOOL GetWindowRect(void *hwnd, void *rect) { return FALSE; }
BOOL SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, uint32_t flags) { return FALSE; }
BOOL UpdateLayeredWindow(void *hwnd, void *hdcDst, void *pptDst, void *psize, void *hdcSrc, void *pptSrc, uint32_t key, void *blend, uint32_t flags) { return FALSE; }
BOOL PrintWindow(void *hwnd, void *hdc, uint32_t flags) { return FALSE; }
BOOL InvalidateRect(void *hwnd, const void *rect, BOOL erase) { return FALSE; }
