/* Stands in for the MSVC runtime's _mktime64 (MSVCR100.dll): local broken-down time to 64-bit
 * seconds since 1970, the fields normalised in place. MSVC's tm is nine ints and glibc's is
 * longer, so the fields go through a glibc tm. Dates before 1970 give -1, as in MSVC. */
#define _FILE_OFFSET_BITS 64
#define _TIME_BITS 64
#include "stub.h"
#include <time.h>

int64_t _mktime64(int *t)
{
    struct tm tm = { .tm_sec = t[0], .tm_min = t[1], .tm_hour = t[2], .tm_mday = t[3],
                     .tm_mon = t[4], .tm_year = t[5], .tm_isdst = t[8] };
    time_t r = mktime(&tm);
    if (r < 0) return -1;
    t[0] = tm.tm_sec, t[1] = tm.tm_min, t[2] = tm.tm_hour, t[3] = tm.tm_mday, t[4] = tm.tm_mon;
    t[5] = tm.tm_year, t[6] = tm.tm_wday, t[7] = tm.tm_yday, t[8] = tm.tm_isdst;
    return r;
}
