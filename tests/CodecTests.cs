using System.Runtime.InteropServices;
using Xunit;

// Codec state: a libjpeg decompress object is 464 bytes on 32-bit (libjpeg62-turbo).
public unsafe class CodecTests
{
    [DllImport("libjpeg.so.62")] static extern void* jpeg_std_error(void* err);
    [DllImport("libjpeg.so.62")] static extern void jpeg_CreateDecompress(void* cinfo, int version, uint size);

    static int* Decompress()
    {
        int* cinfo = (int*)Marshal.AllocHGlobal(464);
        cinfo[0] = (int)jpeg_std_error((void*)Marshal.AllocHGlobal(132));
        jpeg_CreateDecompress(cinfo, 62, 464);
        return cinfo;
    }

    [Fact]
    public void DestroyDecompressFreesTheMemoryManager()
    {
        int* cinfo = Decompress();
        Assert.NotEqual(0, cinfo[1]);                   // mem
        Assert.Equal(200, cinfo[5]);                    // global_state: DSTATE_START
        Module1.jpeg_destroy_decompress((jpeg_decompress_struct*)cinfo);
        Assert.Equal(new[] { 0, 0 }, new[] { cinfo[1], cinfo[5] });
    }

    [Fact]
    public void ResetJpegStateReturnsToTheStart()
    {
        int* cinfo = Decompress();
        cinfo[5] = 205;                                 // DSTATE_SCANNING
        cinfo[32] = 7;
        Module1.ResetJpegState((jpeg_decompress_struct*)cinfo);
        Assert.Equal(new[] { 200, 0 }, new[] { cinfo[5], cinfo[32] });
        Assert.NotEqual(0, cinfo[1]);                   // still usable
        Module1.jpeg_destroy_decompress((jpeg_decompress_struct*)cinfo);
    }

    // Each frees the blocks at 0, 4 and 12 and clears 0, 4, 8 and 16.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void DisposersFreeAndClearTheirBuffers(int which)
    {
        int* record = stackalloc int[5];
        record[0] = (int)Module1.fgi(4);
        record[1] = (int)Module1.fgi(4);
        record[2] = 3;
        record[3] = (int)Module1.fgi(8);
        record[4] = 8;
        if (which == 0) Module1.DisposeJpeg((MYJPEG*)record);
        if (which == 1) Module1.DisposePng((MYPNG*)record);
        if (which == 2) Module1.FreeBuffers((TYAKHEAACV2*)record);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { record[0], record[1], record[2], record[4] });
    }

    [Fact]
    public void ConstructPngCopiesTheFileName()
    {
        int* name = stackalloc int[5];
        fixed (char* text = "a.png")
        {
            name[0] = (int)text;
            int* png = stackalloc int[5];
            Module1.ConstructPng((MYPNG*)png, (MYSTR*)name);
            Assert.NotEqual((int)text, png[0]);
            Assert.Equal("a.png", new string((char*)png[0]));
            Module1.DisposePng((MYPNG*)png);
            Assert.Equal(0, png[0]);
        }
    }
}
