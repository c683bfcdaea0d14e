/*
 * Drives the canvas and bitmap routines against real GDI objects. Each canvas is assembled by hand
 * from a memory DC with a compatible bitmap selected into it, and results are read back through
 * GetDIBits or from the BMP file CanvasSave writes. Helpers build a window without WS_VISIBLE, the
 * canvas, and a top-down pixel grid. The tests check line drawing and window invalidation, the
 * early return when there is no DC, the saved file's header and pixel placement with and without
 * mosaic, and BitmapMosaic on packed DIBs of every common depth.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

// Bitmaps and the canvas: drawing, saving and mosaic. A canvas: window@4, width@8, height@12,
// memory DC@16, bitmap@20.
public unsafe class CanvasTests
{
    /// <summary>
    /// A STATIC window of size 0 with no style gives the canvas a real HWND whose invalidations can
    /// be counted.
    /// </summary>
    internal static int Window(string cls)
    {
        fixed (char* c = cls, t = "")
            return (int)Module1.CreateWindowExW(0, c, t, 0, 0, 0, 0, 0, null, null, null, null);
    }

    internal static MYCANVAS* Canvas(int width, int height, int hwnd = 0)
    {
        // Twenty-four bytes hold six ints; this helper does not set slot 0.
        int* canvas = (int*)Module1.@new(24);
        HDC__* dc = Module1.CreateCompatibleDC(null);
        void* bitmap = Module1.CreateCompatibleBitmap(dc, width, height);
        // GDI draws into whichever bitmap the DC holds, so the bitmap must be selected before any
        // drawing.
        Module1.SelectObject(dc, bitmap);
        canvas[1] = hwnd; canvas[2] = width; canvas[3] = height; canvas[4] = (int)dc; canvas[5] = (int)bitmap;
        return (MYCANVAS*)canvas;
    }

    // The canvas pixels as COLORREFs, [y, x] top-down, read through GetDIBits.
    internal static uint[,] Pixels(MYCANVAS* canvas)
    {
        int* c = (int*)canvas;
        int w = c[2], h = c[3];
        byte* info = stackalloc byte[40];
        // A 40-byte BITMAPINFOHEADER with a negative height requests top-down rows, one plane and
        // 32 bits per pixel, so row 0 of the result is y 0.
        for (int i = 0; i < 40; i++) info[i] = 0;
        *(int*)info = 40; *(int*)(info + 4) = w; *(int*)(info + 8) = -h; *(short*)(info + 12) = 1; *(short*)(info + 14) = 32;
        byte[] bits = new byte[w * h * 4];
        fixed (byte* b = bits)
            Assert.Equal(h, Module1.GetDIBits((HDC__*)c[4], (HBITMAP__*)c[5], 0, (uint)h, b, (tagBITMAPINFO*)info, 0));
        var result = new uint[h, w];
        for (int i = 0; i < w * h; i++)
            result[i / w, i % w] = (uint)(bits[i * 4] << 16 | bits[i * 4 + 1] << 8 | bits[i * 4 + 2]);
        return result;
    }

    internal static int Count(uint[,] pixels, uint color)
    {
        int n = 0;
        foreach (uint p in pixels) n += p == color ? 1 : 0;
        return n;
    }

    [Fact]
    public void CanvasDrawLinePutsThePenColourOnTheLineUpToItsEnd()
    {
        int hwnd = Window("STATIC");
        MYCANVAS* canvas = Canvas(10, 10, hwnd);
        Module1.CanvasDrawLine(canvas, 1, 1, 8, 4, 0x0000FFu);
        uint[,] p = Pixels(canvas);
        // The line from (1, 1) to (8, 4) covers x 1 to 7: seven pixels, one per column, because
        // LineTo leaves out the final point.
        Assert.Equal(7, Count(p, 0x0000FFu)); // one pixel per column, the end point left out
        Assert.Equal(0x0000FFu, p[1, 1]);
        Assert.Equal(0u, p[4, 8]);
        // A single draw must invalidate the canvas window exactly once.
        Assert.Equal(1, Win.StubWindowInvalidations((HWND__*)hwnd));
    }

    [Fact]
    public void CanvasDrawLineWithoutADcDoesNothing()
    {
        int hwnd = Window("STATIC");
        int* canvas = stackalloc int[6];
        // Slot 4, the DC, is never set and so stays 0, which CanvasDrawLine treats as nothing to
        // draw into.
        canvas[1] = hwnd; canvas[2] = canvas[3] = 10;
        Module1.CanvasDrawLine((MYCANVAS*)canvas, 0, 0, 5, 5, 0xFFFFFFu);
        Assert.Equal(0, Win.StubWindowInvalidations((HWND__*)hwnd));
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 4)]   // the pixel's 2x2 block: DIB rows 6-7 are y 3 and 2
    public void CanvasSaveWritesABmpThatReadsBackWithTheDrawnPixels(int mosaic, int red)
    {
        MYCANVAS* canvas = Canvas(6, 10);
        Module1.CanvasDrawLine(canvas, 2, 3, 3, 3, 0x0000FFu); // just (2, 3)
        string path = Path.GetTempFileName();
        fixed (char* name = path)
        {
            int* str = stackalloc int[5];
            str[0] = (int)name;
            // Here a MYSTR is five ints, the first holding the address of the file name.
            Assert.True(Module1.CanvasSave(canvas, (MYSTR*)str, mosaic));
        }
        byte[] bmp = File.ReadAllBytes(path);
        File.Delete(path);
        const int stride = 20; // 18 bytes of pixels, padded to 4
        // 54 bytes of file and info header come before ten 20-byte rows.
        Assert.Equal(54 + stride * 10, bmp.Length);
        // "BM", file size, pixels at 54, width, height, 24 bits
        Assert.Equal(new[] { 0x4D42, bmp.Length, 54, 6, 10, 24 }, new[] { BitConverter.ToUInt16(bmp, 0),
            BitConverter.ToInt32(bmp, 2), BitConverter.ToInt32(bmp, 10), BitConverter.ToInt32(bmp, 18), BitConverter.ToInt32(bmp, 22), BitConverter.ToInt16(bmp, 28) });
        int found = 0;
        for (int y = 0; y < 10; y++)
            for (int x = 0; x < 6; x++)
            {
                // BMP rows are stored bottom-up, so y 3 is row 6 from the start, and each pixel is
                // three bytes in blue, green, red order.
                int at = 54 + (9 - y) * stride + x * 3; // bottom-up, B G R
                bool isRed = bmp[at] == 0 && bmp[at + 1] == 0 && bmp[at + 2] == 255;
                found += isRed ? 1 : 0;
                // Any red pixel must fall in the same mosaic block as (2, 3); with blocks of 2,
                // that block is x 2–3 and y 2–3.
                if (isRed) Assert.True(x / mosaic == 2 / mosaic && y / mosaic == 3 / mosaic, $"({x}, {y})");
            }
        Assert.Equal(red, found);
    }

    // Pixel x of the row at r, bpp wide; sub-byte pixels are most significant first.
    static int Get(byte[] b, int r, int x, int bpp) =>
        bpp < 8 ? b[r + x * bpp / 8] >> 8 - bpp - x * bpp % 8 & (1 << bpp) - 1 : b[r + x * bpp / 8];

    /// <summary>
    /// For bpp below 8, the pixel occupies bpp bits counted from the top of its byte: bpp 1 at x 3
    /// uses shift 8 - 1 - 3 = 4. Wider pixels get bytes v, v + 1 and so on, so the bytes within one
    /// pixel differ.
    /// </summary>
    static void Set(byte[] b, int r, int x, int bpp, int v)
    {
        int shift = 8 - bpp - x * bpp % 8, at = r + x * bpp / 8;
        if (bpp < 8)
            b[at] = (byte)(b[at] & ~((1 << bpp) - 1 << shift) | (v & (1 << bpp) - 1) << shift);
        else
            for (int i = 0; i < bpp / 8; i++) b[at + i] = (byte)(v + i);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(4)]
    [InlineData(8)]
    [InlineData(16)]
    [InlineData(24)]
    [InlineData(32)]
    public void BitmapMosaicCopiesEachBlocksFirstPixelAndKeepsThePadding(int bpp)
    {
        const int w = 5, h = 3, block = 2, palette = 2;
        // Rows are padded to 4 bytes: 1 bpp gives (5 + 31) / 32 * 4 = 4 bytes, and 24 bpp gives
        // 16. The 48 header bytes are the 40-byte info header plus two 4-byte palette entries.
        int stride = (bpp * w + 31) / 32 * 4, size = 48 + stride * h;
        var bits = new byte[stride * h];
        // Every byte starts as 0xA5, so padding bits and bytes can be checked for being untouched
        // after the mosaic.
        for (int i = 0; i < bits.Length; i++) bits[i] = 0xA5; // padding
        for (int i = 0; i < w * h; i++) Set(bits, i / w * stride, i % w, bpp, i * 5 + 3);
        var expected = (byte[])bits.Clone();
        for (int i = 0; i < w * h; i++)
            Set(expected, i / w * stride, i % w, bpp, Get(bits, i / w / block * block * stride, i % w / block * block, bpp));
        byte* info = (byte*)Module1.@new((uint)size);
        // Offset 32 is biClrUsed = 2, so BitmapMosaic has to skip 40 + 2 * 4 bytes to reach the
        // pixels.
        for (int i = 0; i < 48; i++) info[i] = 0;
        *(int*)info = 40; *(int*)(info + 4) = w; *(int*)(info + 8) = h; *(short*)(info + 14) = (short)bpp; *(int*)(info + 32) = palette;
        Marshal.Copy(bits, 0, (IntPtr)(info + 48), bits.Length);
        int* bitmap = stackalloc int[2];
        // A MYBITMAP's second int is the address of the info header and pixels.
        bitmap[1] = (int)info;
        Module1.BitmapMosaic((MYBITMAP*)bitmap, block);
        Marshal.Copy((IntPtr)(info + 48), bits, 0, bits.Length);
        Assert.Equal(expected, bits);
        Module1.BitmapFree((MYBITMAP*)bitmap);
        // BitmapFree releases the block and zeroes the pointer.
        Assert.Equal(0, bitmap[1]);
    }

    [Fact]
    public void MosaicLeavesABitmapWithoutPixels()
    {
        int* bitmap = stackalloc int[2] { 0, 0 };
        // With a null pixel pointer, BitmapMosaic returns without touching anything.
        Module1.BitmapMosaic((MYBITMAP*)bitmap, 4);
        Assert.Equal(0, bitmap[1]);
    }
}
