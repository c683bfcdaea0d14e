/*
 * Checks Module1's regex encoding callbacks for UTF-8, UTF-16, UTF-32, EUC and Latin-1 byte by
 * byte. Written bytes are compared as hex text and, where a reader exists, decoded back. libonig
 * supplies the strend hash table and is the source of the UTF-8 digit range. libc's mallinfo2
 * measures heap in use, so the strend test can tell whether duplicate keys are released.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

// The regex encoding callbacks: code to bytes and back, character heads, newlines, case folds,
// code ranges, table keys.
public unsafe class EncodingTests
{
    [DllImport("libonig.so.5")] static extern void* onig_st_init_strend_table_with_size(int size);
    [DllImport("libonig.so.5")] static extern int onig_st_lookup_strend(void* table, byte* s, byte* end, uint* value);
    [DllImport("libonig.so.5")] static extern void onig_st_free_table(void* table);
    /// <summary>
    /// Ten counters as 32-bit words, the layout of mallinfo2 when size_t is 32 bits.
    /// </summary>
    struct MallInfo2 { public fixed uint f[10]; }
    [DllImport("libc.so.6")] static extern MallInfo2 mallinfo2();
    static uint InUse() { var m = mallinfo2(); return m.f[7]; } // uordblks
    internal static uint Mapped() { var m = mallinfo2(); return m.f[4]; } // hblkhd: mmapped blocks

    /// <summary>
    /// Two hex digits per byte: "DFBF" gives the bytes DF and BF.
    /// </summary>
    static byte[] Bytes(string hex) => Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
    /// <summary>
    /// A negative count is an error code and comes back as its decimal text, so "-401" compares as
    /// a string.
    /// </summary>
    static string Hex(byte* p, int n) => n < 0 ? n.ToString() : string.Concat(Enumerable.Range(0, n).Select(i => p[i].ToString("X2")));

    [Fact]
    public void Utf8DigitRangeComesFromLibonig()
    {
        uint sb;
        uint* ranges;
        // The call returns 0 and hands back both the single-byte limit and a pointer to the range
        // table.
        Assert.Equal(0, Module1.utf8_get_ctype_code_range(4, &sb, &ranges)); // ONIGENC_CTYPE_DIGIT
        Assert.Equal(128u, sb);
        byte* table = (byte*)ranges;
        // The table holds ASCII '7' and code 0x663, but not the letter 'a'.
        Assert.Equal(new[] { 1, 0, 1 }, new uint[] { '7', 'a', 0x663 }.Select(c => Module1.onig_is_in_code_range(table, c)));
    }

    [Theory]
    [InlineData(0x41u, "41")]
    [InlineData(0x7FFu, "DFBF")]
    [InlineData(0xFFFFu, "EFBFBF")]
    [InlineData(0x10FFFFu, "F48FBFBF")]
    [InlineData(0x3FFFFFFu, "FBBFBFBFBF")]
    [InlineData(0x7FFFFFFFu, "FDBFBFBFBFBF")]
    [InlineData(0xFFFFFFFEu, "FE")]
    [InlineData(0xFFFFFFFFu, "FF")]
    [InlineData(0x80000000u, "-401")]
    public void Utf8WritesUpToSixBytesAndTheFeFfForms(uint code, string hex)
    {
        // Eight bytes leave room for the longest form, six.
        byte* buf = stackalloc byte[8];
        // 0x7FF is 11111 111111 in binary, so the two-byte form is 110 11111 then 10 111111, that
        // is DF BF. FE and FF come out as that single byte. 0x80000000 is too wide even for six
        // bytes and yields an error code.
        int n = Module1.utf8_code_to_mbc(code, buf);
        Assert.Equal(hex, Hex(buf, n));
        // The length function must agree with the writer, including the error code.
        Assert.Equal(n, Module1.utf8_code_to_mbclen(code));
    }

    [Theory]
    [InlineData(false, 0x20ACu, "20AC")]
    [InlineData(false, 0x1F600u, "D83DDE00")]
    [InlineData(true, 0x10FFFFu, "FFDBFFDF")]
    public void Utf16WritesSurrogatePairsAndReadsThemBack(bool little, uint code, string hex)
    {
        byte* buf = stackalloc byte[4];
        // 0x1F600 - 0x10000 = 0xF600. Its top ten bits, 0x3D, added to D800 give D83D; its low ten
        // bits, 0x200, added to DC00 give DE00. Little-endian swaps the bytes of each unit, so
        // DBFF DFFF is written as FFDB FFDF.
        int n = little ? Module1.utf16le_code_to_mbc(code, buf) : Module1.utf16be_code_to_mbc(code, buf);
        Assert.Equal(hex, Hex(buf, n));
        Assert.Equal(n, little ? Module1.utf16le_code_to_mbclen(code) : Module1.utf16be_code_to_mbclen(code));
        // Reading buf to buf + n must rebuild the same code point from the pair.
        Assert.Equal(code, little ? Module1.utf16le_mbc_to_code(buf, buf + n) : Module1.utf16be_mbc_to_code(buf, buf + n));
    }

    [Fact]
    public void Utf32WritesFourBytesEachWay()
    {
        byte* buf = stackalloc byte[4];
        Assert.Equal("0001F600", Hex(buf, Module1.utf32be_code_to_mbc(0x1F600, buf)));
        Assert.Equal(0x1F600u, Module1.utf32be_mbc_to_code(buf, buf + 4));
        // Little-endian puts the lowest byte first: 0001F600 becomes 00 F6 01 00.
        Assert.Equal("00F60100", Hex(buf, Module1.utf32le_code_to_mbc(0x1F600, buf)));
        Assert.Equal(0x1F600u, Module1.utf32le_mbc_to_code(buf, buf + 4));
    }

    [Theory]
    [InlineData("utf8", "61C3A9E282AC", 5, 3)]
    [InlineData("utf8", "8080", 1, 0)]           // continuation bytes down to start
    [InlineData("16be", "0041D83DDE00", 5, 2)]   // odd, then back over the pair
    [InlineData("16be", "DC000041", 1, 0)]       // no room to step back
    [InlineData("16le", "41003DD800DE", 4, 2)]
    [InlineData("32be", "0000004100000042", 7, 4)]
    [InlineData("32le", "4100000042000000", 6, 4)]
    public void LeftAdjustFindsTheCharacterHead(string form, string hex, int offset, int head)
    {
        // In "61C3A9E282AC", offset 5 is the last byte of E2 82 AC, which starts at 3. In
        // "0041D83DDE00", offset 5 is first aligned to 4, the low surrogate, then stepped back
        // over its high half to 2. UTF-32 offsets 7 and 6 align down to the unit at 4.
        fixed (byte* p = Bytes(hex))
        {
            byte* s = p + offset;
            Assert.Equal(head, (int)(form switch
            {
                "utf8" => Module1.utf8_left_adjust_char_head(p, s),
                "16be" => Module1.utf16be_left_adjust_char_head(p, s),
                "16le" => Module1.utf16le_left_adjust_char_head(p, s),
                "32be" => Module1.utf32be_left_adjust_char_head(p, s),
                _ => Module1.utf32le_left_adjust_char_head(p, s),
            } - p));
        }
    }

    [Theory]
    [InlineData("16be", "000A", 2, 1)]
    [InlineData("16be", "000A", 1, 0)]   // the unit runs past end
    [InlineData("16le", "0A00", 2, 1)]
    [InlineData("32be", "0000000A", 3, 0)]
    [InlineData("32le", "0A000000", 4, 1)]
    [InlineData("8", "0A", 1, 2)]
    [InlineData("8", "0A", 0, 0)]
    public void NewlineUnitsMustLieBeforeEnd(string form, string hex, int length, int expected)
    {
        // A newline counts only if its whole unit lies before end, so "000A" with length 1 gives
        // 0. The UTF-8 case adds two checkers: 2 means both saw 0A, and an empty range gives 0.
        fixed (byte* p = Bytes(hex))
            Assert.Equal(expected, form switch
            {
                "16be" => Module1.utf16be_is_mbc_newline(p, p + length),
                "16le" => Module1.utf16le_is_mbc_newline(p, p + length),
                "32be" => Module1.utf32be_is_mbc_newline(p, p + length),
                "32le" => Module1.utf32le_is_mbc_newline(p, p + length),
                _ => Module1.utf8_is_mbc_newline(p, p + length) + Module1.onigenc_is_mbc_newline_0x0a(p, p + length),
            });
    }

    // Items as "byte length/codes" separated by spaces.
    static string Fold(string fold, string hex, int length)
    {
        // Room for four items of five ints each: byte length, code count, then up to three codes.
        int* items = stackalloc int[20];
        // One case pair, C0 with E0, for the map-based fold.
        uint* map = stackalloc uint[] { 0xC0, 0xE0 };
        int n;
        fixed (byte* p = Bytes(hex))
        {
            OnigCaseFoldCodeItem* it = (OnigCaseFoldCodeItem*)items;
            // "map" passes the pair and 1 as its third argument, and "nomap" passes neither. That
            // third argument decides whether "Ss" also yields DF.
            n = fold switch
            {
                "ascii" => Module1.onigenc_ascii_get_case_fold_codes_by_str(0, p, p + length, it),
                "map" => Module1.onigenc_get_case_fold_codes_by_str_with_map(1, (OnigPairCaseFoldCodes*)map, 1, 0, p, p + length, it),
                "nomap" => Module1.onigenc_get_case_fold_codes_by_str_with_map(0, null, 0, 0, p, p + length, it),
                _ => Module1.iso8859_1_get_case_fold_codes_by_str(0, p, p + length, it),
            };
        }
        // Each item prints as its byte length, a slash and its codes in hex. So "2/DF" is two
        // input bytes matching DF, and "1/7373" is one byte matching the two codes 73 73.
        return string.Join(" ", Enumerable.Range(0, n).Select(i =>
            items[i * 5] + "/" + string.Concat(Enumerable.Range(0, items[i * 5 + 1]).Select(k => items[i * 5 + 2 + k].ToString("X2")))));
    }

    /// <summary>
    /// DF yields four one-byte items, the spellings ss, SS, sS and Ss. E0 is the second code of the
    /// pair and still finds C0. D7, F7 and FF have no Latin-1 alternative.
    /// </summary>
    [Theory]
    [InlineData("ascii", "41", 1, "1/61")]
    [InlineData("ascii", "C9", 1, "")]
    [InlineData("map", "5373", 2, "1/73 2/DF")]
    [InlineData("map", "53", 1, "1/73")]               // no second byte before end
    [InlineData("nomap", "7353", 2, "1/53")]           // no ß without the flag
    [InlineData("map", "DF", 1, "1/7373 1/5353 1/7353 1/5373")]
    [InlineData("map", "E0", 1, "1/C0")]               // the pair searched backwards
    [InlineData("latin1", "7353", 2, "1/53 2/DF")]
    [InlineData("latin1", "DF", 1, "1/7373 1/5353 1/7353 1/5373")]
    [InlineData("latin1", "FE", 1, "1/DE")]
    [InlineData("latin1", "D7", 1, "")]
    [InlineData("latin1", "F7", 1, "")]
    [InlineData("latin1", "FF", 1, "")]
    public void CaseFoldsGiveTheAlternatives(string fold, string hex, int length, string expected) =>
        Assert.Equal(expected, Fold(fold, hex, length));

    [Fact]
    public void MultiByteLengthsComeFromTheSetBytes()
    {
        // 0x80 is answered with a negative error code instead of a length.
        Assert.Equal(new[] { 1, 2, 3, -400 }, new uint[] { 0x41, 0xA4A2, 0x8FA1A1, 0x80 }.Select(Module1.eucjp_code_to_mbclen));
        byte* buf = stackalloc byte[2];
        // The two bytes are written high byte first.
        Assert.Equal("A1B2", Hex(buf, Module1.sjis_code_to_mbc(0xA1B2, buf)));
        buf[0] = 0x8E;
        Assert.Equal(1, Module1.eucjp_is_allowed_reverse_match(buf, buf + 1)); // an EUC lead of three-byte codes
        // The same byte 0x8E is refused by the EUC-KR check.
        Assert.Equal(0, Module1.euckr_is_allowed_reverse_match(buf, buf + 1));
    }

    [Fact]
    public void CodeRangeSearchChecksTheFoundPairsLow()
    {
        // The count comes first, then low/high pairs: 48..57 and 65..70.
        int* t = stackalloc int[] { 2, 48, 57, 65, 70 };
        // 66 lies in the second pair. 60 is below the low of 65..70, and 71 is past the last high.
        Assert.Equal(new[] { 1, 0, 0 }, new uint[] { 66, 60, 71 }.Select(c => Module1.onig_is_in_code_range((byte*)t, c)));
        *t = 0;
        // With a count of 0, no code is in range.
        Assert.Equal(0, Module1.onig_is_in_code_range((byte*)t, 66));
    }

    [Fact]
    public void KeysHashAndCompareTheirFields()
    {
        fixed (byte* s = Bytes("616261620061"))
        {
            // The bytes are "abab", a terminator, then "a". Each key is a start and end pointer
            // pair.
            byte** x = stackalloc byte*[] { s, s + 2, s + 2, s + 4, s + 1, s + 3 }; // "ab", "ab", "ba"
            st_str_end_key* a = (st_str_end_key*)x, b = (st_str_end_key*)(x + 2), c = (st_str_end_key*)(x + 4);
            // Hashing the range s..s+2 and hashing the terminated string at s+2 agree, since both
            // hold "ab".
            Assert.Equal(99832, Module1.str_end_hash(a));
            Assert.Equal(99832, Module1.str_hash((sbyte*)s + 2));
            Assert.Equal(0, Module1.str_end_cmp(a, b));
            Assert.Equal(-1, Module1.str_end_cmp(a, c)); // 'a' - 'b'
            x[3] = s + 3;
            // Key b now ends at s+3 and reads "a". With the lengths differing, the compare returns
            // 1.
            Assert.Equal(1, Module1.str_end_cmp(a, b));
        }
        uint* k = stackalloc uint[] { 1, 2, 3, 1, 2, 3 };
        // k and k + 3 hold the same three codes, so both compares below give 0.
        Assert.Equal(1819717851, Module1.type_cclass_hash((type_cclass_key*)k));
        Assert.Equal(6, Module1.code3_hash(k));
        Assert.Equal((0, 0), (Module1.type_cclass_cmp((type_cclass_key*)k, (type_cclass_key*)(k + 3)), Module1.code3_cmp(k, k + 3)));
        // Changing the second code of the second key makes every compare return 1, code2_cmp
        // included.
        k[4] = 5;
        Assert.Equal((1, 1, 1), (Module1.type_cclass_cmp((type_cclass_key*)k, (type_cclass_key*)(k + 3)),
            Module1.code3_cmp(k, k + 3), Module1.code2_cmp(k, k + 3)));
        Assert.Equal(6, Module1.code2_hash(k + 3));
    }

    [Fact]
    public void StrendInsertKeepsTheFirstKeyAndFreesTheSecond()
    {
        // The table comes from libonig, and Module1's insert works on it, so the later lookup is
        // the library's own.
        void* table = onig_st_init_strend_table_with_size(5);
        uint value;
        fixed (byte* a = Bytes("6B6579"), b = Bytes("6B6579"))
        {
            Assert.Equal(0, Module1.onig_st_insert_strend(table, a, a + 3, 7));
            // Same bytes in a different buffer: the result 1 means the key was already there.
            Assert.Equal(1, Module1.onig_st_insert_strend(table, b, b + 3, 9));
            int grown = int.MaxValue; // no key left behind by further inserts
            for (int round = 0; round < 3; round++) // the least of three: other threads allocate too
            {
                uint before = InUse();
                // Each round inserts the duplicate key 16 times; keys that were kept would add
                // heap each time.
                for (int i = 0; i < 16; i++) Module1.onig_st_insert_strend(table, b, b + 3, 8);
                grown = Math.Min(grown, (int)(InUse() - before));
            }
            Assert.True(grown < 128); // 256 if the keys stayed
            // A lookup with b's bytes finds the entry first made from a, and the value 8 shows the
            // later inserts replaced the stored value.
            Assert.Equal(1, onig_st_lookup_strend(table, b, b + 3, &value));
        }
        Assert.Equal(8u, value);
        onig_st_free_table(table);
    }
}
