/*
 * Drives PlayMovie, CloseMovie and TerminateQuickTime against stub QuickTime calls from
 * libwin32.so that record each call in a log. QuickTime builds the structure with only the movie
 * and controller fields set and empties the log, so each later Calls() shows just what the code
 * under test did. Tests vary which handles are present to check that calls on a missing one are
 * skipped and that closing zeroes both fields.
 */
using System.Runtime.InteropServices;
using Xunit;

// Playing and closing a QuickTime movie, and shutting QuickTime down. TYAKQUICKTIME keeps the
// movie at 44 and its controller at 48.
public unsafe class QuickTimeTests
{
    [DllImport("libwin32.so")] static extern int StubNewMovie(int preferredRate);
    [DllImport("libwin32.so")] static extern int StubNewMovieController(int movie);
    [DllImport("libwin32.so")] static extern int StubMovieRate(int movie);
    [DllImport("libwin32.so")] static extern int StubQuickTimeCalls(sbyte* buffer, int size);

    static string Calls()
    {
        // Reading the log also empties it, which is how QuickTime and the tests start clean; the
        // text comes back as a NUL-terminated byte string.
        sbyte* buffer = stackalloc sbyte[1024];
        StubQuickTimeCalls(buffer, 1024);
        return new string(buffer);
    }

    static int* QuickTime(int movie, int controller)
    {
        // 13 ints reach byte 48; only slots 11 and 12, the movie and controller, are written.
        int* qt = (int*)Marshal.AllocHGlobal(13 * 4);
        qt[11] = movie;
        qt[12] = controller;
        Calls(); // a fresh call log
        return qt;
    }

    [Theory]
    [InlineData(true, true, 0x18000)] // the movie's preferred rate
    [InlineData(true, false, 0)] // without a controller or a movie nothing is called
    [InlineData(false, true, 0)]
    public void PlayMovieStartsAtThePreferredRate(bool withMovie, bool withController, int rate)
    {
        int movie = StubNewMovie(0x18000);
        int controller = StubNewMovieController(movie);
        Module1.PlayMovie((TYAKQUICKTIME*)QuickTime(withMovie ? movie : 0, withController ? controller : 0));
        Assert.Equal(rate, StubMovieRate(movie));
        if (rate == 0)
            Assert.Equal("", Calls());
    }

    [Theory]
    [InlineData(true, true, "StopMovie({0}) DisposeMovieController({1}) DisposeMovie({0})")]
    [InlineData(true, false, "StopMovie({0}) DisposeMovie({0})")]
    [InlineData(false, true, "DisposeMovieController({1})")]
    public void CloseMovieStopsThenDisposesOnce(bool withMovie, bool withController, string order)
    {
        int movie = StubNewMovie(0x10000);
        int controller = StubNewMovieController(movie);
        int* qt = QuickTime(withMovie ? movie : 0, withController ? controller : 0);
        Module1.PlayMovie((TYAKQUICKTIME*)qt);
        // Discards PlayMovie's calls so only CloseMovie's are compared.
        Calls();
        Module1.CloseMovie((TYAKQUICKTIME*)qt);
        Assert.Equal(string.Format(order, movie, controller), Calls());
        Assert.Equal((0, 0), (qt[11], qt[12]));
        Module1.CloseMovie((TYAKQUICKTIME*)qt); // again: nothing left to do
        Assert.Equal("", Calls());
    }

    [Theory]
    [InlineData(true, "ExitMovies() TerminateQTML()")]
    [InlineData(false, "")]
    public void TerminateQuickTimeOnlyWhenStarted(bool started, string calls)
    {
        Calls();
        Module1.quickTimeStarted = started;
        // The flag is static, so finally sets it back to false for the tests that follow.
        try
        {
            Module1.TerminateQuickTime();
        }
        finally
        {
            Module1.quickTimeStarted = false;
        }
        Assert.Equal(calls, Calls());
    }
}
