/* Stands in for kernel32 FormatMessageW (system messages, for the error codes the program reports)
 * and LocalFree, which frees the text FormatMessageW allocated. */
#include "stub.h"
#include <stdlib.h>

void STDCALL SetLastError(uint32_t e);

static const struct { uint32_t code; const char *text; } messages[] = {
    { 2, "The system cannot find the file specified." },
    { 5, "Access is denied." },
    { 6, "The handle is invalid." },
    { 8, "Not enough memory resources are available to process this command." },
    { 87, "The parameter is incorrect." },
    { 1006, "The volume for a file has been externally altered so that the opened file is no longer valid." },
    { 10009, "The file handle supplied is not valid." },
    { 10022, "An invalid argument was supplied." },
    { 10038, "An operation was attempted on something that is not a socket." },
    { 10049, "The requested address is not valid in its context." },
    { 10051, "A socket operation was attempted to an unreachable network." },
    { 10054, "An existing connection was forcibly closed by the remote host." },
    { 10060, "A connection attempt failed because the connected party did not properly respond after a period of time, or established connection failed because connected host has failed to respond." },
    { 10061, "No connection could be made because the target machine actively refused it." },
    { 10065, "A socket operation was attempted to an unreachable host." },
};

/* FORMAT_MESSAGE_FROM_SYSTEM only. With FORMAT_MESSAGE_ALLOCATE_BUFFER, buffer receives a block
 * for LocalFree; otherwise the text goes into buffer's size units. Returns the units written,
 * without the terminator. */
uint32_t STDCALL FormatMessageW(uint32_t flags, const void *source, uint32_t id, uint32_t language,
                                uint16_t *buffer, uint32_t size, void *args)
{
    (void)source, (void)language, (void)args;
    const char *text = NULL;
    for (size_t i = 0; i < sizeof messages / sizeof *messages; i++)
        if (messages[i].code == id) text = messages[i].text;
    if (!(flags & 0x1000)) { SetLastError(87); return 0; }
    if (!text) { SetLastError(317); return 0; }   /* ERROR_MR_MID_NOT_FOUND */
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
