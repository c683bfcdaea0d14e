/*
 * Exercises Module1's MP4 atom helpers directly on raw memory: atoms, vectors and value records
 * are built as stackalloc int arrays and cast to the native pointer types. The tests cover
 * big-endian atom writing to a real temporary file and the 32-bit limit of the variable-length
 * size decoder. They also cover vector growth, insertion, moving and release, in-place rotation,
 * deep copying of MYSTR fields when value records are pushed, and the esds sample-rate
 * computation. Each vector starts as zeroed stackalloc memory, the empty {0, 0, 0} state.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

// MP4 atoms: writing, reading lengths, atom and value lists, esds sample rates. An atom is
// {size@4, type@8, payload@12}; lists are vectors {first, last, end, allocator}.
public unsafe class AtomTests
{
    /// <summary>
    /// Reads last - first bytes as ints, starting at first; with first at 1000 and last at 1024,
    /// that gives six elements. The capacity word at list[2] is ignored.
    /// </summary>
    static int[] Items(int* list) => Enumerable.Range(0, (list[1] - list[0]) / 4).Select(i => ((int*)list[0])[i]).ToArray();

    /// <summary>
    /// The size and then the type are written big-endian as eight header bytes. The payload adds
    /// size - 8 bytes, but only when its pointer is non-null, so size 8 writes no payload even when
    /// data is present.
    /// </summary>
    [Theory]
    [InlineData(12, true, "0000000C6672656541424344")]
    [InlineData(12, false, "0000000C66726565")] // no payload to write
    [InlineData(8, true, "0000000866726565")]
    public void AtomWriteWritesSizeTypeAndPayloadBigEndian(int size, bool payload, string hex)
    {
        string path = Path.GetTempFileName();
        byte* data = stackalloc byte[] { 0x41, 0x42, 0x43, 0x44 };
        int* atom = stackalloc int[] { 0, size, 0x66726565, payload ? (int)data : 0 };
        int file;
        fixed (char* name = path)
            file = (int)Module1.CreateFileW(name, 0x40000000, 0, null, 2, 128, null);
        // A MYFILE is passed as the address of the int handle, so its first four bytes are the
        // handle.
        Assert.True(Module1.atom_write((TYAKATOM*)atom, (MYFILE*)&file));
        // Closing releases the handle opened with share mode 0, which would otherwise block
        // File.ReadAllBytes.
        Module1.myfile_close((MYFILE*)&file);
        Assert.Equal(hex, BitConverter.ToString(File.ReadAllBytes(path)).Replace("-", ""));
        File.Delete(path);
        // -1 is INVALID_HANDLE_VALUE, so the write fails and atom_write must return false.
        file = -1;
        Assert.False(Module1.atom_write((TYAKATOM*)atom, (MYFILE*)&file));
    }

    /// <summary>
    /// Each byte contributes its low 7 bits, most significant first, and a set top bit means
    /// another byte follows. For 81 80 80 00 the value builds up as 1, then 1&lt;&lt;7, 1&lt;&lt;14
    /// and 1&lt;&lt;21, stopping after four bytes. The fifth byte may carry only its low 4 bits
    /// (0x10 fails), and any later byte must carry none, which caps the value at 32 bits.
    /// </summary>
    [Theory]
    [InlineData("81808000", 1 << 21, 4)]
    [InlineData("8080808101", 17, 5)]   // the fifth byte adds 4 bits
    [InlineData("8080808010", -1, 0)]   // a bad fifth byte
    [InlineData("808080808000", 0, 6)]  // later bytes may only be empty
    [InlineData("808080808001", -1, 0)]
    public void AtomReadLengthTakesSevenBitsABytes(string hex, int length, int used)
    {
        fixed (byte* p = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray())
        {
            sbyte* data = (sbyte*)p;
            // 99 is a sentinel: on failure, len must stay unchanged.
            uint len = 99;
            Assert.Equal(length >= 0, Module1.atom_read_length(null, &data, &len));
            Assert.Equal(length >= 0 ? (uint)length : 99, len);
            // On success, data advances past the bytes consumed; on failure, it stays at the
            // start.
            Assert.Equal(used, (int)((byte*)data - p));
        }
    }

    [Fact]
    public void AtomListGrowsInsertsMovesAndTidies()
    {
        int* list = stackalloc int[4];
        for (int atom = 1; atom <= 4; atom++)
            Module1.atom_list_push_back((std.vector_TYAKATOM_ptr*)list, (TYAKATOM**)&atom);
        // Capacity grows 1, 2, 4, so after four pushes last equals end and the next push has to
        // reallocate.
        Assert.Equal(list[2], list[1]); // 1, 2 and 4 slots, now full
        // The argument points at the vector's own first element, so its value must be read before
        // the old buffer is released; the trailing 1 shows it was. Capacity doubles to 8 pointers,
        // which is 32 bytes.
        Module1.atom_list_push_back((std.vector_TYAKATOM_ptr*)list, (TYAKATOM**)list[0]); // its own first, across the growth
        Assert.Equal(32, list[2] - list[0]);
        std.ig where;
        *(int*)&where = list[0] + 4;
        int inserted, atom5 = 5;
        // Inserting 5 at index 1 shifts 2, 3, 4 and 1 up one place, and inserted receives the new
        // element's position, first + 4.
        Module1.InsertAtom((std.vector_TYAKATOM_ptr*)list, (std.ie*)&inserted, where, (TYAKATOM**)&atom5);
        Assert.Equal(new[] { 1, 5, 2, 3, 4, 1 }, Items(list));
        Assert.Equal(list[0] + 4, inserted);
        int end;
        Module1.atom_list_end((std.vector_TYAKATOM_ptr*)list, (std.ie*)&end);
        Assert.Equal(list[1], end);
        TYAKATOM** first = (TYAKATOM**)list[0];
        // A move onto itself still returns the end of the destination, dest + (last - first) =
        // first + 5.
        Assert.True(first + 5 == Module1.atom_list_move((std.vector_TYAKATOM_ptr*)list, first + 2, first + 5, first + 2));
        // Moving indices 2 to 4 down one copies 2, 3, 4 into indices 1 to 3 and returns first + 4.
        // The old 4 is left duplicated at index 4.
        Assert.True(first + 4 == Module1.atom_list_move((std.vector_TYAKATOM_ptr*)list, first + 2, first + 5, first + 1));
        Assert.Equal(new[] { 1, 2, 3, 4, 4, 1 }, Items(list));
        Module1.atom_list_tidy((std.vector_TYAKATOM_ptr*)list);
        // A second tidy on the already emptied vector must leave all three pointers at 0.
        Module1.atom_list_tidy((std.vector_TYAKATOM_ptr*)list);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { list[0], list[1], list[2] });
    }

    /// <summary>
    /// The rotation brings element shift to the front: six elements shifted by 4 become 5, 6, 1, 2,
    /// 3, 4. The cycle counts are gcd(6, 4) = 2 and gcd(5, 2) = 1, and a shift of 0 leaves the
    /// array as it was.
    /// </summary>
    [Theory]
    [InlineData(6, 4)] // two cycles
    [InlineData(5, 2)] // one cycle
    [InlineData(4, 0)]
    public void RotateAtomsBringsMidToFirst(int count, int shift)
    {
        TYAKATOM** a = stackalloc TYAKATOM*[count];
        // These pointers are small integers that are only moved, never dereferenced.
        for (int i = 0; i < count; i++) a[i] = (TYAKATOM*)(i + 1);
        Module1.RotateAtoms(a, a + shift, a + count, null, null);
        var expected = Enumerable.Range(1, count).Skip(shift).Concat(Enumerable.Range(1, shift));
        Assert.Equal(expected, Enumerable.Range(0, count).Select(i => (int)a[i]));
    }

    /// <summary>
    /// A MYSTR's first int is the address of its UTF-16 text, which is read up to the terminating
    /// NUL.
    /// </summary>
    static string Text(int* str) => Marshal.PtrToStringUni((IntPtr)(*str));

    [Fact]
    public void ValueListsCopyTheirStrings()
    {
        // FMJI_V/FMLI_V: a 20-byte header, MYSTRs at 20 and 40. FMSP_V: 16 bytes, a MYSTR at 16.
        int* v = stackalloc int[15];
        // The header value 7 lets the test check that copies carry the header.
        v[1] = 7;
        fixed (char* s = "title", t = "by")
        {
            Module1.mystr_construct((MYSTR*)(v + 5), s);
            Module1.mystr_construct((MYSTR*)(v + 10), t);
        }
        int* ji = stackalloc int[4], li = stackalloc int[4], sp = stackalloc int[4], f = stackalloc int[9];
        Module1.fmji_list_push_back((std.vector_FMJI_V*)ji, (TYAKATOM_FMJI.FMJI_V*)v);
        // Pushing an element of the vector itself while the vector grows requires copying the
        // element before the old buffer is freed.
        Module1.fmji_list_push_back((std.vector_FMJI_V*)ji, (TYAKATOM_FMJI.FMJI_V*)ji[0]); // from inside, growing
        Module1.fmli_list_push_back((std.vector_FMLI_V*)li, (TYAKATOM_FMLI.FMLI_V*)v);
        Module1.fmsp_value_construct((TYAKATOM_FMSP.FMSP_V*)f);
        Module1.mystr_construct((MYSTR*)(f + 4), (MYSTR*)(v + 5));
        Module1.fmsp_list_push_back((std.vector_FMSP_V*)sp, (TYAKATOM_FMSP.FMSP_V*)f);
        Module1.fmsp_list_push_back((std.vector_FMSP_V*)sp, (TYAKATOM_FMSP.FMSP_V*)sp[0]);
        int* j0 = (int*)ji[0], j1 = j0 + 15, l0 = (int*)li[0], s0 = (int*)sp[0], s1 = s0 + 9;
        Assert.Equal(new[] { 2, 1, 2 }, new[] { (ji[1] - ji[0]) / 60, (li[1] - li[0]) / 60, (sp[1] - sp[0]) / 36 });
        Assert.Equal(7, j1[1]);
        // Seven distinct text addresses show that every construct and every push copies the string
        // buffer instead of sharing it.
        Assert.Equal(7, new[] { v[5], j0[5], j1[5], l0[5], f[4], s0[4], s1[4] }.Distinct().Count());
        Assert.Equal(4, new[] { v[10], j0[10], j1[10], l0[10] }.Distinct().Count());
        Module1.mystr_destroy((MYSTR*)(v + 5));
        Module1.mystr_destroy((MYSTR*)(v + 10));
        Module1.mystr_destroy((MYSTR*)(f + 4));
        // The copies still read correctly after the originals are destroyed, so each copy owns its
        // own buffer.
        Assert.Equal("title by title by title", string.Join(" ", Text(j1 + 5), Text(j1 + 10), Text(l0 + 5), Text(l0 + 10), Text(s1 + 4)));
        Module1.fmsp_destroy_range((TYAKATOM_FMSP.FMSP_V*)s0, (TYAKATOM_FMSP.FMSP_V*)sp[1], null, default);
        // Destroying the range zeroes each element's MYSTR text pointer.
        Assert.Equal(0, s1[4]);
    }

    // index % 3 picks 96000, 88200 or 64000; index / 3 halves it that many times.
    [Theory]
    [InlineData(3, 48000)]
    [InlineData(4, 44100)]
    [InlineData(8, 16000)]
    [InlineData(0, 96000 & 0xFFFF)] // only the low 16 bits are kept
    public void EsdsSampleRateHalvesABaseRate(byte index, uint rate)
    {
        // Take index 8: 8 % 3 = 2 picks 64000, and 8 / 3 = 2 halves it twice to 16000. Index 0
        // keeps 96000, whose low 16 bits are 30464. The atom argument is null, so the rate depends
        // on index alone.
        Assert.Equal(rate, Module1.esds_get_sample_rate(null, index));
    }
}
