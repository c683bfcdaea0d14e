/*
 * Exercises the wave routines on hand-built MYWAVE blocks of 16-bit stereo: gain, length, peak,
 * fades, playback, the overview and fade drawings, and the int, uint and EQ preset lists. Wave
 * fills the byte count, sample pointer and format, and Samples reads the result back. Playback
 * checks wait for the device handle to clear first. Lists are full {first, last, end} blocks from
 * Ints, read back by Read.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

// Wave editing. MYWAVE: byte count@32, samples@36, device@48, WAVEFORMATEX@52,
// WAVEHDR@72, play range@136/140, stop flag@144.
public unsafe class WaveTests
{
    [DllImport("libwin32.so")]
    static extern int StubWaveOutLastWrite(byte* buffer, int max);

    /// <summary>
    /// With 4-byte frames the sample rate is bytesPerSecond / 4 and the block align 4, for 16-bit
    /// samples over 2 channels; the sample block has 2 spare bytes.
    /// </summary>
    static int* Wave(short[] samples, int bytesPerSecond)
    {
        int* wave = (int*)Module1.@new(160);
        for (int i = 0; i < 40; i++) wave[i] = 0;
        short* data = (short*)Module1.@new((uint)samples.Length * 2 + 2);
        for (int i = 0; i < samples.Length; i++) data[i] = samples[i];
        wave[8] = samples.Length * 2; wave[9] = (int)data;
        short* format = (short*)(wave + 13);
        format[0] = 1; format[1] = 2; wave[14] = bytesPerSecond / 4; wave[15] = bytesPerSecond; format[6] = 4; format[7] = 16;
        return wave;
    }

    static short[] Samples(int* wave)
    {
        var s = new short[wave[8] / 2];
        Marshal.Copy((IntPtr)wave[9], s, 0, s.Length);
        return s;
    }

    [Fact]
    public void AmplifyWaveRaisesBy6DbAndClipsAtBothEnds()
    {
        int* wave = Wave(new short[] { 1000, -1000, 20000, -20000 }, 16);
        Module1.AmplifyWave((MYWAVE*)wave, 6);
        // 10^(6/20) is about 1.9953: 1000 gives 1995, while 20000 gives about 39905 and clips to
        // 32767, and its negative clips to -32768.
        Assert.Equal(new short[] { 1995, -1995, 32767, -32768 }, Samples(wave)); // gain 10^(6/20)
    }

    /// <summary>
    /// 7 samples are 14 bytes, which is 3.5 s at 4 bytes a second, kept as 3; a rate of 0 yields 0.
    /// </summary>
    [Theory]
    [InlineData(0, 0u)]
    [InlineData(4, 3u)] // 14 bytes: whole seconds only
    public void GetWaveSecondsIsTheWholeSecondsOfTheBytes(int bytesPerSecond, uint seconds) =>
        Assert.Equal(seconds, Module1.GetWaveSeconds((MYWAVE*)Wave(new short[7], bytesPerSecond)));

    [Fact]
    public void GetWavePeakTakesTheLoudestSampleOfEitherSign() =>
        Assert.Equal(3000, Module1.GetWavePeak((MYWAVE*)Wave(new short[] { 100, -3000, 2000, 5 }, 16)));

    // 16 bytes a second, 4 frames of 10000 (both channels): a 0.5 s fade is 2 frames, -10 dB.
    [Theory]
    [InlineData(false, 0.5, new short[] { 3162, 5623, 10000, 10000 })]
    [InlineData(false, 3.0, new short[] { 10000, 10000, 10000, 10000 })] // longer than the wave
    [InlineData(false, 0.0, new short[] { 10000, 10000, 10000, 10000 })]
    [InlineData(true, 0.5, new short[] { 10000, 10000, 5623, 10000 })] // ends at byte 12
    [InlineData(true, 3.0, new short[] { 10000, 6812, 4641, 10000 })] // cut to those 12 bytes
    [InlineData(true, 0.0, new short[] { 10000, 10000, 10000, 10000 })]
    public void FadesChangeTheLevelAlongTheirLength(bool fadeOut, double seconds, short[] frames)
    {
        // Frame k of an n-frame fade drops by 10·(n−k)/n dB for a fade-in and by 10·k/n dB for a
        // fade-out, truncated: with n = 3, frame 1 gives 10000 × 10^(−3.33/20) = 6812.9, kept as
        // 6812. A fade-in longer than the wave leaves it unchanged, while a fade-out is cut to the
        // bytes before its end.
        int* wave = Wave(new short[] { 10000, 10000, 10000, 10000, 10000, 10000, 10000, 10000 }, 16);
        if (fadeOut)
            Module1.FadeOutWave((MYWAVE*)wave, 12, -10, seconds);
        else
            Module1.FadeInWave((MYWAVE*)wave, 0, -10, seconds);
        short[] s = Samples(wave);
        for (int i = 0; i < 8; i++) Assert.Equal(frames[i / 2], s[i]);
    }

    /// <summary>
    /// Polls the device handle at byte 48 every 5 ms for up to a second, until it returns to 0 as
    /// playback ends.
    /// </summary>
    static void WaitClosed(int* wave)
    {
        var clock = Stopwatch.StartNew();
        while (wave[12] != 0 && clock.ElapsedMilliseconds < 1000) Thread.Sleep(5);
        Assert.Equal(0, wave[12]);
    }

    [Fact]
    public void PlayWaveRangePlaysExactlyTheRange()
    {
        int* wave = Wave(new short[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 176400);
        Assert.True(Module1.PlayWaveRange((MYWAVE*)wave, 4, 12));
        WaitClosed(wave);
        long played;
        Assert.Equal(8, StubWaveOutLastWrite((byte*)&played, 8));
        // In little-endian memory the lowest 16 bits hold the first sample, so the long reads 3,
        // 4, 5, 6 from low to high.
        Assert.Equal(0x0006000500040003L, played); // samples 3, 4, 5, 6
    }

    [Fact]
    public void PlayWaveRangeRefusesWhilePlayingAndStopWaveEndsIt()
    {
        // At 16 bytes a second the 32 bytes last 2 s, long enough for the second play and the stop
        // to find it still playing.
        int* wave = Wave(new short[16], 16); // 2 seconds
        Assert.False(Module1.StopWave((MYWAVE*)wave));
        Assert.True(Module1.PlayWaveRange((MYWAVE*)wave, 0, 32));
        Assert.False(Module1.PlayWaveRange((MYWAVE*)wave, 0, 8));
        Assert.True(Module1.StopWave((MYWAVE*)wave));
        WaitClosed(wave);
    }

    static int* TrackBar(int position)
    {
        int* bar = (int*)Module1.@new(8);
        bar[1] = CanvasTests.Window("msctls_trackbar32");
        Module1.SetTrackBarPosition((MYTRACKBAR*)bar, position);
        return bar;
    }

    [Fact]
    public void FadeDrawingsDrawTheLineFromTheTwoTrackBars()
    {
        int* editor = stackalloc int[40];
        MYCANVAS* fadeIn = CanvasTests.Canvas(90, 90), fadeOut = CanvasTests.Canvas(90, 90);
        // Ints 23 to 28 are bytes 92 to 112 of the editor: two trackbars and the canvas for the
        // fade-in, then the same for the fade-out.
        editor[23] = (int)TrackBar(30); editor[24] = (int)TrackBar(20); editor[25] = (int)fadeIn;
        editor[26] = (int)TrackBar(45); editor[27] = (int)TrackBar(0); editor[28] = (int)fadeOut;
        Module1.CanvasDrawLine(fadeIn, 50, 50, 60, 50, 0xFFFFFFu); // cleared first
        Module1.WaveEditorDrawFadeIn((TYAKWAVEDITOR*)editor);
        Module1.WaveEditorDrawFadeOut((TYAKWAVEDITOR*)editor);
        uint[,] a = CanvasTests.Pixels(fadeIn), b = CanvasTests.Pixels(fadeOut);
        // From row 59 up to row 0 is 60 rows, and the end pixel is left out, hence 59.
        Assert.Equal(59, CanvasTests.Count(a, 0xFFFFFF)); // (0, 59) to (39, 0): a pixel a row, not the end's
        Assert.Equal(0xFFFFFFu, a[59, 0]);
        Assert.Equal(89, CanvasTests.Count(b, 0xFFFFFF)); // (0, 0) to (89, 89)
        Assert.Equal(0xFFFFFFu, b[88, 88]);
    }

    [Fact]
    public void WaveOverviewDrawsPeakAndAverageBars()
    {
        var samples = new short[1200]; // 600 frames, 1 a column
        samples[0] = -16384; samples[2] = samples[3] = 8192;
        MYCANVAS* speana = CanvasTests.Canvas(600, 33);
        // Bars grow up from row 32 at 512 of amplitude a pixel: column 0 has the peak |-16384| =
        // 32 px and the average (16384 + 0) / 2 = 8192 = 16 px, and column 1 has 8192 for both.
        Module1.WaveEditorDrawWaveOverview(null, speana, (MYWAVE*)Wave(samples, 16));
        uint[,] p = CanvasTests.Pixels(speana);
        // Scale 2: column 0 peak 32 px, average 16; column 1 both 16, the average on top.
        for (int y = 0; y < 33; y++)
        {
            // Row 0 stays black since 32 px reach only rows 1 to 32; the average's 0xFF00 covers
            // rows 17 to 32 over the peak's 0xF700.
            Assert.Equal(y == 0 ? 0u : y <= 16 ? 0xF700u : 0xFF00u, p[y, 0]);
            Assert.Equal(y <= 16 ? 0u : 0xFF00u, p[y, 1]);
            Assert.Equal(0u, p[y, 2]);
        }
    }

    // 2 frames at the head of a block of loud samples: each frame draws one column of 32 px and
    // nothing past the data is read. With 2 silent frames nothing is drawn.
    [Theory]
    [InlineData(16384, 2)]
    [InlineData(0, 0)]
    public void WaveOverviewOfAShortWaveReadsOnlyItsFrames(short level, int columns)
    {
        var samples = new short[1200];
        for (int i = 0; i < samples.Length; i++) samples[i] = i < 4 ? level : (short)16384;
        int* wave = Wave(samples, 16);
        // A byte count of 8 limits the wave to its first 2 frames, though 2400 bytes of samples
        // follow.
        wave[8] = 8;
        MYCANVAS* speana = CanvasTests.Canvas(600, 33);
        Module1.WaveEditorDrawWaveOverview(null, speana, (MYWAVE*)wave);
        // Drawn pixels are never black, so the canvas size minus the black pixels counts them: 2
        // columns × 32 = 64.
        Assert.Equal(columns * 32, 600 * 33 - CanvasTests.Count(CanvasTests.Pixels(speana), 0));
    }

    static int* Ints(params int[] values) // an int vector {first, last, end}, full
    {
        int* list = (int*)Module1.@new(16), block = (int*)Module1.@new((uint)values.Length * 4 + 4);
        for (int i = 0; i < values.Length; i++) block[i] = values[i];
        list[0] = (int)block; list[1] = list[2] = (int)(block + values.Length);
        return list;
    }

    static int[] Read(int* list)
    {
        var v = new int[(list[1] - list[0]) / 4];
        for (int i = 0; i < v.Length; i++) v[i] = ((int*)list[0])[i];
        return v;
    }

    [Theory]
    [InlineData(3, 4, 2)] // shrink
    [InlineData(2, 4, 4)] // grow within the capacity
    [InlineData(2, 2, 5)] // grow past it
    [InlineData(2, 4, 0)] // empty
    public void IntListAssignCopiesTheValues(int count, int capacity, int newCount)
    {
        int* list = Ints(new int[capacity]);
        int block = list[0];
        list[1] = block + count * 4;
        int[] values = new int[newCount];
        for (int i = 0; i < newCount; i++) values[i] = 100 + i;
        int* right = Ints(values);
        Module1.IntListAssign((std.vector_int*)list, (std.vector_int*)right);
        Assert.Equal(values, Read(list));
        // Then an empty right leaves first and end at 0; one that fits keeps the old block and
        // end; a larger one gets a block sized exactly, so last equals end.
        Assert.NotEqual(right[0], list[0]);
        if (newCount == 0) Assert.Equal(new[] { 0, 0 }, new[] { list[0], list[2] });
        else if (newCount <= capacity) Assert.Equal(new[] { block, block + capacity * 4 }, new[] { list[0], list[2] });
        else Assert.Equal(list[1], list[2]);
    }

    [Fact]
    public void UIntListPushBackGrowsAndCopiesAValueFromInsideTheList()
    {
        int* list = Ints(7, 8);
        // The value lies in the full list's own block, which the growth frees, yet 7 has to land
        // as the third item.
        Module1.UIntListPushBack((std.vector_uint*)list, (uint*)list[0]); // full: grows, old block freed
        uint v = 9;
        Module1.UIntListPushBack((std.vector_uint*)list, &v);
        Assert.Equal(new[] { 7, 8, 7, 9 }, Read(list));
    }

    static void Preset(int* at, string name, params int[] bands)
    {
        fixed (char* n = name) Module1.mystr_construct((MYSTR*)at, n);
        int* v = Ints(bands);
        for (int i = 0; i < 4; i++) at[5 + i] = v[i];
    }

    [Theory]
    [InlineData(1, new[] { 4, 5, 6 })]
    [InlineData(2, new[] { 9 })] // past the count: ignored
    public void ApplyEqPresetSetsThePresetsBands(int index, int[] bands)
    {
        // Two 36-byte presets fill the 72 bytes. Editor ints 34 and 35 (bytes 136, 140) point to
        // their first and end, and int 32 points to the control, whose band list at ints 1 to 3
        // starts as {9}.
        int* presets = (int*)Module1.@new(72), editor = stackalloc int[40], control = stackalloc int[4], old = Ints(9);
        Preset(presets, "flat", 0, 0);
        Preset(presets + 9, "rock", 4, 5, 6);
        control[0] = CanvasTests.Window("STATIC"); control[1] = old[0]; control[2] = control[3] = old[1];
        editor[32] = (int)control; editor[34] = (int)presets; editor[35] = (int)(presets + 18);
        Module1.WaveEditorApplyEqPreset((TYAKWAVEDITOR*)editor, index);
        // Index 1 gives rock's bands; index 2 is past the 2 presets, so {9} stays.
        Assert.Equal(bands, Read(control + 1));
        Assert.NotEqual(presets[14], control[1]);
    }

    [Fact]
    public void EqPresetListCopiesAreDeepAndTidyEmptiesTheList()
    {
        int* list = Ints(new int[18]), copy = (int*)Module1.@new(72);
        Preset((int*)list[0], "flat", 0);
        Preset((int*)list[0] + 9, "rock", 4, 5);
        var flat = (TYAKWAVEDITOR.EQPRESET*)list[0];
        // EQPRESET is opaque with size 1, so +36 steps one 36-byte preset and +72 reaches the end.
        TYAKWAVEDITOR.EQPRESET* rock = flat + 36, end = flat + 72; // opaque: 1 byte
        // Copies both presets into the fresh block; EqPresetCopy then writes rock over the first
        // copy, so both read "rock".
        Module1.EqPresetListUninitializedCopy((std.vector_EQPRESET*)list, flat, end, (TYAKWAVEDITOR.EQPRESET*)copy);
        Module1.EqPresetCopy(rock, end, (TYAKWAVEDITOR.EQPRESET*)copy); // rock over flat
        Module1.EqPresetListTidy((std.vector_EQPRESET*)list);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { list[0], list[1], list[2] });
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal("rock", new string((char*)copy[9 * i]));
            Assert.Equal(new[] { 4, 5 }, Read(copy + 9 * i + 5));
        }
    }
}
