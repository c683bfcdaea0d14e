/* Stands in for kernel32 FormatMessageW (system messages, for the error codes the program reports:
 * the file codes that files.c sets and the Winsock codes that winsock.c maps from errno) and
 * LocalFree, which frees the text FormatMessageW allocated. A code's text is glibc's strerror
 * text for its errno. */
#include "stub.h"
#include <errno.h>
#include <stdlib.h>
#include <string.h>

void STDCALL SetLastError(uint32_t e);
int stub_winsock_errno(uint32_t code);

/* The errno of each file code that files.c sets. */
static const int file_errnos[][2] = {
    { 2, ENOENT }, { 4, EMFILE }, { 5, EACCES }, { 6, EBADF }, { 8, ENOMEM }, { 31, EIO },
    { 80, EEXIST }, { 87, EINVAL }, { 487, EFAULT },
    { 1006, EINVAL },   /* an empty file, whose mapping mmap refuses */
};

/* FORMAT_MESSAGE_FROM_SYSTEM only. With FORMAT_MESSAGE_ALLOCATE_BUFFER, buffer receives a block
 * for LocalFree; otherwise the text goes into buffer's size units. Returns the units written,
 * without the terminator. */
uint32_t STDCALL FormatMessageW(uint32_t flags, const void *source, uint32_t id, uint32_t language,
                                uint16_t *buffer, uint32_t size, void *args)
{
    (void)source, (void)language, (void)args;
    int e = stub_winsock_errno(id);
    for (size_t i = 0; !e && i < sizeof file_errnos / sizeof *file_errnos; i++)
        if ((uint32_t)file_errnos[i][0] == id) e = file_errnos[i][1];
    if (!(flags & 0x1000)) { SetLastError(87); return 0; }
    if (!e) { SetLastError(317); return 0; }   /* ERROR_MR_MID_NOT_FOUND */
    const char *text = strerror(e);
    uint32_t n = 0;
    while (text[n]) n++;
    uint16_t *out = buffer;
    if (flags & 0x100) {
        out = malloc((n + 3) * sizeof *out);
        *(uint16_t **)buffer = out;
    } else if (size < n + 3) {
        SetLastError(122);   /* ERROR_INSUFFICIENT_BUFFER */
        return 0;
    }
    for (uint32_t i = 0; i < n; i++) out[i] = (uint8_t)text[i];
    out[n] = '\r', out[n + 1] = '\n', out[n + 2] = 0;
    return n + 2;
}

void *STDCALL LocalFree(void *block)
{
    free(block);
    return NULL;
}
