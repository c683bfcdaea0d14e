/*
 * Holds two pieces of shared native state, declares four direct native imports, and adds overloads
 * that accept handles and addresses as int or uint. Each overload reinterprets its integer
 * arguments as the typed pointers that the same-named overload expects, calls that overload and
 * returns its result unchanged. No value is checked, so a zero or stale integer reaches the native
 * call as a null or stale pointer. The Oniguruma and libjpeg imports use Cdecl, while the user32
 * import uses StdCall.
 */
using System.Runtime.InteropServices;

// The static fields and imports the bodies use beside Module1.cs, and the call forms.
internal partial class Module1
{
    /// <summary>True once QuickTime was started; TerminateQuickTime tears it down only then.</summary>
    internal static bool quickTimeStarted;

    /// <summary>
    /// The window procedure that CaretHidingWindowProc replaced; messages are handed on to it.
    /// </summary>
    internal static unsafe delegate* unmanaged[Stdcall]<HWND__*, uint, uint, int, int> previousWindowProc;

    // Mono 6.8 crashes making the native call for a function pointer parameter: it goes as void*.
    [DllImport("user32.dll", EntryPoint = "CallWindowProcW", CallingConvention = CallingConvention.StdCall)]
    internal static extern unsafe int CallWindowProcW(void* previous, HWND__* hwnd, uint message, uint wParam, int lParam);

    /// <summary>
    /// Inserts value under key into table and returns the library's int result as is. The table and
    /// key are only passed through as pointers, so their layout is left entirely to the native
    /// library.
    /// </summary>
    [DllImport("libonig.so.5", EntryPoint = "onig_st_insert", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe int onig_st_insert(st_table* table, st_str_end_key* key, uint value);

    /// <summary>
    /// ranges is an out parameter: the library stores a pointer to its range data in the uint* it
    /// points at, so callers pass the address of a local uint*.
    /// </summary>
    [DllImport("libonig.so.5", EntryPoint = "onigenc_unicode_ctype_code_range", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe int onigenc_unicode_ctype_code_range(int ctype, uint** ranges);

    /// <summary>
    /// Takes the common header type, so a jpeg_decompress_struct pointer has to be cast to
    /// jpeg_common_struct* before it is passed here.
    /// </summary>
    [DllImport("libjpeg.so.62", EntryPoint = "jpeg_destroy", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void jpeg_destroy(jpeg_common_struct* cinfo);

    // Call forms: the bodies pass handles and pointers as int or uint.
    internal static unsafe void delete(int p)
    {
        // The cast is what selects the void* overload. Calling delete(p) with the int itself would
        // bind to this same method and recurse without end.
        delete((void*)p);
    }

    internal static unsafe void delete(uint p)
    {
        // The uint address gets the same reinterpretation. Without the cast, this overload would
        // call itself.
        delete((void*)p);
    }

    internal static unsafe int GetTrackBarPosition(int trackBar)
    {
        // The int is taken as the address of a MYTRACKBAR, and the position comes from the typed
        // overload.
        return GetTrackBarPosition((MYTRACKBAR*)trackBar);
    }

    internal static unsafe void RedrawListViewItems(int listView)
    {
        // Reinterprets the int as a MYLISTVIEW address; nothing is returned.
        RedrawListViewItems((MYLISTVIEW*)listView);
    }

    internal static unsafe int MultiByteToWideChar(uint codePage, uint flags, int text, int count, char* buffer, int size)
    {
        // text is the address of the multibyte input, held in an int. count and size keep whatever
        // meaning the pointer overload gives them.
        return MultiByteToWideChar(codePage, flags, (sbyte*)text, count, buffer, size);
    }

    internal static unsafe int MultiByteToWideChar(uint codePage, uint flags, int text, int count, int buffer, int size)
    {
        // Here both the input and the output buffer arrive as int addresses.
        return MultiByteToWideChar(codePage, flags, (sbyte*)text, count, (char*)buffer, size);
    }

    internal static unsafe int CloseHandle(int handle)
    {
        // A handle held as an int is widened to void*, so a handle of 0 reaches the native call as
        // null.
        return CloseHandle((void*)handle);
    }

    internal static unsafe int CloseHandle(uint handle)
    {
        return CloseHandle((void*)handle);
    }

    internal static unsafe int MCDoAction(int controller, short action, int parameter)
    {
        // The controller and the action's parameter both become pointers. parameter is passed as
        // whatever bits the int holds.
        return MCDoAction((ComponentInstanceRecord*)controller, action, (void*)parameter);
    }

    internal static unsafe int GetMoviePreferredRate(uint movie)
    {
        // A movie is a handle, so the uint becomes a pointer to a MovieType pointer, not a pointer
        // to a MovieType.
        return GetMoviePreferredRate((MovieType**)movie);
    }

    internal static unsafe void StopMovie(uint movie)
    {
        StopMovie((MovieType**)movie);
    }

    internal static unsafe void DisposeMovieController(uint controller)
    {
        DisposeMovieController((ComponentInstanceRecord*)controller);
    }

    internal static unsafe void DisposeMovie(uint movie)
    {
        DisposeMovie((MovieType**)movie);
    }

    /// <summary>
    /// Only the window handle is converted; message, wParam and lParam pass through unchanged.
    /// </summary>
    internal static unsafe int SendMessageW(uint hwnd, uint message, uint wParam, int lParam)
    {
        return SendMessageW((HWND__*)hwnd, message, wParam, lParam);
    }

    internal static unsafe int SendMessageW(int hwnd, uint message, uint wParam, int lParam)
    {
        return SendMessageW((HWND__*)hwnd, message, wParam, lParam);
    }

    internal static unsafe int SendMessageW(int hwnd, uint message, uint wParam, _IMAGELIST* lParam)
    {
        // Here the conversion runs the other way: the image list pointer is narrowed to the int
        // lParam.
        return SendMessageW((HWND__*)hwnd, message, wParam, (int)lParam);
    }

    internal static unsafe void* SelectObject(int dc, void* gdiObject)
    {
        return SelectObject((HDC__*)dc, gdiObject);
    }

    /// <summary>
    /// previous receives the old current position and is passed through as given.
    /// </summary>
    internal static unsafe int MoveToEx(int dc, int x, int y, tagPOINT* previous)
    {
        return MoveToEx((HDC__*)dc, x, y, previous);
    }

    internal static unsafe int LineTo(int dc, int x, int y)
    {
        return LineTo((HDC__*)dc, x, y);
    }

    internal static unsafe int InvalidateRect(int hwnd, tagRECT* rect, int erase)
    {
        return InvalidateRect((HWND__*)hwnd, rect, erase);
    }

    /// <summary>
    /// The file handle arrives as an int; the remaining arguments are passed through as given.
    /// </summary>
    internal static unsafe void* CreateFileMappingW(int file, _SECURITY_ATTRIBUTES* attributes, uint protect, uint sizeHigh, uint sizeLow, char* name)
    {
        return CreateFileMappingW((void*)file, attributes, protect, sizeHigh, sizeLow, name);
    }

    internal static unsafe int UnmapViewOfFile(int view)
    {
        return UnmapViewOfFile((void*)view);
    }

    internal static unsafe int RegCloseKey(uint key)
    {
        return RegCloseKey((HKEY__*)key);
    }

    internal static unsafe int SetWindowTextW(int hwnd, int text)
    {
        // The window handle and the text address both arrive as ints, and text must point at a
        // NUL-terminated UTF-16 string.
        return SetWindowTextW((HWND__*)hwnd, (char*)text);
    }

    internal static unsafe uint waveOutReset(uint device)
    {
        // The device handle arrives as a uint, and the MMRESULT code is returned unchanged.
        return waveOutReset((HWAVEOUT__*)device);
    }
}
