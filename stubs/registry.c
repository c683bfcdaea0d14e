/* Stands in for the Windows registry calls (advapi32 RegCreateKeyExW, RegSetValueExW,
 * RegQueryValueExW, RegDeleteValueW, RegCloseKey). Keys and their typed values are kept in memory
 * for the process's life; a key is named by its full path under a predefined root
 * (HKEY_CURRENT_USER ...). An open key handle is its slot in a table plus one. */
#include "stub.h"
#include <stdlib.h>
#include <string.h>

#define KEYS 32
#define HANDLES 64
#define PATH 260

struct value { uint16_t name[PATH]; uint32_t type, size; uint8_t *data; struct value *next; };
static struct key { int used; uint16_t path[PATH]; struct value *values; } keys[KEYS];
static int handles[HANDLES];   /* key slot + 1; 0 is a free handle */

static uint16_t fold(uint16_t c) { return c >= 'a' && c <= 'z' ? c - 32 : c; }

static int same(const uint16_t *a, const uint16_t *b)
{
    while (*a && fold(*a) == fold(*b)) a++, b++;
    return fold(*a) == fold(*b);
}

/* The key slot an open or predefined handle names: predefined roots have no slot. */
static struct key *key_of(void *handle)
{
    uintptr_t h = (uintptr_t)handle;
    return h >= 1 && h <= HANDLES && handles[h - 1] ? &keys[handles[h - 1] - 1] : NULL;
}

static struct value **find(struct key *k, const uint16_t *name)
{
    static const uint16_t empty[1];
    struct value **v = &k->values;
    while (*v && !same((*v)->name, name ? name : empty)) v = &(*v)->next;
    return v;
}

long STDCALL RegCreateKeyExW(void *parent, const uint16_t *subkey, uint32_t reserved, uint16_t *cls,
                             uint32_t options, uint32_t sam, void *security, void **result,
                             uint32_t *disposition)
{
    (void)reserved, (void)cls, (void)options, (void)sam, (void)security;
    uint16_t path[PATH];
    size_t n = 0;
    struct key *p = key_of(parent);
    if (p) {
        while (p->path[n]) path[n] = p->path[n], n++;
    } else if ((uintptr_t)parent >= 0x80000000u && (uintptr_t)parent <= 0x80000006u) {
        path[n++] = (uint16_t)('0' + ((uintptr_t)parent & 7));   /* the root's number */
    } else {
        return 6;   /* ERROR_INVALID_HANDLE */
    }
    if (subkey && *subkey) {
        path[n++] = '\\';
        for (; *subkey && n < PATH - 1; subkey++) path[n++] = *subkey;
    }
    path[n] = 0;
    int slot = -1, created = 0;
    for (int i = 0; i < KEYS && slot < 0; i++)
        if (keys[i].used && same(keys[i].path, path)) slot = i;
    for (int i = 0; i < KEYS && slot < 0; i++)
        if (!keys[i].used) {
            keys[i].used = created = 1;
            memcpy(keys[i].path, path, sizeof path);
            slot = i;
        }
    if (slot < 0) return 1450;   /* ERROR_NO_SYSTEM_RESOURCES */
    for (int h = 0; h < HANDLES; h++)
        if (!handles[h]) {
            handles[h] = slot + 1;
            *result = (void *)(uintptr_t)(h + 1);
            if (disposition) *disposition = created ? 1 : 2;   /* REG_CREATED_NEW_KEY, REG_OPENED_EXISTING_KEY */
            return 0;
        }
    return 1450;
}

long STDCALL RegSetValueExW(void *handle, const uint16_t *name, uint32_t reserved, uint32_t type,
                            const uint8_t *data, uint32_t size)
{
    (void)reserved;
    struct key *k = key_of(handle);
    if (!k) return 6;
    struct value **v = find(k, name);
    if (!*v) {
        *v = calloc(1, sizeof **v);
        for (size_t i = 0; name && name[i] && i < PATH - 1; i++) (*v)->name[i] = name[i];
    }
    free((*v)->data);
    (*v)->data = malloc(size ? size : 1);
    if (size) memcpy((*v)->data, data, size);
    (*v)->type = type;
    (*v)->size = size;
    return 0;
}

/* Copies the value's type and data; with a buffer too small, gives the size and ERROR_MORE_DATA. */
long STDCALL RegQueryValueExW(void *handle, const uint16_t *name, uint32_t *reserved, uint32_t *type,
                              uint8_t *data, uint32_t *size)
{
    (void)reserved;
    struct key *k = key_of(handle);
    if (!k) return 6;
    struct value *v = *find(k, name);
    if (!v) return 2;   /* ERROR_FILE_NOT_FOUND */
    if (type) *type = v->type;
    long rc = 0;
    if (data && (!size || *size < v->size)) rc = 234;   /* ERROR_MORE_DATA */
    else if (data) memcpy(data, v->data, v->size);
    if (size) *size = v->size;
    return rc;
}

long STDCALL RegDeleteValueW(void *handle, const uint16_t *name)
{
    struct key *k = key_of(handle);
    if (!k) return 6;
    struct value **v = find(k, name), *gone = *v;
    if (!gone) return 2;
    *v = gone->next;
    free(gone->data);
    free(gone);
    return 0;
}

long STDCALL RegCloseKey(void *handle)
{
    if (!key_of(handle)) return 6;
    handles[(uintptr_t)handle - 1] = 0;
    return 0;
}
