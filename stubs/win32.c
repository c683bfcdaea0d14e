/* Stands in for Windows (kernel32, shlwapi) and the MSVC 2010 runtime (MSVCR100, MSVCP100) for
 * the managed code in src/, run on 32-bit Mono on Linux. Built 32-bit into libwin32.so;
 * src/Program.dll.config maps the Windows DLL names here. Text is UTF-16 in uint16_t, never
 * wchar_t. Only what the code calls is here, kept plain. */
#include <errno.h>
#include <limits.h>
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>

#include "stub.h"

#define STRUNCATE 80
#define TRUNCATE ((size_t)-1)
#define CP_UTF8 65001
#define ERROR_INSUFFICIENT_BUFFER 122

static uint32_t last_error;
uint32_t STDCALL GetLastError(void) { return last_error; }
void STDCALL SetLastError(uint32_t e) { last_error = e; }

/* ---- MSVC runtime ---- */

void *operator_new(size_t n) { return malloc(n ? n : 1); }   /* ??2@YAPAXI@Z */
void operator_delete(void *p) { free(p); }                    /* ??3@YAXPAX@Z */
void THISCALL orphan_all(void *self) { (void)self; }         /* _Container_base0::_Orphan_all */
int c_isdigit(int c) { return c >= '0' && c <= '9'; }         /* isdigit in the C locale, any int */

static size_t wlen(const uint16_t *s) { size_t n = 0; while (s[n]) n++; return n; }

int wcscpy_s(uint16_t *dst, size_t size, const uint16_t *src)
{
    if (!dst || !size) return EINVAL;
    if (!src) { dst[0] = 0; return EINVAL; }
    size_t n = wlen(src);
    if (n >= size) { dst[0] = 0; return ERANGE; }
    for (size_t i = 0; i <= n; i++) dst[i] = src[i];
    return 0;
}

/* Copies at most count units; with count == _TRUNCATE copies what fits and returns STRUNCATE
 * when it cut the text. The result is always terminated. */
int wcsncpy_s(uint16_t *dst, size_t size, const uint16_t *src, size_t count)
{
    if (!dst || !size) return EINVAL;
    if (!src) { dst[0] = 0; return count ? EINVAL : 0; }
    size_t n = 0;
    while (n < count && src[n]) n++;
    int rc = 0;
    if (n >= size) {
        if (count != TRUNCATE) { dst[0] = 0; return ERANGE; }
        n = size - 1;
        rc = STRUNCATE;
    }
    for (size_t i = 0; i < n; i++) dst[i] = src[i];
    dst[n] = 0;
    return rc;
}

static int digit(uint16_t c)
{
    if (c >= '0' && c <= '9') return c - '0';
    if (c >= 'a' && c <= 'z') return c - 'a' + 10;
    if (c >= 'A' && c <= 'Z') return c - 'A' + 10;
    return 99;
}

int32_t wcstol(const uint16_t *s, uint16_t **end, int base)
{
    const uint16_t *p = s;
    while (*p == ' ' || (*p >= '\t' && *p <= '\r')) p++;
    int neg = *p == '-';
    if (*p == '-' || *p == '+') p++;
    if ((base == 0 || base == 16) && p[0] == '0' && (p[1] == 'x' || p[1] == 'X') && digit(p[2]) < 16)
        p += 2, base = 16;
    else if (base == 0)
        base = *p == '0' ? 8 : 10;
    int64_t v = 0;
    const uint16_t *start = p;
    for (; digit(*p) < base; p++)
        if (v <= (int64_t)INT32_MAX + 1) v = v * base + digit(*p);
    if (p == start) p = s;
    if (end) *end = (uint16_t *)p;
    if (neg) v = -v;
    if (v > INT32_MAX) { errno = ERANGE; return INT32_MAX; }
    if (v < INT32_MIN) { errno = ERANGE; return INT32_MIN; }
    return (int32_t)v;
}

/* ---- shlwapi ---- */

/* The part after the last '\', '/' or ':' that is followed by a name. */
uint16_t *STDCALL PathFindFileNameW(uint16_t *path)
{
    uint16_t *name = path;
    for (uint16_t *p = path; *p; p++)
        if ((*p == '\\' || *p == '/' || *p == ':') && p[1] && p[1] != '\\' && p[1] != '/')
            name = p + 1;
    return name;
}

/* ---- kernel32 code pages: CP_UTF8, anything else is taken as Latin-1 ---- */

/* Decodes one UTF-8 sequence at s (n bytes left) into *cp; returns its length. Invalid input
 * gives U+FFFD for one byte. */
static int utf8_decode(const unsigned char *s, int n, uint32_t *cp)
{
    int len = s[0] < 0x80 ? 1 : s[0] >= 0xF0 && s[0] < 0xF5 ? 4 : s[0] >= 0xE0 ? 3 : s[0] >= 0xC2 ? 2 : 0;
    if (len == 1) { *cp = s[0]; return 1; }
    *cp = 0xFFFD;
    if (!len || len > n) return 1;
    uint32_t v = s[0] & (0x7F >> len);
    for (int i = 1; i < len; i++) {
        if ((s[i] & 0xC0) != 0x80) return 1;
        v = v << 6 | (s[i] & 0x3F);
    }
    if ((len == 3 && v < 0x800) || (len == 4 && (v < 0x10000 || v > 0x10FFFF)) || (v >= 0xD800 && v < 0xE000))
        return 1;
    *cp = v;
    return len;
}

int STDCALL MultiByteToWideChar(uint32_t page, uint32_t flags, const char *src, int srclen,
                                uint16_t *dst, int dstlen)
{
    (void)flags;
    const unsigned char *s = (const unsigned char *)src;
    if (srclen < 0) srclen = (int)__builtin_strlen(src) + 1;
    int out = 0;
    for (int i = 0; i < srclen;) {
        uint32_t cp = s[i];
        i += page == CP_UTF8 ? utf8_decode(s + i, srclen - i, &cp) : 1;
        int units = cp >= 0x10000 ? 2 : 1;
        if (dstlen) {
            if (out + units > dstlen) { last_error = ERROR_INSUFFICIENT_BUFFER; return 0; }
            if (units == 2) {
                dst[out] = (uint16_t)(0xD800 + ((cp - 0x10000) >> 10));
                dst[out + 1] = (uint16_t)(0xDC00 + (cp & 0x3FF));
            } else {
                dst[out] = (uint16_t)cp;
            }
        }
        out += units;
    }
    return out;
}

int STDCALL WideCharToMultiByte(uint32_t page, uint32_t flags, const uint16_t *src, int srclen,
                                char *dst, int dstlen, const char *defchar, int *useddef)
{
    (void)flags;
    if (srclen < 0) srclen = (int)wlen(src) + 1;
    if (useddef) *useddef = 0;
    int out = 0;
    for (int i = 0; i < srclen; i++) {
        uint32_t cp = src[i];
        if (cp >= 0xD800 && cp < 0xDC00 && i + 1 < srclen && src[i + 1] >= 0xDC00 && src[i + 1] < 0xE000)
            cp = 0x10000 + ((cp - 0xD800) << 10) + (src[++i] - 0xDC00);
        else if (cp >= 0xD800 && cp < 0xE000)
            cp = 0xFFFD;
        unsigned char b[4];
        int n;
        if (page != CP_UTF8) {
            b[0] = cp < 0x100 ? (unsigned char)cp : defchar ? (unsigned char)*defchar : '?';
            if (cp >= 0x100 && useddef) *useddef = 1;
            n = 1;
        } else if (cp < 0x80) {
            b[0] = (unsigned char)cp, n = 1;
        } else if (cp < 0x800) {
            b[0] = 0xC0 | cp >> 6, b[1] = 0x80 | (cp & 0x3F), n = 2;
        } else if (cp < 0x10000) {
            b[0] = 0xE0 | cp >> 12, b[1] = 0x80 | (cp >> 6 & 0x3F), b[2] = 0x80 | (cp & 0x3F), n = 3;
        } else {
            b[0] = 0xF0 | cp >> 18, b[1] = 0x80 | (cp >> 12 & 0x3F), b[2] = 0x80 | (cp >> 6 & 0x3F);
            b[3] = 0x80 | (cp & 0x3F), n = 4;
        }
        if (dstlen) {
            if (out + n > dstlen) { last_error = ERROR_INSUFFICIENT_BUFFER; return 0; }
            for (int k = 0; k < n; k++) dst[out + k] = (char)b[k];
        }
        out += n;
    }
    return out;
}
