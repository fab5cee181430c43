/* Stands in for kernel32.dll: INI file reading, the global atom table, and no Windows module loader or product info. */
#include <pthread.h>
#include "native.h"

typedef uint16_t ATOM;

/* ---- GetPrivateProfileString: the value, else the default, cut to size - 1 characters ---- */

int GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *out, int size, const char *file)
{
    char *value = ini_get(file, section, key);
    const char *v = value ? value : def ? def : "";
    int n = 0;
    if (size > 0)
    {
        n = strlen(v);
        if (n > size - 1)
            n = size - 1;
        memcpy(out, v, n);
        out[n] = 0;
    }
    free(value);
    return n;
}

int GetPrivateProfileStringW(const WCHAR *section, const WCHAR *key, const WCHAR *def, WCHAR *out, int size, const WCHAR *file)
{
    char *s = w2u(section), *k = w2u(key), *d = w2u(def), *f = w2u(file);
    char *value = ini_get(f, s, k);
    int n = u2w(value ? value : d ? d : "", out, size);
    free(value), free(s), free(k), free(d), free(f);
    return n;
}

/* ---- Global atom table: string atoms 0xC000 and up, names without case, counted references ---- */

struct atom { char *name; int refs; };
static struct atom atoms[0x4000];
static pthread_mutex_t atom_lock = PTHREAD_MUTEX_INITIALIZER;

static int atom_index(const char *name)
{
    for (int i = 0; i < 0x4000; i++)
        if (atoms[i].name && !strcasecmp(atoms[i].name, name))
            return i;
    return -1;
}

static ATOM add_atom(const char *name)
{
    pthread_mutex_lock(&atom_lock);
    int i = atom_index(name);
    if (i < 0)
        for (i = 0; i < 0x4000 && atoms[i].name; i++)
            ;
    if (i < 0x4000)
    {
        if (!atoms[i].name)
            atoms[i].name = strdup(name);
        atoms[i].refs++;
    }
    pthread_mutex_unlock(&atom_lock);
    return i < 0x4000 ? 0xC000 + i : 0;
}

static ATOM find_atom(const char *name)
{
    pthread_mutex_lock(&atom_lock);
    int i = atom_index(name);
    pthread_mutex_unlock(&atom_lock);
    return i < 0 ? 0 : 0xC000 + i;
}

ATOM GlobalAddAtomW(const WCHAR *name)
{
    char *u = w2u(name);
    ATOM a = u ? add_atom(u) : 0;
    free(u);
    return a;
}

ATOM GlobalFindAtomW(const WCHAR *name)
{
    char *u = w2u(name);
    ATOM a = u ? find_atom(u) : 0;
    free(u);
    return a;
}

/* Returns 0 on success, else the atom itself. */
ATOM GlobalDeleteAtom(ATOM atom)
{
    int i = atom - 0xC000, ok;
    pthread_mutex_lock(&atom_lock);
    ok = atom >= 0xC000 && atoms[i].name;
    if (ok && --atoms[i].refs == 0)
    {
        free(atoms[i].name);
        atoms[i].name = NULL;
    }
    pthread_mutex_unlock(&atom_lock);
    return ok ? 0 : atom;
}

/* ---- No Windows here: no PE modules to load, no Windows product type ---- */

void *LoadLibraryExW(const WCHAR *file, void *reserved, uint32_t flags) { return NULL; }

BOOL GetProductInfo(int major, int minor, int spMajor, int spMinor, uint32_t *type)
{
    *type = 0; /* PRODUCT_UNDEFINED */
    return FALSE;
}
