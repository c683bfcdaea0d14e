/* Stands in for the Windows windowing calls (user32, comctl32 controls) for the managed code in
 * src/: no screen, but real state. A window handle is a small number into a table of windows
 * with class, text, style, id, parent, enabled and visible flags, and the state that the
 * messages of its class set (track bar and progress position and range, list view item count and
 * image lists, list box items and selection, tab items, toolbar buttons). Menus are another table
 * of items with id, state and sub-menu. A message box prints its text and returns IDOK. */
#include "stub.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int STDCALL WideCharToMultiByte(uint32_t page, uint32_t flags, const uint16_t *src, int srclen,
                                char *dst, int dstlen, const char *defchar, int *useddef);

#define MAX_WINDOWS 256
#define MAX_ENTRIES 32
#define MAX_MENUS 64
#define MENU_BASE 0x1000           /* menu handles are MENU_BASE + index */

struct window {
    int used;
    char cls[64];                  /* class name, UTF-8 */
    uint16_t text[512];
    uint32_t style;
    int id, enabled, visible;
    intptr_t parent;
    int invalidated;               /* InvalidateRect calls since creation */
    int pos, min, max, ticfreq;    /* track bar */
    int items;                     /* list view, list box, tab or toolbar item count */
    int redraw_first, redraw_last; /* last LVM_REDRAWITEMS range */
    int sel;                       /* list box selection, -1 for none */
    intptr_t menu;                 /* menu of a top-level window */
    intptr_t images[4];            /* list view image lists */
    int caret_hides;               /* HideCaret calls */
    struct { int id, state; intptr_t param; } entry[MAX_ENTRIES]; /* toolbar buttons, tab items */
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
        if (!(style & 0x40000000u)) w->menu = (intptr_t)menu;   /* not WS_CHILD: a menu */
        w->sel = -1;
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
    for (intptr_t h = 1; h <= MAX_WINDOWS; h++)   /* children go with it */
        if (windows[h].used && windows[h].parent == (intptr_t)hwnd) DestroyWindow((void *)h);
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
        case 4098: return wparam < 4 ? (int)w->images[wparam] : 0;  /* LVM_GETIMAGELIST */
        case 4099: {                                               /* LVM_SETIMAGELIST */
            if (wparam >= 4) return 0;
            intptr_t old = w->images[wparam];
            w->images[wparam] = lparam;
            return (int)old;
        }
        }
    } else if (is_class(w, "ListBox")) {
        switch (msg) {
        case 384: return w->items++;                               /* LB_ADDSTRING */
        case 390:                                                  /* LB_SETCURSEL */
            w->sel = (int)wparam < w->items ? (int)wparam : -1;
            return w->sel;
        case 392: return w->sel;                                   /* LB_GETCURSEL */
        case 395: return w->items;                                 /* LB_GETCOUNT */
        }
    } else if (is_class(w, "msctls_progress32")) {
        switch (msg) {
        case 1026: {                                               /* PBM_SETPOS */
            int old = w->pos;
            int to = (int)wparam;
            w->pos = to < w->min ? w->min : to > w->max ? w->max : to;
            w->invalidated++;
            return old;
        }
        case 1032: return w->pos;                                  /* PBM_GETPOS */
        }
    } else if (is_class(w, "SysTabControl32")) {
        switch (msg) {
        case 4868: return w->items;                                /* TCM_GETITEMCOUNT */
        case 4926: {                                               /* TCM_INSERTITEMW */
            int at = (int)wparam;
            if (at < 0 || w->items == MAX_ENTRIES) return -1;
            if (at > w->items) at = w->items;
            memmove(&w->entry[at + 1], &w->entry[at], (w->items - at) * sizeof w->entry[0]);
            w->entry[at].param = ((int32_t *)lparam)[0] & 8 ? ((int32_t *)lparam)[6] : 0; /* TCIF_PARAM */
            w->items++;
            return at;
        }
        case 4924:                                                 /* TCM_GETITEMW */
            if (wparam >= (uint32_t)w->items) return 0;
            if (((int32_t *)lparam)[0] & 8) ((int32_t *)lparam)[6] = (int32_t)w->entry[wparam].param;
            return 1;
        case 4904: {                                               /* TCM_ADJUSTRECT */
            int32_t *r = (int32_t *)lparam, d = wparam ? -1 : 1;   /* 2-pixel frame, 24-pixel tab row */
            r[0] += 2 * d, r[1] += 26 * d, r[2] -= 2 * d, r[3] -= 2 * d;
            return 0;
        }
        }
    } else if (is_class(w, "ToolbarWindow32")) {
        switch (msg) {
        case 1092:                                                 /* TB_ADDBUTTONSW */
            for (uint32_t i = 0; i < wparam && w->items < MAX_ENTRIES; i++, w->items++) {
                const uint8_t *b = (const uint8_t *)lparam + 20 * i;   /* TBBUTTON */
                w->entry[w->items].id = *(const int32_t *)(b + 4);
                w->entry[w->items].state = b[8];
            }
            return 1;
        case 1025:                                                 /* TB_ENABLEBUTTON */
        case 1033:                                                 /* TB_ISBUTTONENABLED */
            for (int i = 0; i < w->items; i++) {
                if (w->entry[i].id != (int)wparam) continue;
                if (msg == 1033) return (w->entry[i].state & 4) != 0;   /* TBSTATE_ENABLED */
                w->entry[i].state = (lparam & 0xffff) ? w->entry[i].state | 4 : w->entry[i].state & ~4;
                return 1;
            }
            return 0;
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

void *STDCALL GetDlgItem(void *hwnd, int id)
{
    for (intptr_t h = 1; h <= MAX_WINDOWS; h++)
        if (windows[h].used && windows[h].parent == (intptr_t)hwnd && windows[h].id == id)
            return (void *)h;
    return NULL;
}

static char last_box[1282];

int STDCALL MessageBoxW(void *hwnd, const uint16_t *text, const uint16_t *caption, uint32_t type)
{
    (void)hwnd;
    char out[1024], title[256];
    out[WideCharToMultiByte(65001, 0, text ? text : (const uint16_t *)u"", -1, out, sizeof out - 1, NULL, NULL)] = 0;
    title[WideCharToMultiByte(65001, 0, caption ? caption : (const uint16_t *)u"Error", -1, title, sizeof title - 1, NULL, NULL)] = 0;
    snprintf(last_box, sizeof last_box, "%s: %s", title, out);
    printf("[MessageBox %s (%u)] %s\n", title, type, out);
    fflush(stdout);
    return 1;   /* IDOK */
}

int STDCALL GetWindowLongW(void *hwnd, int index)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    if (index == -12) return w->id;                                /* GWL_ID */
    if (index != -16) return 0;                                    /* GWL_STYLE */
    return (int)((w->style & ~0x18000000u) | (w->visible ? 0x10000000u : 0) | (w->enabled ? 0 : 0x08000000u));
}

int STDCALL HideCaret(void *hwnd)
{
    struct window *w = stub_window(hwnd);
    if (!w) return 0;
    w->caret_hides++;
    return 1;
}

/* The default handling: WM_SETTEXT sets the text; everything else gives 0. */
int STDCALL DefWindowProcW(void *hwnd, uint32_t msg, uint32_t wparam, int32_t lparam)
{
    (void)wparam;
    return msg == 12 ? SetWindowTextW(hwnd, (const uint16_t *)(intptr_t)lparam) : 0;
}

typedef int (STDCALL *wndproc)(void *, uint32_t, uint32_t, int32_t);

int STDCALL CallWindowProcW(wndproc previous, void *hwnd, uint32_t msg, uint32_t wparam, int32_t lparam)
{
    return previous ? previous(hwnd, msg, wparam, lparam) : 0;
}

/* Menus: items with command id, state (MF_GRAYED 1, MF_DISABLED 2) and sub-menu. */
struct menu {
    int used, count;
    struct { uint32_t id, state; intptr_t sub; } item[MAX_ENTRIES];
};

static struct menu menus[MAX_MENUS];

static struct menu *stub_menu(void *hmenu)
{
    intptr_t i = (intptr_t)hmenu - MENU_BASE;
    return i >= 0 && i < MAX_MENUS && menus[i].used ? &menus[i] : NULL;
}

void *STDCALL CreatePopupMenu(void)
{
    for (int i = 0; i < MAX_MENUS; i++)
        if (!menus[i].used) { memset(&menus[i], 0, sizeof menus[i]); menus[i].used = 1; return (void *)(intptr_t)(MENU_BASE + i); }
    return NULL;
}

int STDCALL DestroyMenu(void *hmenu)
{
    struct menu *m = stub_menu(hmenu);
    if (!m) return 0;
    m->used = 0;
    for (int i = 0; i < m->count; i++) DestroyMenu((void *)m->item[i].sub);
    return 1;
}

void *STDCALL GetMenu(void *hwnd)
{
    struct window *w = stub_window(hwnd);
    return w && stub_menu((void *)w->menu) ? (void *)w->menu : NULL;
}

void *STDCALL GetSubMenu(void *hmenu, int pos)
{
    struct menu *m = stub_menu(hmenu);
    return m && pos >= 0 && pos < m->count ? (void *)m->item[pos].sub : NULL;
}

/* MENUITEMINFOW: fMask@4, fState@12, wID@16, hSubMenu@20; MIIM_STATE 1, MIIM_ID 2, MIIM_SUBMENU 4. */
int STDCALL InsertMenuItemW(void *hmenu, uint32_t item, int by_position, const uint32_t *info)
{
    struct menu *m = stub_menu(hmenu);
    if (!m || m->count == MAX_ENTRIES) return 0;
    int at = m->count;
    if (by_position) {
        if (item < (uint32_t)m->count) at = (int)item;
    } else {
        for (at = 0; at < m->count && m->item[at].id != item; at++) ;
        if (at == m->count) return 0;
    }
    memmove(&m->item[at + 1], &m->item[at], (m->count - at) * sizeof m->item[0]);
    m->item[at].state = info[1] & 1 ? info[3] & 3 : 0;
    m->item[at].id = info[1] & 2 ? info[4] : 0;
    m->item[at].sub = info[1] & 4 ? (intptr_t)info[5] : 0;
    m->count++;
    return 1;
}

/* The item with the command id, searched in sub-menus too, as MF_BYCOMMAND does. */
static uint32_t *find_item(struct menu *m, uint32_t id)
{
    for (int i = 0; m && i < m->count; i++) {
        if (m->item[i].id == id && !m->item[i].sub) return &m->item[i].state;
        uint32_t *in = find_item(stub_menu((void *)m->item[i].sub), id);
        if (in) return in;
    }
    return NULL;
}

int STDCALL EnableMenuItem(void *hmenu, uint32_t item, uint32_t flags)
{
    struct menu *m = stub_menu(hmenu);
    uint32_t *state = NULL;
    if (flags & 0x400) {                                           /* MF_BYPOSITION */
        if (m && item < (uint32_t)m->count) state = &m->item[item].state;
    } else {
        state = find_item(m, item);
    }
    if (!state) return -1;
    int old = (int)*state;
    *state = flags & 3;
    return old;
}

/* For tests: the item's state bits (MF_GRAYED 1, MF_DISABLED 2), -1 without such an item. */
int StubMenuItemState(void *hmenu, uint32_t id)
{
    uint32_t *state = find_item(stub_menu(hmenu), id);
    return state ? (int)*state : -1;
}

/* For tests: HideCaret calls on the window, and the last message box as "caption: text". */
int StubCaretHides(void *hwnd)
{
    struct window *w = stub_window(hwnd);
    return w ? w->caret_hides : -1;
}

const char *StubLastMessageBox(void) { return last_box; }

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
