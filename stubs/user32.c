/* Stands in for the Windows windowing calls (user32, comctl32 controls) for the managed code in
 * src/: no screen, but real state. A window handle is a small number into a table of windows
 * with class, text, style, id, parent, enabled and visible flags, and the state that the
 * messages of its class set (track bar position and range, list view item count). A message
 * box prints its text and returns IDOK. */
#include "stub.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int STDCALL WideCharToMultiByte(uint32_t page, uint32_t flags, const uint16_t *src, int srclen,
                                char *dst, int dstlen, const char *defchar, int *useddef);

#define MAX_WINDOWS 256

struct window {
    int used;
    char cls[64];                  /* class name, UTF-8 */
    uint16_t text[512];
    uint32_t style;
    int id, enabled, visible;
    intptr_t parent;
    int invalidated;               /* InvalidateRect calls since creation */
    int pos, min, max, ticfreq;    /* track bar */
    int items;                     /* list view item count */
    int redraw_first, redraw_last; /* last LVM_REDRAWITEMS range */
};

static struct window windows[MAX_WINDOWS + 1];

struct window *stub_window(void *hwnd)
{
    intptr_t h = (intptr_t)hwnd;
    return h > 0 && h <= MAX_WINDOWS && windows[h].used ? &windows[h] : NULL;
}

static size_t wlen(const uint16_t *s) { size_t n = 0; while (s && s[n]) n++; return n; }

void *STDCALL CreateWindowExW(uint32_t exstyle, const uint16_t *cls, const uint16_t *text, uint32_t style,
                              int x, int y, int width, int height, void *parent, void *menu,
                              void *instance, void *param)
{
    (void)exstyle, (void)x, (void)y, (void)width, (void)height, (void)instance, (void)param;
    for (intptr_t h = 1; h <= MAX_WINDOWS; h++) {
        struct window *w = &windows[h];
        if (w->used) continue;
        memset(w, 0, sizeof *w);
        w->used = 1;
        WideCharToMultiByte(65001, 0, cls, -1, w->cls, sizeof w->cls - 1, NULL, NULL);
        size_t n = wlen(text);
        if (n >= 512) n = 511;
        memcpy(w->text, text, n * 2);
        w->style = style;
        w->visible = (style & 0x10000000u) != 0;   /* WS_VISIBLE */
        w->enabled = (style & 0x08000000u) == 0;   /* WS_DISABLED */
        w->parent = (intptr_t)parent;
        w->id = (int)(intptr_t)menu;
        w->max = 100;                              /* track bar default range 0..100 */
        w->ticfreq = 1;
        return (void *)h;
    }
    return NULL;
}

int STDCALL DestroyWindow(void *hwnd)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    w->used = 0;
    return 1;
}

static int is_class(struct window *w, const char *cls) { return strcasecmp(w->cls, cls) == 0; }

int STDCALL SendMessageW(void *hwnd, uint32_t msg, uint32_t wparam, int32_t lparam)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    if (is_class(w, "msctls_trackbar32")) {
        switch (msg) {
        case 1024: return w->pos;                                  /* TBM_GETPOS */
        case 1029:                                                 /* TBM_SETPOS */
            w->pos = lparam < w->min ? w->min : lparam > w->max ? w->max : lparam;
            if (wparam) w->invalidated++;
            return 0;
        case 1030: w->min = (int16_t)lparam, w->max = (int16_t)(lparam >> 16); return 0; /* TBM_SETRANGE */
        case 1044: w->ticfreq = wparam ? (int)wparam : 1; return 0; /* TBM_SETTICFREQ */
        case 1040: return (w->max - w->min) / w->ticfreq + 1;       /* TBM_GETNUMTICS */
        }
    } else if (is_class(w, "SysListView32")) {
        switch (msg) {
        case 4100: return w->items;                                /* LVM_GETITEMCOUNT */
        case 4143: w->items = (int)wparam; w->invalidated++; return 1; /* LVM_SETITEMCOUNT */
        case 4117:                                                 /* LVM_REDRAWITEMS */
            w->redraw_first = (int)wparam, w->redraw_last = lparam;
            w->invalidated++;
            return 1;
        }
    }
    return 0;
}

int STDCALL InvalidateRect(void *hwnd, const void *rect, int erase)
{
    (void)rect, (void)erase;
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    w->invalidated++;
    return 1;
}

int STDCALL SetWindowTextW(void *hwnd, const uint16_t *text)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    size_t n = wlen(text);
    if (n >= 512) n = 511;
    memcpy(w->text, text, n * 2);
    w->text[n] = 0;
    return 1;
}

int STDCALL GetWindowTextW(void *hwnd, uint16_t *buffer, int size)
{
    struct window *w = stub_window(hwnd);
    if (!w || size <= 0) return 0;
    int n = (int)wlen(w->text);
    if (n >= size) n = size - 1;
    memcpy(buffer, w->text, n * 2);
    buffer[n] = 0;
    return n;
}

int STDCALL GetWindowTextLengthW(void *hwnd)
{
    struct window *w = stub_window(hwnd);
    return w ? (int)wlen(w->text) : 0;
}

int STDCALL EnableWindow(void *hwnd, int enable)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    int was_disabled = !w->enabled;
    w->enabled = enable != 0;
    return was_disabled;
}

int STDCALL ShowWindow(void *hwnd, int cmd)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    int was_visible = w->visible;
    w->visible = cmd != 0;   /* SW_HIDE is 0 */
    return was_visible;
}

void *STDCALL GetParent(void *hwnd)
{
    struct window *w = stub_window(hwnd);
    return w ? (void *)w->parent : NULL;
}

void *STDCALL GetDlgItem(void *hwnd, int id)
{
    for (intptr_t h = 1; h <= MAX_WINDOWS; h++)
        if (windows[h].used && windows[h].parent == (intptr_t)hwnd && windows[h].id == id)
            return (void *)h;
    return NULL;
}

int STDCALL MessageBoxW(void *hwnd, const uint16_t *text, const uint16_t *caption, uint32_t type)
{
    (void)hwnd;
    char out[1024], title[256];
    out[WideCharToMultiByte(65001, 0, text ? text : (const uint16_t *)u"", -1, out, sizeof out - 1, NULL, NULL)] = 0;
    title[WideCharToMultiByte(65001, 0, caption ? caption : (const uint16_t *)u"Error", -1, title, sizeof title - 1, NULL, NULL)] = 0;
    printf("[MessageBox %s (%u)] %s\n", title, type, out);
    fflush(stdout);
    return 1;   /* IDOK */
}

/* For tests: how often the window was invalidated, and the last list view redraw range. */
int StubWindowInvalidations(void *hwnd)
{
    struct window *w = stub_window(hwnd);
    return w ? w->invalidated : -1;
}

int StubListViewRedrawRange(void *hwnd, int *first, int *last)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    *first = w->redraw_first, *last = w->redraw_last;
    return 1;
}
