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

    // A decompress object of the program's libjpeg (1-byte boolean, 432 bytes): input_iMCU_row
    // at 128, total_iMCU_rows at 284, comps_in_scan at 292, cur_comp_info[0] at 296, coef at 392.
    // The coefficient controller keeps the MCU counter at 20, the MCU vertical offset at 24 and
    // the MCU rows per iMCU row at 28; a component its v_samp_factor at 12, last_row_height at 72.
    [Theory]
    [InlineData(3, 5, 1)]   // several components: one MCU row
    [InlineData(1, 5, 4)]   // more rows to come: v_samp_factor
    [InlineData(1, 1, 3)]   // row 0 is the last: last_row_height
    public void ResetJpegStateStartsTheFirstRow(int components, int rows, int expected)
    {
        int* cinfo = stackalloc int[108];
        int* coef = stackalloc int[8] { 0, 0, 0, 0, 0, 9, 9, 9 };
        int* component = stackalloc int[19];
        component[3] = 4;
        component[18] = 3;
        cinfo[32] = 7;
        cinfo[71] = rows;
        cinfo[73] = components;
        cinfo[74] = (int)component;
        cinfo[98] = (int)coef;
        Module1.ResetJpegState((jpeg_decompress_struct*)cinfo);
        Assert.Equal(new[] { 0, 0, 0, expected }, new[] { cinfo[32], coef[5], coef[6], coef[7] });
    }

    // Each frees the blocks at 0, 4 and 12 and clears 0, 4, 8 and 16.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void DisposersFreeAndClearTheirBuffers(int which)
    {
        int* record = stackalloc int[5];
        record[0] = (int)Module1.@new(4);
        record[1] = (int)Module1.@new(4);
        record[2] = 3;
        record[3] = (int)Module1.@new(8);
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
