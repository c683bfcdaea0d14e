/* Stands in for the Windows file calls (kernel32 CreateFileW, ReadFile, WriteFile, CloseHandle,
 * DeleteFileW) on real files. A file handle is the POSIX descriptor itself; -1 is
 * INVALID_HANDLE_VALUE. Paths are UTF-16, converted to UTF-8. */
#include "stub.h"
#include <errno.h>
#include <fcntl.h>
#include <stdlib.h>
#include <unistd.h>

void STDCALL SetLastError(uint32_t e);
int STDCALL WideCharToMultiByte(uint32_t page, uint32_t flags, const uint16_t *src, int srclen,
                                char *dst, int dstlen, const char *defchar, int *useddef);

/* A malloc'd UTF-8 copy of a UTF-16 path. */
char *stub_path(const uint16_t *name)
{
    int n = WideCharToMultiByte(65001, 0, name, -1, NULL, 0, NULL, NULL);
    char *path = malloc(n ? n : 1);
    WideCharToMultiByte(65001, 0, name, -1, path, n, NULL, NULL);
    return path;
}

/* errno to the Windows error code. */
void stub_set_errno(void)
{
    SetLastError(errno == ENOENT ? 2 : errno == EEXIST ? 80 : errno == EACCES ? 5 : errno == EBADF ? 6 : 31);
}

void *STDCALL CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security,
                          uint32_t disposition, uint32_t flags, void *template_file)
{
    (void)share, (void)security, (void)flags, (void)template_file;
    int mode = (access & 0x80000000u) && (access & 0x40000000u) ? O_RDWR
             : access & 0x40000000u ? O_WRONLY : O_RDONLY;
    static const int how[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
    if (disposition < 1 || disposition > 5) { SetLastError(87); return (void *)-1; }
    char *path = stub_path(name);
    int fd = open(path, mode | how[disposition], 0644);
    free(path);
    if (fd < 0) stub_set_errno();
    return (void *)(intptr_t)fd;
}

int STDCALL ReadFile(void *file, void *buffer, uint32_t size, uint32_t *read_count, void *overlapped)
{
    (void)overlapped;
    ssize_t n = read((int)(intptr_t)file, buffer, size);
    if (read_count) *read_count = n < 0 ? 0 : (uint32_t)n;
    if (n < 0) stub_set_errno();
    return n >= 0;
}

int STDCALL WriteFile(void *file, const void *buffer, uint32_t size, uint32_t *written, void *overlapped)
{
    (void)overlapped;
    ssize_t n = write((int)(intptr_t)file, buffer, size);
    if (written) *written = n < 0 ? 0 : (uint32_t)n;
    if (n < 0) stub_set_errno();
    return n >= 0;
}

int STDCALL CloseHandle(void *handle)
{
    if (close((int)(intptr_t)handle) == 0) return 1;
    stub_set_errno();
    return 0;
}

int STDCALL DeleteFileW(const uint16_t *name)
{
    char *path = stub_path(name);
    int ok = unlink(path) == 0;
    if (!ok) stub_set_errno();
    free(path);
    return ok;
}
