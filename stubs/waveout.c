/* Stands in for the Windows wave-out calls (winmm waveOut*) for the managed code in src/: no
 * sound card, but devices that behave like one. A handle is a small number into a table of
 * devices; each has a player thread that takes the written buffers in order, keeps each for its
 * real duration (dwBufferLength / nAvgBytesPerSec) and marks it WHDR_DONE. waveOutReset marks the
 * queued buffers done at once. The bytes of each write are copied, so a test can see what was
 * played (StubWaveOutLastWrite). */
#include "stub.h"
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_DEVICES 8
#define MAX_QUEUE 16
enum { DONE = 1, PREPARED = 2, INQUEUE = 16 };
enum { NOERROR = 0, BADDEVICEID = 2, ALLOCATED = 4, INVALHANDLE = 5, BADFORMAT = 32, STILLPLAYING = 33, UNPREPARED = 34 };

struct header { char *data; uint32_t length, recorded; uintptr_t user; uint32_t flags, loops; void *next, *reserved; };

struct device {
    int used, closing;
    uint32_t bytes_per_second;
    struct header *queue[MAX_QUEUE];
    int queued;
    unsigned resets;
    pthread_t player;
};

static struct device devices[MAX_DEVICES + 1];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;
static char *last_write;
static uint32_t last_length;

static struct device *get(void *handle)
{
    intptr_t h = (intptr_t)handle;
    return h > 0 && h <= MAX_DEVICES && devices[h].used ? &devices[h] : NULL;
}

static void *play(void *arg)
{
    struct device *d = arg;
    pthread_mutex_lock(&lock);
    while (!d->closing) {
        if (!d->queued) { pthread_cond_wait(&changed, &lock); continue; }
        struct header *h = d->queue[0];
        unsigned resets = d->resets;
        struct timespec end;
        clock_gettime(CLOCK_REALTIME, &end);
        long long ns = end.tv_nsec + (long long)h->length * 1000000000LL / d->bytes_per_second;
        end.tv_sec += ns / 1000000000LL, end.tv_nsec = ns % 1000000000LL;
        while (!d->closing && d->resets == resets && pthread_cond_timedwait(&changed, &lock, &end) == 0)
            ;
        if (d->resets != resets || d->closing) continue;
        h->flags = (h->flags & ~INQUEUE) | DONE;
        memmove(d->queue, d->queue + 1, --d->queued * sizeof *d->queue);
    }
    pthread_mutex_unlock(&lock);
    return NULL;
}

/* Only PCM with a byte rate; CALLBACK_NULL, no callbacks. */
uint32_t STDCALL waveOutOpen(void **handle, uint32_t id, const uint8_t *format, uintptr_t callback, uintptr_t instance, uint32_t flags)
{
    (void)callback, (void)instance, (void)flags;
    if (id != 0xFFFFFFFFu && id != 0) return BADDEVICEID;
    if (!format || *(uint16_t *)format != 1 || !*(uint32_t *)(format + 8)) return BADFORMAT;
    pthread_mutex_lock(&lock);
    for (intptr_t h = 1; h <= MAX_DEVICES; h++) {
        struct device *d = &devices[h];
        if (d->used) continue;
        memset(d, 0, sizeof *d);
        d->used = 1;
        d->bytes_per_second = *(uint32_t *)(format + 8);
        pthread_create(&d->player, NULL, play, d);
        *handle = (void *)h;
        pthread_mutex_unlock(&lock);
        return NOERROR;
    }
    pthread_mutex_unlock(&lock);
    return ALLOCATED;
}

uint32_t STDCALL waveOutPrepareHeader(void *handle, struct header *h, uint32_t size)
{
    (void)size;
    if (!get(handle)) return INVALHANDLE;
    h->flags = (h->flags & ~DONE) | PREPARED;
    return NOERROR;
}

uint32_t STDCALL waveOutWrite(void *handle, struct header *h, uint32_t size)
{
    (void)size;
    pthread_mutex_lock(&lock);
    struct device *d = get(handle);
    uint32_t rc = !d ? INVALHANDLE : !(h->flags & PREPARED) ? UNPREPARED : d->queued == MAX_QUEUE ? STILLPLAYING : NOERROR;
    if (rc == NOERROR) {
        h->flags = (h->flags & ~DONE) | INQUEUE;
        d->queue[d->queued++] = h;
        free(last_write);
        last_write = malloc(h->length ? h->length : 1);
        memcpy(last_write, h->data, last_length = h->length);
        pthread_cond_broadcast(&changed);
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

uint32_t STDCALL waveOutReset(void *handle)
{
    pthread_mutex_lock(&lock);
    struct device *d = get(handle);
    if (d) {
        for (int i = 0; i < d->queued; i++)
            d->queue[i]->flags = (d->queue[i]->flags & ~INQUEUE) | DONE;
        d->queued = 0;
        d->resets++;
        pthread_cond_broadcast(&changed);
    }
    pthread_mutex_unlock(&lock);
    return d ? NOERROR : INVALHANDLE;
}

uint32_t STDCALL waveOutUnprepareHeader(void *handle, struct header *h, uint32_t size)
{
    (void)size;
    pthread_mutex_lock(&lock);
    uint32_t rc = !get(handle) ? INVALHANDLE : h->flags & INQUEUE ? STILLPLAYING : NOERROR;
    if (rc == NOERROR) h->flags &= ~PREPARED;
    pthread_mutex_unlock(&lock);
    return rc;
}

uint32_t STDCALL waveOutClose(void *handle)
{
    pthread_mutex_lock(&lock);
    struct device *d = get(handle);
    uint32_t rc = !d ? INVALHANDLE : d->queued ? STILLPLAYING : NOERROR;
    if (rc == NOERROR) {
        d->closing = 1;
        pthread_cond_broadcast(&changed);
    }
    pthread_mutex_unlock(&lock);
    if (rc == NOERROR) {
        pthread_join(d->player, NULL);
        d->used = 0;
    }
    return rc;
}

/* For tests: the bytes of the last waveOutWrite; returns their count, copies up to max. */
int StubWaveOutLastWrite(void *buffer, int max)
{
    pthread_mutex_lock(&lock);
    int n = (int)last_length;
    if (buffer) memcpy(buffer, last_write, n < max ? n : max);
    pthread_mutex_unlock(&lock);
    return n;
}
