/*
 * Tests the GIF line decoder on LZW streams built here. Lzw turns pixels into (code, width) pairs,
 * Blocks packs them into counted sub-blocks, and Decoder makes a zeroed state seeded from the
 * colour depth. DecodeGifLine then gets a data pointer it advances, so a second call continues
 * where the first stopped. Other tests walk FindRootCode prefix chains, grow and tidy a block
 * vector, and free colour maps twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

// GIF line decoding over LZW data in sub-blocks, the block list and colour map frees.
public unsafe class GifTests
{
    // Codes packed low bit first into sub-blocks of up to 5 bytes, then the empty block.
    static byte[] Blocks(IEnumerable<(int code, int width)> codes)
    {
        // Bits collect in acc and whole bytes leave from its low end, so codes go out least
        // significant bit first; e.g. (4,3),(1,3),(7,3) give acc 460 after 9 bits, emitting 204
        // and then a trailing byte 1.
        var bytes = new List<byte>();
        long acc = 0;
        int bits = 0;
        foreach (var (code, width) in codes)
            for (acc |= (long)code << bits, bits += width; bits >= 8; acc >>= 8, bits -= 8)
                bytes.Add((byte)acc);
        if (bits > 0) bytes.Add((byte)acc);
        var blocks = new List<byte>();
        // Each chunk of up to 5 bytes gets a count byte first, so the two bytes above become 2,
        // 204, 1, 0.
        for (int i = 0; i < bytes.Count; i += 5)
        {
            blocks.Add((byte)Math.Min(5, bytes.Count - i));
            blocks.AddRange(bytes.Skip(i).Take(5));
        }
        blocks.Add(0);
        return blocks.ToArray();
    }

    // GIF LZW: a clear code first, the width grows once the next free code reaches 1 << width.
    static IEnumerable<(int, int)> Lzw(int bpp, byte[] pixels)
    {
        // For bpp 2 this gives clear code 4, end code 5, first free code 6 and start width 3; w
        // holds the code of the longest prefix matched so far.
        int clear = 1 << bpp, width = bpp + 1, next = clear + 2, w = pixels[0];
        var table = new Dictionary<(int, int), int>();
        yield return (clear, width);
        foreach (byte k in pixels.Skip(1))
        {
            if (table.TryGetValue((w, k), out int found)) { w = found; continue; }
            yield return (w, width);
            // Width grows just before code 1 << width is added, so with bpp 2 codes 6 and 7 go out
            // at width 3 and width becomes 4 once next reaches 8.
            if (next >= 1 << width && width < 12) width++;
            // Past 4096 entries codes are still emitted from the existing table, but nothing new
            // is added.
            if (next < 4096) table[(w, k)] = next++;
            w = k;
        }
        yield return (w, width);
        yield return (clear + 1, width);
    }

    static byte* Decoder(int bpp)
    {
        // AllocHGlobal leaves the memory uninitialised, so copying in a zero array clears it
        // before int fields 1 to 7 are set; for bpp 2 they become 2, 4, 5, 6, 3, 8 and 4098.
        byte* d = (byte*)Marshal.AllocHGlobal(8512 + 4 * 4096);
        Marshal.Copy(new byte[8512 + 4 * 4096], 0, (IntPtr)d, 8512 + 4 * 4096);
        int* f = (int*)d;
        (f[1], f[2], f[3], f[4], f[5], f[6], f[7]) = (bpp, 1 << bpp, (1 << bpp) + 1, (1 << bpp) + 2, bpp + 1, 2 << bpp, 4098);
        return d;
    }

    static byte[] Read(byte* p, int n) => Enumerable.Range(0, n).Select(i => p[i]).ToArray();

    /// <summary>
    /// 32 pixels: nine zeros, whose run builds multi-pixel codes, then the repeating 0, 3, 2, 1 of
    /// i * 7 % 4.
    /// </summary>
    static readonly byte[] Image = Enumerable.Repeat((byte)0, 9).Concat(Enumerable.Range(0, 23).Select(i => (byte)(i * 7 % 4))).ToArray();

    [Fact]
    public void DecodesAnImageLineByLine()
    {
        byte* d = Decoder(2), line = stackalloc byte[32];
        fixed (byte* data = Blocks(Lzw(2, Image)))
        {
            // Offset 48 holds the pixels still due after this call: 17 here, so the first 15 are
            // not the image's end, then 0 for the final line.
            byte* p = data;
            *(int*)(d + 48) = 17;
            Assert.True(Module1.DecodeGifLine((MYGIF.GifDecoder*)d, &p, line, 15));
            Assert.Equal(1, *(int*)(d + 36)); // a code's last pixel waits for the next line
            *(int*)(d + 48) = 0;
            Assert.True(Module1.DecodeGifLine((MYGIF.GifDecoder*)d, &p, line + 15, 17));
        }
        Assert.Equal(Image, Read(line, 32));
        Marshal.FreeHGlobal((IntPtr)d);
    }

    [Theory]
    [InlineData("end", 32, 0, true)]     // the end code on the last pixel
    [InlineData("end", 33, 0, false)]    // too early
    [InlineData("end", 32, 5, false)]    // pixels left in the image
    [InlineData("blocks", 40, 0, false)] // the data ends before the end code
    [InlineData("past", 8, 0, false)]    // a code past the table
    [InlineData("big", 8, 0, false)]     // a code above 4095
    public void DecodeFailsOnBadCodes(string kind, int length, int left, bool ok)
    {
        byte* d = Decoder(2), line = stackalloc byte[40];
        var codes = kind switch
        {
            "end" => Lzw(2, Image.Take(31).ToArray()),
            "blocks" => Lzw(2, Image).Take(6),
            "past" => new[] { (4, 3), (1, 3), (7, 3) },
            _ => new[] { (5000, 13) },
        };
        // Fields 20 and 24, set by Decoder from bpp, become 13 and 8192 so the single 13-bit code
        // 5000 is read whole.
        if (kind == "big") (*(int*)(d + 20), *(int*)(d + 24)) = (13, 1 << 13);
        *(int*)(d + 48) = left;
        fixed (byte* data = Blocks(codes))
        {
            byte* p = data;
            Assert.Equal(ok, Module1.DecodeGifLine((MYGIF.GifDecoder*)d, &p, line, length));
        }
        if (ok) Assert.Equal(Image.Take(31), Read(line, 31));
        Marshal.FreeHGlobal((IntPtr)d);
    }

    [Fact]
    public void FindRootCodeFollowsPrefixes()
    {
        // Chain 7 to 6 to 2 ends at 2, below clear code 4; 9 points at 5000, outside the table;
        // setting prefix[6] to 7 makes a cycle.
        uint* prefix = stackalloc uint[4096];
        (prefix[7], prefix[6], prefix[9]) = (6, 2, 5000);
        Assert.Equal(2, Module1.FindRootCode(null, prefix, 7, 4));
        Assert.Equal(4098, Module1.FindRootCode(null, prefix, 9, 4)); // leads outside the table
        prefix[6] = 7;
        Assert.True(Module1.FindRootCode(null, prefix, 7, 4) > 4); // a loop ends
    }

    [Fact]
    public void BlockListGrowsAndTidies()
    {
        int* list = stackalloc int[4];
        for (int block = 1; block <= 3; block++)
            Module1.PushGifBlock((std.vector_GifBlock_ptr*)list, (MYGIF.GifBlock**)&block);
        Module1.PushGifBlock((std.vector_GifBlock_ptr*)list, (MYGIF.GifBlock**)(list[0] + 4)); // its own, across growth
        Module1.PushGifBlock((std.vector_GifBlock_ptr*)list, (MYGIF.GifBlock**)(list[0] + 8));
        Assert.Equal(new[] { 1, 2, 3, 2, 3 }, Enumerable.Range(0, 5).Select(i => ((int*)list[0])[i]));
        Assert.Equal(32, list[2] - list[0]);
        Module1.TidyGifBlockVector((std.vector_GifBlock_ptr*)list);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { list[0], list[1], list[2] });
    }

    [Fact]
    public void ColourMapFreesClearTheTable()
    {
        int* screen = stackalloc int[10];
        screen[9] = (int)Module1.@new(768);
        Module1.FreeGifColorMap((MYGIF.GifScreen*)screen);
        Module1.FreeGifColorMap((MYGIF.GifScreen*)screen);
        screen[1] = (int)Module1.@new(768);
        Module1.GifRgbMapFree((MYGIF.RGBMAP*)screen);
        Module1.GifRgbMapFree((MYGIF.RGBMAP*)screen);
        Assert.Equal((0, 0), (screen[1], screen[9]));
    }
}
