/* Stands in for the Windows file calls (kernel32 CreateFileW, WriteFile, CloseHandle, DeleteFileW)
 * on real files, and for file mappings (CreateFileMappingW, MapViewOfFile, UnmapViewOfFile) on
 * real mmap. A file handle is the POSIX descriptor itself; -1 is INVALID_HANDLE_VALUE, and 0
 * (standard input) is refused as Windows refuses a null handle. A mapping handle is
 * MAPPING_BASE + its slot in a table. Paths are UTF-16, converted to UTF-8. */
#include "stub.h"
#include <errno.h>
#include <fcntl.h>
#include <stdlib.h>
#include <sys/mman.h>
#include <sys/stat.h>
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

int STDCALL WriteFile(void *file, const void *buffer, uint32_t size, uint32_t *written, void *overlapped)
{
    (void)overlapped;
    if (!file) { SetLastError(6); return 0; }   /* ERROR_INVALID_HANDLE */
    ssize_t n = write((int)(intptr_t)file, buffer, size);
    if (written) *written = n < 0 ? 0 : (uint32_t)n;
    if (n < 0) stub_set_errno();
    return n >= 0;
}

/* File mappings: a duplicate of the file's descriptor, its protection and size. */
#define MAPPING_BASE 0x40000
#define MAPPINGS 32
static struct { int open, fd, writable; size_t size; } mappings[MAPPINGS];
/* Mapped views, for UnmapViewOfFile's length. */
static struct { void *addr; size_t len; } views[MAPPINGS];

static int mapping_slot(void *handle)
{
    intptr_t i = (intptr_t)handle - MAPPING_BASE;
    return i >= 0 && i < MAPPINGS && mappings[i].open ? (int)i : -1;
}

void *STDCALL CreateFileMappingW(void *file, void *security, uint32_t protect, uint32_t size_high,
                                 uint32_t size_low, const uint16_t *name)
{
    (void)security, (void)name;
    if (!file) { SetLastError(6); return NULL; }
    int fd = (int)(intptr_t)file, flags = fcntl(fd, F_GETFL);
    struct stat st;
    if (flags < 0 || fstat(fd, &st) != 0) { stub_set_errno(); return NULL; }
    int writable = (protect & 0xff) == 4;   /* PAGE_READWRITE; else PAGE_READONLY */
    if ((flags & O_ACCMODE) == O_WRONLY || (writable && (flags & O_ACCMODE) != O_RDWR)) {
        SetLastError(5);   /* ERROR_ACCESS_DENIED */
        return NULL;
    }
    uint64_t size = (uint64_t)size_high << 32 | size_low;
    if (size == 0) size = (uint64_t)st.st_size;
    if (size == 0) { SetLastError(1006); return NULL; }   /* ERROR_FILE_INVALID: empty file */
    if (size > (uint64_t)st.st_size && (!writable || ftruncate(fd, (off_t)size) != 0)) {
        SetLastError(8);   /* ERROR_NOT_ENOUGH_MEMORY */
        return NULL;
    }
    for (int i = 0; i < MAPPINGS; i++)
        if (!mappings[i].open) {
            if ((mappings[i].fd = dup(fd)) < 0) { stub_set_errno(); return NULL; }
            mappings[i].open = 1;
            mappings[i].writable = writable;
            mappings[i].size = (size_t)size;
            return (void *)(intptr_t)(MAPPING_BASE + i);
        }
    SetLastError(4);   /* ERROR_TOO_MANY_OPEN_FILES */
    return NULL;
}

void *STDCALL MapViewOfFile(void *mapping, uint32_t access, uint32_t offset_high, uint32_t offset_low,
                            size_t bytes)
{
    int m = mapping_slot(mapping);
    if (m < 0) { SetLastError(6); return NULL; }
    uint64_t offset = (uint64_t)offset_high << 32 | offset_low;
    int write = (access & 2) != 0, copy = (access & 1) != 0;   /* FILE_MAP_WRITE, FILE_MAP_COPY */
    if ((write && !mappings[m].writable) || offset >= mappings[m].size) { SetLastError(5); return NULL; }
    if (bytes == 0) bytes = mappings[m].size - (size_t)offset;
    for (int i = 0; i < MAPPINGS; i++)
        if (!views[i].addr) {
            void *p = mmap(NULL, bytes, PROT_READ | (write || copy ? PROT_WRITE : 0),
                           copy ? MAP_PRIVATE : MAP_SHARED, mappings[m].fd, (off_t)offset);
            if (p == MAP_FAILED) { stub_set_errno(); return NULL; }
            views[i].addr = p;
            views[i].len = bytes;
            return p;
        }
    SetLastError(8);
    return NULL;
}

int STDCALL UnmapViewOfFile(const void *view)
{
    for (int i = 0; i < MAPPINGS; i++)
        if (view && views[i].addr == view) {
            munmap(views[i].addr, views[i].len);
            views[i].addr = NULL;
            return 1;
        }
    SetLastError(487);   /* ERROR_INVALID_ADDRESS */
    return 0;
}

int STDCALL CloseHandle(void *handle)
{
    int m = mapping_slot(handle);
    if (m >= 0) {
        close(mappings[m].fd);
        mappings[m].open = 0;
        return 1;
    }
    if (!handle) { SetLastError(6); return 0; }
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
