internal partial class Module1 {
    /// <summary>
    /// Fills exactly length bytes of line with LZW-decoded values, reading codes through
    /// ReadGifCode and keeping the tables inside the decoder block at fixed offsets: clear code at
    /// 8, end code at 12, next-entry counter at 16, code size at 20, code limit at 24, previous
    /// code at 28, pending stack depth at 36. Returns false on a malformed code. On success the
    /// previous code and stack depth are written back, so the next call resumes in the middle of a
    /// string.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DecodeGifLine(MYGIF.GifDecoder* decoder, byte** data, byte* line, int length) {
        nint state = (nint)decoder;
        // Prefix table of 4096 uint entries. 4098 in a slot marks an entry that is not defined
        // yet, and the same value in oldCode means no previous code since the last clear.
        uint* prefix = (uint*)(state + 8512);
        // Output stack: a string is pushed last character first while its prefix chain is walked,
        // then popped into line so the characters come out in order.
        byte* stack = (byte*)(state + 320);
        // Suffix table: the last byte of each code's string, indexed like prefix.
        byte* suffix = (byte*)(state + 4416);
        int stackCount = *(int*)(state + 36);
        int endCode = *(int*)(state + 12);
        int clearCode = *(int*)(state + 8);
        int oldCode = *(int*)(state + 28);
        int count = 0;
        // Drains characters left on the stack by the previous call. A string longer than the rest
        // of the previous line spills into this one through the depth saved at offset 36.
        while (stackCount != 0 && count < length) {
            stackCount = stackCount - 1;
            line[count] = stack[stackCount];
            count = count + 1;
        }
        while (count < length) {
            int code = ReadGifCode(decoder, data);
            // The end code is accepted only as the last pixel, and only if the field at offset 48
            // is zero. With length 100 it must arrive when count is 99; the count bump then ends
            // the loop without writing line[99].
            if (code == endCode) {
                if (count != length - 1 || *(int*)(state + 48) != 0) {
                    return false;
                }
                count = count + 1;
            } else if (code == clearCode) {
                // A clear code marks every prefix slot undefined and sets the counter at 16 to end
                // code + 1. The code size becomes the value at offset 4 plus one, and the limit
                // becomes 2^size; a value of 8 gives size 9 and limit 512.
                int index = 0;
                do {
                    prefix[index] = 4098;
                    index = index + 1;
                } while (index <= 4095);
                *(int*)(state + 16) = *(int*)(state + 12) + 1;
                int codeSize = *(int*)(state + 4) + 1;
                *(int*)(state + 20) = codeSize;
                *(int*)(state + 24) = 1 << codeSize;
                *(int*)(state + 28) = 4098;
                // With no previous code, the table-update block below is skipped for the first
                // code after a clear.
                oldCode = 4098;
            } else {
                // Codes above 4095 cannot index the 4096-entry tables.
                if (code > 4095) {
                    return false;
                }
                // Codes below the clear code are literal pixel values and are written directly.
                if (code < clearCode) {
                    line[count] = (byte)code;
                    count = count + 1;
                } else {
                    int current;
                    // An undefined prefix is legal only for the entry about to be defined, at
                    // index counter-at-16 minus 2. That entry's string is the previous code's
                    // string followed by its first byte, so that byte is pushed first, comes out
                    // last, and is also stored as the new entry's suffix.
                    if (prefix[code] == 4098) {
                        if (code != *(int*)(state + 16) - 2) {
                            return false;
                        }
                        current = oldCode;
                        byte first = (byte)FindRootCode(decoder, prefix, oldCode, clearCode);
                        stack[stackCount] = first;
                        suffix[*(int*)(state + 16) - 2] = first;
                        stackCount = stackCount + 1;
                    } else {
                        current = code;
                    }
                    int pushed = 0;
                    // Walks the prefix chain, pushing each suffix, until it reaches a root code at
                    // or below the clear code. The pushed cap keeps a cyclic table from looping
                    // forever.
                    while (current > clearCode && current <= 4095 && pushed < 4096) {
                        stack[stackCount] = suffix[current];
                        stackCount = stackCount + 1;
                        current = (int)prefix[current];
                        pushed = pushed + 1;
                    }
                    // A chain of 4094 or more links, or a stray code above 4095, makes the line
                    // fail.
                    if (pushed >= 4094 || current > 4095) {
                        return false;
                    }
                    // The root code is the first byte of the string and goes on top of the stack.
                    stack[stackCount] = (byte)current;
                    stackCount = stackCount + 1;
                    // Pops as much as fits; any remainder stays on the stack for the next call.
                    while (stackCount != 0 && count < length) {
                        stackCount = stackCount - 1;
                        line[count] = stack[stackCount];
                        count = count + 1;
                    }
                }
                // Defines the next entry as the previous code's string plus the first byte of the
                // current string. When the current code is itself the entry being defined, that
                // byte comes from the previous code's root instead.
                if (oldCode != 4098 && *(int*)(state + 16) - 2 <= 4095) {
                    prefix[*(int*)(state + 16) - 2] = (uint)oldCode;
                    int next = *(int*)(state + 16);
                    if (code == next - 2) {
                        suffix[next - 2] = (byte)FindRootCode(decoder, prefix, oldCode, clearCode);
                    } else {
                        suffix[next - 2] = (byte)FindRootCode(decoder, prefix, code, clearCode);
                    }
                }
                // The previous code is kept in a local during the line and written back to offset
                // 28 at the end.
                oldCode = code;
            }
        }
        *(int*)(state + 28) = oldCode;
        *(int*)(state + 36) = stackCount;
        return true;
    }
    /// <summary>
    /// Follows prefix links from code to its root, a value at or below clear_code, which is the
    /// first byte of that code's string. Returns 4098 if a link leads above 4095. After 4096 links
    /// it stops and returns whatever code it has reached.
    /// </summary>
    internal static unsafe int FindRootCode(MYGIF.GifDecoder* decoder, uint* prefix, int code, int clear_code) {
        int steps = 0;
        while (code > clear_code) {
            int previous = steps;
            steps = steps + 1;
            if (previous > 4095) {
                break;
            }
            if (code > 4095) {
                return 4098;
            }
            code = (int)prefix[code];
        }
        return code;
    }
    internal static unsafe void FreeGifColorMap(MYGIF.GifScreen* screen) {
        // The color map sits at offset 32 of the screen. Its entry pointer at offset 4 is freed
        // and then zeroed, so the map no longer refers to the released block.
        MYGIF.RGBMAP* colorMap = (MYGIF.RGBMAP*)((nint)screen + 32);
        delete((void*)*(int*)((nint)colorMap + 4));
        *(int*)((nint)colorMap + 4) = 0;
    }
    /// <summary>
    /// A vector here is three pointers: first element at 0, end of used elements at 4, end of
    /// storage at 8. Freeing the storage and zeroing all three leaves an empty vector.
    /// </summary>
    internal static unsafe void TidyByteVector(std.vector_byte_ptr* vector) {
        if (*(int*)vector != 0) {
            orphanAll((std._Container_base0*)vector);
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Same release-and-reset as TidyByteVector, for a vector of GifBlock pointers.
    /// </summary>
    internal static unsafe void TidyGifBlockVector(std.vector_GifBlock_ptr* vector) {
        if (*(int*)vector != 0) {
            orphanAll((std._Container_base0*)vector);
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Appends one 4-byte pointer. When _Val points into the vector's own storage, its index is
    /// taken before any growth, because GifBlockListReserve may move the storage. The source is
    /// then re-read at that index.
    /// </summary>
    internal static unsafe void PushGifBlock(std.vector_GifBlock_ptr* vector, MYGIF.GifBlock** _Val) {
        uint end = (uint)(*(int*)((nint)vector + 4));
        // True when _Val lies between the first element and the used end.
        bool inside = (nuint)_Val < end && (uint)(*(int*)vector) <= (nuint)_Val;
        if (inside) {
            nint index = (nint)_Val - *(int*)vector >> 2;
            // Storage is full when the used end equals the storage end, so one more slot is
            // reserved.
            if ((int)end == *(int*)((nint)vector + 8)) {
                GifBlockListReserve(vector, 1u);
            }
            MYGIF.GifBlock** source = (MYGIF.GifBlock**)(index * 4 + *(int*)vector);
            MYGIF.GifBlock** slot = (MYGIF.GifBlock**)*(int*)((nint)vector + 4);
            bool constructed = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                constructed = true;
            } finally {
                // If the copy throws, constructed stays false and the slot goes to the matching
                // delete before the exception propagates.
                if (!constructed) {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        } else {
            // Outside value: no aliasing, so the pointer is read from _Val after growing.
            if ((int)end == *(int*)((nint)vector + 8)) {
                GifBlockListReserve(vector, 1u);
            }
            void* slot = (void*)*(int*)((nint)vector + 4);
            bool constructed = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    delete(slot, slot);
                }
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
    }
    /// <summary>
    /// Frees the block; count is not used.
    /// </summary>
    internal static unsafe void DeallocateBytePointers(std.allocator_byte_ptr* allocator, byte** _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe void DeallocateGifBlocks(std.allocator_GifBlock_ptr* allocator, MYGIF.GifBlock** _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Ptr with memmove, which tolerates overlapping
    /// ranges. Returns the position just past the last copy; for 3 pointers that is 12 bytes,
    /// ending at _Ptr + 3.
    /// </summary>
    internal static unsafe byte** MoveBytePointers(std.vector_byte_ptr* vector, byte** _First, byte** _Last, byte** _Ptr) {
        uint size = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (byte**)((nint)memmove((void*)_Ptr, (void*)_First, size) + (int)size);
    }
    /// <summary>
    /// Same as MoveBytePointers, for GifBlock pointers.
    /// </summary>
    internal static unsafe MYGIF.GifBlock** MoveGifBlocks(std.vector_GifBlock_ptr* vector, MYGIF.GifBlock** _First, MYGIF.GifBlock** _Last, MYGIF.GifBlock** _Ptr) {
        uint size = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (MYGIF.GifBlock**)((nint)memmove((void*)_Ptr, (void*)_First, size) + (int)size);
    }
    /// <summary>
    /// Address of byte offset within the buffer's data, whose pointer is at offset 4.
    /// </summary>
    internal static unsafe byte* GetBufferPointer(MYBUF* buffer, int offset) {
        return (byte*)(*(int*)((nint)buffer + 4) + offset);
    }
    /// <summary>
    /// Advances past every character isspace accepts and returns the first other one; a terminating
    /// zero stops it.
    /// </summary>
    internal static unsafe sbyte* SkipSpaces(sbyte* p) {
        while (isspace(*p) != 0) {
            p = p + 1;
        }
        return p;
    }
    /// <summary>
    /// Returns the position just after the next byte 10 (newline). One must occur, since nothing
    /// else stops the scan.
    /// </summary>
    internal static unsafe sbyte* SkipLine(sbyte* p) {
        sbyte ch;
        do {
            ch = *p;
            p = p + 1;
        } while (ch != 10);
        return p;
    }
    /// <summary>
    /// Appends a 20-byte MYSTR by copy construction. As in PushGifBlock, an element of the vector
    /// itself is located by index before StringListReserve can move storage; for example, _Val 40
    /// bytes past the first element is index 2.
    /// </summary>
    internal static unsafe void PushString(std.vector_MYSTR* vector, MYSTR* _Val) {
        uint end = (uint)(*(int*)((nint)vector + 4));
        bool inside = (nuint)_Val < end && (uint)(*(int*)vector) <= (nuint)_Val;
        if (inside) {
            nint index = ((nint)_Val - *(int*)vector) / 20;
            if ((int)end == *(int*)((nint)vector + 8)) {
                StringListReserve(vector, 1u);
            }
            MYSTR* source = (MYSTR*)(index * 20 + *(int*)vector);
            MYSTR* slot = (MYSTR*)*(int*)((nint)vector + 4);
            bool constructed = false;
            try {
                if (slot != null) {
                    mystr_construct(slot, source);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 20;
        } else {
            if ((int)end == *(int*)((nint)vector + 8)) {
                StringListReserve(vector, 1u);
            }
            MYSTR* slot = (MYSTR*)*(int*)((nint)vector + 4);
            bool constructed = false;
            try {
                if (slot != null) {
                    mystr_construct(slot, _Val);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    delete((void*)slot, (void*)slot);
                }
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 20;
        }
    }
    /// <summary>
    /// Destroys [_First, _Last) using the allocator stored at offset 12 of the vector.
    /// </summary>
    internal static unsafe void DestroyStrings(std.vector_MYSTR* vector, MYSTR* _First, MYSTR* _Last) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        DestroyStringRange(_First, _Last, (std.an*)((nint)vector + 12), tag);
    }
    internal static unsafe void DeallocateStrings(std.an* allocator, MYSTR* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe MYSTR* CopyStrings(MYSTR* _First, MYSTR* _Last, MYSTR* _Dest) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return StringCopy(_First, _Last, _Dest, tag);
    }
    /// <summary>
    /// Forwards to StringUninitializedMove with the vector's allocator at offset 12.
    /// </summary>
    internal static unsafe MYSTR* UninitializedMoveStrings(std.vector_MYSTR* vector, MYSTR* _First, MYSTR* _Last, MYSTR* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return StringUninitializedMove(_First, _Last, _Ptr, (std.an*)((nint)vector + 12), tag);
    }
    /// <summary>
    /// Copy-constructs *_Src into _Pdest. A null destination is skipped but still counts as
    /// constructed.
    /// </summary>
    internal static unsafe void ConstructString(std.an* _Alval, MYSTR* _Pdest, MYSTR* _Src) {
        bool constructed = false;
        try {
            if (_Pdest != null) {
                mystr_construct(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Forwards to StringUninitializedCopy with the vector's allocator at offset 12.
    /// </summary>
    internal static unsafe MYSTR* UninitializedCopyStrings(std.vector_MYSTR* vector, MYSTR* _First, MYSTR* _Last, MYSTR* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return StringUninitializedCopy(_First, _Last, _Ptr, (std.an*)((nint)vector + 12), 0, tag);
    }
    /// <summary>
    /// Walks 20-byte elements, with field pointing at each element's offset 4. It frees the
    /// pointers at offsets 0, 4 and 12 and zeroes offsets 0, 4, 8 and 16. The loop compares field -
    /// 4 with _Last after each step, so the range must be a whole number of elements.
    /// </summary>
    internal static unsafe void DestroyStringRange(MYSTR* _First, MYSTR* _Last, std.an* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        if ((nint)_First != (nint)_Last) {
            nint field = (nint)_First + 4;
            do {
                delete(*(int*)(field - 4));
                *(int*)(field - 4) = 0;
                delete(*(int*)field);
                *(int*)field = 0;
                *(int*)(field + 4) = 0;
                delete(*(int*)(field + 8));
                *(int*)(field + 12) = 0;
                field = field + 20;
            } while (field - 4 != (nint)_Last);
        }
    }
    /// <summary>
    /// Frees one MYSTR's three owned blocks, the same field pattern DestroyStringRange applies to
    /// each element.
    /// </summary>
    internal static unsafe void DestroyString(std.an* _Alval, MYSTR* _Pdest) {
        delete(*(int*)_Pdest);
        *(int*)_Pdest = 0;
        delete(*(int*)((nint)_Pdest + 4));
        *(int*)((nint)_Pdest + 4) = 0;
        *(int*)((nint)_Pdest + 8) = 0;
        delete(*(int*)((nint)_Pdest + 12));
        *(int*)((nint)_Pdest + 16) = 0;
    }
    /// <summary>
    /// Identical to ConstructString.
    /// </summary>
    internal static unsafe void ConstructStringCopy(std.an* _Alval, MYSTR* _Pdest, MYSTR* _Src) {
        bool constructed = false;
        try {
            if (_Pdest != null) {
                mystr_construct(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }
    /// <summary>
    /// Maps pos on a 0..10000 scale to an item index. With 5 items, pos 3000 gives 15000 / 10000 =
    /// 1, and pos 10000 gives 5, which is clamped to the last index 4. The product count * pos must
    /// fit in an int.
    /// </summary>
    internal static unsafe void SetIndicatorPosition(MYINDICATOR* indicator, int pos) {
        int count = *(int*)((nint)indicator + 12);
        int index = count * pos / 10000;
        *(int*)((nint)indicator + 28) = index;
        if (index >= count) {
            *(int*)((nint)indicator + 28) = count - 1;
        }
        RedrawIndicator(indicator);
    }
    /// <summary>
    /// Releases the blocks at offsets 0, 4 and 12 and zeroes the fields at 0, 4, 8 and 16, the same
    /// layout DestroyString handles.
    /// </summary>
    internal static unsafe void DisposeJpeg(MYJPEG* jpeg) {
        delete(*(int*)jpeg);
        *(int*)jpeg = 0;
        MYJPEG* second = (MYJPEG*)((nint)jpeg + 4);
        delete(*(int*)second);
        *(int*)second = 0;
        *(int*)((nint)jpeg + 8) = 0;
        delete(*(int*)((nint)jpeg + 12));
        *(int*)((nint)jpeg + 16) = 0;
    }
    /// <summary>
    /// The list view's window handle is at offset 4.
    /// </summary>
    internal static unsafe void SetListViewItemCount(MYLISTVIEW* listView, int count) {
        SendMessageW(*(int*)((nint)listView + 4), 4143u, (uint)count, 0);
    }
    internal static unsafe void SetListViewImageList(MYLISTVIEW* listView, _IMAGELIST* himl, int iImageList) {
        SendMessageW(*(int*)((nint)listView + 4), 4099u, (uint)iImageList, himl);
    }
    /// <summary>
    /// Skips a control whose handle is still zero. Otherwise it reads a count with one message and
    /// passes 0 and count - 1 to a second.
    /// </summary>
    internal static unsafe void RedrawListViewItems(MYLISTVIEW* listView) {
        uint handle = (uint)(*(int*)((nint)listView + 4));
        if (handle != 0u) {
            int count = SendMessageW(handle, 4100u, 0u, 0);
            SendMessageW(*(int*)((nint)listView + 4), 4117u, 0u, count - 1);
        }
    }
    /// <summary>
    /// Appends a 12-byte WideString (text pointer at 0, length at 4, capacity at 8). An element
    /// already in the vector is located by index before WideStringListReserve can reallocate.
    /// </summary>
    internal static unsafe void PushWideString(std.vector_WideString* vector, WideString* _Val) {
        uint end = (uint)(*(int*)((nint)vector + 4));
        bool inside = (nuint)_Val < end && (uint)(*(int*)vector) <= (nuint)_Val;
        if (inside) {
            uint index = (uint)(int)(((nint)_Val - *(int*)vector) / 12);
            if ((int)end == *(int*)((nint)vector + 8)) {
                WideStringListReserve(vector, 1u);
            }
            ConstructWideString((std.allocator_WideString*)((nint)vector + 12), (WideString*)*(int*)((nint)vector + 4), (WideString*)((int)(index * 12u) + *(int*)vector));
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 12;
        } else {
            if ((int)end == *(int*)((nint)vector + 8)) {
                WideStringListReserve(vector, 1u);
            }
            ConstructWideStringAt((WideString*)*(int*)((nint)vector + 4), _Val);
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 12;
        }
    }
    /// <summary>
    /// Copy-constructs _Val into _Ptr after zeroing all three fields. An empty source still gets a
    /// 2-byte buffer holding one zero character, so the text pointer is non-null even for empty
    /// strings.
    /// </summary>
    internal static unsafe void ConstructWideString(std.allocator_WideString* allocator, WideString* _Ptr, WideString* _Val) {
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = 0;
                WideString* length = (WideString*)((nint)_Ptr + 4);
                *(int*)length = 0;
                WideString* capacity = (WideString*)((nint)_Ptr + 8);
                *(int*)capacity = 0;
                if (*(int*)((nint)_Val + 4) == 0) {
                    void* text = @new(2u);
                    *(int*)_Ptr = (int)text;
                    *(short*)text = 0;
                    *(int*)length = 0;
                    *(int*)capacity = 0;
                } else {
                    AssignWideString(_Ptr, _Val);
                }
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// Same construction as ConstructWideString, without the allocator argument.
    /// </summary>
    internal static unsafe void ConstructWideStringAt(WideString* _Ptr, WideString* _Val) {
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = 0;
                *(int*)((nint)_Ptr + 4) = 0;
                *(int*)((nint)_Ptr + 8) = 0;
                if (*(int*)((nint)_Val + 4) == 0) {
                    void* text = @new(2u);
                    *(int*)_Ptr = (int)text;
                    *(short*)text = 0;
                    *(int*)((nint)_Ptr + 4) = 0;
                    *(int*)((nint)_Ptr + 8) = 0;
                } else {
                    AssignWideString(_Ptr, _Val);
                }
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// The MYPNG begins with a MYSTR, built here from filename; png is returned to the caller.
    /// </summary>
    internal static unsafe MYPNG* ConstructPng(MYPNG* png, MYSTR* filename) {
        mystr_construct((MYSTR*)png, filename);
        return png;
    }
    /// <summary>
    /// Same release pattern as DisposeJpeg.
    /// </summary>
    internal static unsafe void DisposePng(MYPNG* png) {
        delete(*(int*)png);
        *(int*)png = 0;
        MYPNG* second = (MYPNG*)((nint)png + 4);
        delete(*(int*)second);
        *(int*)second = 0;
        *(int*)((nint)png + 8) = 0;
        delete(*(int*)((nint)png + 12));
        *(int*)((nint)png + 16) = 0;
    }
    /// <summary>
    /// Adds size to the running amount at offset 12 and recomputes its percentage of the total at
    /// offset 8. The control at offset 4 is sent the value only when it differs from the last one,
    /// kept at offset 16. A zero total does nothing, which also avoids dividing by zero.
    /// </summary>
    internal static unsafe void StepProgress(MYPROGRESS* progress, int size) {
        int total = *(int*)((nint)progress + 8);
        if (total != 0) {
            *(int*)((nint)progress + 12) = *(int*)((nint)progress + 12) + size;
            int current = *(int*)((nint)progress + 12);
            // Large totals divide the total by 100 first instead of multiplying current by 100:
            // total 5000 with current 1250 gives 1250 / 50 = 25. For total 400 with current 100,
            // the other branch gives 10000 / 400 = 25.
            if (total > 1000) {
                int percent = current / (total / 100);
                if (percent != *(int*)((nint)progress + 16)) {
                    *(int*)((nint)progress + 16) = percent;
                    uint handle = (uint)(*(int*)((nint)progress + 4));
                    if (handle != 0u) {
                        SendMessageW(handle, 1026u, (uint)percent, 0);
                    }
                }
            } else {
                int percent = current * 100 / total;
                if (percent != *(int*)((nint)progress + 16)) {
                    *(int*)((nint)progress + 16) = percent;
                    uint handle = (uint)(*(int*)((nint)progress + 4));
                    if (handle != 0u) {
                        SendMessageW(handle, 1026u, (uint)percent, 0);
                    }
                }
            }
        }
    }
    internal static unsafe void DestroyBoolStruct(std._Bool_struct* value) {
    }
    /// <summary>
    /// Releases the facet by dropping a reference through facetDecref.
    /// </summary>
    internal static unsafe void DestroyFacet(std.locale.facet* facet) {
        facetDecref(facet);
    }
    /// <summary>
    /// Closes the key at offset 0 only when it is open, then zeroes it so a repeated call does
    /// nothing.
    /// </summary>
    internal static unsafe void CloseRegistry(MYREGISTORY* registry) {
        uint key = (uint)(*(int*)registry);
        if (key != 0u) {
            RegCloseKey(key);
            *(int*)registry = 0;
        }
    }
    /// <summary>
    /// Writes val's text under name in the key from GetRegistry. The byte count is two per UTF-16
    /// character plus two for the terminator, so length 5 gives 12.
    /// </summary>
    internal static unsafe void WriteRegistryString(WideString* name, WideString* val) {
        uint length = (uint)(*(int*)((nint)val + 4));
        char* text = (char*)*(int*)val;
        char* valueName = (char*)*(int*)name;
        RegSetValueExW(*(int*)GetRegistry(), valueName, 0u, 1u, (byte*)text, length * 2u + 2u);
    }
    internal static unsafe void DeleteRegistryValue(WideString* name) {
        char* valueName = (char*)*(int*)name;
        RegDeleteValueW(*(int*)GetRegistry(), valueName);
    }
    /// <summary>
    /// An empty buffer writes nothing. Otherwise the size at offset 0 counts the bytes taken from
    /// the data pointer at offset 4.
    /// </summary>
    internal static unsafe void WriteRegistryBinary(WideString* name, MYBUF* buf) {
        uint size = (uint)(*(int*)buf);
        if (size != 0u) {
            byte* data = (byte*)*(int*)((nint)buf + 4);
            char* valueName = (char*)*(int*)name;
            RegSetValueExW(*(int*)GetRegistry(), valueName, 0u, 3u, data, size);
        }
    }
    internal static unsafe void DestroyDetail(detail.cd* value) {
        delete(*(int*)value);
    }
    /// <summary>
    /// Move-assigns _Right into target. Strings with capacity below 8 keep their characters inline
    /// in the object; larger ones point to a heap block at offset 0. Self-assignment changes
    /// nothing.
    /// </summary>
    internal static unsafe std.wstring* MoveAssignWideString(std.wstring* target, std.wstring* _Right) {
        if ((nint)target != (nint)_Right) {
            // Releases target's heap block, then resets it to an empty inline string: capacity 7,
            // size 0, first character zero.
            if (8u <= (uint)(*(int*)((nint)target + 20))) {
                delete((void*)*(int*)target);
            }
            *(int*)((nint)target + 20) = 7;
            *(int*)((nint)target + 16) = 0;
            *(short*)target = 0;
            // An inline source must be copied, size characters plus the terminator, so size 3
            // moves 8 bytes. A heap source hands over its pointer, and the source's pointer is
            // cleared.
            if ((uint)(*(int*)((nint)_Right + 20)) < 8u) {
                memmove((void*)target, (void*)_Right, (uint)(*(int*)((nint)_Right + 16) * 2 + 2));
            } else {
                *(int*)target = *(int*)_Right;
                *(int*)_Right = 0;
            }
            *(int*)((nint)target + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)target + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 16) = 0;
            *(int*)((nint)_Right + 20) = 0;
        }
        return target;
    }
    /// <summary>
    /// True when _Ptr points into str's characters, from the start up to but not including start +
    /// size. The start is the inline buffer or the heap pointer, chosen by capacity as in
    /// MoveAssignWideString. A null pointer is never inside.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsInside(std.wstring* str, char* _Ptr) {
        if (_Ptr != null) {
            uint capacity = (uint)(*(int*)((nint)str + 20));
            char* start;
            if (8u <= capacity) {
                start = (char*)*(int*)str;
            } else {
                start = (char*)str;
            }
            if ((nuint)_Ptr >= (nuint)start) {
                char* begin;
                if (8u <= capacity) {
                    begin = (char*)*(int*)str;
                } else {
                    begin = (char*)str;
                }
                if ((nuint)(*(int*)((nint)str + 16) * 2 + (nint)begin) > (nuint)_Ptr) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// The string buffer and ios parts are both reached at offset 80 of the stream; the buffer is
    /// destroyed first.
    /// </summary>
    internal static unsafe void DestroyStream(std.wostringstream* stream) {
        std.wostringstream* inner = (std.wostringstream*)((nint)stream + 80);
        DestroyStreamStringBuffer(inner);
        DestroyStreamIos(inner);
    }
    /// <summary>
    /// Puts _Meta back one position in the get area; 65535 serves as the end-of-file value. Returns
    /// 65535 when there is no earlier position. It also returns 65535 when _Meta differs from the
    /// previous character while bit 2 of the mode at offset 64 is set.
    /// </summary>
    internal static unsafe ushort PutBackChar(std.wstringbuf* buffer, ushort _Meta) {
        if (getAreaNext((std.wstreambuf*)buffer) != null && (nuint)getAreaNext((std.wstreambuf*)buffer) > (nuint)getAreaBegin((std.wstreambuf*)buffer)) {
            bool isEof = _Meta == 65535;
            if (!isEof) {
                char* previous = (char*)((nint)getAreaNext((std.wstreambuf*)buffer) - 2);
                if (_Meta != *(ushort*)previous && (*(int*)((nint)buffer + 64) & 2) != 0) {
                    return 65535;
                }
            }
            // Backs up one character. A real character overwrites the slot and is returned;
            // end-of-file only backs up and returns 0.
            bumpGetArea((std.wstreambuf*)buffer, -1);
            if (!isEof) {
                *(ushort*)getAreaNext((std.wstreambuf*)buffer) = _Meta;
            }
            if (_Meta != 65535) {
                return _Meta;
            }
            return 0;
        }
        return 65535;
    }
    /// <summary>
    /// Returns the character at the read position without consuming it, or 65535 when none is
    /// available.
    /// </summary>
    internal static unsafe ushort ReadCurrentChar(std.wstringbuf* buffer) {
        if (getAreaNext((std.wstreambuf*)buffer) == null) {
            return 65535;
        }
        if ((nuint)getAreaNext((std.wstreambuf*)buffer) < (nuint)getAreaEnd((std.wstreambuf*)buffer)) {
            return *(ushort*)getAreaNext((std.wstreambuf*)buffer);
        }
        // When the get area is used up and bit 4 of the mode is clear, characters written through
        // the put area become readable. The high-water mark at offset 60 is raised to the put
        // position, and the get area's end moves to it.
        if ((*(int*)((nint)buffer + 64) & 4) == 0 && putAreaNext((std.wstreambuf*)buffer) != null) {
            if ((nuint)putAreaNext((std.wstreambuf*)buffer) > (nuint)getAreaNext((std.wstreambuf*)buffer) || (uint)(*(int*)((nint)buffer + 60)) > (nuint)getAreaNext((std.wstreambuf*)buffer)) {
                if ((uint)(*(int*)((nint)buffer + 60)) < (nuint)putAreaNext((std.wstreambuf*)buffer)) {
                    *(int*)((nint)buffer + 60) = (int)putAreaNext((std.wstreambuf*)buffer);
                }
                setGetArea((std.wstreambuf*)buffer, getAreaBegin((std.wstreambuf*)buffer), getAreaNext((std.wstreambuf*)buffer), (char*)*(int*)((nint)buffer + 60));
                return *(ushort*)getAreaNext((std.wstreambuf*)buffer);
            }
        }
        return 65535;
    }
    /// <summary>
    /// Only when bit 1 of the mode is set is the storage at the get area's start freed. Both areas
    /// and the high-water mark are then cleared and bit 1 removed, so a second call frees nothing.
    /// </summary>
    internal static unsafe void TidyStringBuffer(std.wstringbuf* buffer) {
        if ((*(int*)((nint)buffer + 64) & 1) != 0) {
            if (putAreaNext((std.wstreambuf*)buffer) != null) {
                putAreaEnd((std.wstreambuf*)buffer);
            } else {
                getAreaEnd((std.wstreambuf*)buffer);
            }
            getAreaBegin((std.wstreambuf*)buffer);
            delete((void*)getAreaBegin((std.wstreambuf*)buffer));
        }
        setGetArea((std.wstreambuf*)buffer, null, null, null);
        setPutArea((std.wstreambuf*)buffer, null, null);
        *(int*)((nint)buffer + 60) = 0;
        *(int*)((nint)buffer + 64) = *(int*)((nint)buffer + 64) & -2;
    }
    /// <summary>
    /// Sets the status bar window's text from the string's text pointer at offset 0.
    /// </summary>
    internal static unsafe void SetStatusText(MYSTATUSBAR* statusBar, MYSTR* s) {
        SetWindowTextW(*(int*)((nint)statusBar + 4), *(int*)s);
    }
    /// <summary>
    /// The socket handle is at offset 0; it is shut down and then closed.
    /// </summary>
    internal static unsafe void CloseTcp(MYTCP* tcp) {
        shutdown((uint)(*(int*)tcp), 2);
        closesocket((uint)(*(int*)tcp));
    }
    /// <summary>
    /// Connects the socket at offset 0 to the 16-byte address at offset 4. The error code is read
    /// right after connect, before any later call can replace it. On failure it is shown through
    /// ShowErrorMessage and false is returned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConnectTcp(MYTCP* tcp) {
        int result = connect((uint)(*(int*)tcp), (sockaddr*)((nint)tcp + 4), 16);
        int error = WSAGetLastError();
        if (result != 0) {
            ShowErrorMessage((uint)error, 48u);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Only a result of -1 counts as failure; a send that accepts fewer than len bytes still
    /// returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SendTcp(MYTCP* tcp, int len, void* s) {
        return send((uint)(*(int*)tcp), (sbyte*)s, len, 0) != -1;
    }
    /// <summary>
    /// The trackbar's window handle is at offset 4, as for the other controls here.
    /// </summary>
    internal static unsafe void SetTrackBarPosition(MYTRACKBAR* trackBar, int lPosition) {
        SendMessageW(*(int*)((nint)trackBar + 4), 1029u, 1u, lPosition);
    }
    internal static unsafe int GetTrackBarPosition(MYTRACKBAR* trackBar) {
        return SendMessageW(*(int*)((nint)trackBar + 4), 1024u, 0u, 0);
    }
    internal static unsafe void SetTrackBarTickFrequency(MYTRACKBAR* trackBar, ushort freq) {
        SendMessageW(*(int*)((nint)trackBar + 4), 1044u, freq, 0);
    }
    /// <summary>
    /// Refuses when the output handle at offset 48 is already set. Otherwise it stores the range at
    /// offsets 136 and 140, clears the flag at 144 that StopWave sets, and starts playback through
    /// PlayWave.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlayWaveRange(MYWAVE* wave, uint start, uint end) {
        if (*(int*)((nint)wave + 48) != 0) {
            return false;
        }
        *(int*)((nint)wave + 136) = (int)start;
        *(int*)((nint)wave + 140) = (int)end;
        *(sbyte*)((nint)wave + 144) = 0;
        return PlayWave(wave);
    }
    /// <summary>
    /// Returns false when no handle is open. Otherwise it sets the flag at 144 before calling
    /// waveOutReset on the handle.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StopWave(MYWAVE* wave) {
        uint handle = (uint)(*(int*)((nint)wave + 48));
        if (handle == 0u) {
            return false;
        }
        *(sbyte*)((nint)wave + 144) = 1;
        waveOutReset(handle);
        return true;
    }
    /// <summary>
    /// Whole seconds of audio: the byte count at offset 32 divided by the bytes per second at
    /// offset 60, rounded down. 441000 bytes at 176400 per second give 2, and a zero rate returns
    /// 0.
    /// </summary>
    internal static unsafe uint GetWaveSeconds(MYWAVE* wave) {
        uint bytesPerSecond = (uint)(*(int*)((nint)wave + 60));
        if (bytesPerSecond == 0u) {
            return 0u;
        }
        return (uint)(*(int*)((nint)wave + 32)) / bytesPerSecond;
    }
    /// <summary>
    /// Scales each 16-bit sample by 10^(db/20) and clamps to the signed 16-bit range. +6 dB gives a
    /// gain near 1.995, so 20000 becomes 32767 after clamping; -6 dB roughly halves a sample.
    /// </summary>
    internal static unsafe void AmplifyWave(MYWAVE* wave, double db) {
        double gain = System.Math.Pow(10d, db / 20d);
        byte* sample = (byte*)*(int*)((nint)wave + 36);
        uint offset = 0u;
        if (0u < (uint)(*(int*)((nint)wave + 32))) {
            do {
                // The cast truncates toward zero before clamping.
                int value = (int)(*(short*)sample * gain);
                if (value > 32767) {
                    value = 32767;
                } else if (value < -32768) {
                    value = -32768;
                }
                *(short*)sample = (short)value;
                sample = sample + 2;
                offset = offset + 2u;
            } while (offset < (uint)(*(int*)((nint)wave + 32)));
        }
    }
    /// <summary>
    /// Largest absolute sample value. The count is (size - 1) / 2 + 1, the byte size halved and
    /// rounded up, so both 10 and 9 bytes give 5 samples. The int negation turns -32768 into 32768,
    /// which fits the ushort.
    /// </summary>
    internal static unsafe ushort GetWavePeak(MYWAVE* wave) {
        ushort peak = 0;
        byte* sample = (byte*)*(int*)((nint)wave + 36);
        uint size = (uint)(*(int*)((nint)wave + 32));
        if (0u < size) {
            uint remaining = (size - 1u >> 1) + 1u;
            do {
                int value = *(short*)sample;
                if (value < 0) {
                    value = -value;
                }
                ushort level = (ushort)value;
                if ((uint)level > (uint)peak) {
                    peak = level;
                }
                sample = sample + 2;
                remaining = remaining - 1u;
            } while (remaining > 0u);
        }
        return peak;
    }
    /// <summary>
    /// Ramps gain up from start_level dB at the buffer's start to 0 dB after length bytes, where
    /// length is bytes per second times duration. With start_level -40 and length 1000 the step is
    /// 0.04 dB per byte, so at offset 500 the level is -20 dB and the gain 0.1.
    /// </summary>
    internal static unsafe void FadeInWave(MYWAVE* wave, uint start, double start_level, double duration) {
        uint length = (uint)((uint)(*(int*)((nint)wave + 60)) * duration);
        // Nothing happens when the ramp is empty or longer than the audio.
        if (length != 0u && length <= (uint)(*(int*)((nint)wave + 32))) {
            byte* sample = (byte*)*(int*)((nint)wave + 36);
            double step = -(start_level / length);
            uint offset = 0u;
            if (0u < length) {
                while (offset < (uint)(*(int*)((nint)wave + 32))) {
                    double level = offset * step + start_level;
                    // Levels are capped at 0 dB so the fade never amplifies.
                    if (level > 0d) {
                        level = 0d;
                    }
                    double gain = System.Math.Pow(10d, level / 20d);
                    // Each pass applies the same gain to two consecutive 16-bit samples, advancing
                    // offset by 4 bytes in total.
                    int left = (int)(*(short*)sample * gain);
                    if (left > 32767) {
                        left = 32767;
                    } else if (left < -32768) {
                        left = -32768;
                    }
                    *(short*)sample = (short)left;
                    sample = sample + 2;
                    offset = offset + 2u;
                    int right = (int)(*(short*)sample * gain);
                    if (right > 32767) {
                        right = 32767;
                    } else if (right < -32768) {
                        right = -32768;
                    }
                    *(short*)sample = (short)right;
                    sample = sample + 2;
                    offset = offset + 2u;
                    // Stops once the ramp length is covered; the rest of the audio is untouched.
                    if (offset >= length) {
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Ramps gain down from 0 dB to end_level dB across the length bytes that end at byte offset
    /// end; length is bytes per second times duration, clipped to end. With end_level -60 and
    /// length 2000 the step is -0.03 dB per byte, so 1000 bytes in the level is -30 dB and the gain
    /// about 0.032.
    /// </summary>
    internal static unsafe void FadeOutWave(MYWAVE* wave, uint end, double end_level, double duration) {
        uint length = (uint)((uint)(*(int*)((nint)wave + 60)) * duration);
        if (length != 0u) {
            if (end < length) {
                length = end;
            }
            // The window starts end - length bytes into the sample data.
            byte* sample = (byte*)((int)(end - length) + *(int*)((nint)wave + 36));
            double step = end_level / length;
            uint offset = 0u;
            if (0u < length) {
                // Stops at the end offset or when offset reaches length, whichever comes first.
                while ((nuint)sample < (uint)((int)end + *(int*)((nint)wave + 36))) {
                    double level = offset * step;
                    if (level > 0d) {
                        level = 0d;
                    }
                    double gain = System.Math.Pow(10d, level / 20d);
                    int left = (int)(*(short*)sample * gain);
                    if (left > 32767) {
                        left = 32767;
                    } else if (left < -32768) {
                        left = -32768;
                    }
                    *(short*)sample = (short)left;
                    sample = sample + 2;
                    offset = offset + 2u;
                    int right = (int)(*(short*)sample * gain);
                    if (right > 32767) {
                        right = 32767;
                    } else if (right < -32768) {
                        right = -32768;
                    }
                    *(short*)sample = (short)right;
                    sample = sample + 2;
                    offset = offset + 2u;
                    if (offset >= length) {
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Forwards to jpeg_destroy on the common part of the decompressor.
    /// </summary>
    internal static unsafe void jpeg_destroy_decompress(jpeg_decompress_struct* cinfo) {
        jpeg_destroy((jpeg_common_struct*)cinfo);
    }
    internal static unsafe void EmptyJpegCallback(jpeg_decompress_struct* cinfo) {
    }
    /// <summary>
    /// Zeroes the field at offset 128, then calls start_iMCU_row.
    /// </summary>
    internal static unsafe void ResetJpegState(jpeg_decompress_struct* cinfo) {
        *(int*)((nint)cinfo + 128) = 0;
        start_iMCU_row(cinfo);
    }
}
