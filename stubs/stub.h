/* Shared by the stand-in sources in stubs/: calling conventions of the Windows imports. On i386
 * the StdCall imports need stdcall and the ThisCall ones thiscall; on ARM both are plain. */
#ifndef STUB_H
#define STUB_H
#include <stddef.h>
#include <stdint.h>

#ifdef __i386__
#define STDCALL __attribute__((stdcall))
#define THISCALL __attribute__((thiscall))
#else
#define STDCALL
#define THISCALL
#endif

#endif
