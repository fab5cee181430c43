/* Stands in for gdi32.dll: display and memory DCs and DIB sections kept as plain memory, with no drawing surface. */
#include <pthread.h>
#include "native.h"

enum { ANY_DC, DISPLAY_DC, MEMORY_DC, BITMAP };

/* One GDI object; the handle is its address, checked against the list of live objects. */
struct obj
{
    int kind;
    struct obj *next;
    struct obj *selected; /* memory DC: its bitmap */
    struct obj *dc;       /* bitmap: the DC it is selected into */
    void *bits;
};

static struct obj stock_bitmap = { .kind = BITMAP }; /* the 1x1 bitmap a new memory DC holds */
static struct obj *objs;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static struct obj *find(void *h, int kind)
{
    if (h == &stock_bitmap && kind == BITMAP)
        return h;
    for (struct obj *o = objs; o; o = o->next)
        if (o == h && (o->kind == kind || (kind == ANY_DC && o->kind != BITMAP)))
            return o;
    return NULL;
}

static struct obj *add(int kind)
{
    struct obj *o = calloc(1, sizeof *o);
    o->kind = kind;
    o->next = objs;
    objs = o;
    return o;
}

static void drop(struct obj *o)
{
    for (struct obj **p = &objs; *p; p = &(*p)->next)
        if (*p == o)
        {
            *p = o->next;
            break;
        }
    free(o->bits);
    free(o);
}

/* Only the display driver is here. */
void *CreateDCA(const char *driver, const char *device, const char *output, void *devmode)
{
    if (!driver || strcasecmp(driver, "DISPLAY"))
        return NULL;
    pthread_mutex_lock(&lock);
    struct obj *o = add(DISPLAY_DC);
    pthread_mutex_unlock(&lock);
    return o;
}

/* Every memory DC is 32-bit, whatever the template DC. */
void *CreateCompatibleDC(void *hdc)
{
    pthread_mutex_lock(&lock);
    struct obj *o = hdc && !find(hdc, ANY_DC) ? NULL : add(MEMORY_DC);
    if (o)
        o->selected = &stock_bitmap;
    pthread_mutex_unlock(&lock);
    return o;
}

BOOL DeleteDC(void *hdc)
{
    pthread_mutex_lock(&lock);
    struct obj *o = find(hdc, ANY_DC);
    if (o)
    {
        if (o->selected)
            o->selected->dc = NULL;
        drop(o);
    }
    pthread_mutex_unlock(&lock);
    return o != NULL;
}

enum { BITSPIXEL = 12, PLANES = 14, LOGPIXELSX = 88, LOGPIXELSY = 90 };

int GetDeviceCaps(void *hdc, int index)
{
    pthread_mutex_lock(&lock);
    struct obj *o = find(hdc, ANY_DC);
    pthread_mutex_unlock(&lock);
    if (!o)
        return 0;
    int w, h, mm, depth;
    if (!x_screen(&w, &h, &mm, &depth))
        return 0;
    switch (index)
    {
    case LOGPIXELSX:
    case LOGPIXELSY:
        return mm > 0 ? (int)(w * 25.4 / mm + 0.5) : 0;
    case BITSPIXEL:
        return depth;
    case PLANES:
        return 1;
    }
    return 0;
}

struct BITMAPINFOHEADER
{
    uint32_t biSize;
    int32_t biWidth, biHeight;
    uint16_t biPlanes, biBitCount;
    uint32_t biCompression, biSizeImage;
    int32_t biXPelsPerMeter, biYPelsPerMeter;
    uint32_t biClrUsed, biClrImportant;
};

/* Allocates the pixel rows (zeroed, each padded to 4 bytes); sections backed by a file mapping are not here. */
void *CreateDIBSection(void *hdc, const struct BITMAPINFOHEADER *bi, uint32_t usage, void **bits, void *section, uint32_t offset)
{
    int h = bi->biHeight < 0 ? -bi->biHeight : bi->biHeight;
    size_t stride = ((size_t)bi->biWidth * bi->biBitCount + 31) / 32 * 4;
    struct obj *o = NULL;
    if (!section && bi->biWidth > 0 && h > 0 && bi->biBitCount > 0 && bi->biBitCount <= 32)
    {
        void *mem = calloc(stride, h);
        if (mem)
        {
            pthread_mutex_lock(&lock);
            o = add(BITMAP);
            o->bits = mem;
            pthread_mutex_unlock(&lock);
        }
    }
    if (bits)
        *bits = o ? o->bits : NULL;
    return o;
}

/* Selects a bitmap into a memory DC and returns the one it held; a bitmap sits in one DC at a time. */
void *SelectObject(void *hdc, void *hobj)
{
    void *old = NULL;
    pthread_mutex_lock(&lock);
    struct obj *dc = find(hdc, MEMORY_DC), *bmp = find(hobj, BITMAP);
    if (dc && bmp && (!bmp->dc || bmp->dc == dc || bmp == &stock_bitmap))
    {
        old = dc->selected;
        if (dc->selected != &stock_bitmap)
            dc->selected->dc = NULL;
        dc->selected = bmp;
        if (bmp != &stock_bitmap)
            bmp->dc = dc;
    }
    pthread_mutex_unlock(&lock);
    return old;
}

/* A bitmap still selected into a DC is not deleted. */
BOOL DeleteObject(void *hobj)
{
    pthread_mutex_lock(&lock);
    struct obj *o = find(hobj, BITMAP);
    BOOL ok = o && !o->dc;
    if (ok && o != &stock_bitmap)
        drop(o);
    pthread_mutex_unlock(&lock);
    return ok;
}
