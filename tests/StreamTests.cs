using Xunit;

// A wide string buffer (basic_streambuf<wchar_t> on the MSVC 2010 layout, high-water mark at
// 60, state at 64: 1 owns its text, 2 read-only, 4 no reading) over the text "abcdef".
public unsafe class StreamTests
{
    static char* text;

    // Get area [0, gend) read up to gnext, put area [0, 6) written up to pnext; -1: no area.
    static std.wstreambuf* Buffer(int state, int gnext, int gend, int pnext, int high = 0, byte* at = null)
    {
        text = (char*)Module1.@new(14);
        for (int i = 0; i < 7; i++) text[i] = "abcdef\0"[i];
        var sb = (std.wstreambuf*)(at != null ? at : Module1.@new(68));
        Module1.constructStreamBuffer(sb);
        if (gnext >= 0) Module1.setGetArea(sb, text, text + gnext, text + gend);
        if (pnext >= 0) Module1.setPutArea(sb, text + pnext, text + 6);   // written up to pnext
        *(int*)((byte*)sb + 60) = high == 0 ? 0 : (int)(text + high);
        *(int*)((byte*)sb + 64) = state;
        return sb;
    }

    [Theory]
    [InlineData(1, 2, 'x', 'x', 1, "axcdef")]   // into the buffer
    [InlineData(2, 2, 'b', 'b', 1, "abcdef")]   // read-only, the same char
    [InlineData(2, 2, 'x', 0xFFFF, 2, "abcdef")] // read-only, another char
    [InlineData(1, 0, 'x', 0xFFFF, 0, "abcdef")] // at the start
    [InlineData(1, 2, 0xFFFF, 0, 1, "abcdef")]  // eof only steps back
    public void PutBackChar(int state, int gnext, int meta, int result, int next, string after)
    {
        var sb = Buffer(state, gnext, 4, -1);
        Assert.Equal(result, Module1.PutBackChar((std.wstringbuf*)sb, (ushort)meta));
        Assert.Equal(next, (int)(Module1.getAreaNext(sb) - text));
        Assert.Equal(after, new string(text));
    }

    [Theory]
    [InlineData(0, 1, 2, -1, 0, 'b', 2)]   // inside the get area
    [InlineData(0, 2, 2, 5, 0, 'c', 5)]    // past it: extends over what was written
    [InlineData(0, 2, 2, 3, 5, 'c', 5)]    // up to the high-water mark
    [InlineData(4, 2, 2, 5, 0, 0xFFFF, 2)] // no reading
    [InlineData(0, 2, 2, 2, 0, 0xFFFF, 2)] // nothing written past it
    [InlineData(0, -1, 0, -1, 0, 0xFFFF, -1)] // empty
    public void ReadCurrentChar(int state, int gnext, int gend, int pnext, int high, int result, int end)
    {
        var sb = Buffer(state, gnext, gend, pnext, high);
        Assert.Equal(result, Module1.ReadCurrentChar((std.wstringbuf*)sb));
        if (end >= 0) Assert.Equal(end, (int)(Module1.getAreaEnd(sb) - text));
    }

    static void AssertTidy(std.wstreambuf* sb, int state)
    {
        Assert.True(Module1.getAreaBegin(sb) == null && Module1.getAreaNext(sb) == null && Module1.getAreaEnd(sb) == null);
        Assert.True(Module1.putAreaNext(sb) == null && Module1.putAreaEnd(sb) == null);
        Assert.Equal(new[] { 0, state }, new[] { *(int*)((byte*)sb + 60), *(int*)((byte*)sb + 64) });
    }

    [Theory]
    [InlineData(5, 4)]   // owns the text: frees it
    [InlineData(2, 2)]
    public void TidyStringBufferEmptiesIt(int state, int after)
    {
        var sb = Buffer(state, 1, 4, 3, 5);
        Module1.TidyStringBuffer((std.wstringbuf*)sb);
        AssertTidy(sb, after);
    }

    [Fact]
    public void DestroyStreamTidiesTheBufferOfTheStreamAt80()
    {
        byte* outer = (byte*)Module1.@new(216);   // stream at 80: buffer at +4, ios at +72
        for (int i = 0; i < 216; i++) outer[i] = 0;
        var sb = Buffer(1, 1, 4, 3, 0, outer + 84);
        *(int*)(outer + 152 + 36) = (int)Module1.@new(8);   // the ios's locale
        Module1.DestroyStream((std.wostringstream*)outer);
        AssertTidy(sb, 0);
    }

    [Theory]
    [InlineData(2u, 1u)]
    public void DestroyFacetDropsAReference(uint refs, uint after)
    {
        uint* facet = stackalloc uint[2] { 0, refs };
        Module1.DestroyFacet((std.locale.facet*)facet);
        Assert.Equal(after, facet[1]);
    }
}
