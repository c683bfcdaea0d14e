/* Stands in for ws2_32 WSAGetLastError: the calling thread's errno from the socket calls (which
 * go to libc), as the Winsock error code. stub_winsock_errno gives FormatMessageW the errno back. */
#include "stub.h"
#include <errno.h>

static const int codes[][2] = {
    { EINTR, 10004 }, { EBADF, 10009 }, { EACCES, 10013 }, { EFAULT, 10014 }, { EINVAL, 10022 },
    { EWOULDBLOCK, 10035 }, { EINPROGRESS, 10036 }, { EALREADY, 10037 }, { ENOTSOCK, 10038 },
    { EAFNOSUPPORT, 10047 }, { EADDRINUSE, 10048 }, { EADDRNOTAVAIL, 10049 },
    { ENETUNREACH, 10051 }, { ECONNRESET, 10054 }, { EISCONN, 10056 }, { ENOTCONN, 10057 },
    { EPIPE, 10058 }, { ETIMEDOUT, 10060 }, { ECONNREFUSED, 10061 }, { EHOSTUNREACH, 10065 },
};

int STDCALL WSAGetLastError(void)
{
    int e = errno;
    for (size_t i = 0; i < sizeof codes / sizeof *codes; i++)
        if (codes[i][0] == e) return codes[i][1];
    return e;
}

/* The errno of a Winsock code, or 0 for another code. */
int stub_winsock_errno(uint32_t code)
{
    for (size_t i = 0; i < sizeof codes / sizeof *codes; i++)
        if ((uint32_t)codes[i][1] == code) return codes[i][0];
    return 0;
}
