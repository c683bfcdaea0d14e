/* Stands in for the Windows GDI calls (gdi32, and user32's FillRect) for the managed code in
 * src/: no screen, but memory DCs that draw into the pixel buffer of the bitmap selected into
 * them. A GDI handle is a small number into one table of objects (DCs, bitmaps, pens, brushes);
 * pixels are COLORREFs 0x00BBGGRR. Pens draw one pixel wide. */
#include "stub.h"
#include <stdlib.h>
#include <string.h>

enum { FREE, DC, BITMAP, PEN, BRUSH };
#define MAX_OBJECTS 256

struct object {
    int type, stock;
    uint32_t color;           /* pen, brush */
    int style;                /* pen: PS_NULL (5) draws nothing */
    int width, height;        /* bitmap */
    uint32_t *pixels;
    int bitmap, pen, brush;   /* DC: the objects selected into it */
    int x, y;                 /* DC: current position */
};

static struct object objects[MAX_OBJECTS + 1];

static int new_object(int type)
{
    for (int h = 1; h <= MAX_OBJECTS; h++)
        if (objects[h].type == FREE) {
            memset(&objects[h], 0, sizeof objects[h]);
            objects[h].type = type;
            return h;
        }
    return 0;
}

static struct object *get(void *handle, int type)
{
    intptr_t h = (intptr_t)handle;
    return h > 0 && h <= MAX_OBJECTS && objects[h].type == type ? &objects[h] : NULL;
}

static int kind(void *handle)
{
    intptr_t h = (intptr_t)handle;
    return h > 0 && h <= MAX_OBJECTS ? objects[h].type : FREE;
}

static int new_bitmap(int width, int height)
{
    int h = new_object(BITMAP);
    if (h) {
        objects[h].width = width, objects[h].height = height;
        objects[h].pixels = calloc((size_t)width * height, 4);   /* black */
    }
    return h;
}

/* Stock objects: WHITE_BRUSH 0, LTGRAY 1, GRAY 2, DKGRAY 3, BLACK_BRUSH 4, made on first use. */
void *STDCALL GetStockObject(int index)
{
    static const uint32_t grey[] = { 0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0x000000 };
    static int stock[5];
    if (index < 0 || index > 4) return NULL;
    if (!stock[index] && (stock[index] = new_object(BRUSH))) {
        objects[stock[index]].color = grey[index];
        objects[stock[index]].stock = 1;
    }
    return (void *)(intptr_t)stock[index];
}

/* A memory DC begins with a 1x1 bitmap of its own, the black pen and the white brush. */
void *STDCALL CreateCompatibleDC(void *dc)
{
    (void)dc;
    static int first_bitmap, black_pen;
    if (!first_bitmap && (first_bitmap = new_bitmap(1, 1))) objects[first_bitmap].stock = 1;
    if (!black_pen && (black_pen = new_object(PEN))) objects[black_pen].stock = 1;
    int h = new_object(DC);
    if (h) {
        objects[h].bitmap = first_bitmap, objects[h].pen = black_pen;
        objects[h].brush = (int)(intptr_t)GetStockObject(0);
    }
    return (void *)(intptr_t)h;
}

void *STDCALL CreateCompatibleBitmap(void *dc, int width, int height)
{
    (void)dc;
    return width > 0 && height > 0 ? (void *)(intptr_t)new_bitmap(width, height) : NULL;
}

void *STDCALL CreatePen(int style, int width, uint32_t color)
{
    (void)width;
    int h = new_object(PEN);
    if (h) objects[h].style = style, objects[h].color = color & 0xFFFFFF;
    return (void *)(intptr_t)h;
}

/* Returns the object of the same kind selected before, NULL for a bad DC or object. */
void *STDCALL SelectObject(void *dc, void *handle)
{
    struct object *d = get(dc, DC);
    int *slot = !d ? NULL : kind(handle) == BITMAP ? &d->bitmap : kind(handle) == PEN ? &d->pen
              : kind(handle) == BRUSH ? &d->brush : NULL;
    if (!slot) return NULL;
    int previous = *slot;
    *slot = (int)(intptr_t)handle;
    return (void *)(intptr_t)previous;
}

/* Fails for a DC, or for an object still selected into a DC; stock objects stay. */
int STDCALL DeleteObject(void *handle)
{
    int k = kind(handle), h = (int)(intptr_t)handle;
    if (k == FREE || k == DC) return 0;
    for (int i = 1; i <= MAX_OBJECTS; i++)
        if (objects[i].type == DC && (objects[i].bitmap == h || objects[i].pen == h || objects[i].brush == h))
            return 0;
    if (!objects[h].stock) {
        free(objects[h].pixels);
        objects[h].type = FREE;
    }
    return 1;
}

static void plot(struct object *bitmap, int x, int y, uint32_t color)
{
    if (x >= 0 && y >= 0 && x < bitmap->width && y < bitmap->height)
        bitmap->pixels[y * bitmap->width + x] = color;
}

int STDCALL MoveToEx(void *dc, int x, int y, int *previous)
{
    struct object *d = get(dc, DC);
    if (!d) return 0;
    if (previous) previous[0] = d->x, previous[1] = d->y;
    d->x = x, d->y = y;
    return 1;
}

/* Bresenham from the current position up to, not including, (x, y), which becomes current. */
int STDCALL LineTo(void *dc, int x, int y)
{
    struct object *d = get(dc, DC);
    if (!d) return 0;
    struct object *bitmap = &objects[d->bitmap], *pen = &objects[d->pen];
    int x0 = d->x, y0 = d->y;
    int dx = abs(x - x0), dy = -abs(y - y0), sx = x0 < x ? 1 : -1, sy = y0 < y ? 1 : -1, err = dx + dy;
    while ((x0 != x || y0 != y) && pen->style != 5) {
        plot(bitmap, x0, y0, pen->color);
        int e2 = 2 * err;
        if (e2 >= dy) err += dy, x0 += sx;
        if (e2 <= dx) err += dx, y0 += sy;
    }
    d->x = x, d->y = y;
    return 1;
}

/* Fills left..right-1, top..bottom-1 with the brush's colour. */
int STDCALL FillRect(void *dc, const int *rect, void *brush)
{
    struct object *d = get(dc, DC), *b = get(brush, BRUSH);
    if (!d || !b || !rect) return 0;
    for (int y = rect[1]; y < rect[3]; y++)
        for (int x = rect[0]; x < rect[2]; x++)
            plot(&objects[d->bitmap], x, y, b->color);
    return 1;
}

/* Copies scan lines start..start+lines-1 (0 is the bottom one) of the bitmap into a 24- or
 * 32-bit DIB, bottom-up for a positive biHeight; returns the count copied. */
int STDCALL GetDIBits(void *dc, void *handle, uint32_t start, uint32_t lines, void *bits, void *info, uint32_t usage)
{
    (void)usage;
    struct object *bm = get(handle, BITMAP);
    uint8_t *header = info;
    int bpp = header ? *(uint16_t *)(header + 14) : 0;
    if (!get(dc, DC) || !bm || !bits || (bpp != 24 && bpp != 32)) return 0;
    int topdown = *(int32_t *)(header + 8) < 0;
    int stride = (bm->width * bpp / 8 + 3) & ~3, n = 0;
    for (uint32_t line = start; line < start + lines && line < (uint32_t)bm->height; line++, n++) {
        uint8_t *row = (uint8_t *)bits + (size_t)(line - start) * stride;
        int y = topdown ? (int)line : bm->height - 1 - (int)line;
        for (int x = 0; x < bm->width; x++) {
            uint32_t c = bm->pixels[y * bm->width + x];
            uint8_t *p = row + x * (bpp / 8);
            p[0] = (uint8_t)(c >> 16), p[1] = (uint8_t)(c >> 8), p[2] = (uint8_t)c;
            if (bpp == 32) p[3] = 0;
        }
    }
    return n;
}
