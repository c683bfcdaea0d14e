internal partial class Module1
{
    internal static unsafe int utf8_get_ctype_code_range(uint ctype, uint* sb_out, uint** ranges)
{
    *(int*)sb_out = 128;
    return onigenc_unicode_ctype_code_range((int)ctype, ranges);
}

    /// <summary>
    /// Returns s unchanged when it is at or before start, so the scan below never reads before the
    /// buffer.
    /// </summary>
    internal static unsafe byte* utf8_left_adjust_char_head(byte* start, byte* s)
{
    if ((nuint)(nint)s <= (nuint)(nint)start) {
        return s;
    }
    byte* head = s;
    // Only a byte whose top two bits are 10 (mask 192 gives 128) continues a character; any other
    // byte is already a head. Example: for bytes E2 82 AC with s on AC, the loop steps to 82,
    // which still continues, then to E2, whose top bits are 11, and returns a pointer to E2. If
    // every byte back to start continues, start is returned.
    if ((byte)(*s & 192) == 128) {
        while ((nuint)(nint)head > (nuint)(nint)start) {
            head = (byte*)((nint)head - 1);
            if ((byte)(*head & 192) != 128) {
                break;
            }
        }
    }
    return head;
}

    /// <summary>
    /// The table is an int count followed by count pairs of (low, high) ints, 8 bytes each,
    /// starting at p+4. A binary search finds the first pair whose high bound is at least code,
    /// then checks its low bound. Pairs must be sorted and must not overlap. Example with pairs
    /// [10,20] and [30,40]: code 35 ends with low=1 and 35&gt;=30, so it returns 1. Code 25 also
    /// ends with low=1, but 25&lt;30, so it returns 0.
    /// </summary>
    internal static unsafe int onig_is_in_code_range(byte* p, uint code)
{
    uint low, mid, high;
    uint count = (uint)(*(int*)p);
    low = 0u;
    high = count;
    // An empty table (count 0) skips the search and reports 0.
    if (0u < count) {
        do {
            mid = high + low >> 1;
            // Reads the high bound of pair mid, which is at p+4+mid*8+4.
            if (code > (uint)(*(int*)((int)(mid * 8u) + ((nint)p + 4) + 4))) {
                low = mid + 1u;
            }
            else {
                high = mid;
            }
        } while (low < high);
        // low is now the first pair whose high bound is not below code; code is in range only if
        // it is also at or above that pair's low bound.
        if (low < count && code >= (uint)(*(int*)((int)(low * 8u) + ((nint)p + 4)))) {
            return 1;
        }
    }
    return 0;
}

    /// <summary>
    /// Folds ASCII letters only: A–Z (65–90) map to the code 32 higher, and a–z (97–122) to the
    /// code 32 lower. Each item written holds 1 as its first int, a code count of 1, and the folded
    /// code at offset 8. The return value is the number of items; any other byte gives 0 and leaves
    /// items untouched.
    /// </summary>
    internal static unsafe int onigenc_ascii_get_case_fold_codes_by_str(uint flag, byte* p, byte* end, OnigCaseFoldCodeItem* items)
{
    byte first = *p;
    if (65u <= first && first <= 90u) {
        *(int*)items = 1;
        *(int*)((nint)items + 4) = 1;
        *(int*)((nint)items + 8) = *p + 32;
        return 1;
    }
    if (97u <= first && first <= 122u) {
        *(int*)items = 1;
        *(int*)((nint)items + 4) = 1;
        *(int*)((nint)items + 8) = *p - 32;
        return 1;
    }
    return 0;
}

    /// <summary>
    /// Items are 20 bytes apart: the first int is 1 when one input byte matched and 2 when two did,
    /// then a code count, then the codes from offset 8. ASCII letters are handled before the map is
    /// consulted, so a map entry for a letter is never reached.
    /// </summary>
    internal static unsafe int onigenc_get_case_fold_codes_by_str_with_map(int map_size, OnigPairCaseFoldCodes* map, int ess_tsett_flag, uint flag, byte* p, byte* end, OnigCaseFoldCodeItem* items)
{
    byte first = *p;
    if (65u <= first && first <= 90u) {
        *(int*)items = 1;
        *(int*)((nint)items + 4) = 1;
        *(int*)((nint)items + 8) = *p + 32;
        // With a nonzero ess_tsett_flag, an 'S' followed by 'S' or 's' inside end adds a second
        // item that covers two bytes and folds to code 223. For example "Ss" gives {1,1,'s'} and
        // {2,1,223} and returns 2. The end test keeps the read of p[1] inside the input.
        if (*p == 83 && ess_tsett_flag != 0 && (nuint)(nint)end > (nuint)((nint)p + 1)) {
            byte next = *(byte*)((nint)p + 1);
            if (next == 83 || next == 115) {
                *(int*)((nint)items + 20) = 2;
                *(int*)((nint)items + 24) = 1;
                *(int*)((nint)items + 28) = 223;
                return 2;
            }
        }
        return 1;
    }
    if (97u <= first && first <= 122u) {
        *(int*)items = 1;
        *(int*)((nint)items + 4) = 1;
        *(int*)((nint)items + 8) = *p - 32;
        // Mirror of the uppercase case: 's' followed by 's' or 'S' also yields the two-byte item
        // for code 223.
        if (*p == 115 && ess_tsett_flag != 0 && (nuint)(nint)end > (nuint)((nint)p + 1)) {
            byte next = *(byte*)((nint)p + 1);
            if (next == 115 || next == 83) {
                *(int*)((nint)items + 20) = 2;
                *(int*)((nint)items + 24) = 1;
                *(int*)((nint)items + 28) = 223;
                return 2;
            }
        }
        return 1;
    }
    // Code 223 with the flag set yields four one-byte items, each folding to two codes: "ss",
    // "SS", "sS" and "Ss", in that order.
    if (first == 223 && ess_tsett_flag != 0) {
        *(int*)items = 1;
        *(int*)((nint)items + 4) = 2;
        *(int*)((nint)items + 8) = 115;
        *(int*)((nint)items + 12) = 115;
        *(int*)((nint)items + 20) = 1;
        *(int*)((nint)items + 24) = 2;
        *(int*)((nint)items + 28) = 83;
        *(int*)((nint)items + 32) = 83;
        *(int*)((nint)items + 40) = 1;
        *(int*)((nint)items + 44) = 2;
        *(int*)((nint)items + 48) = 115;
        *(int*)((nint)items + 52) = 83;
        *(int*)((nint)items + 60) = 1;
        *(int*)((nint)items + 64) = 2;
        *(int*)((nint)items + 68) = 83;
        *(int*)((nint)items + 72) = 115;
        return 4;
    }
    // map holds map_size pairs of ints, 8 bytes each. A byte matching either side of a pair
    // returns the other side as its single fold. The first match wins, and no match (or map_size
    // 0) returns 0.
    for (int index = 0; index < map_size; index++) {
        if (first == *(int*)(index * 8 + (nint)map)) {
            *(int*)items = 1;
            *(int*)((nint)items + 4) = 1;
            *(int*)((nint)items + 8) = *(int*)(index * 8 + (nint)map + 4);
            return 1;
        }
        if (first == *(int*)((nint)map + index * 8 + 4)) {
            *(int*)items = 1;
            *(int*)((nint)items + 4) = 1;
            *(int*)((nint)items + 8) = *(int*)(index * 8 + (nint)map);
            return 1;
        }
    }
    return 0;
}

    /// <summary>
    /// Returns -2 for every ctype and writes nothing through sb_out or ranges.
    /// </summary>
    internal static unsafe int onigenc_not_support_get_ctype_code_range(uint ctype, uint* sb_out, uint** ranges)
{
    return -2;
}

    internal static unsafe int onigenc_is_mbc_newline_0x0a(byte* p, byte* end)
{
    // An empty range (p at or past end) reports 0 without reading *p; only byte 10 counts.
    if ((nuint)(nint)p < (nuint)(nint)end && *p == 10) {
        return 1;
    }
    return 0;
}

    internal static unsafe int onigenc_single_byte_mbc_enc_len(byte* p)
{
    return 1;
}

    /// <summary>
    /// The code is the byte value itself; end is not consulted, so p must point at a readable byte.
    /// </summary>
    internal static unsafe uint onigenc_single_byte_mbc_to_code(byte* p, byte* end)
{
    return *p;
}

    internal static int onigenc_single_byte_code_to_mbclen(uint code)
{
    int length;
    // Codes 0–255 fit in one byte; anything from 256 up returns -400.
    if (code >= 256u) {
        length = -400;
    }
    else {
        length = 1;
    }
    return length;
}

    internal static unsafe int onigenc_single_byte_code_to_mbc(uint code, byte* buf)
{
    *(sbyte*)buf = (sbyte)code;
    return 1;
}

    internal static unsafe byte* onigenc_single_byte_left_adjust_char_head(byte* start, byte* s)
{
    // Every position is a character head in a one-byte-per-character encoding, so s is returned as
    // is.
    return s;
}

    internal static unsafe int onigenc_always_true_is_allowed_reverse_match(byte* s, byte* end)
{
    return 1;
}

    internal static unsafe int onigenc_always_false_is_allowed_reverse_match(byte* s, byte* end)
{
    return 0;
}

    internal static int onigenc_mb2_code_to_mbclen(uint code)
{
    int length;
    // Only bits 8–15 (mask 65280) are tested: 0x41 gives 1 and 0x8140 gives 2.
    if ((code & 65280u) == 0u) {
        length = 1;
    }
    else {
        length = 2;
    }
    return length;
}

    internal static int onigenc_mb4_code_to_mbclen(uint code)
{
    // The length is taken from the highest nonzero byte: 0xFF000000 set gives 4, otherwise
    // 0x00FF0000 gives 3, then 0xFF00 gives 2, and else 1. Example: 0x00E38182 gives 3.
    if ((code & 4278190080u) != 0u) {
        return 4;
    }
    if ((code & 16711680u) != 0u) {
        return 3;
    }
    int length;
    if ((code & 65280u) == 0u) {
        length = 1;
    }
    else {
        length = 2;
    }
    return length;
}

    internal static unsafe void onig_null_warn(sbyte* s)
{
}

    /// <summary>
    /// Each key holds its start and end pointers as ints at offsets 0 and 4. Keys of different
    /// lengths return 1 without comparing any bytes. Equal lengths are compared byte by byte, and
    /// the first difference (x minus y) is returned, so only zero versus nonzero is reliable across
    /// keys.
    /// </summary>
    internal static unsafe int str_end_cmp(st_str_end_key* x, st_str_end_key* y)
{
    byte* current;
    int xStart, diff;
    int xEnd = *(int*)((nint)x + 4);
    uint end;
    xStart = *(int*)x;
    int yStart = *(int*)y;
    if (xEnd - xStart != *(int*)((nint)y + 4) - yStart) {
        return 1;
    }
    current = (byte*)xStart;
    end = (uint)xEnd;
    if (!((nuint)(nint)current >= end)) {
        // The fixed distance between the two starts lets one pointer walk both strings.
        int offset = yStart - xStart;
        do {
            diff = *current - *(byte*)(offset + (nint)current);
            if (diff != 0) {
                return diff;
            }
            current = (byte*)((nint)current + 1);
        } while ((nuint)(nint)current < end);
    }
    return 0;
}

    /// <summary>
    /// Folds each byte in [start, end) as hash*997+byte, then mixes with (hash&gt;&gt;5)+hash. Int
    /// overflow wraps in the default unchecked context. Example "ab": 97, then 97*997+98=96807,
    /// then 3025+96807=99832. An empty key hashes to 0.
    /// </summary>
    internal static unsafe int str_end_hash(st_str_end_key* x)
{
    byte* current;
    int hash = 0;
    current = *(byte**)x;
    uint end = (uint)(*(int*)((nint)x + 4));
    if (!((nuint)(nint)current >= end)) {
        do {
            hash = hash * 997 + *current;
            current = (byte*)((nint)current + 1);
        } while ((nuint)(nint)current < end);
    }
    return (hash >> 5) + hash;
}

    internal static unsafe int onig_st_insert_strend(void* table, byte* str_key, byte* end_key, uint value)
{
    // The key stores only the two pointers, so the string bytes must stay alive as long as the
    // table entry does.
    st_str_end_key* key = (st_str_end_key*)malloc(8u);
    *(byte**)key = str_key;
    *(byte**)((nint)key + 4) = end_key;
    int result = onig_st_insert((st_table*)table, key, value);
    // On a nonzero result the key is freed, so the table keeps it only when the insert returns 0.
    if (result != 0) {
        free((void*)key);
    }
    return result;
}

    /// <summary>
    /// Compares the ints at offsets 8, 0 and 4 in that order. It returns 0 only when all three
    /// match and 1 otherwise, so it tests equality, not order.
    /// </summary>
    internal static unsafe int type_cclass_cmp(type_cclass_key* x, type_cclass_key* y)
{
    if (*(int*)((nint)x + 8) != *(int*)((nint)y + 8)) {
        return 1;
    }
    if (*(int*)x != *(int*)y) {
        return 1;
    }
    int result;
    if (*(int*)((nint)x + 4) == *(int*)((nint)y + 4)) {
        result = 0;
    }
    else {
        result = 1;
    }
    return result;
}

    internal static unsafe int type_cclass_hash(type_cclass_key* key)
{
    // Folds the four bytes of the int at offset 0 in memory order using 997, and then does the
    // same for the int at offset 8.
    int hash = ((*(byte*)key * 997 + *(byte*)((nint)key + 1)) * 997 + *(byte*)((nint)key + 2)) * 997 + *(byte*)((nint)key + 3);
    hash = ((*(byte*)((nint)key + 8) * 997 + *(byte*)((nint)key + 8 + 1)) * 997 + *(byte*)((nint)key + 8 + 2)) * 997 + *(byte*)((nint)key + 8 + 3) + hash * 211414001;
    // The int at offset 4 is added whole rather than byte by byte, and the same (hash>>5)+hash mix
    // as the other hashes follows.
    hash = *(int*)((nint)key + 4) + hash;
    return (hash >> 5) + hash;
}

    /// <summary>
    /// Applies the same 997 polynomial over a NUL-terminated string. Bytes are read as sbyte, so
    /// bytes of 128 and up add negative values. Example "a": 97, then (97&gt;&gt;5)+97=100. An
    /// empty string gives 0.
    /// </summary>
    internal static unsafe int str_hash(sbyte* @string)
{
    int ch;
    int hash = 0;
    ch = *@string;
    if (ch != 0) {
        do {
            @string = (sbyte*)((nint)@string + 1);
            hash = hash * 997 + ch;
            ch = *@string;
        } while (ch != 0);
    }
    return (hash >> 5) + hash;
}

    /// <summary>
    /// Tests equality only: 0 when equal, 1 otherwise.
    /// </summary>
    internal static int num_cmp(int x, int y)
{
    int result;
    if (x == y) {
        result = 0;
    }
    else {
        result = 1;
    }
    return result;
}

    internal static int num_hash(int n)
{
    return n;
}

    /// <summary>
    /// The record size at offset 4 is the same field atom_write emits first.
    /// </summary>
    internal static unsafe uint atom_get_rec_size(TYAKATOM* atom)
{
    return (uint)(*(int*)((nint)atom + 4));
}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool atom_read_length(TYAKATOM* atom, sbyte** data, uint* len)
{
    // Decodes a big-endian variable-length number in which bit 128 of each byte means another byte
    // follows. Bytes 1–4 add 7 bits each and byte 5 adds 4, for at most 32 bits. Example 0x81
    // 0x00: value 1, then (1<<7)|0 = 128, and *data advances by 2. On failure neither *data nor
    // *len changes.
    sbyte ch;
    sbyte* current;
    uint value = 0u;
    current = *data;
    int index = 0;
    while (true) {
        if (index < 4) {
            ch = *current;
            value = (uint)(ch & 127) | value << 7;
        }
        else if (index == 4) {
            ch = *current;
            // In the fifth byte, bits 0x70 (mask 112) would carry the value past 32 bits, so any
            // of them being set rejects the input.
            if ((sbyte)(ch & 112) != 0) {
                return false;
            }
            value = (uint)(ch & 127) | value << 4;
        }
        else {
            ch = *current;
            // Bytes after the fifth may only carry the continuation bit; any value bit rejects the
            // input. Such bytes add nothing but keep the loop going while their high bit is set.
            if ((sbyte)(ch & 127) != 0) {
                return false;
            }
        }
        if ((byte)(ch & 128) == 0) {
            break;
        }
        current = (sbyte*)((nint)current + 1);
        index = index + 1;
    }
    *(int*)len = (int)value;
    *data = (sbyte*)((nint)current + 1);
    return true;
}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool atom_write(TYAKATOM* atom, MYFILE* @file)
{
    // A handle of -1 ends the write before any byte is emitted.
    if (*(int*)@file == -1) {
        return false;
    }
    // The header is the size at offset 4 and then the int at offset 8, each as a big-endian 32-bit
    // value.
    myfile_write_be32(@file, (uint)(*(int*)((nint)atom + 4)));
    myfile_write_be32(@file, (uint)(*(int*)((nint)atom + 8)));
    uint payload;
    uint size = (uint)(*(int*)((nint)atom + 4));
    // The size includes the 8-byte header, so only size-8 payload bytes follow. For example size
    // 20 gives 12 payload bytes. With no payload pointer only the header is written, and true is
    // still returned.
    if (size > 8u) {
        payload = (uint)(*(int*)((nint)atom + 12));
        if (payload != 0u) {
            myfile_write(@file, payload, size - 8u);
        }
    }
    return true;
}

    internal static unsafe void atom_list_tidy(std.vector_TYAKATOM_ptr* list)
{
    // The vector layout is three ints: first, last and end of storage, at offsets 0, 4 and 8. When
    // storage exists, orphanAll runs before the buffer is deleted. Zeroing all three afterwards
    // leaves an empty list with no capacity, so a second call does nothing.
    if (*(int*)list != 0) {
        orphanAll((std._Container_base0*)list);
        delete(*(int*)list);
    }
    *(int*)list = 0;
    *(int*)((nint)list + 4) = 0;
    *(int*)((nint)list + 8) = 0;
}

    internal static unsafe std.ie* atom_list_end(std.vector_TYAKATOM_ptr* list, std.ie* result)
{
    *(int*)result = *(int*)((nint)list + 4);
    return result;
}

    internal static unsafe void atom_list_push_back(std.vector_TYAKATOM_ptr* list, TYAKATOM** _Val)
{
    void* slot;
    TYAKATOM** target;
    uint last = (uint)(*(int*)((nint)list + 4));
    // Checks whether _Val points into the list's own elements [first, last).
    bool inside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)list) > (nuint)(nint)_Val);
    TYAKATOM** slotPointer;
    if (inside) {
        // The position is saved as an index (byte distance >>2 for 4-byte slots) because
        // atom_list_reserve may move the storage. The source is then rebuilt from the new first
        // pointer, so a pointer into the old buffer is never read.
        nint index = (nint)_Val - *(int*)list >> 2;
        // The list is full when last equals end of storage; reserving room for one more element
        // comes before the write.
        if ((int)last == *(int*)((nint)list + 8)) {
            atom_list_reserve(list, 1u);
        }
        TYAKATOM** targetCopy;
        TYAKATOM** source = (TYAKATOM**)(index * 4 + *(int*)list);
        target = *(TYAKATOM***)((nint)list + 4);
        targetCopy = target;
        bool done = false;
        try {
            if (target != null) {
                *(int*)target = *(int*)source;
            }
            done = true;
        } finally {
            // done is still false only if the copy threw, and then the slot is released with
            // delete before the exception continues.
            if (!done) {
                delete((void*)targetCopy, (void*)target);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 4;
    }
    else {
        // _Val is outside the list, so the value can be read directly after any reallocation.
        if ((int)last == *(int*)((nint)list + 8)) {
            atom_list_reserve(list, 1u);
        }
        slot = *(void**)((nint)list + 4);
        slotPointer = (TYAKATOM**)slot;
        bool done = false;
        try {
            if (slot != null) {
                *(int*)slot = *(int*)_Val;
            }
            done = true;
        } finally {
            if (!done) {
                delete((void*)slotPointer, slot);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 4;
    }
}

    internal static unsafe TYAKATOM** atom_list_iterator_get(std.ie* iterator)
{
    return *(TYAKATOM***)iterator;
}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool atom_list_iterator_not_equal(std.ig* iterator, std.ig* _Right)
{
    // Returns true when the two iterators hold different pointers.
    return (byte)((byte)(*(int*)iterator == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
}

    internal static unsafe void atom_list_deallocate(std.allocator_TYAKATOM_ptr* allocator, TYAKATOM** _Ptr, uint count)
{
    delete((void*)_Ptr);
}

    internal static unsafe TYAKATOM** atom_list_move(std.vector_TYAKATOM_ptr* list, TYAKATOM** _First, TYAKATOM** _Last, TYAKATOM** _Ptr)
{
    // The byte count is the element count times 4, so 3 elements move 12 bytes. memmove allows the
    // ranges to overlap, and the return points one past the last destination element.
    uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
    return (TYAKATOM**)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
}

    internal static unsafe uint esds_get_sample_rate(TYAKATOM_ESDS* esds, byte index)
{
    // index%3 picks the base rate, and every further 3 steps of index halve it. For example index
    // 3 gives 96000/2=48000, index 4 gives 88200/2=44100, and index 11 gives 64000/8=8000. The
    // quotient is truncated to an integer and masked to its low 16 bits.
    int rate = index % 3;
    switch (rate) {
    case 0:
        rate = 96000;
        break;
    case 1:
        rate = 88200;
        break;
    case 2:
        rate = 64000;
        break;
    }
    return (uint)(rate / pow_int(2d, index / 3)) & 65535u;
}

    internal static double pow_int(double _X, int _Y)
{
    uint exponent;
    // Exponentiation by squaring on |_Y|: each set bit multiplies the result by the current
    // square. Example 2^5: 5 is 101b, so the result is 2, then 2*16=32. _Y=0 returns 1. A negative
    // _Y takes the reciprocal at the end.
    if (_Y >= 0) {
        exponent = (uint)_Y;
    }
    else {
        exponent = (uint)(-_Y);
    }
    double result = 1d;
    while (true) {
        if ((exponent & 1u) != 0u) {
            result = result * _X;
        }
        exponent = exponent >> 1;
        if (exponent == 0u) {
            break;
        }
        _X = _X * _X;
    }
    double value;
    if (_Y < 0) {
        value = 1d / result;
    }
    else {
        value = result;
    }
    return value;
}

    internal static unsafe int DeleteFile(char* lpFileName)
{
    // Passes through the Win32 DeleteFileW result, which is nonzero on success.
    return DeleteFileW(lpFileName);
}

    /// <summary>
    /// Both fields start at 0, and the same pointer is returned so the call can be chained.
    /// </summary>
    internal static unsafe MYBUF* mybuf_construct(MYBUF* buffer)
{
    *(int*)buffer = 0;
    *(int*)((nint)buffer + 4) = 0;
    return buffer;
}

    internal static unsafe void mybuf_destroy(MYBUF* buffer)
{
    *(int*)buffer = 0;
    // Storage at offset 4 is deleted only when present and is then cleared, so destroying twice is
    // harmless.
    uint data = (uint)(*(int*)((nint)buffer + 4));
    if (data != 0u) {
        delete(data);
        *(int*)((nint)buffer + 4) = 0;
    }
}

    internal static unsafe void* mybuf_access(MYBUF* buffer)
{
    // Returns the storage pointer, which is null after construct or destroy.
    return *(void**)((nint)buffer + 4);
}

    internal static unsafe void mystr_make_unicode_from_utf8(MYSTR* str)
{
    // Offset 4 holds the UTF-8 source and offset 0 the wide copy. Without a source nothing
    // changes, including any existing wide buffer.
    if (*(int*)((nint)str + 4) != 0) {
        // The old wide buffer is released and cleared before the new one is built.
        delete(*(int*)str);
        *(int*)str = 0;
        // With a source length of -1 and an output size of 0, the call returns the number of wide
        // chars needed, including the terminator.
        int charCount = MultiByteToWideChar(65001u, 0u, *(int*)((nint)str + 4), -1, 0, 0);
        int byteCount;
        // The buffer size is twice the char count, since each UTF-16 unit takes 2 bytes. For
        // example 5 characters plus the terminator gives 12 bytes. A count above int.MaxValue as
        // unsigned yields -1.
        if ((uint)charCount <= 2147483647u) {
            byteCount = charCount << 1;
        }
        else {
            byteCount = -1;
        }
        void* unicode = @new((uint)byteCount);
        *(void**)str = unicode;
        MultiByteToWideChar(65001u, 0u, *(int*)((nint)str + 4), -1, (char*)unicode, charCount);
    }
}

    internal static unsafe int mystr_get_len(MYSTR* str)
{
    // Returns the int at offset 8, which fmsp_value_free_unicode resets to 0.
    return *(int*)((nint)str + 8);
}

    internal static unsafe void myfile_close(MYFILE* file)
{
    // Both 0 and -1 mean no handle. After closing, the field is set to 0, so a second close does
    // nothing, while -1 is left as it is.
    uint handle = (uint)(*(int*)file);
    if (handle != 0u && handle != uint.MaxValue) {
        CloseHandle(handle);
        *(int*)file = 0;
    }
}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool myfile_is_open(MYFILE* file)
{
    uint handle = (uint)(*(int*)file);
    return handle != 0u && handle != uint.MaxValue;
}

    internal static unsafe void fmji_destroy(TYAKATOM_FMJI* atom)
{
    atom_destroy((TYAKATOM*)atom);
}

    /// <summary>
    /// Follows the same scheme as atom_list_push_back, but each element is 60 bytes and is copied
    /// with fmji_value_copy instead of a 4-byte store.
    /// </summary>
    internal static unsafe void fmji_list_push_back(std.vector_FMJI_V* list, TYAKATOM_FMJI.FMJI_V* _Val)
{
    void* slot;
    TYAKATOM_FMJI.FMJI_V* target;
    uint last = (uint)(*(int*)((nint)list + 4));
    bool inside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)list) > (nuint)(nint)_Val);
    TYAKATOM_FMJI.FMJI_V* slotPointer;
    if (inside) {
        // The 60-byte element size turns the byte distance into an index that still holds after
        // fmji_list_reserve moves the storage.
        nint index = ((nint)_Val - *(int*)list) / 60;
        if ((int)last == *(int*)((nint)list + 8)) {
            fmji_list_reserve(list, 1u);
        }
        TYAKATOM_FMJI.FMJI_V* targetCopy;
        TYAKATOM_FMJI.FMJI_V* source = (TYAKATOM_FMJI.FMJI_V*)(index * 60 + *(int*)list);
        target = *(TYAKATOM_FMJI.FMJI_V**)((nint)list + 4);
        targetCopy = target;
        bool done = false;
        try {
            if (target != null) {
                fmji_value_copy(target, source);
            }
            done = true;
        } finally {
            // The slot is released only when fmji_value_copy threw.
            if (!done) {
                delete((void*)targetCopy, (void*)target);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 60;
    }
    else {
        if ((int)last == *(int*)((nint)list + 8)) {
            fmji_list_reserve(list, 1u);
        }
        slot = *(void**)((nint)list + 4);
        slotPointer = (TYAKATOM_FMJI.FMJI_V*)slot;
        bool done = false;
        try {
            if (slot != null) {
                fmji_value_copy((TYAKATOM_FMJI.FMJI_V*)slot, _Val);
            }
            done = true;
        } finally {
            if (!done) {
                delete((void*)slotPointer, slot);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 60;
    }
}

    internal static unsafe TYAKATOM_FMJI.FMJI_V* fmji_iterator_get(std.io* iterator)
{
    return *(TYAKATOM_FMJI.FMJI_V**)iterator;
}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fmji_iterator_not_equal(std.io* iterator, std.io* _Right)
{
    // Returns true when the two iterators hold different element pointers.
    return (byte)((byte)(*(int*)iterator == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
}

    internal static unsafe void fmji_deallocate(std.ip* allocator, TYAKATOM_FMJI.FMJI_V* _Ptr, uint count)
{
    delete((void*)_Ptr);
}

    /// <summary>
    /// Copy-constructs *_Src into _Pdest when it is non-null. If the copy throws, the target is
    /// released before the exception continues.
    /// </summary>
    internal static unsafe void fmji_construct(std.ip* _Alval, TYAKATOM_FMJI.FMJI_V* _Pdest, TYAKATOM_FMJI.FMJI_V* _Src)
{
    TYAKATOM_FMJI.FMJI_V* destination = _Pdest;
    bool done = false;
    try {
        if (_Pdest != null) {
            fmji_value_copy(_Pdest, _Src);
        }
        done = true;
    } finally {
        if (!done) {
            delete((void*)destination, (void*)_Pdest);
        }
    }
}

    internal static unsafe TYAKATOM_FMJI.FMJI_V* fmji_list_move(std.vector_FMJI_V* list, TYAKATOM_FMJI.FMJI_V* _First, TYAKATOM_FMJI.FMJI_V* _Last, TYAKATOM_FMJI.FMJI_V* _Ptr)
{
    // Copies element by element through fmji_uninitialized_copy, using the allocator stored at
    // list+12, instead of a raw memmove.
    std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
    return fmji_uninitialized_copy(_First, _Last, _Ptr, (std.ip*)((nint)list + 12), 0, tag);
}

    /// <summary>
    /// Same steps as fmji_construct: a guarded fmji_value_copy into a non-null destination.
    /// </summary>
    internal static unsafe void fmji_construct_copy(std.ip* _Alval, TYAKATOM_FMJI.FMJI_V* _Pdest, TYAKATOM_FMJI.FMJI_V* _Src)
{
    TYAKATOM_FMJI.FMJI_V* destination = _Pdest;
    bool done = false;
    try {
        if (_Pdest != null) {
            fmji_value_copy(_Pdest, _Src);
        }
        done = true;
    } finally {
        if (!done) {
            delete((void*)destination, (void*)_Pdest);
        }
    }
}

    internal static unsafe void fmli_destroy(TYAKATOM_FMLI* atom)
{
    atom_destroy((TYAKATOM*)atom);
}

    /// <summary>
    /// Same scheme as fmji_list_push_back, with 60-byte elements copied by fmli_value_copy.
    /// </summary>
    internal static unsafe void fmli_list_push_back(std.vector_FMLI_V* list, TYAKATOM_FMLI.FMLI_V* _Val)
{
    void* slot;
    TYAKATOM_FMLI.FMLI_V* target;
    uint last = (uint)(*(int*)((nint)list + 4));
    bool inside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)list) > (nuint)(nint)_Val);
    TYAKATOM_FMLI.FMLI_V* slotPointer;
    if (inside) {
        // The element is located by index, because fmli_list_reserve may move the buffer it lies
        // in.
        nint index = ((nint)_Val - *(int*)list) / 60;
        if ((int)last == *(int*)((nint)list + 8)) {
            fmli_list_reserve(list, 1u);
        }
        TYAKATOM_FMLI.FMLI_V* targetCopy;
        TYAKATOM_FMLI.FMLI_V* source = (TYAKATOM_FMLI.FMLI_V*)(index * 60 + *(int*)list);
        target = *(TYAKATOM_FMLI.FMLI_V**)((nint)list + 4);
        targetCopy = target;
        bool done = false;
        try {
            if (target != null) {
                fmli_value_copy(target, source);
            }
            done = true;
        } finally {
            if (!done) {
                delete((void*)targetCopy, (void*)target);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 60;
    }
    else {
        if ((int)last == *(int*)((nint)list + 8)) {
            fmli_list_reserve(list, 1u);
        }
        slot = *(void**)((nint)list + 4);
        slotPointer = (TYAKATOM_FMLI.FMLI_V*)slot;
        bool done = false;
        try {
            if (slot != null) {
                fmli_value_copy((TYAKATOM_FMLI.FMLI_V*)slot, _Val);
            }
            done = true;
        } finally {
            if (!done) {
                delete((void*)slotPointer, slot);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 60;
    }
}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fmli_iterator_not_equal(std.ir* iterator, std.ir* _Right)
{
    // Returns true when the two iterators hold different pointers.
    return (byte)((byte)(*(int*)iterator == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
}

    internal static unsafe void fmli_deallocate(std.iu* allocator, TYAKATOM_FMLI.FMLI_V* _Ptr, uint count)
{
    delete((void*)_Ptr);
}

    /// <summary>
    /// Copies into a non-null _Pdest; a throwing copy releases the target before unwinding.
    /// </summary>
    internal static unsafe void fmli_construct(std.iu* _Alval, TYAKATOM_FMLI.FMLI_V* _Pdest, TYAKATOM_FMLI.FMLI_V* _Src)
{
    TYAKATOM_FMLI.FMLI_V* destination = _Pdest;
    bool done = false;
    try {
        if (_Pdest != null) {
            fmli_value_copy(_Pdest, _Src);
        }
        done = true;
    } finally {
        if (!done) {
            delete((void*)destination, (void*)_Pdest);
        }
    }
}

    internal static unsafe TYAKATOM_FMLI.FMLI_V* fmli_list_move(std.vector_FMLI_V* list, TYAKATOM_FMLI.FMLI_V* _First, TYAKATOM_FMLI.FMLI_V* _Last, TYAKATOM_FMLI.FMLI_V* _Ptr)
{
    // Uses the allocator at list+12 and fmli_uninitialized_copy, so each element is copied by
    // value.
    std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
    return fmli_uninitialized_copy(_First, _Last, _Ptr, (std.iu*)((nint)list + 12), 0, tag);
}

    internal static unsafe void fmli_construct_copy(std.iu* _Alval, TYAKATOM_FMLI.FMLI_V* _Pdest, TYAKATOM_FMLI.FMLI_V* _Src)
{
    TYAKATOM_FMLI.FMLI_V* destination = _Pdest;
    bool done = false;
    try {
        if (_Pdest != null) {
            fmli_value_copy(_Pdest, _Src);
        }
        done = true;
    } finally {
        if (!done) {
            delete((void*)destination, (void*)_Pdest);
        }
    }
}

    /// <summary>
    /// Zeroes the two flag bytes at 0 and 1, the ints at 4, 8 and 12, and the five ints of the text
    /// at offset 16, which fills the 36-byte stride that fmsp_list uses. Bytes 2 and 3 are not
    /// written.
    /// </summary>
    internal static unsafe TYAKATOM_FMSP.FMSP_V* fmsp_value_construct(TYAKATOM_FMSP.FMSP_V* value)
{
    *(sbyte*)value = 0;
    *(sbyte*)((nint)value + 1) = 0;
    *(int*)((nint)value + 4) = 0;
    *(int*)((nint)value + 8) = 0;
    *(int*)((nint)value + 12) = 0;
    MYSTR* text = (MYSTR*)((nint)value + 16);
    *(int*)text = 0;
    *(int*)((nint)text + 4) = 0;
    *(int*)((nint)text + 8) = 0;
    *(int*)((nint)text + 12) = 0;
    *(int*)((nint)text + 16) = 0;
    return value;
}

    /// <summary>
    /// Scalar fields are copied as is; the text at offset 16 goes through mystr_construct instead
    /// of a raw copy.
    /// </summary>
    internal static unsafe TYAKATOM_FMSP.FMSP_V* fmsp_value_copy(TYAKATOM_FMSP.FMSP_V* target, TYAKATOM_FMSP.FMSP_V* source)
{
    *(byte*)target = *(byte*)source;
    *(byte*)((nint)target + 1) = *(byte*)((nint)source + 1);
    *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
    *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
    *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
    mystr_construct((MYSTR*)((nint)target + 16), (MYSTR*)((nint)source + 16));
    return target;
}

    internal static unsafe void fmsp_destroy(TYAKATOM_FMSP* atom)
{
    atom_destroy((TYAKATOM*)atom);
}

    internal static unsafe void fmsp_value_free_unicode(TYAKATOM_FMSP.FMSP_V* value)
{
    // Frees the buffers held at offsets 0, 4 and 12 of the text and zeroes the fields at 0, 4, 8
    // and 16, so mystr_get_len reads 0 afterwards.
    MYSTR* text = (MYSTR*)((nint)value + 16);
    delete(*(int*)text);
    *(int*)text = 0;
    delete(*(int*)((nint)text + 4));
    *(int*)((nint)text + 4) = 0;
    *(int*)((nint)text + 8) = 0;
    delete(*(int*)((nint)text + 12));
    *(int*)((nint)text + 16) = 0;
}

    /// <summary>
    /// Same scheme as atom_list_push_back, with 36-byte elements copied by fmsp_value_copy.
    /// </summary>
    internal static unsafe void fmsp_list_push_back(std.vector_FMSP_V* list, TYAKATOM_FMSP.FMSP_V* _Val)
{
    void* slot;
    TYAKATOM_FMSP.FMSP_V* target;
    uint last = (uint)(*(int*)((nint)list + 4));
    bool inside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)list) > (nuint)(nint)_Val);
    TYAKATOM_FMSP.FMSP_V* slotPointer;
    if (inside) {
        // Converts the byte distance into an index with the 36-byte stride, so the source is found
        // again after fmsp_list_reserve.
        nint index = ((nint)_Val - *(int*)list) / 36;
        if ((int)last == *(int*)((nint)list + 8)) {
            fmsp_list_reserve(list, 1u);
        }
        TYAKATOM_FMSP.FMSP_V* targetCopy;
        TYAKATOM_FMSP.FMSP_V* source = (TYAKATOM_FMSP.FMSP_V*)(index * 36 + *(int*)list);
        target = *(TYAKATOM_FMSP.FMSP_V**)((nint)list + 4);
        targetCopy = target;
        bool done = false;
        try {
            if (target != null) {
                fmsp_value_copy(target, source);
            }
            done = true;
        } finally {
            if (!done) {
                delete((void*)targetCopy, (void*)target);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 36;
    }
    else {
        // An outside value is copied after any growth, straight into the slot at last.
        if ((int)last == *(int*)((nint)list + 8)) {
            fmsp_list_reserve(list, 1u);
        }
        slot = *(void**)((nint)list + 4);
        slotPointer = (TYAKATOM_FMSP.FMSP_V*)slot;
        bool done = false;
        try {
            if (slot != null) {
                fmsp_value_copy((TYAKATOM_FMSP.FMSP_V*)slot, _Val);
            }
            done = true;
        } finally {
            if (!done) {
                delete((void*)slotPointer, slot);
            }
        }
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 36;
    }
}

    internal static unsafe TYAKATOM_FMSP.FMSP_V* fmsp_iterator_get(std.iw* iterator)
{
    return *(TYAKATOM_FMSP.FMSP_V**)iterator;
}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool fmsp_iterator_not_equal(std.iw* iterator, std.iw* _Right)
{
    // Returns true when the two iterators hold different pointers.
    return (byte)((byte)(*(int*)iterator == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
}

    internal static unsafe void fmsp_deallocate(std.ix* allocator, TYAKATOM_FMSP.FMSP_V* _Ptr, uint count)
{
    delete((void*)_Ptr);
}

    /// <summary>
    /// Runs fmsp_value_copy into a non-null destination; a throw releases the target first.
    /// </summary>
    internal static unsafe void fmsp_construct(std.ix* _Alval, TYAKATOM_FMSP.FMSP_V* _Pdest, TYAKATOM_FMSP.FMSP_V* _Src)
{
    TYAKATOM_FMSP.FMSP_V* destination = _Pdest;
    bool done = false;
    try {
        if (_Pdest != null) {
            fmsp_value_copy(_Pdest, _Src);
        }
        done = true;
    } finally {
        if (!done) {
            delete((void*)destination, (void*)_Pdest);
        }
    }
}

    internal static unsafe TYAKATOM_FMSP.FMSP_V* fmsp_list_move(std.vector_FMSP_V* list, TYAKATOM_FMSP.FMSP_V* _First, TYAKATOM_FMSP.FMSP_V* _Last, TYAKATOM_FMSP.FMSP_V* _Ptr)
{
    // Copies through fmsp_uninitialized_copy with the allocator at list+12, so each text goes
    // through fmsp_value_copy.
    std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
    return fmsp_uninitialized_copy(_First, _Last, _Ptr, (std.ix*)((nint)list + 12), 0, tag);
}

    /// <summary>
    /// Releases each element's text in 36-byte steps, the same way as fmsp_value_free_unicode, and
    /// leaves the scalar fields as they are. Equal bounds do nothing, and _Last must lie a whole
    /// number of elements after _First.
    /// </summary>
    internal static unsafe void fmsp_destroy_range(TYAKATOM_FMSP.FMSP_V* _First, TYAKATOM_FMSP.FMSP_V* _Last, std.ix* _Al, std._Nonscalar_ptr_iterator_tag tag)
{
    if ((nint)_First != (nint)_Last) {
        do {
            MYSTR* text = (MYSTR*)((nint)_First + 16);
            delete(*(int*)text);
            *(int*)text = 0;
            delete(*(int*)((nint)text + 4));
            *(int*)((nint)text + 4) = 0;
            *(int*)((nint)text + 8) = 0;
            delete(*(int*)((nint)text + 12));
            *(int*)((nint)text + 16) = 0;
            _First = (TYAKATOM_FMSP.FMSP_V*)((nint)_First + 36);
        } while ((nint)_First != (nint)_Last);
    }
}
}
