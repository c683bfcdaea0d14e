/*
 * Declares the native entry points and start-up state that the rest of the program calls directly.
 * These cover Win32 windowing, GDI, shell, registry, file and socket functions, the C and C++
 * runtimes, FFmpeg's codec, format, scale and util libraries, QTML movie calls, libpng, Xerces-C,
 * an AAC/SBR encoder and an ISO media file writer. No method below has a managed body: each is
 * either bound by DllImport to a named DLL export or, where no DllImport appears, marked
 * MethodImplOptions.Unmanaged so its body is native code in this module. Sizes are declared as
 * uint and handles as raw pointers, so the declarations match a 32-bit process layout. The wrapped
 * libraries' ownership rules still apply, so whatever an allocator or opener here returns must go
 * back to its matching release call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Int flag for the domain start-up side. FixedAddressValueType gives the field one address for
    /// the life of the domain, so native code can keep a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static int domainInitialized;

    /// <summary>
    /// Holds a CrtImplementationDetails.Progress.State value. Native code may capture its address
    /// like the other fixed-address fields, so it must stay a static field and must not become a
    /// property.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedVtables;

    /// <summary>
    /// A bool, so it takes one byte in memory, unlike the int fields around it; code reading it
    /// through a native pointer must read a single byte.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    /// <summary>
    /// Start-up progress for native static data, a CrtImplementationDetails.Progress.State.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedNative;

    /// <summary>
    /// Int counterpart of domainInitialized for the shutdown side, pinned to a fixed address for
    /// the same reason.
    /// </summary>
    [FixedAddressValueType]
    internal static int domainUninitialized;

    /// <summary>
    /// Progress.State marker for per-process start-up, kept separate from the per-domain marker
    /// below so each can advance on its own.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerProcess;

    /// <summary>
    /// Progress.State marker for per-domain start-up, at a fixed address like the rest.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;

    /// <summary>
    /// Unsigned entry count: it can never go negative, and decrementing it at zero wraps to
    /// uint.MaxValue instead of failing.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Typed delegate*&lt;void&gt;*, a pointer to slots that each hold a parameterless unmanaged
    /// function pointer. Calling through a slot needs unsafe code and a null check on both the slot
    /// pointer and the entry it reads.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Same slot-pointer type as __onexitbegin_app_domain. Code that walks from that pointer must
    /// stop at this one, and moving either one requires the other to be updated too.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Untyped native pointer. Being void*, it records nothing about who allocated it or how, so
    /// only the code that created it can release it.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* atExitLock;

    /// <summary>
    /// Int reference count paired with atExitLock. A plain ++ or -- is not atomic, so updates from
    /// several threads need Interlocked operations.
    /// </summary>
    [FixedAddressValueType]
    internal static int atExitLockRefCount;

    /// <summary>
    /// Reverses EncodePointer for this process, so DecodePointer(EncodePointer(p)) gives back p.
    /// The reliability contract promises no state corruption and success, which lets it run inside
    /// a constrained execution region.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* Ptr);

    /// <summary>
    /// Returns the encoded form of a null pointer. That value is generally not zero, so a stored
    /// encoded pointer is tested for "empty" by comparing it with this result, not with zero.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Transforms a pointer with a per-process secret value. The result is meaningful only to
    /// DecodePointer in the same process and must never be called or dereferenced as it is.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* EncodePointer(void* Ptr);

    /// <summary>
    /// No DllImport: MethodImplOptions.Unmanaged marks its body as native code in this module, and
    /// PreserveSig keeps the signature exactly as declared. As the C runtime start-up routine, it
    /// sets up the runtime before handing control to the program's entry function.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint _WinMainCRTStartup();

    /// <summary>
    /// Frees a local-heap block, such as the output buffers of CryptProtectData and
    /// CryptUnprotectData. It returns null on success and the same pointer on failure, the reverse
    /// of most BOOL-style results here.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* LocalFree(void* p0);

    /// <summary>
    /// Copies a null-terminated wide string. The size counts characters including the terminator,
    /// not bytes, so a 5-character source needs a size of at least 6. Returns zero on success; on a
    /// too-small buffer it empties the destination and calls the CRT invalid-parameter handler.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// Decrypts a blob made by CryptProtectData under the same user or machine scope; nonzero means
    /// success. The system allocates the output blob's data and the optional description string,
    /// and each must be released with LocalFree.
    /// </summary>
    [DllImport("crypt32.dll", EntryPoint = "CryptUnprotectData", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CryptUnprotectData(_CRYPTOAPI_BLOB* p0, char** p1, _CRYPTOAPI_BLOB* p2, void* p3, _CRYPTPROTECT_PROMPTSTRUCT* p4, uint p5, _CRYPTOAPI_BLOB* p6);

    /// <summary>
    /// Encrypts a blob with a key tied to the current user or machine; nonzero means success. The
    /// system allocates the output blob's buffer, so it goes to LocalFree, never to free or delete.
    /// </summary>
    [DllImport("crypt32.dll", EntryPoint = "CryptProtectData", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CryptProtectData(_CRYPTOAPI_BLOB* p0, char* p1, _CRYPTOAPI_BLOB* p2, void* p3, _CRYPTPROTECT_PROMPTSTRUCT* p4, uint p5, _CRYPTOAPI_BLOB* p6);

    [DllImport("MSVCR100.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Array counterpart of delete; passing it a single-object allocation, or one from another
    /// allocator, is undefined behavior.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "??_V@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void deleteArray(void* p0);

    /// <summary>
    /// No DllImport, so the body is native code in this module. The uint argument means requests
    /// above 4 GB cannot be expressed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* newArray(uint p0);

    /// <summary>
    /// ThisCall passes the first pointer as the C++ this object: the caller supplies uninitialised
    /// storage large enough for the exception and gets the same pointer back. This overload copies
    /// an existing exception into that storage.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "??0exception@std@@QAE@ABV01@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.exception* constructException(std.exception* p0, std.exception* p1);

    /// <summary>
    /// Runs the destructor on an object built by a constructException overload. It does not free
    /// the storage, which its owner releases separately.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "??1exception@std@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void destroyException(std.exception* p0);

    /// <summary>
    /// Copies at most a given number of wide characters, counted in characters, and on success
    /// always null-terminates the destination. If the copy would not fit, it fails like wcscpy_s
    /// unless the count is the CRT's truncate value, in which case it cuts the copy short.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcsncpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// Adds one to a locale facet's reference count. Each increment must be balanced by exactly one
    /// facetDecref, or the facet is never released.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Incref@facet@locale@std@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void facetIncref(std.locale.facet* p0);

    /// <summary>
    /// Allocates from this MSVCR100 runtime's heap. The block must be released through delete from
    /// the same DLL, because another runtime's heap does not own it.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Returns the byte size of the bookkeeping buffer that __CxxRegisterExceptionObject needs; the
    /// buffer must be at least this large before registering.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Returns nonzero when the given exception information describes a rethrow ("throw;") of the
    /// native exception already being handled, rather than a new throw.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Raises a native C++ exception from an object and its throw description. It does not return
    /// to the caller, so no code after the call runs on that path.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Frees COM task memory, such as item ID lists from SHGetSpecialFolderLocation. Passing null
    /// does nothing.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoTaskMemFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void CoTaskMemFree(void* p0);

    /// <summary>
    /// Writes a special folder path into a caller buffer that must hold at least MAX_PATH (260)
    /// wide characters. Returns an HRESULT where zero means success, so a nonzero result is an
    /// error, not a true flag.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetFolderPathW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, char* p4);

    /// <summary>
    /// Closes the handling window opened by __CxxRegisterExceptionObject and must receive the same
    /// bookkeeping buffer that was registered.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Exception filter for native C++ exceptions: it checks whether the thrown object matches a
    /// catch type and returns a structured-exception filter result.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Returns nonzero when the path names an existing file or directory. It does not say which, so
    /// a caller that needs a file must also check the attributes.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathFileExistsW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int PathFileExistsW(char* p0);

    /// <summary>
    /// The structure's size field must be set before the call, or the call fails. Returns nonzero
    /// on success.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetVersionExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetVersionExW(_OSVERSIONINFOW* p0);

    /// <summary>
    /// Loads a DLL, or raises its load count if it is already loaded, and returns the module handle
    /// or null on failure. Each successful call needs one FreeLibrary.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    /// <summary>
    /// Marks a caught native exception as current, using a buffer sized by __CxxQueryExceptionSize.
    /// Every successful registration must be followed by __CxxUnregisterExceptionObject with the
    /// same buffer.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Copies a byte count and handles overlapping source and destination, unlike memcpy; returns
    /// the destination pointer.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// Throws a native length-error exception built from a narrow null-terminated message, and does
    /// not return.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Xlength_error@std@@YAXPBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void throwLengthError(sbyte* p0);

    /// <summary>
    /// Throws a native out-of-range exception built from a narrow message, and does not return, so
    /// callers need no code after it on that path.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Xout_of_range@std@@YAXPBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void throwOutOfRange(sbyte* p0);

    /// <summary>
    /// Second constructException overload. It builds the exception from a pointer to a narrow
    /// message pointer, again with the object storage passed first under ThisCall.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "??0exception@std@@QAE@ABQBD@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.exception* constructException(std.exception* p0, sbyte** p1);

    /// <summary>
    /// Used in two passes: with an output size of zero it returns the bytes needed. With an input
    /// length of -1 the count includes the terminator, so converting L"ab" to UTF-8 first returns
    /// 3; the caller allocates 3 bytes and calls again.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "WideCharToMultiByte", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// Returns a pointer into the same buffer at the last path component, not a copy. For
    /// C:\a\b.txt it points at b.txt, and it is valid only as long as that buffer.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathFindFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* PathFindFileNameW(char* p0);

    /// <summary>
    /// Modal call that returns the ID of the button pressed, or zero if the box could not be shown.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "MessageBoxW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    /// <summary>
    /// Hiding is cumulative, so the caret stays hidden until it has been shown again as many times
    /// as it was hidden. Returns nonzero on success.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "HideCaret", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int HideCaret(HWND__* p0);

    /// <summary>
    /// Returns one capability of a device context, selected by an index constant. The device
    /// context must still be valid, so this must run before ReleaseDC or DeleteDC.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

    /// <summary>
    /// Returns a device context for the window's client area, or for the whole screen when the
    /// window is null. It must be returned with ReleaseDC, never DeleteDC.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HDC__* GetDC(HWND__* p0);

    /// <summary>
    /// Mirror of WideCharToMultiByte: with an output size of zero it returns the wide characters
    /// needed, including the terminator when the input length is -1.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "MultiByteToWideChar", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    /// <summary>
    /// Returns a DC obtained from GetDC; returns 1 when released and 0 otherwise. Objects selected
    /// into the DC should be swapped back first.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ReleaseDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    /// <summary>
    /// Returns the previous value. Zero can be a real previous value or a failure, so failure shows
    /// only if the last error is cleared before the call and read after it. The value is a 32-bit
    /// int, matching the 32-bit layout.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLongW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetWindowLongW(HWND__* p0, int p1, int p2);

    /// <summary>
    /// Returns null on failure. Creation messages reach the window procedure before this returns,
    /// so any state that procedure reads must be set up before the call.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "CreateWindowExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    /// <summary>
    /// Decrements a module's load count and unloads it at zero. After that, function pointers or
    /// data pointers into the module are invalid.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    /// <summary>
    /// Synchronous: it returns only after the target window's procedure has handled the message. If
    /// that window's thread is blocked, the caller blocks too.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Sets a window's title, or a control's text. For a window owned by another process, the text
    /// is not passed through this call.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowTextW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetWindowTextW(HWND__* p0, char* p1);

    /// <summary>
    /// Default handling for any message a window procedure does not process. Skipping it for
    /// unhandled messages stops standard behavior such as non-client painting and closing.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DefWindowProcW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// ThisCall on a standard-library container base: the container object is passed as this.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Orphan_all@_Container_base0@std@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void orphanAll(std._Container_base0* p0);

    /// <summary>
    /// Native body in this module. The arguments and result are narrow strings, so wide text must
    /// be converted first, for example with WideCharToMultiByte, and the result must be checked for
    /// null before use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* oauth_http_post(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Takes an OAuthMethod value by value and otherwise narrow strings; one argument is a pointer
    /// to a string pointer, so the callee can write a string back through it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* oauth_sign_url2(sbyte* p0, sbyte** p1, OAuthMethod p2, sbyte* p3, sbyte* p4, sbyte* p5, sbyte* p6, sbyte* p7);

    /// <summary>
    /// Appends a wide string. The size is the whole destination capacity in characters, not the
    /// space left, so a 10-character buffer holding "abc" can take at most 6 more characters plus
    /// the terminator.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcscat_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int wcscat_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// Returns a value above 32 on success; 32 or less is an error code. The handle-typed result
    /// must therefore be compared as an integer, not checked for null.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "ShellExecuteW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HINSTANCE__* ShellExecuteW(HWND__* p0, char* p1, char* p2, char* p3, char* p4, int p5);

    /// <summary>
    /// Native body in this module, with the same narrow-string convention as oauth_http_post:
    /// arguments in, string pointer out, and the result must be checked for null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* oauth_http_get(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Releases blocks from malloc, calloc or realloc of this same runtime; passing null does
    /// nothing.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void free(void* p0);

    /// <summary>
    /// Compares at most a given number of bytes and stops early at a terminator; zero means equal
    /// within that range.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "strncmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Returns null on failure and leaves the old block valid, so writing the result straight back
    /// to the only pointer loses the block. A size of zero frees the block.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "realloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* realloc(void* p0, uint p1);

    /// <summary>
    /// Returns uninitialised memory, or null on failure. The uint size limits requests to 4 GB.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* malloc(uint p0);

    /// <summary>
    /// Does not terminate the destination when the source is at least as long as the count, and
    /// pads with zeros when it is shorter. Copying "hello" with count 3 leaves "hel" with no
    /// terminator.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "strncpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Byte-wise comparison of two null-terminated strings: negative, zero or positive, ignoring
    /// locale.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "strcmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int strcmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Allocates count times size bytes, zero-filled, and returns null on failure, including when
    /// the product overflows.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "calloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* calloc(uint p0, uint p1);

    /// <summary>
    /// Nonzero means success, but the number of bytes written can be fewer than requested, so the
    /// written count must be checked.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// Deletes a file; it fails on directories and read-only files, and returns nonzero on success.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "DeleteFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteFileW(char* p0);

    /// <summary>
    /// Closes kernel handles such as those from CreateFileW, CreateFileMappingW and CreateProcessW.
    /// Search handles from FindFirstFileW need FindClose instead.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// Writes the full 64-bit file size into the large-integer struct, so files over 4 GB are
    /// reported correctly. Returns nonzero on success.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetFileSizeEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetFileSizeEx(void* p0, _LARGE_INTEGER* p1);

    /// <summary>
    /// Returns the length written, without the terminator. If the buffer is too small it returns
    /// the size needed instead, so a result larger than the buffer size means nothing usable was
    /// written. The path ends with a backslash.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetTempPathW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetTempPathW(uint p0, char* p1);

    /// <summary>
    /// On failure returns INVALID_HANDLE_VALUE (all bits set), not null, so checking the result
    /// against null misses errors. Each valid handle must be closed with CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// Edits the buffer in place, removing only the last extension: "data.bin.txt" becomes
    /// "data.bin".
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathRemoveExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void PathRemoveExtensionW(char* p0);

    /// <summary>
    /// The output buffer must hold MAX_PATH characters. With a unique value of zero it picks a
    /// number and creates an empty file, which the caller must delete later; with a nonzero value
    /// it only builds the name.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetTempFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetTempFileNameW(char* p0, char* p1, uint p2, char* p3);

    /// <summary>
    /// Data size is in bytes; for a wide string that is (length + 1) × 2, so "abc" takes 8. Returns
    /// the error code directly, zero meaning success, rather than setting the last error.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegSetValueExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

    /// <summary>
    /// Releases a key handle from RegCreateKeyExW; returns the error code directly.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int RegCloseKey(HKEY__* p0);

    /// <summary>
    /// Removes a menu item. If the item opens a submenu, that submenu is destroyed as well.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DeleteMenu", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteMenu(HMENU__* p0, uint p1, uint p2);

    /// <summary>
    /// The item-info structure's size field must be set first. The BOOL argument chooses whether
    /// the position is an item ID or an index.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "InsertMenuItemW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int InsertMenuItemW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);

    /// <summary>
    /// The size argument is in/out, in bytes. A too-small buffer gives ERROR_MORE_DATA plus the
    /// needed size. A stored string may lack a terminator, so buffers need room for one extra
    /// character.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    /// <summary>
    /// Opens the key if it exists or creates it; the disposition output says which. The resulting
    /// key must be closed with RegCloseKey.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegCreateKeyExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

    /// <summary>
    /// Changes an existing item. The structure's size and mask fields decide which members are
    /// read.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetMenuItemInfoW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);

    /// <summary>
    /// Edits the buffer in place down to its root: "C:\dir\f.txt" becomes "C:\".
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathStripToRootW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int PathStripToRootW(char* p0);

    /// <summary>
    /// May overstate the length and excludes the terminator, so a buffer needs this value plus one.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowTextLengthW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetWindowTextLengthW(HWND__* p0);

    /// <summary>
    /// Zero is a valid result, so success is reported through the translated-flag pointer, not
    /// through the return value.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetDlgItemInt", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetDlgItemInt(HWND__* p0, int p1, int* p2, int p3);

    /// <summary>
    /// Fills screen coordinates that include the non-client area, unlike GetClientRect.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    /// <summary>
    /// Returns the window that had focus before, or null, and only works for windows on the calling
    /// thread's message queue.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetFocus", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HWND__* SetFocus(HWND__* p0);

    /// <summary>
    /// For synchronous reads, success with zero bytes read means end of file. A short read is not
    /// an error.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "ReadFile", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// Native body in this module. Memory from here must go back through xercesDeallocate with the
    /// same MemoryManager.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* xercesAllocate(uint p0, xercesc_3_1.MemoryManager* p1);

    /// <summary>
    /// Returns a block to the MemoryManager it came from, which must be the same one passed to
    /// xercesAllocate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void xercesDeallocate(void* p0, xercesc_3_1.MemoryManager* p1);

    /// <summary>
    /// Overload with no MemoryManager argument, for blocks released without an explicit manager.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void xercesDeallocate(void* p0);

    /// <summary>
    /// Destroys a Xerces XMLException object; it does not free the memory that held it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void destroyXmlException(xercesc_3_1.XMLException* p0);

    /// <summary>
    /// Copy-constructs one XMLException into storage from another and returns the constructed
    /// object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe xercesc_3_1.XMLException* copyXmlException(xercesc_3_1.XMLException* p0, xercesc_3_1.XMLException* p1);

    /// <summary>
    /// The structure's size field must be set first. It returns zero both when the user cancels and
    /// on error, so zero alone does not tell them apart.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "GetSaveFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetSaveFileNameW(tagOFNW* p0);

    /// <summary>
    /// Returns a control by ID, or null if that control does not exist in the dialog.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetDlgItem", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

    /// <summary>
    /// Only for modal dialogs. The dialog is destroyed after its procedure returns, and the integer
    /// becomes the dialog's result.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EndDialog", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int EndDialog(HWND__* p0, int p1);

    /// <summary>
    /// With multi-select, the buffer holds the folder, then each name separated by nulls, ending
    /// with two nulls. A single choice gives just one full path.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "GetOpenFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetOpenFileNameW(tagOFNW* p0);

    /// <summary>
    /// Sets a check box or radio button state, using the same state values that IsDlgButtonChecked
    /// returns.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "CheckDlgButton", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CheckDlgButton(HWND__* p0, int p1, uint p2);

    /// <summary>
    /// Returns 0 for unchecked, 1 for checked and 2 for indeterminate, so a test against nonzero
    /// also counts the indeterminate state.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "IsDlgButtonChecked", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint IsDlgButtonChecked(HWND__* p0, int p1);

    /// <summary>
    /// Never returns null. It points at the last dot of the file name, or at the terminator when
    /// there is none, so "readme" gives an empty string.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathFindExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* PathFindExtensionW(char* p0);

    /// <summary>
    /// Returns a system size or setting chosen by an index; zero can mean either failure or a real
    /// zero.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int GetSystemMetrics(int p0);

    /// <summary>
    /// The count includes the terminator; longer text is cut off. Returns the characters copied,
    /// without the terminator.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetDlgItemTextW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetDlgItemTextW(HWND__* p0, int p1, char* p2, int p3);

    /// <summary>
    /// Sets a control's text by ID. Returns nonzero on success.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetDlgItemTextW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetDlgItemTextW(HWND__* p0, int p1, char* p2);

    /// <summary>
    /// Returns nonzero if the window was disabled before the call, so the result is the old state,
    /// not a success flag.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EnableWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

    /// <summary>
    /// Compares two wide strings without regard to case: negative, zero or positive.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_wcsicmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int _wcsicmp(char* p0, char* p1);

    /// <summary>
    /// Only works from the thread that created the window. It sends destroy messages to the window
    /// and its children before returning.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DestroyWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DestroyWindow(HWND__* p0);

    /// <summary>
    /// A null instance with a predefined ID loads a shared system cursor, which must not be
    /// destroyed.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadCursorW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// The structure's size field must be set first. Returns a class atom, or zero on failure,
    /// including when the class name is already registered.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "RegisterClassExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe ushort RegisterClassExW(tagWNDCLASSEXW* p0);

    /// <summary>
    /// Reads a 32-bit window value by index; zero can be a real value or an error.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowLongW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetWindowLongW(HWND__* p0, int p1);

    /// <summary>
    /// Returns whether the window was visible before, not whether the call worked.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ShowWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ShowWindow(HWND__* p0, int p1);

    /// <summary>
    /// Releases a drop handle; it is called after all names have been read with DragQueryFileW.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "DragFinish", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DragFinish(HDROP__* p0);

    /// <summary>
    /// Fills attribute, time and size data at the info level passed in, without opening the file.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetFileAttributesExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetFileAttributesExW(char* p0, _GET_FILEEX_INFO_LEVELS p1, void* p2);

    /// <summary>
    /// Shows a popup menu. With the return-command flag, the chosen command ID is returned instead
    /// of posted as a message.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "TrackPopupMenu", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6);

    /// <summary>
    /// An index of 0xFFFFFFFF returns the file count. A null buffer returns a name's length without
    /// the terminator, so the buffer needs one more character.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "DragQueryFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint DragQueryFileW(HDROP__* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// Writes the file-system path of an item ID list into a buffer of at least MAX_PATH
    /// characters; fails for virtual items with no path.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDListW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SHGetPathFromIDListW(_ITEMIDLIST* p0, char* p1);

    /// <summary>
    /// The system may refuse the request, so a zero result must be allowed for.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetForegroundWindow(HWND__* p0);

    /// <summary>
    /// Returns the shell's COM allocator. The interface must be released after use.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetMalloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SHGetMalloc(IMalloc** p0);

    /// <summary>
    /// Returns a newly allocated item ID list for a special folder. The caller owns it and must
    /// free it, for example with CoTaskMemFree.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderLocation", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SHGetSpecialFolderLocation(HWND__* p0, int p1, _ITEMIDLIST** p2);

    /// <summary>
    /// Client coordinates: left and top are always 0, so right and bottom are the width and height.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetClientRect", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

    /// <summary>
    /// Returns INVALID_FILE_ATTRIBUTES (all bits set) on failure. This must be tested before any
    /// flag, because all bits set also includes the directory bit.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetFileAttributesW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetFileAttributesW(char* p0);

    /// <summary>
    /// Marks an area for repainting; a null rectangle means the whole client area. Painting happens
    /// later, when WM_PAINT is processed.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "InvalidateRect", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

    /// <summary>
    /// Moves, sizes and reorders a window. Flags let any of these be skipped.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

    /// <summary>
    /// Fills screen coordinates; ScreenToClient converts them to a window's coordinates.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetCursorPos", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetCursorPos(tagPOINT* p0);

    /// <summary>
    /// Edits the buffer in place, removing the last component and its backslash: "C:\a\b.txt"
    /// becomes "C:\a".
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathRemoveFileSpecW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int PathRemoveFileSpecW(char* p0);

    /// <summary>
    /// Creates an empty menu that the caller owns until it is attached to a window or destroyed
    /// with DestroyMenu.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "CreatePopupMenu", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HMENU__* CreatePopupMenu();

    /// <summary>
    /// Sends WM_PAINT straight to the window procedure when the update region is not empty, without
    /// going through the queue.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "UpdateWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int UpdateWindow(HWND__* p0);

    /// <summary>
    /// Destroys a menu and its submenus. A menu attached to a window that is itself destroyed is
    /// freed with it.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DestroyMenu", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DestroyMenu(HMENU__* p0);

    /// <summary>
    /// Sets position and size in one call. The last argument decides whether the window is
    /// repainted.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "MoveWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

    /// <summary>
    /// Takes the address of a pointer, frees the block it points at, then sets that pointer to
    /// null, so calling it twice on the same variable is harmless. Passing the pointer itself
    /// instead of its address frees the wrong memory.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_freep", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_freep(void* p0);

    /// <summary>
    /// Returns the bits per sample for a codec ID, or 0 when the codec has no fixed sample size.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_get_bits_per_sample", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int av_get_bits_per_sample(CodecID p0);

    /// <summary>
    /// Allocates picture planes for a pixel format and size; a negative result means failure.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avpicture_alloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avpicture_alloc(AVPicture* p0, PixelFormat p1, int p2, int p3);

    /// <summary>
    /// Reads packets to fill in stream parameters after opening input; a negative result means
    /// failure.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_find_stream_info", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_find_stream_info(AVFormatContext* p0);

    /// <summary>
    /// Takes the address of the metadata pointer so the dictionary can be freed and the pointer
    /// cleared.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_metadata_free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_metadata_free(AVMetadata** p0);

    /// <summary>
    /// Returns nonzero when the URL can be opened for reading.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "url_exist", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int url_exist(sbyte* p0);

    /// <summary>
    /// Registers codecs; it must run before any codec lookup by ID or name.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_register_all", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void avcodec_register_all();

    /// <summary>
    /// Runs atexit handlers and flushes C streams, then ends the process; it does not return.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void exit(int p0);

    /// <summary>
    /// Parses a rate string such as "25" or "30000/1001" into a rational; 0 means success.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_parse_video_frame_rate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_parse_video_frame_rate(AVRational* p0, sbyte* p1);

    /// <summary>
    /// Closes a codec context opened by avcodec_open; the context's own memory is not freed here.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_close", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_close(AVCodecContext* p0);

    /// <summary>
    /// Flushes and closes a stream from fopen. The pointer must not be used afterward.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "fclose", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int fclose(_iobuf* p0);

    /// <summary>
    /// Looks up an option on an object by name and unit; returns null if there is none.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_find_opt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVOption* av_find_opt(void* p0, sbyte* p1, sbyte* p2, int p3, int p4);

    /// <summary>
    /// Grows the FIFO to at least the requested size while keeping its content; a negative result
    /// means failure.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_fifo_realloc2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_fifo_realloc2(AVFifoBuffer* p0, uint p1);

    /// <summary>
    /// Converts sample formats with per-channel buffer arrays and strides; returns 0 on success.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_audio_convert", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_audio_convert(AVAudioConvert* p0, void** p1, int* p2, void** p3, int* p4, int p5);

    /// <summary>
    /// Offsets are 32-bit ints, so files past 2 GB cannot be reached this way. Returns 0 on
    /// success.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "fseek", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int fseek(_iobuf* p0, int p1, int p2);

    /// <summary>
    /// Formats an option value as text; returns null if the option does not exist.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_get_string", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* av_get_string(void* p0, sbyte* p1, AVOption** p2, sbyte* p3, int p4);

    /// <summary>
    /// Writes an SDP description for an array of contexts into a buffer of the given size; 0 means
    /// success.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "avf_sdp_create", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avf_sdp_create(AVFormatContext** p0, int p1, sbyte* p2, int p3);

    /// <summary>
    /// Resets a codec context to the defaults for one codec type.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_get_context_defaults2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void avcodec_get_context_defaults2(AVCodecContext* p0, CodecType p1);

    /// <summary>
    /// Returns nonzero when a string starts with a prefix and, if asked, stores a pointer just past
    /// it: "file:x" with prefix "file:" yields "x".
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_strstart", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_strstart(sbyte* p0, sbyte* p1, sbyte** p2);

    /// <summary>
    /// Registers capture devices, separate from the codec and format registrations.
    /// </summary>
    [DllImport("avdevice-52.dll", EntryPoint = "avdevice_register_all", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void avdevice_register_all();

    /// <summary>
    /// Reads a numeric option value from an object by name.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_get_int", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long av_get_int(void* p0, sbyte* p1, AVOption** p2);

    /// <summary>
    /// Adds or replaces a key/value entry in a metadata dictionary, creating it through the pointer
    /// address if it is null.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_metadata_set", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_metadata_set(AVMetadata** p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// Sets the global log level for all later library messages.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_log_set_level", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void av_log_set_level(int p0);

    /// <summary>
    /// Counts the set bits in a channel-layout mask, so a layout with left and right bits gives 2.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_channel_layout_num_channels", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int avcodec_channel_layout_num_channels(long p0);

    /// <summary>
    /// Returns the stream position as a 32-bit value, or -1 on failure.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "ftell", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ftell(_iobuf* p0);

    /// <summary>
    /// Applies format parameters to a context, or skips it when given null; a negative result means
    /// failure.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_set_parameters", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_set_parameters(AVFormatContext* p0, AVFormatParameters* p1);

    /// <summary>
    /// Returns the index of the list entry closest to a rational; the list must end with a zero
    /// entry.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_find_nearest_q_idx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_find_nearest_q_idx(AVRational p0, AVRational* p1);

    /// <summary>
    /// Prints stream and format details to the library log; the flag chooses input or output
    /// wording.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "dump_format", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void dump_format(AVFormatContext* p0, int p1, sbyte* p2, int p3);

    /// <summary>
    /// Decodes a subtitle; the got-subtitle flag, not the return value, says whether output was
    /// produced.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_decode_subtitle2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_decode_subtitle2(AVCodecContext* p0, AVSubtitle* p1, int* p2, AVPacket* p3);

    /// <summary>
    /// Finds a decoder by name, or returns null when none is registered.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_find_decoder_by_name", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVCodec* avcodec_find_decoder_by_name(sbyte* p0);

    /// <summary>
    /// Returns a static name for a sample format, or null for an unknown value.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_get_sample_fmt_name", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* avcodec_get_sample_fmt_name(int p0);

    /// <summary>
    /// Allocates aligned memory that must be freed with av_free or av_freep, not free.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* av_malloc(uint p0);

    /// <summary>
    /// Opens an input and allocates a context through the address passed in; av_close_input_file
    /// releases it.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_open_input_file", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_open_input_file(AVFormatContext** p0, sbyte* p1, AVInputFormat* p2, int p3, AVFormatParameters* p4);

    /// <summary>
    /// Opens a byte I/O context through a pointer address; url_fclose closes it.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "url_fopen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int url_fopen(ByteIOContext** p0, sbyte* p1, int p2);

    /// <summary>
    /// Frees a resample context from av_audio_resample_init.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "audio_resample_close", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void audio_resample_close(ReSampleContext* p0);

    /// <summary>
    /// Resamples 16-bit samples and returns the number of output samples.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "audio_resample", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int audio_resample(ReSampleContext* p0, short* p1, short* p2, int p3);

    /// <summary>
    /// Copies with truncation, always terminating when the size is above zero, and returns the
    /// source length. A result at least as large as the size means the copy was cut short.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_strlcpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint av_strlcpy(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Creates a resample context for given rates, channels and sample formats; returns null on
    /// failure.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_audio_resample_init", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe ReSampleContext* av_audio_resample_init(int p0, int p1, int p2, int p3, SampleFormat p4, SampleFormat p5, int p6, int p7, int p8, double p9);

    /// <summary>
    /// Adjusts resampling gradually by a sample delta over a distance, for clock drift.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_resample_compensate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_resample_compensate(AVResampleContext* p0, int p1, int p2);

    /// <summary>
    /// Frees memory from av_malloc, av_mallocz, av_realloc or av_strdup; null does nothing. Unlike
    /// av_freep, it leaves the caller's pointer dangling.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_free(void* p0);

    /// <summary>
    /// Resizes a library block; like realloc, on failure it returns null and the old block is kept.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_realloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* av_realloc(void* p0, uint p1);

    /// <summary>
    /// Points the picture planes into an existing buffer without allocating, and returns the byte
    /// size the layout needs.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avpicture_fill", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avpicture_fill(AVPicture* p0, byte* p1, int p2, int p3, int p4);

    /// <summary>
    /// Scales a slice of rows given by a start row and a height, and returns the output height.
    /// </summary>
    [DllImport("swscale-0.dll", EntryPoint = "sws_scale", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int sws_scale(SwsContext* p0, byte** p1, int* p2, int p3, int p4, byte** p5, int* p6);

    /// <summary>
    /// Frees a scaling context; null does nothing.
    /// </summary>
    [DllImport("swscale-0.dll", EntryPoint = "sws_freeContext", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void sws_freeContext(SwsContext* p0);

    /// <summary>
    /// Rescales a timestamp between time bases, rounding to nearest: 90 ticks at 1/90000 become 1
    /// at 1/1000.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_rescale_q", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long av_rescale_q(long p0, AVRational p1, AVRational p2);

    /// <summary>
    /// Picks an output format by short name, file name or MIME type; returns null if nothing
    /// matches.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "guess_format", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVOutputFormat* guess_format(sbyte* p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// Returns nonzero when a file name contains a frame-number pattern such as %d.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_filename_number_test", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_filename_number_test(sbyte* p0);

    /// <summary>
    /// Chooses a default codec ID for an output format and media type.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_guess_codec", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CodecID av_guess_codec(AVOutputFormat* p0, sbyte* p1, sbyte* p2, sbyte* p3, CodecType p4);

    /// <summary>
    /// Returns the number of items read, not bytes, so a short count means end of file or error.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "fread", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Opens a codec context with a codec; a negative result means failure and the context stays
    /// closed.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_open", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_open(AVCodecContext* p0, AVCodec* p1);

    /// <summary>
    /// Returns null on failure; a non-null stream must be closed with fclose.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "fopen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Seeks a stream to a timestamp in that stream's time base; flags choose direction and units.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_seek_frame", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_seek_frame(AVFormatContext* p0, int p1, long p2, int p3);

    /// <summary>
    /// Frees a conversion context from av_audio_convert_alloc.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_audio_convert_free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_audio_convert_free(AVAudioConvert* p0);

    /// <summary>
    /// Frees a FIFO and its buffer.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_fifo_free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_fifo_free(AVFifoBuffer* p0);

    /// <summary>
    /// Maps a container tag to a codec ID by searching the tag tables.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_codec_get_id", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CodecID av_codec_get_id(AVCodecTag** p0, uint p1);

    /// <summary>
    /// Closes an input opened by av_open_input_file and frees its context, so the pointer must not
    /// be used afterward.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_close_input_file", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_close_input_file(AVFormatContext* p0);

    /// <summary>
    /// Starts decoder or encoder threads for a context; the integer is the thread count.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_thread_init", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_thread_init(AVCodecContext* p0, int p1);

    /// <summary>
    /// Suspends the calling thread for the given milliseconds; 0 gives up the rest of its time
    /// slice.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Frees a packet's payload. Every packet filled by av_read_frame needs this.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_free_packet", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_free_packet(AVPacket* p0);

    /// <summary>
    /// Computes a × b / c with rounding and without overflowing the 64-bit product.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_rescale", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long av_rescale(long p0, long p1, long p2);

    /// <summary>
    /// Returns the address of the calling thread's errno, so each thread reads its own value.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_errno", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int* _errno();

    /// <summary>
    /// Resets a frame's fields to defaults; it does not allocate picture buffers.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_get_frame_defaults", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void avcodec_get_frame_defaults(AVFrame* p0);

    /// <summary>
    /// Finds an encoder by name, or returns null.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_find_encoder_by_name", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVCodec* avcodec_find_encoder_by_name(sbyte* p0);

    /// <summary>
    /// Fills creation, exit, kernel and user times as FILETIME values in 100-nanosecond units.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetProcessTimes", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetProcessTimes(void* p0, _FILETIME* p1, _FILETIME* p2, _FILETIME* p3, _FILETIME* p4);

    /// <summary>
    /// Logs a packet's fields, optionally with its payload.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_pkt_dump_log", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_pkt_dump_log(void* p0, int p1, AVPacket* p2, int p3);

    /// <summary>
    /// Runs a bitstream filter. The output may be a new buffer or the input, so ownership depends
    /// on the result.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_bitstream_filter_filter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_bitstream_filter_filter(AVBitStreamFilterContext* p0, AVCodecContext* p1, sbyte* p2, byte** p3, int* p4, byte* p5, int p6, int p7);

    /// <summary>
    /// Turns a double into the nearest rational whose parts stay within the given maximum: 0.5
    /// gives 1/2.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_d2q", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern AVRational av_d2q(double p0, int p1);

    /// <summary>
    /// Closes a byte I/O context from url_fopen.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "url_fclose", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int url_fclose(ByteIOContext* p0);

    /// <summary>
    /// Writes buffered output to the file; 0 means success.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "fflush", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int fflush(_iobuf* p0);

    /// <summary>
    /// Decodes a packet; the got-picture flag, not the return value, says whether a frame came out.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_decode_video2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_decode_video2(AVCodecContext* p0, AVFrame* p1, int* p2, AVPacket* p3);

    /// <summary>
    /// Allocates an empty format context.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "avformat_alloc_context", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVFormatContext* avformat_alloc_context();

    /// <summary>
    /// Reads the next packet, which the caller must free with av_free_packet; a negative result
    /// means end or error.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_read_frame", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_read_frame(AVFormatContext* p0, AVPacket* p1);

    /// <summary>
    /// Writes the container header; it must come after the streams are set up and before any
    /// frames.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_write_header", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_write_header(AVFormatContext* p0);

    /// <summary>
    /// Returns a pointer to the first match of a character, or null. Searching for 0 finds the
    /// terminator.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "strchr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* strchr(sbyte* p0, int p1);

    /// <summary>
    /// Encodes a frame into a buffer and returns bytes written; 0 can mean the frame was held back
    /// by the encoder.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_encode_video", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_encode_video(AVCodecContext* p0, byte* p1, int p2, AVFrame* p3);

    /// <summary>
    /// Returns the size of the underlying resource, or a negative value when it is unknown.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "url_fsize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long url_fsize(ByteIOContext* p0);

    /// <summary>
    /// Allocates a codec context with defaults for one codec type.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_alloc_context2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVCodecContext* avcodec_alloc_context2(CodecType p0);

    /// <summary>
    /// Finds an input format by short name, or returns null.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_find_input_format", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVInputFormat* av_find_input_format(sbyte* p0);

    /// <summary>
    /// Maps a codec ID to a container tag using the tables given.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_codec_get_tag", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint av_codec_get_tag(AVCodecTag** p0, CodecID p1);

    /// <summary>
    /// Returns the runtime's standard stream array, in which stdin, stdout and stderr are the first
    /// three entries.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__iob_func", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe _iobuf* __iob_func();

    /// <summary>
    /// Parses a size string such as "640x480" or an abbreviation into width and height; 0 means
    /// success.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_parse_video_frame_size", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_parse_video_frame_size(int* p0, int* p1, sbyte* p2);

    /// <summary>
    /// Duplicates a string with the library allocator; the copy is freed with av_free.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_strdup", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* av_strdup(sbyte* p0);

    /// <summary>
    /// Adds a stream with an ID to a format context; returns null on failure.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_new_stream", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVStream* av_new_stream(AVFormatContext* p0, int p1);

    /// <summary>
    /// Returns wall-clock time in microseconds.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_gettime", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long av_gettime();

    /// <summary>
    /// Returns a static pixel-format name, or null for an unknown value.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_get_pix_fmt_name", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* avcodec_get_pix_fmt_name(PixelFormat p0);

    /// <summary>
    /// Returns a pointer to a message in a shared buffer that a later call can overwrite.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "strerror", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* strerror(int p0);

    /// <summary>
    /// Sets a packet's optional fields to defaults; data and size are left untouched.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_init_packet", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_init_packet(AVPacket* p0);

    /// <summary>
    /// Writes a packet with interleaving and takes over its payload, so the caller must not free it
    /// again.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_interleaved_write_frame", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_interleaved_write_frame(AVFormatContext* p0, AVPacket* p1);

    /// <summary>
    /// Allocates a FIFO of a given byte size; returns null on failure.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_fifo_alloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVFifoBuffer* av_fifo_alloc(uint p0);

    /// <summary>
    /// Returns the current byte position of an I/O context.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "url_ftell", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long url_ftell(ByteIOContext* p0);

    /// <summary>
    /// Returns a pseudo-handle for the current process, which needs no CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* GetCurrentProcess();

    /// <summary>
    /// Renames metadata keys between two conversion tables.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_metadata_conv", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void av_metadata_conv(AVFormatContext* p0, AVMetadataConv* p1, AVMetadataConv* p2);

    /// <summary>
    /// Encodes 16-bit audio into a buffer and returns bytes written.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_encode_audio", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_encode_audio(AVCodecContext* p0, byte* p1, int p2, short* p3);

    /// <summary>
    /// Returns one character naming a picture type, such as I, P or B.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_get_pict_type_char", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte av_get_pict_type_char(int p0);

    /// <summary>
    /// Finds an encoder by codec ID, or returns null.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_find_encoder", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVCodec* avcodec_find_encoder(CodecID p0);

    /// <summary>
    /// Sets an option from a string; a negative result means failure, and the found option is
    /// returned through the last pointer.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_set_string3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_set_string3(void* p0, sbyte* p1, sbyte* p2, int p3, AVOption** p4);

    /// <summary>
    /// Finds a decoder by codec ID, or returns null.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_find_decoder", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVCodec* avcodec_find_decoder(CodecID p0);

    /// <summary>
    /// Decodes audio. The frame-size value is in/out in bytes: it passes in the buffer's capacity
    /// and comes back as the bytes produced.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_decode_audio3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_decode_audio3(AVCodecContext* p0, short* p1, int* p2, AVPacket* p3);

    /// <summary>
    /// Encodes a subtitle into a buffer and returns bytes written.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avcodec_encode_subtitle", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avcodec_encode_subtitle(AVCodecContext* p0, byte* p1, int p2, AVSubtitle* p3);

    /// <summary>
    /// Writes the container trailer; it comes after the last frame and before closing the output.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_write_trailer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_write_trailer(AVFormatContext* p0);

    /// <summary>
    /// Creates a scaling context from source and destination sizes and formats plus flags; returns
    /// null on failure.
    /// </summary>
    [DllImport("swscale-0.dll", EntryPoint = "sws_getContext", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe SwsContext* sws_getContext(int p0, int p1, PixelFormat p2, int p3, int p4, PixelFormat p5, int p6, SwsFilter* p7, SwsFilter* p8, double* p9);

    /// <summary>
    /// Returns the number of bytes currently stored in a FIFO.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_fifo_size", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_fifo_size(AVFifoBuffer* p0);

    /// <summary>
    /// Rewrites a packet's data for a parser and codec; the output may point into the input or into
    /// a new buffer.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_parser_change", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_parser_change(AVCodecParserContext* p0, AVCodecContext* p1, byte** p2, int* p3, byte* p4, int p5, int p6);

    /// <summary>
    /// Registers formats and protocols; it must run before opening or guessing formats.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_register_all", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void av_register_all();

    /// <summary>
    /// Returns bits per sample for a sample format, such as 16 for signed 16-bit.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_get_bits_per_sample_format", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int av_get_bits_per_sample_format(SampleFormat p0);

    /// <summary>
    /// Deinterlaces a picture into another of the same format and size.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avpicture_deinterlace", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int avpicture_deinterlace(AVPicture* p0, AVPicture* p1, PixelFormat p2, int p3, int p4);

    /// <summary>
    /// Creates a sample-format converter for channel counts; returns null on failure.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_audio_convert_alloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVAudioConvert* av_audio_convert_alloc(SampleFormat p0, int p1, SampleFormat p2, int p3, float* p4, int p5);

    /// <summary>
    /// Returns the bytes needed for a picture of a format and size, or a negative value for invalid
    /// input.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "avpicture_get_size", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int avpicture_get_size(PixelFormat p0, int p1, int p2);

    /// <summary>
    /// Prints a prefix and the current errno message to stderr.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "perror", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void perror(sbyte* p0);

    /// <summary>
    /// Crops by pointing destination planes into the source, without copying, so the source must
    /// outlive it.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_picture_crop", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_picture_crop(AVPicture* p0, AVPicture* p1, PixelFormat p2, int p3, int p4);

    /// <summary>
    /// Finds a metadata entry by key. Passing the previous result continues the search, so a loop
    /// can visit every match.
    /// </summary>
    [DllImport("avformat-52.dll", EntryPoint = "av_metadata_get", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AVMetadataTag* av_metadata_get(AVMetadata* p0, sbyte* p1, AVMetadataTag* p2, int p3);

    /// <summary>
    /// Parses a double; the end pointer shows where parsing stopped, and if it equals the input,
    /// nothing was parsed.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "strtod", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe double strtod(sbyte* p0, sbyte** p1);

    /// <summary>
    /// Like av_malloc, but zero-filled.
    /// </summary>
    [DllImport("avutil-50.dll", EntryPoint = "av_mallocz", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* av_mallocz(uint p0);

    /// <summary>
    /// Pads or crops a picture to a new size, filling the padding with the given color.
    /// </summary>
    [DllImport("avcodec-52.dll", EntryPoint = "av_picture_pad", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int av_picture_pad(AVPicture* p0, AVPicture* p1, int p2, int p3, PixelFormat p4, int p5, int p6, int p7, int p8, int* p9);

    /// <summary>
    /// Ends the process at once, without running atexit handlers.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void abort();

    /// <summary>
    /// Fills file information such as icon and type name; with the icon flag, the returned icon is
    /// owned by the caller.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint SHGetFileInfoW(char* p0, uint p1, _SHFILEINFOW* p2, uint p3, uint p4);

    /// <summary>
    /// Formats date and time into a wide buffer and returns characters written, or 0 if it did not
    /// fit.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcsftime", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint wcsftime(char* p0, uint p1, char* p2, tm* p3);

    /// <summary>
    /// Formats a byte count as text in KB, MB and so on, into a buffer of the given size.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "StrFormatByteSizeW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* StrFormatByteSizeW(long p0, char* p1, uint p2);

    /// <summary>
    /// Converts a 64-bit time to local calendar fields; 0 means success.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_localtime64_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int _localtime64_s(tm* p0, long* p1);

    /// <summary>
    /// A null module means the executable. The path is cut off when the buffer is too small, and
    /// the return value then equals the buffer size.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetModuleFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    /// <summary>
    /// Waits up to a timeout in milliseconds; INFINITE waits forever. WAIT_OBJECT_0 means signalled
    /// and WAIT_TIMEOUT means the time ran out.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

    /// <summary>
    /// The command-line buffer must be writable. On success, both the process and thread handles it
    /// returns must be closed with CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateProcessW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CreateProcessW(char* p0, char* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, char* p7, _STARTUPINFOW* p8, _PROCESS_INFORMATION* p9);

    /// <summary>
    /// Fails if the directory already exists (ERROR_ALREADY_EXISTS) or if its parent does not.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateDirectoryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CreateDirectoryW(char* p0, _SECURITY_ATTRIBUTES* p1);

    /// <summary>
    /// Moves the file pointer by a 64-bit offset from a chosen origin and can return the new
    /// position.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SetFilePointerEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetFilePointerEx(void* p0, _LARGE_INTEGER p1, _LARGE_INTEGER* p2, uint p3);

    /// <summary>
    /// The argument must be EOF or fit 0–255, so a negative signed char must be converted to
    /// unsigned first.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "isdigit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int isdigit(int p0);

    /// <summary>
    /// Parses a long in a base. The end pointer shows where parsing stopped, and out-of-range input
    /// returns the long limit.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcstol", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int wcstol(char* p0, char** p1, int p2);

    /// <summary>
    /// Native body in this module. It hands an event to a movie controller and returns nonzero when
    /// the controller handled it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MCIsPlayerEvent(ComponentInstanceRecord* p0, EventRecord* p1);

    /// <summary>
    /// Opens a movie file from a file specification and returns a reference number through the
    /// pointer; the result is an error code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short OpenMovieFile(FSSpec* p0, short* p1, sbyte p2);

    /// <summary>
    /// Ends the link between a native window and a graphics port made by CreatePortAssociation.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPortAssociation(CGrafPort* p0);

    /// <summary>
    /// Returns the time units per second for a movie.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMovieTimeScale(MovieType** p0);

    /// <summary>
    /// Releases a movie handle; the handle must not be used afterward.
    /// </summary>
    [DllImport("QTMLClient.dll", EntryPoint = "DisposeMovie", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeMovie(MovieType** p0);

    /// <summary>
    /// Fills the controller's bounds rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MCGetControllerBoundsRect(ComponentInstanceRecord* p0, Rect* p1);

    /// <summary>
    /// Returns the graphics port associated with a native window.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GrafPort* GetNativeWindowPort(void* p0);

    /// <summary>
    /// Shuts down the QTML layer. It pairs with InitializeQTML and comes after ExitMovies.
    /// </summary>
    [DllImport("QTMLClient.dll", EntryPoint = "TerminateQTML", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TerminateQTML();

    /// <summary>
    /// Copies a narrow string; the size includes the terminator, with the same failure behavior as
    /// wcscpy_s.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "strcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

    /// <summary>
    /// Closes a file reference number from OpenMovieFile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short CloseMovieFile(short p0);

    /// <summary>
    /// Stops a movie that is playing.
    /// </summary>
    [DllImport("QTMLClient.dll", EntryPoint = "StopMovie", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StopMovie(MovieType** p0);

    /// <summary>
    /// Moves a rectangle by horizontal and vertical offsets without changing its size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MacOffsetRect(Rect* p0, short p1, short p2);

    /// <summary>
    /// Loads an icon by resource name or ID. Icons loaded this way are shared and must not be
    /// destroyed.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadIconW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// Resizes a window through its graphics port.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SizeWindow(GrafPort* p0, short p1, short p2, byte p3);

    /// <summary>
    /// Sets the current graphics world and device for later drawing calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetGWorld(CGrafPort* p0, GDevice** p1);

    /// <summary>
    /// Frees a controller from NewMovieController.
    /// </summary>
    [DllImport("QTMLClient.dll", EntryPoint = "DisposeMovieController", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DisposeMovieController(ComponentInstanceRecord* p0);

    /// <summary>
    /// Creates a controller for a movie inside a bounds rectangle; the integer holds creation
    /// flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ComponentInstanceRecord* NewMovieController(MovieType** p0, Rect* p1, int p2);

    /// <summary>
    /// Converts a native window message into an event record for controllers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int NativeEventToMacEvent(void* p0, EventRecord* p1);

    /// <summary>
    /// Fills the rectangle that bounds a movie.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetMovieBox(MovieType** p0, Rect* p1);

    /// <summary>
    /// Creates a movie from an open file, writing the movie handle through the triple pointer; the
    /// result is an error code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short NewMovieFromFile(MovieType*** p0, short p1, short* p2, byte* p3, short p4, byte* p5);

    /// <summary>
    /// Converts a C string in place to a length-prefixed Pascal string, which is limited to 255
    /// characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* c2pstr(sbyte* p0);

    /// <summary>
    /// Starts the QTML layer; it must come before EnterMovies or any other movie call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short InitializeQTML(int p0);

    /// <summary>
    /// Returns the preferred play rate as a 16.16 fixed value, so 0x00010000 means normal speed.
    /// </summary>
    [DllImport("QTMLClient.dll", EntryPoint = "GetMoviePreferredRate", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMoviePreferredRate(MovieType** p0);

    /// <summary>
    /// Ends the movie toolbox. It pairs with EnterMovies and comes before TerminateQTML.
    /// </summary>
    [DllImport("QTMLClient.dll", EntryPoint = "ExitMovies", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ExitMovies();

    /// <summary>
    /// Links a native window to a graphics port; the integer holds flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GrafPort* CreatePortAssociation(void* p0, sbyte* p1, int p2);

    /// <summary>
    /// Builds a file specification from a volume, a directory and a Pascal string name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short FSMakeFSSpec(short p0, int p1, byte* p2, FSSpec* p3);

    /// <summary>
    /// Sends an action to a controller, with an optional parameter pointer.
    /// </summary>
    [DllImport("QTMLClient.dll", EntryPoint = "MCDoAction", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MCDoAction(ComponentInstanceRecord* p0, short p1, void* p2);

    /// <summary>
    /// Returns the time of the last message taken from the queue, in milliseconds since start-up;
    /// it wraps after about 49.7 days.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMessageTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int GetMessageTime();

    /// <summary>
    /// Returns the cursor position of the last message, with x in the low word and y in the high
    /// word. Both are signed, because coordinates can be negative on extra monitors.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMessagePos", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetMessagePos();

    /// <summary>
    /// Starts the movie toolbox after InitializeQTML; the result is an error code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short EnterMovies();

    /// <summary>
    /// Loads an icon, cursor or bitmap. Images loaded without the shared flag must be freed with
    /// the matching delete call.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadImageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

    /// <summary>
    /// Returns a submenu by position, or null if that item opens none.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetSubMenu", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HMENU__* GetSubMenu(HMENU__* p0, int p1);

    /// <summary>
    /// Returns the characters written, or the size needed when the buffer is too small.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentDirectoryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetCurrentDirectoryW(uint p0, char* p1);

    /// <summary>
    /// Returns a window's menu bar, or null when it has none.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMenu", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HMENU__* GetMenu(HWND__* p0);

    /// <summary>
    /// Finds the first occurrence of a wide substring and returns a pointer into the searched
    /// string, or null.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcsstr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* wcsstr(char* p0, char* p1);

    /// <summary>
    /// Reports whether a range can be written to, but the answer can be out of date by the time the
    /// memory is used.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "IsBadWritePtr", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int IsBadWritePtr(void* p0, uint p1);

    /// <summary>
    /// The structure's size field must be set. Returns nonzero on success, and can return a process
    /// handle when that flag is set.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "ShellExecuteExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ShellExecuteExW(_SHELLEXECUTEINFOW* p0);

    /// <summary>
    /// The BOOL makes the call fail when the target exists, instead of overwriting it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CopyFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CopyFileW(char* p0, char* p1, int p2);

    /// <summary>
    /// Returns the previous state of the item, or -1 when the item does not exist.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EnableMenuItem", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int EnableMenuItem(HMENU__* p0, uint p1, uint p2);

    /// <summary>
    /// Returns a loaded module's handle without raising its load count, so it must not be passed to
    /// FreeLibrary.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetModuleHandleW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// Splits a path into drive, directory, name and extension, each with its own size in
    /// characters.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_wsplitpath_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int _wsplitpath_s(char* p0, char* p1, uint p2, char* p3, uint p4, char* p5, uint p6, char* p7, uint p8);

    /// <summary>
    /// Returns a built-in GDI object that must not be deleted.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "GetStockObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* GetStockObject(int p0);

    /// <summary>
    /// Returns the next match; zero with ERROR_NO_MORE_FILES marks the end. The entries "." and
    /// ".." appear too.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FindNextFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int FindNextFileW(void* p0, _WIN32_FIND_DATAW* p1);

    /// <summary>
    /// Compares wide strings without regard to case, using the user's locale.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "lstrcmpiW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int lstrcmpiW(char* p0, char* p1);

    /// <summary>
    /// Closes a search handle from FindFirstFileW; CloseHandle cannot be used on it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FindClose", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int FindClose(void* p0);

    /// <summary>
    /// The argument must be EOF or fit 0–255; it returns the lowercase form when one exists.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "tolower", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int tolower(int p0);

    /// <summary>
    /// Paths must end with two nulls, because the field can hold a list of several names.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHFileOperationW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SHFileOperationW(_SHFILEOPSTRUCTW* p0);

    /// <summary>
    /// Runtime-checked cast across class types; returns null when the object is not of the target
    /// type.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__RTDynamicCast", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    /// <summary>
    /// Returns INVALID_HANDLE_VALUE on failure, not null; a valid handle is closed with FindClose.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FindFirstFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

    /// <summary>
    /// Removes a trailing backslash in place and returns a pointer to the terminator.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathRemoveBackslashW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* PathRemoveBackslashW(char* p0);

    /// <summary>
    /// Returns -1, 0 or 1 as the first time is earlier, equal or later.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CompareFileTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CompareFileTime(_FILETIME* p0, _FILETIME* p1);

    /// <summary>
    /// Returns nonzero for a wide letter or digit.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "iswalnum", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int iswalnum(ushort p0);

    /// <summary>
    /// Reads the calling thread's last error. Any call made between the failing call and this one
    /// can overwrite it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetLastError();

    /// <summary>
    /// Tells the shell about a change so its views update; the item pointers depend on the flags.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHChangeNotify", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void SHChangeNotify(int p0, uint p1, void* p2, void* p3);

    /// <summary>
    /// Normalises out-of-range fields and returns a 64-bit time, or -1 when the fields cannot be
    /// represented.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_mktime64", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long _mktime64(tm* p0);

    /// <summary>
    /// Creates a page handle from a page description, for use in a property sheet.
    /// </summary>
    [DllImport("comctl32.dll", EntryPoint = "CreatePropertySheetPageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe _PSP* CreatePropertySheetPageW(_PROPSHEETPAGEW* p0);

    /// <summary>
    /// Turns a keyboard message into a command when it matches an accelerator. A nonzero result
    /// means the message was handled and must not be dispatched again.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "TranslateAcceleratorW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int TranslateAcceleratorW(HWND__* p0, HACCEL__* p1, tagMSG* p2);

    /// <summary>
    /// Opens the default component for a type and subtype; returns null when there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ComponentInstanceRecord* OpenDefaultComponent(uint p0, uint p1);

    /// <summary>
    /// Returns 0 for WM_QUIT and -1 on error, so a loop that runs while the result is nonzero would
    /// keep going after an error.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3);

    /// <summary>
    /// Posts WM_QUIT with an exit code, ending a GetMessageW loop.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostQuitMessage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void PostQuitMessage(int p0);

    /// <summary>
    /// Must succeed before any other socket call and pairs with WSACleanup. The word holds the
    /// requested version.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "WSAStartup", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int WSAStartup(ushort p0, WSAData* p1);

    /// <summary>
    /// Queues a message and returns at once, unlike SendMessageW. Pointers sent this way must stay
    /// valid until the message is handled.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Exports a movie or track to a file; the result is an error code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short ConvertMovieToFile(MovieType** p0, TrackType** p1, FSSpec* p2, uint p3, uint p4, short p5, short* p6, int p7, ComponentInstanceRecord* p8);

    /// <summary>
    /// Enables or disables the window's WM_DROPFILES messages.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "DragAcceptFiles", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DragAcceptFiles(HWND__* p0, int p1);

    /// <summary>
    /// The structure's size field must be set. It registers the common-control classes named by its
    /// flags.
    /// </summary>
    [DllImport("comctl32.dll", EntryPoint = "InitCommonControlsEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int InitCommonControlsEx(tagINITCOMMONCONTROLSEX* p0);

    /// <summary>
    /// Frees an atom container from QTNewAtomContainer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short QTDisposeAtomContainer(sbyte** p0);

    /// <summary>
    /// Generates character messages from key messages. It goes before DispatchMessageW in a message
    /// loop.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "TranslateMessage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int TranslateMessage(tagMSG* p0);

    /// <summary>
    /// Loads an accelerator table for TranslateAcceleratorW.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadAcceleratorsW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HACCEL__* LoadAcceleratorsW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// Adds a child atom of a type, ID and index under a parent atom, copying data of a given size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short QTInsertChild(sbyte** p0, int p1, int p2, int p3, short p4, int p5, void* p6, int* p7);

    /// <summary>
    /// Balances one successful WSAStartup.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "WSACleanup", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int WSACleanup();

    /// <summary>
    /// Shows a property sheet. Its return value depends on whether it runs as a modal or modeless
    /// sheet.
    /// </summary>
    [DllImport("comctl32.dll", EntryPoint = "PropertySheetW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int PropertySheetW(_PROPSHEETHEADERW_V2* p0);

    /// <summary>
    /// Closes a component instance from OpenDefaultComponent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short CloseComponent(ComponentInstanceRecord* p0);

    /// <summary>
    /// Applies exporter settings stored in an atom container.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MovieExportSetSettingsFromAtomContainer(ComponentInstanceRecord* p0, sbyte** p1);

    /// <summary>
    /// Activates or deactivates a movie.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetMovieActive(MovieType** p0, byte p1);

    /// <summary>
    /// Creates an empty atom container through a pointer address; it is freed with
    /// QTDisposeAtomContainer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe short QTNewAtomContainer(sbyte*** p0);

    /// <summary>
    /// Sends a message to its window procedure; it follows TranslateMessage in a message loop.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DispatchMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DispatchMessageW(tagMSG* p0);

    /// <summary>
    /// Copies a pixel block between device contexts using a raster operation code.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "BitBlt", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

    /// <summary>
    /// Cuts a wide string into tokens by writing nulls into it. It keeps state between calls, so
    /// two tokenizations cannot run at the same time.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcstok", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* wcstok(char* p0, char* p1);

    /// <summary>
    /// Deletes a DC from CreateCompatibleDC. DCs from GetDC or BeginPaint must not be deleted this
    /// way.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "DeleteDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteDC(HDC__* p0);

    /// <summary>
    /// Writes a key in an INI file section; a null value deletes the key.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

    /// <summary>
    /// Returns the object it replaces. That object should be put back before the DC is freed, and a
    /// selected object cannot be deleted.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "SelectObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* SelectObject(HDC__* p0, void* p1);

    /// <summary>
    /// Creates a memory DC that starts with a 1×1 monochrome bitmap until another bitmap is
    /// selected into it.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);

    /// <summary>
    /// Extended popup menu call that can keep the menu clear of a given rectangle.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "TrackPopupMenuEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int TrackPopupMenuEx(HMENU__* p0, uint p1, int p2, int p3, HWND__* p4, tagTPMPARAMS* p5);

    /// <summary>
    /// Copies a value, or the default, into a buffer and returns the characters written, cutting it
    /// off if it does not fit.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

    /// <summary>
    /// Loads a bitmap resource that the caller frees with DeleteObject.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadBitmapW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HBITMAP__* LoadBitmapW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// Redraws a window's menu bar; it is needed after changing menu items.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DrawMenuBar", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DrawMenuBar(HWND__* p0);

    /// <summary>
    /// Parses a 64-bit integer in a base, with an end pointer like wcstol.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_wcstoi64", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long _wcstoi64(char* p0, char** p1, int p2);

    /// <summary>
    /// Copy-constructs one SAXParseException into storage from another.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe xercesc_3_1.SAXParseException* copySaxParseException(xercesc_3_1.SAXParseException* p0, xercesc_3_1.SAXParseException* p1);

    /// <summary>
    /// Initialises the Xerces platform; it must run before any other Xerces call and pairs with
    /// terminateXmlPlatform.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void initializeXmlPlatform(sbyte* p0, sbyte* p1, xercesc_3_1.PanicHandler* p2, xercesc_3_1.MemoryManager* p3);

    /// <summary>
    /// Shuts down the Xerces platform. Objects made under it must be destroyed before this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminateXmlPlatform();

    /// <summary>
    /// Creates a SAX2 reader with a memory manager and a grammar pool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe xercesc_3_1.SAX2XMLReader* createXmlReader(xercesc_3_1.MemoryManager* p0, xercesc_3_1.XMLGrammarPool* p1);

    /// <summary>
    /// Converts a wide string to a narrow string allocated from the given manager; it is released
    /// with releaseString.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* transcodeString(char* p0, xercesc_3_1.MemoryManager* p1);

    /// <summary>
    /// Takes the address of the string pointer so the string can be freed with the same manager.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void releaseString(sbyte** p0, xercesc_3_1.MemoryManager* p1);

    [DllImport("kernel32.dll", EntryPoint = "SystemTimeToFileTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SystemTimeToFileTime(_SYSTEMTIME* p0, _FILETIME* p1);

    /// <summary>
    /// Returns nonzero for a wide control character.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "iswcntrl", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int iswcntrl(ushort p0);

    /// <summary>
    /// Compares narrow strings without regard to case.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_stricmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int _stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Reports space available to the caller, total space and total free space as 64-bit values.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetDiskFreeSpaceExW(char* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2, _ULARGE_INTEGER* p3);

    /// <summary>
    /// Ends painting begun by BeginPaint. Every BeginPaint needs one EndPaint.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "EndPaint", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int EndPaint(HWND__* p0, tagPAINTSTRUCT* p1);

    /// <summary>
    /// Sets the current drawing position and can return the old one.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "MoveToEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

    /// <summary>
    /// Fills a rectangle with a brush, leaving out its right and bottom edges.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "FillRect", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

    /// <summary>
    /// Draws from the current position to a point, leaving out that end point, then moves the
    /// position there.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "LineTo", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int LineTo(HDC__* p0, int p1, int p2);

    /// <summary>
    /// The U1 return marshalling reads a one-byte C++ bool, not a four-byte BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bool decodeJpeg(MYJPEG* p0, MYBITMAP* p1);

    /// <summary>
    /// Returns the parent or owner window, or null.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetParent", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HWND__* GetParent(HWND__* p0);

    /// <summary>
    /// Must be paired with EndPaint while handling WM_PAINT, even when nothing is drawn, or the
    /// window keeps getting WM_PAINT.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "BeginPaint", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HDC__* BeginPaint(HWND__* p0, tagPAINTSTRUCT* p1);

    /// <summary>
    /// Deletes a GDI object that the caller created. It fails while the object is selected into a
    /// DC.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteObject(void* p0);

    /// <summary>
    /// Creates a bitmap in the format of the given DC; passing a memory DC gives a monochrome
    /// bitmap.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleBitmap", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

    /// <summary>
    /// Stretches bits to a DC. A negative height in the bitmap info means the rows run top-down.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "StretchDIBits", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int StretchDIBits(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, void* p9, tagBITMAPINFO* p10, uint p11, uint p12);

    /// <summary>
    /// Sets how rows and columns are combined or dropped when a stretch shrinks the image.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "SetStretchBltMode", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetStretchBltMode(HDC__* p0, int p1);

    /// <summary>
    /// Creates a pen that the caller frees with DeleteObject.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreatePen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HPEN__* CreatePen(int p0, int p1, uint p2);

    /// <summary>
    /// Sends a control code to a device, with input and output buffers of given sizes.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeviceIoControl(void* p0, uint p1, void* p2, uint p3, void* p4, uint p5, uint* p6, _OVERLAPPED* p7);

    /// <summary>
    /// Fills a list of drive roots separated by nulls and ending with two nulls, such as "C:\" and
    /// "D:\".
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetLogicalDriveStringsW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetLogicalDriveStringsW(uint p0, char* p1);

    /// <summary>
    /// Finds the first occurrence of a wide character and returns a pointer into the string, or
    /// null.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcschr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* wcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    /// <summary>
    /// Returns null on failure, unlike CreateFileW, which returns INVALID_HANDLE_VALUE. A valid
    /// result is closed with CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateFileMappingW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* CreateFileMappingW(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, char* p5);

    /// <summary>
    /// Unmaps a view from MapViewOfFile; pointers into it become invalid.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "UnmapViewOfFile", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int UnmapViewOfFile(void* p0);

    /// <summary>
    /// Maps a view of a mapping at a 64-bit offset split into high and low words; the offset must
    /// follow the allocation granularity.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "MapViewOfFile", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4);

    /// <summary>
    /// Native body in this module. Passing a previous result as the first value continues a running
    /// checksum over more bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint crc32(uint p0, byte* p1, uint p2);

    /// <summary>
    /// Parses a leading decimal integer and returns 0 when there is none, so "0" and "x" cannot be
    /// told apart.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "atoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int atoi(sbyte* p0);

    /// <summary>
    /// The argument must be EOF or fit 0–255; it tests for whitespace.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "isspace", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int isspace(int p0);

    /// <summary>
    /// Jumps back to a saved jump buffer with a value, without returning.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_longjmpex", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void _longjmpex(int* p0, int p1);

    /// <summary>
    /// Sets the text color and returns the previous one.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "SetTextColor", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint SetTextColor(HDC__* p0, uint p1);

    /// <summary>
    /// Returns a system color as a COLORREF.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetSysColor", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetSysColor(int p0);

    /// <summary>
    /// Measures a string's width and height in the DC's current font.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "GetTextExtentPoint32W", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

    /// <summary>
    /// Returns null on success, or the handle on failure.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GlobalFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* GlobalFree(void* p0);

    /// <summary>
    /// With the allocate flag, the buffer argument is treated as a pointer to a pointer and
    /// receives a system buffer that must be freed with LocalFree.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FormatMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint FormatMessageW(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);

    /// <summary>
    /// Allocates a global memory block; GlobalFree releases it.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GlobalAlloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* GlobalAlloc(uint p0, uint p1);

    /// <summary>
    /// With a buffer size of 0, it returns a pointer to the read-only resource text instead of
    /// copying it.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

    /// <summary>
    /// Frees the read and info structs through their pointer addresses and clears them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_destroy_read_struct(png_struct_def** p0, png_info_def** p1, png_info_def** p2);

    /// <summary>
    /// Fills a grayscale palette for a bit depth.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_build_grayscale_palette(int p0, png_color_struct* p1);

    /// <summary>
    /// Requests BGR byte order for output; it must come before png_read_update_info.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_set_bgr(png_struct_def* p0);

    /// <summary>
    /// Reads the chunks after the image data.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_read_end(png_struct_def* p0, png_info_def* p1);

    /// <summary>
    /// Applies the requested transforms to the info, so row sizes read afterward match the output.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_read_update_info(png_struct_def* p0, png_info_def* p1);

    /// <summary>
    /// Creates an info struct for a read struct; returns null on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe png_info_def* png_create_info_struct(png_struct_def* p0);

    /// <summary>
    /// Returns the pointer set for custom I/O.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* png_get_io_ptr(png_struct_def* p0);

    /// <summary>
    /// Requests that 16-bit channels be reduced to 8-bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_set_strip_16(png_struct_def* p0);

    /// <summary>
    /// Requests that the alpha channel be removed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_set_strip_alpha(png_struct_def* p0);

    /// <summary>
    /// Reads the header chunks; it comes before setting transforms.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_read_info(png_struct_def* p0, png_info_def* p1);

    /// <summary>
    /// Returns the palette and its entry count; a zero result means there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint png_get_PLTE(png_struct_def* p0, png_info_def* p1, png_color_struct** p2, int* p3);

    /// <summary>
    /// Reads the whole image into an array of row pointers, one per row.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void png_read_image(png_struct_def* p0, byte** p1);

    /// <summary>
    /// Returns width, height, bit depth, color type and interlace values.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint png_get_IHDR(png_struct_def* p0, png_info_def* p1, uint* p2, uint* p3, int* p4, int* p5, int* p6, int* p7, int* p8);

    /// <summary>
    /// Returns the numeric ID of a locale facet.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "??Bid@locale@std@@QAEIXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint localeIdValue(std.locale.id* p0);

    /// <summary>
    /// Counterpart of facetIncref; each increment needs exactly one decrement.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Decref@facet@locale@std@@QAEPAV123@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.locale.facet* facetDecref(std.locale.facet* p0);

    /// <summary>
    /// Widens a narrow character with a wide ctype facet.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?widen@?$ctype@_W@std@@QBE_WD@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U2)]
    internal static extern unsafe char widenChar(std.ctype_wchar_t* p0, sbyte p1);

    /// <summary>
    /// Fetches the wide ctype facet for a locale, creating it if needed.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Getcat@?$ctype@_W@std@@SAIPAPBVfacet@locale@2@PBV42@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint getFacetCategory(std.locale.facet** p0, std.locale* p1);

    /// <summary>
    /// Returns true when no error bits are set on the stream.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?good@ios_base@std@@QBE_NXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool streamGood(std.ios_base* p0);

    /// <summary>
    /// Returns the stream's format flags.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?flags@ios_base@std@@QBEHXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int streamFlags(std.ios_base* p0);

    /// <summary>
    /// Getter overload: returns the field width.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?width@ios_base@std@@QBE_JXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long streamWidth(std.ios_base* p0);

    /// <summary>
    /// Setter overload: sets the width and returns the old one.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?width@ios_base@std@@QAE_J_J@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long streamWidth(std.ios_base* p0, long p1);

    /// <summary>
    /// Writes the stream's locale into storage the caller supplies and returns that storage.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?getloc@ios_base@std@@QBE?AVlocale@2@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.locale* streamLocale(std.ios_base* p0, std.locale* p1);

    /// <summary>
    /// Locks the stream buffer.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Lock@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@UAEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void lockBuffer(std.wstreambuf* p0);

    /// <summary>
    /// Destroys a wide ios object; its storage is freed separately.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "??1?$basic_ios@_WU?$char_traits@_W@std@@@std@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void destroyIos(std.wios* p0);

    /// <summary>
    /// Sets stream state bits; the bool controls whether this may throw.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?setstate@?$basic_ios@_WU?$char_traits@_W@std@@@std@@QAEXH_N@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void setStreamState(std.wios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Returns the stream buffer attached to a wide ios.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?rdbuf@?$basic_ios@_WU?$char_traits@_W@std@@@std@@QBEPAV?$basic_streambuf@_WU?$char_traits@_W@std@@@2@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.wstreambuf* streamBuffer(std.wios* p0);

    /// <summary>
    /// Ends an output operation, flushing when the unitbuf flag is set.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Osfx@?$basic_ostream@_WU?$char_traits@_W@std@@@std@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void finishOutput(std.wostream* p0);

    /// <summary>
    /// Flushes the wide output stream and returns it.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?flush@?$basic_ostream@_WU?$char_traits@_W@std@@@std@@QAEAAV12@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.wostream* flushStream(std.wostream* p0);

    /// <summary>
    /// Writes one wide character and returns the end-of-file value on failure.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?sputc@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@QAEG_W@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe ushort putChar(std.wstreambuf* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    /// <summary>
    /// Returns the start of the get area.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?eback@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IBEPA_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* getAreaBegin(std.wstreambuf* p0);

    /// <summary>
    /// Returns the current read position in the get area.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?gptr@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IBEPA_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* getAreaNext(std.wstreambuf* p0);

    /// <summary>
    /// Moves the read position by a signed count.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?gbump@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IAEXH@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void bumpGetArea(std.wstreambuf* p0, int p1);

    /// <summary>
    /// Moves the write position by a signed count.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?pbump@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IAEXH@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void bumpPutArea(std.wstreambuf* p0, int p1);

    /// <summary>
    /// Returns the end of the get area.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?egptr@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IBEPA_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* getAreaEnd(std.wstreambuf* p0);

    /// <summary>
    /// Returns the output stream tied to this ios, or null.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?tie@?$basic_ios@_WU?$char_traits@_W@std@@@std@@QBEPAV?$basic_ostream@_WU?$char_traits@_W@std@@@2@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.wostream* outputStream(std.wios* p0);

    /// <summary>
    /// Destroys a wide output stream object; its storage is freed separately.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "??1?$basic_ostream@_WU?$char_traits@_W@std@@@std@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void destroyOutputStream(std.wostream* p0);

    /// <summary>
    /// Returns the start of the put area.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?pbase@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IBEPA_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* putAreaBegin(std.wstreambuf* p0);

    /// <summary>
    /// Returns the current write position in the put area.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?pptr@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IBEPA_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* putAreaNext(std.wstreambuf* p0);

    /// <summary>
    /// Returns the end of the put area.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?epptr@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IBEPA_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* putAreaEnd(std.wstreambuf* p0);

    /// <summary>
    /// Sets the start, current and end of the get area.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?setg@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IAEXPA_W00@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void setGetArea(std.wstreambuf* p0, char* p1, char* p2, char* p3);

    /// <summary>
    /// Moves the read position back by one and returns it.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Gndec@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IAEPA_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* decrementGetArea(std.wstreambuf* p0);

    /// <summary>
    /// Two-pointer overload: sets the put area's start and end, with the write position at the
    /// start.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?setp@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IAEXPA_W0@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void setPutArea(std.wstreambuf* p0, char* p1, char* p2);

    /// <summary>
    /// Three-pointer overload: also sets the write position separately.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?setp@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IAEXPA_W00@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void setPutArea(std.wstreambuf* p0, char* p1, char* p2, char* p3);

    /// <summary>
    /// Constructs a wide ios into storage the caller supplies.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "??0?$basic_ios@_WU?$char_traits@_W@std@@@std@@IAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.wios* constructIos(std.wios* p0);

    /// <summary>
    /// Constructs a wide output stream in place on a stream buffer.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "??0?$basic_ostream@_WU?$char_traits@_W@std@@@std@@QAE@PAV?$basic_streambuf@_WU?$char_traits@_W@std@@@1@_N@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.wostream* constructOutputStream(std.wostream* p0, std.wstreambuf* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

    /// <summary>
    /// Constructs a wide stream buffer into storage the caller supplies.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "??0?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@IAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.wstreambuf* constructStreamBuffer(std.wstreambuf* p0);

    /// <summary>
    /// Writes a count of wide characters and returns how many were written.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?sputn@?$basic_streambuf@_WU?$char_traits@_W@std@@@std@@QAE_JPB_W_J@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe long putChars(std.wstreambuf* p0, char* p1, long p2);

    /// <summary>
    /// Returns the stream's fill character.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?fill@?$basic_ios@_WU?$char_traits@_W@std@@@std@@QBE_WXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U2)]
    internal static extern unsafe char fillChar(std.wios* p0);

    /// <summary>
    /// Deletes a value and returns the error code directly.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegDeleteValueW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int RegDeleteValueW(HKEY__* p0, char* p1);

    /// <summary>
    /// Copies wide characters into a buffer sized in characters; fails when the count exceeds that
    /// size.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wmemcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int wmemcpy_s(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// Initialises the global locale implementation.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Init@locale@std@@CAPAV_Locimp@12@XZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.locale._Locimp* initLocale();

    /// <summary>
    /// Returns true while an exception is unwinding the stack.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?uncaught_exception@std@@YA_NXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool uncaughtException();

    /// <summary>
    /// Takes a standard-library lock by kind; each call needs one unlockStandardLibrary with the
    /// same kind.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Lockit_ctor@_Lockit@std@@SAXH@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void lockStandardLibrary(int p0);

    /// <summary>
    /// Releases the lock taken by lockStandardLibrary for the same kind.
    /// </summary>
    [DllImport("MSVCP100.dll", EntryPoint = "?_Lockit_dtor@_Lockit@std@@SAXH@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void unlockStandardLibrary(int p0);

    /// <summary>
    /// Constructs a bad_cast exception in place from a narrow message.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "??0bad_cast@std@@QAE@PBD@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe std.bad_cast* constructBadCast(std.bad_cast* p0, sbyte* p1);

    /// <summary>
    /// Converts a client point to screen coordinates in place.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ClientToScreen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ClientToScreen(HWND__* p0, tagPOINT* p1);

    /// <summary>
    /// Creates a region from a point count and a fill mode.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreatePolygonRgn", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HRGN__* CreatePolygonRgn(tagPOINT* p0, int p1, int p2);

    /// <summary>
    /// After success, the system owns the region, so the caller must not delete it.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowRgn", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetWindowRgn(HWND__* p0, HRGN__* p1, int p2);

    /// <summary>
    /// Converts a screen point to client coordinates in place.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ScreenToClient", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);

    /// <summary>
    /// Routes mouse input to the window; it pairs with ReleaseCapture.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetCapture", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HWND__* SetCapture(HWND__* p0);

    /// <summary>
    /// Ends the mouse capture set by SetCapture.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ReleaseCapture", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int ReleaseCapture();

    /// <summary>
    /// Creates a brush that the caller frees with DeleteObject.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HBRUSH__* CreateSolidBrush(uint p0);

    /// <summary>
    /// Creates a status bar child window with an ID.
    /// </summary>
    [DllImport("comctl32.dll", EntryPoint = "CreateStatusWindowW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HWND__* CreateStatusWindowW(int p0, char* p1, HWND__* p2, uint p3);

    /// <summary>
    /// Connects a socket; it returns 0 on success and -1 on failure, with details from
    /// WSAGetLastError.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "connect", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int connect(uint p0, sockaddr* p1, int p2);

    /// <summary>
    /// Returns the calling thread's last socket error.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "WSAGetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int WSAGetLastError();

    /// <summary>
    /// Converts a port from host to network byte order: 80 (0x0050) becomes 0x5000 on
    /// little-endian.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "htons", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern ushort htons(ushort p0);

    /// <summary>
    /// Stops sending, receiving or both; the socket still needs closesocket.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "shutdown", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int shutdown(uint p0, int p1);

    /// <summary>
    /// Returns 0 when the peer closed the connection gracefully and -1 on error; it can return
    /// fewer bytes than asked.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "recv", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int recv(uint p0, sbyte* p1, int p2, int p3);

    /// <summary>
    /// Returns INVALID_SOCKET (all bits set) on failure, not 0, since the socket is a uint.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "socket", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint socket(int p0, int p1, int p2);

    /// <summary>
    /// Releases a socket from socket().
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "closesocket", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int closesocket(uint p0);

    /// <summary>
    /// Returns data owned by the library that the next call on the thread overwrites, so needed
    /// fields must be copied out.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "gethostbyname", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe hostent* gethostbyname(sbyte* p0);

    /// <summary>
    /// Can send fewer bytes than asked, so the caller loops until everything is sent.
    /// </summary>
    [DllImport("ws2_32.dll", EntryPoint = "send", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int send(uint p0, sbyte* p1, int p2, int p3);

    /// <summary>
    /// Creates a toolbar with buttons and a bitmap in one call.
    /// </summary>
    [DllImport("comctl32.dll", EntryPoint = "CreateToolbarEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HWND__* CreateToolbarEx(HWND__* p0, uint p1, uint p2, int p3, HINSTANCE__* p4, uint p5, _TBBUTTON* p6, int p7, int p8, int p9, int p10, int p11, uint p12);

    /// <summary>
    /// Sets the cursor and returns the previous one.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetCursor", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HICON__* SetCursor(HICON__* p0);

    /// <summary>
    /// Creates a font from a description; the caller frees it with DeleteObject.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreateFontIndirectW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

    /// <summary>
    /// Sets transparent or opaque background for text drawing.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "SetBkMode", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SetBkMode(HDC__* p0, int p1);

    /// <summary>
    /// Copies a window's text into a buffer of a given size, including the terminator.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowTextW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetWindowTextW(HWND__* p0, char* p1, int p2);

    /// <summary>
    /// Sends a message to a dialog control by ID.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendDlgItemMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SendDlgItemMessageW(HWND__* p0, int p1, uint p2, uint p3, int p4);

    /// <summary>
    /// Fills a structure describing a GDI object, limited to the given size.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "GetObjectW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

    /// <summary>
    /// Fails while buffers are still queued, so waveOutReset and unpreparing must come first.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutClose", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint waveOutClose(HWAVEOUT__* p0);

    /// <summary>
    /// Queues a prepared buffer; the header and data must stay valid until playback finishes.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutWrite", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint waveOutWrite(HWAVEOUT__* p0, wavehdr_tag* p1, uint p2);

    /// <summary>
    /// Stops playback and returns all queued buffers as done.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutReset", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint waveOutReset(HWAVEOUT__* p0);

    /// <summary>
    /// Ends the calling thread at once, without unwinding.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "ExitThread", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ExitThread(uint p0);

    /// <summary>
    /// Undoes waveOutPrepareHeader after a buffer is done; required before freeing the buffer.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutUnprepareHeader", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint waveOutUnprepareHeader(HWAVEOUT__* p0, wavehdr_tag* p1, uint p2);

    /// <summary>
    /// Opens an output device for a wave format, with callback settings in the flags.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutOpen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint waveOutOpen(HWAVEOUT__** p0, uint p1, tWAVEFORMATEX* p2, uint p3, uint p4, uint p5);

    /// <summary>
    /// Prepares a buffer before waveOutWrite.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveOutPrepareHeader", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint waveOutPrepareHeader(HWAVEOUT__* p0, wavehdr_tag* p1, uint p2);

    /// <summary>
    /// Returns items written, not bytes; a short count means an error.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "fwrite", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Returns a pointer into the environment, or null. It must not be freed.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "getenv", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe sbyte* getenv(sbyte* p0);

    /// <summary>
    /// Native body in this module. The resampler state struct belongs to the caller, and
    /// InitIIR21_Resampler must set it up first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IIR21_Downsample(IIR21_RESAMPLER* p0, float* p1, int p2, int p3, float* p4, int* p5, int p6);

    /// <summary>
    /// Releases an encoder from AacEncOpen.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AacEncClose(AAC_ENCODER* p0);

    /// <summary>
    /// Native body in this module; it takes and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int IIR32GetResamplerFeed(int p0);

    /// <summary>
    /// Native body in this module. It changes an SBR configuration struct that the caller owns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint AdjustSbrSettings(sbrConfiguration* p0, uint p1, uint p2, uint p3, uint p4, uint p5);

    /// <summary>
    /// Takes AACENC_CONFIG by value, so the struct is copied at the call and later changes to it
    /// have no effect; writes the encoder through the pointer address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AacEncOpen(AAC_ENCODER** p0, AACENC_CONFIG p1);

    /// <summary>
    /// Upsampling counterpart of IIR21_Downsample, using the same state struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IIR21_Upsample(IIR21_RESAMPLER* p0, float* p1, int p2, int p3, float* p4, int* p5, int p6);

    /// <summary>
    /// Encodes float samples into a byte buffer; several values are reported through the pointer
    /// arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AacEncEncode(AAC_ENCODER* p0, float* p1, uint p2, byte* p3, uint* p4, uint* p5, int* p6);

    /// <summary>
    /// Returns an AuChanError code and writes the channel handle through the pointer address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AuChanError AuChannelOpen(void** p0, sbyte* p1, AuChanMode p2, AuChanType* p3, AuChanInfo* p4);

    /// <summary>
    /// Sets up resampler state that the caller owns; it comes before either IIR21 resample call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitIIR21_Resampler(IIR21_RESAMPLER* p0);

    /// <summary>
    /// Fills an SBR configuration struct with defaults.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint InitializeSbrDefaults(sbrConfiguration* p0);

    /// <summary>
    /// Opens an SBR encoder, writing it through the pointer address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnvOpen(SBR_ENCODER** p0, float* p1, sbrConfiguration* p2, int* p3);

    /// <summary>
    /// Native body in this module. It writes a value through its uint pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint IsSbrSettingAvail(uint p0, uint p1, uint p2, uint* p3);

    /// <summary>
    /// Reads 16-bit samples and reports how many were read.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AuChanError AuChannelReadShort(void* p0, short* p1, int p2, int* p3);

    /// <summary>
    /// Releases an SBR encoder from EnvOpen.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnvClose(SBR_ENCODER* p0);

    /// <summary>
    /// Resamples float buffers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IIR32Resample(float* p0, float* p1, int p2, int p3, int p4);

    /// <summary>
    /// Fills an AACENC_CONFIG with defaults before AacEncOpen receives it by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AacInitDefaultConfig(AACENC_CONFIG* p0);

    /// <summary>
    /// Takes no arguments and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void IIR32Init();

    /// <summary>
    /// Encodes one SBR frame from float buffers into a byte output.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnvEncodeFrame(SBR_ENCODER* p0, float* p1, float* p2, uint p3, uint* p4, byte* p5);

    /// <summary>
    /// Closes a channel from AuChannelOpen.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AuChannelClose(void* p0);

    /// <summary>
    /// Adds samples from a data handle to a media; it must come between MP4BeginMediaEdits and
    /// MP4EndMediaEdits.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4AddMediaSamples", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4AddMediaSamples(MP4MediaRecord* p0, sbyte** p1, uint p2, sbyte** p3, sbyte** p4, sbyte** p5, sbyte** p6, sbyte** p7);

    /// <summary>
    /// Reads a handle's byte size through the pointer.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4GetHandleSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4GetHandleSize(sbyte** p0, uint* p1);

    /// <summary>
    /// Native body in this module. It reads a number of bits from the buffer, up to the bit count
    /// given.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReadBits(BIT_BUF* p0, byte p1);

    /// <summary>
    /// Creates a track in a movie and writes it through the pointer address.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4NewMovieTrack", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4NewMovieTrack(MP4MovieRecord* p0, uint p1, MP4TrackRecord** p2);

    /// <summary>
    /// Frees a movie and everything it owns.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4DisposeMovie", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4DisposeMovie(MP4MovieRecord* p0);

    /// <summary>
    /// Native body in this module. It returns the bits available in the buffer as an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetBitsAvail(BIT_BUF* p0);

    /// <summary>
    /// Creates a media for a track and writes it through the pointer address.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4NewTrackMedia", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4NewTrackMedia(MP4TrackRecord* p0, MP4MediaRecord** p1, uint p2, uint p3, sbyte** p4);

    /// <summary>
    /// Writes a value in the given number of bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte WriteBits(BIT_BUF* p0, uint p1, byte p2);

    /// <summary>
    /// Creates a movie and writes it through the pointer address; it is freed with MP4DisposeMovie.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4NewMovie", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4NewMovie(MP4MovieRecord** p0, uint p1, byte p2, byte p3, byte p4, byte p5, byte p6);

    /// <summary>
    /// Creates a data handle of a size through a pointer address; it is freed with
    /// MP4DisposeHandle.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4NewHandle", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4NewHandle(uint p0, sbyte*** p1);

    /// <summary>
    /// Frees a handle from MP4NewHandle.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4DisposeHandle", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4DisposeHandle(sbyte** p0);

    /// <summary>
    /// Opens a media for adding samples.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4BeginMediaEdits", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4BeginMediaEdits(MP4MediaRecord* p0);

    /// <summary>
    /// Takes the buffer pointer's address so it can be freed and cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteBitBuffer(BIT_BUF** p0);

    /// <summary>
    /// Closes media editing opened by MP4BeginMediaEdits.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4EndMediaEdits", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4EndMediaEdits(MP4MediaRecord* p0);

    /// <summary>
    /// Reads a media's duration as a 64-bit value.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4GetMediaDuration", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4GetMediaDuration(MP4MediaRecord* p0, long* p1);

    /// <summary>
    /// Sets up a bit buffer over a byte range that the caller owns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BIT_BUF* CreateBitBuffer(BIT_BUF* p0, byte* p1, uint p2);

    /// <summary>
    /// Writes the movie to a narrow path.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4WriteMovieToFile", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4WriteMovieToFile(MP4MovieRecord* p0, sbyte* p1);

    /// <summary>
    /// Builds a sample description for a track into a handle.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4NewSampleDescription", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4NewSampleDescription(MP4TrackRecord* p0, sbyte** p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7, sbyte** p8);

    /// <summary>
    /// Adds a compatible brand to the movie's file-type data.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "ISOSetMovieCompatibleBrand", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ISOSetMovieCompatibleBrand(MP4MovieRecord* p0, uint p1);

    /// <summary>
    /// Sets a media's language from a narrow string.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4SetMediaLanguage", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4SetMediaLanguage(MP4MediaRecord* p0, sbyte* p1);

    /// <summary>
    /// Inserts a media time range into a track.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4InsertMediaIntoTrack", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4InsertMediaIntoTrack(MP4TrackRecord* p0, int p1, int p2, long p3, int p4);

    /// <summary>
    /// Resizes a handle to a byte count.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "MP4SetHandleSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int MP4SetHandleSize(sbyte** p0, uint p1);

    /// <summary>
    /// Sets the movie's main brand and minor version.
    /// </summary>
    [DllImport("libisomediafile.dll", EntryPoint = "ISOSetMovieBrand", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ISOSetMovieBrand(MP4MovieRecord* p0, uint p1, uint p2);

    /// <summary>
    /// Adds a trailing backslash in place when missing; the buffer needs room for one more
    /// character.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathAddBackslashW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* PathAddBackslashW(char* p0);

    /// <summary>
    /// Native body in this module, with no arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Ends the process with a runtime error message for a code.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _amsg_exit(int p0);

    /// <summary>
    /// Native body in this module; it takes no arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Runs exit-time cleanup without ending the process.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();

    /// <summary>
    /// Filter used during frame unwinding.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Ends the process through the runtime's terminate handler.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "?terminate@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void terminate();

    /// <summary>
    /// Copies a byte count. Overlapping ranges are not allowed; use memmove for those.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "memcpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* memcpy(void* p0, void* p1, uint p2);
}
