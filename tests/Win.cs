/*
 * Thin wrappers over Module1's window calls, plus queries imported from libwin32.so, let tests
 * create windows and read their style, text and recorded state.
 */
using System.Runtime.InteropServices;

// Windows made as the host makes them, and the stand-ins' test-only queries.
static unsafe class Win
{
    public const uint Child = 0x40000000, Visible = 0x10000000, Disabled = 0x08000000;

    /// <summary>
    /// The id travels in the menu-handle argument, where CreateWindowExW takes a child's id; the
    /// default style is Child.
    /// </summary>
    public static HWND__* Create(string cls, HWND__* parent = null, int id = 0, uint style = Child)
    {
        fixed (char* c = cls, t = "")
            return Module1.CreateWindowExW(0, c, t, style, 0, 0, 100, 100, parent, (HMENU__*)id, null, null);
    }

    public static int Send(HWND__* w, uint msg, uint wp = 0, int lp = 0) => Module1.SendMessageW(w, msg, wp, lp);

    /// <summary>
    /// -16 is GWL_STYLE.
    /// </summary>
    public static uint Style(HWND__* w) => (uint)Module1.GetWindowLongW(w, -16);

    public static string Text(HWND__* w)
    {
        char* buffer = stackalloc char[256];
        // GetWindowTextW returns the count it copied, at most 255 characters plus the terminator,
        // and that count is the string's length.
        return new string(buffer, 0, Module1.GetWindowTextW(w, buffer, 256));
    }

    [DllImport("libwin32.so")] public static extern int StubWindowInvalidations(HWND__* w);
    [DllImport("libwin32.so")] public static extern int StubListViewRedrawRange(HWND__* w, int* first, int* last);
    [DllImport("libwin32.so")] public static extern int StubMenuItemState(HMENU__* menu, uint id);
    [DllImport("libwin32.so")] public static extern int StubCaretHides(HWND__* w);
    [DllImport("libwin32.so")] public static extern sbyte* StubLastMessageBox();
}
