/*
 * Runs Module1's common-control wrappers against windows made by Win.Create and reads the results
 * back through Win's recording helpers and window messages. Each test builds a bare control object
 * with Control, which sets only the window handle, then calls one wrapper and checks the object's
 * fields or what the window received. previousWindowProc is shared static state: the test that
 * sets it puts it back to null, and the DefWindowProc test needs it null.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

// Common controls: each control object keeps its window handle at offset 4.
public unsafe class ControlTests
{
    static int* Control(HWND__* window)
    {
        // Thirty-two zeroed bytes cover every offset read here, up to the indicator index at 28.
        // Only int 1, the handle, is set, so totals, counts and kept percents start at zero.
        int* control = (int*)Marshal.AllocHGlobal(32);
        for (int i = 0; i < 8; i++) control[i] = i == 1 ? (int)window : 0;
        return control;
    }

    [Fact]
    public void ListViewRedrawsItsItems()
    {
        HWND__* window = Win.Create("SysListView32");
        var listView = (MYLISTVIEW*)Control(window);
        int first, last;
        // The call returns 1 when a window is there, and the range passes through unchanged, 2 to
        // 5.
        Assert.Equal(1, Module1.ListViewRedrawItems(listView, 2, 5));
        Win.StubListViewRedrawRange(window, &first, &last);
        Assert.Equal((2, 5), (first, last));
        Module1.SetListViewItemCount(listView, 7);
        // With a count of 7 the full range is 0 to 6, the count minus one.
        Module1.RedrawListViewItems(listView); // all of them
        Win.StubListViewRedrawRange(window, &first, &last);
        Assert.Equal((0, 6), (first, last));
        listView = (MYLISTVIEW*)Control(null); // no window: nothing to redraw
        Assert.Equal(0, Module1.ListViewRedrawItems(listView, 0, 3));
    }

    [Fact]
    public void StatusTextIsTheWindowText()
    {
        HWND__* window = Win.Create("msctls_statusbar32");
        fixed (char* text = "Ready")
        {
            int* s = stackalloc int[5]; // MYSTR: wide text at 0
            s[0] = (int)text;
            // The text is pinned only inside this block, so the check below reads the window's own
            // copy.
            Module1.SetStatusText((MYSTATUSBAR*)Control(window), (MYSTR*)s);
        }
        Assert.Equal("Ready", Win.Text(window));
    }

    [Fact]
    public void TrackBarKeepsItsPosition()
    {
        HWND__* window = Win.Create("msctls_trackbar32");
        var trackBar = (MYTRACKBAR*)Control(window);
        Module1.SetTrackBarPosition(trackBar, 40);
        Assert.Equal(40, Module1.GetTrackBarPosition(trackBar));
        Assert.Equal(1, Win.StubWindowInvalidations(window)); // set with redraw
    }

    // MYPROGRESS: total at 8, done at 12, the last percent sent at 16. The second step keeps
    // the percent, so it is not sent again.
    [Theory]
    [InlineData(1000, 333, 1, 33)] // up to 1000: done * 100 / total
    [InlineData(1999, 1000, 1, 52)] // above: done / (total / 100)
    public void ProgressSendsEachNewPercentOnce(int total, int first, int second, int percent)
    {
        // Worked cases. First, 333 * 100 / 1000 = 33, and 334 still gives 33. Second, 1999 / 100 =
        // 19 and 1000 / 19 = 52, and 1001 / 19 still gives 52. Neither second step changes the
        // kept percent.
        HWND__* window = Win.Create("msctls_progress32");
        int* progress = Control(window);
        progress[2] = total;
        Module1.StepProgress((MYPROGRESS*)progress, first);
        // PBM_SETPOS answers with the old position, which is the percent StepProgress sent. It
        // leaves the bar at 0, so a resend would show as a non-zero PBM_GETPOS below.
        Assert.Equal(percent, Win.Send(window, 1026, 0)); // PBM_SETPOS back to 0 by someone else
        Module1.StepProgress((MYPROGRESS*)progress, second);
        Assert.Equal((first + second, percent, 0), (progress[3], progress[4], Win.Send(window, 1032))); // PBM_GETPOS
    }

    [Fact]
    public void ProgressWithoutTotalOrWindow()
    {
        int* progress = Control(null);
        Module1.StepProgress((MYPROGRESS*)progress, 5); // no total: nothing counted
        Assert.Equal((0, 0), (progress[3], progress[4]));
        progress[2] = 10;
        // 5 * 100 / 10 = 50.
        Module1.StepProgress((MYPROGRESS*)progress, 5); // no window: the percent is kept
        Assert.Equal((5, 50), (progress[3], progress[4]));
    }

    // MYINDICATOR: item count at 12, current index at 28.
    [Theory]
    [InlineData(5000, 4)]
    [InlineData(10000, 7)] // the end is the last item
    public void IndicatorPositionIsClampedToTheLastItem(int pos, int index)
    {
        HWND__* window = Win.Create("Indicator");
        int* indicator = Control(window);
        indicator[3] = 8;
        // With 8 items, 5000 lands on index 4, and 10000 lands on index 7, the last one.
        Module1.SetIndicatorPosition((MYINDICATOR*)indicator, pos);
        Assert.Equal(index, indicator[7]);
        Assert.Equal(1, Win.StubWindowInvalidations(window));
    }

    static int TabParam(HWND__* tab, int index)
    {
        int* item = stackalloc int[7]; // TCITEMW: mask at 0, lParam at 24
        item[0] = 8; // TCIF_PARAM
        Win.Send(tab, 4924, (uint)index, (int)item); // TCM_GETITEMW
        // The control fills in the lParam given when the tab was inserted.
        return item[6];
    }

    [Fact]
    public void AddItemAppendsATab()
    {
        HWND__* window = Win.Create("SysTabControl32");
        int* item = stackalloc int[7];
        item[0] = 8;
        item[6] = 10;
        // A tab already sits at index 0 with lParam 10, so AddItem's tab (20) must end up after
        // it.
        Win.Send(window, 4926, 0, (int)item); // TCM_INSERTITEMW
        item[6] = 20;
        Module1.AddItem((MYTAB*)Control(window), (tagTCITEMW*)item);
        Assert.Equal((2, 10, 20), (Win.Send(window, 4868), TabParam(window, 0), TabParam(window, 1)));
    }

    [Fact]
    public void HideHidesTheWindow()
    {
        // The window is created visible, so a cleared WS_VISIBLE bit can only come from Hide.
        HWND__* window = Win.Create("Static", null, 0, Win.Child | Win.Visible);
        Module1.Hide((MYWINDOW*)Control(window));
        Assert.Equal(0u, Win.Style(window) & Win.Visible);
    }

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    delegate int WindowProc(HWND__* hwnd, uint msg, uint wParam, int lParam);

    // CaretHidingWindowProc hands messages to the saved procedure previousWindowProc, then hides
    // the caret after a click or paint.
    [Theory]
    [InlineData(513u, 1)] // WM_LBUTTONDOWN
    [InlineData(256u, 0)] // WM_KEYDOWN
    public void CaretIsHiddenAfterTheSavedProcedure(uint msg, int hides)
    {
        HWND__* window = Win.Create("Edit");
        string seen = null;
        // The saved procedure records its arguments and the caret hide count at the moment it
        // runs. A count of 0 there shows the hide comes after the call, and 42 shows its result is
        // passed back.
        WindowProc saved = (h, m, w, l) => { seen = $"{(int)h} {m} {w} {l} {Win.StubCaretHides(h)}"; return 42; };
        Module1.previousWindowProc = (delegate* unmanaged[Stdcall]<HWND__*, uint, uint, int, int>)Marshal.GetFunctionPointerForDelegate(saved);
        try
        {
            Assert.Equal(42, Module1.CaretHidingWindowProc(window, msg, 3, 4));
        }
        finally
        {
            // Reset even when the call fails, because the procedure is shared static state.
            Module1.previousWindowProc = null;
        }
        // Keeps the delegate alive through the native call, so its function pointer stays valid.
        GC.KeepAlive(saved);
        Assert.Equal($"{(int)window} {msg} 3 4 0", seen);
        Assert.Equal(hides, Win.StubCaretHides(window));
    }

    [Fact]
    public void WithoutASavedProcedureDefWindowProcAnswers()
    {
        HWND__* window = Win.Create("Edit");
        fixed (char* text = "typed")
            Assert.Equal(1, Module1.CaretHidingWindowProc(window, 12, 0, (int)text)); // WM_SETTEXT
        // With no saved procedure, DefWindowProc stored the text and answered 1 to WM_SETTEXT; it
        // answers 0 to WM_PAINT.
        Assert.Equal(0, Module1.CaretHidingWindowProc(window, 15, 0, 0)); // WM_PAINT
        Assert.Equal(("typed", 0), (Win.Text(window), Win.StubCaretHides(window)));
    }

    [Fact]
    public void MessageBoxReachesTheHost()
    {
        fixed (char* text = "Disk full", caption = "Save")
            Module1.MessageBox(null, text, caption, 48);
        // The recorded box joins caption and text as "caption: text".
        Assert.Equal("Save: Disk full", new string(Win.StubLastMessageBox()));
    }
}
