/* Stands in for the MSVCP100 members of std::basic_streambuf<wchar_t> that the code calls, on the
 * MSVC 2010 layout: vptr@0, lock@4, _Gfirst@8, _Pfirst@12, _IGfirst@16, _IPfirst@20, _Gnext@24,
 * _Pnext@28, _IGnext@32, _IPnext@36, _Gcount@40, _Pcount@44, _IGcount@48, _IPcount@52,
 * _Plocale@56 (the I* fields point at the plain ones; counts are in characters), and for
 * ~basic_ios<wchar_t> and locale::facet::_Decref. */
#include "stub.h"
#include <stdlib.h>

struct streambuf {
    void *vptr, *lock;
    uint16_t *gfirst, *pfirst, **igfirst, **ipfirst, *gnext, *pnext, **ignext, **ipnext;
    int gcount, pcount, *igcount, *ipcount;
    void *locale;
};

void THISCALL sb_setg(struct streambuf *b, uint16_t *first, uint16_t *next, uint16_t *last)
{
    *b->igfirst = first;
    *b->ignext = next;
    *b->igcount = (int)(last - next);
}

static void THISCALL sb_setp3(struct streambuf *b, uint16_t *first, uint16_t *next, uint16_t *last)
{
    *b->ipfirst = first;
    *b->ipnext = next;
    *b->ipcount = (int)(last - next);
}

void THISCALL sb_setp(struct streambuf *b, uint16_t *first, uint16_t *last) { sb_setp3(b, first, first, last); }

/* The constructor's _Init: the I* fields point at the plain ones, both areas empty. */
struct streambuf *THISCALL sb_construct(struct streambuf *b)
{
    b->lock = b->locale = NULL;
    b->igfirst = &b->gfirst, b->ipfirst = &b->pfirst, b->ignext = &b->gnext, b->ipnext = &b->pnext;
    b->igcount = &b->gcount, b->ipcount = &b->pcount;
    sb_setp(b, NULL, NULL);
    sb_setg(b, NULL, NULL, NULL);
    return b;
}

uint16_t *THISCALL sb_eback(struct streambuf *b) { return *b->igfirst; }
uint16_t *THISCALL sb_gptr(struct streambuf *b) { return *b->ignext; }
uint16_t *THISCALL sb_egptr(struct streambuf *b) { return *b->ignext + *b->igcount; }
uint16_t *THISCALL sb_pptr(struct streambuf *b) { return *b->ipnext; }
uint16_t *THISCALL sb_epptr(struct streambuf *b) { return *b->ipnext + *b->ipcount; }

void THISCALL sb_gbump(struct streambuf *b, int n)
{
    *b->igcount -= n;
    *b->ignext += n;
}

/* ios_base: _Arr@28 and _Calls@32 are lists linked through their first field, _Ploc@36 the
 * locale; ~basic_ios frees them (the stream's own _Stdstr@4 is 0). */
void THISCALL ios_destroy(void *ios)
{
    void **fields = ios;
    for (int i = 7; i <= 8; i++)
        for (void **node = fields[i], **next; node; node = next) next = *node, free(node);
    free(fields[9]);
    fields[7] = fields[8] = fields[9] = NULL;
}

/* Drops a reference (refs@4) unless it is 0 or the -1 of a facet that is never freed; returns
 * the facet once no reference is left. */
void *THISCALL facet_decref(void *facet)
{
    uint32_t *refs = (uint32_t *)facet + 1;
    if (*refs > 0 && *refs != 0xffffffffu) --*refs;
    return *refs == 0 ? facet : NULL;
}
