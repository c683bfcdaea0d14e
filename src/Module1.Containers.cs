using System;
using System.Runtime.InteropServices;

// Container and element members the bodies call: vector growth for push_back, copies of
// [first, last) into raw storage, text assignment and the element copy/destroy functions.
// Vectors are {first@0, last@4, end@8, allocator@12}; pointers are 32-bit values in int fields.
internal partial class Module1
{
    /// <summary>
    /// Makes room for count more elements of size bytes. Nothing happens while the spare room
    /// already holds them. Otherwise the capacity doubles (at least size + count), the elements
    /// are moved bitwise into the new block (each element owns its buffers, none points into
    /// itself, so the new block takes the ownership over) and the old block is freed without
    /// destroying them. Example: 3 used of 3 with 20-byte elements gives a 120-byte block with
    /// first, last = first + 60 and end = first + 120.
    /// </summary>
    internal static unsafe void GrowVector(void* list, uint count, uint size)
    {
        uint first = (uint)*(int*)list;
        uint last = (uint)*(int*)((nint)list + 4);
        uint end = (uint)*(int*)((nint)list + 8);
        uint used = (last - first) / size;
        uint capacity = (end - first) / size;
        if (count <= capacity - used)
            return;
        uint max = uint.MaxValue / size;
        if (max - used < count)
            throw new InvalidOperationException("vector<T> too long");
        uint grown = capacity > max - capacity ? max : capacity + capacity;
        if (grown < used + count)
            grown = used + count;
        void* block = @new(grown * size);
        if (used != 0U)
            memmove(block, (void*)first, used * size);
        if (first != 0U)
        {
            orphanAll((std._Container_base0*)list);
            delete(first);
        }
        *(int*)list = (int)block;
        *(int*)((nint)list + 4) = (int)((nint)block + (nint)(used * size));
        *(int*)((nint)list + 8) = (int)((nint)block + (nint)(grown * size));
    }

    /// <summary>TYAKATOM* vector, 4-byte elements.</summary>
    internal static unsafe void atom_list_reserve(std.vector_TYAKATOM_ptr* list, uint count)
    {
        GrowVector(list, count, 4U);
    }

    /// <summary>FMJI_V vector, 60-byte elements.</summary>
    internal static unsafe void fmji_list_reserve(std.vector_FMJI_V* list, uint count)
    {
        GrowVector(list, count, 60U);
    }

    /// <summary>FMLI_V vector, 60-byte elements.</summary>
    internal static unsafe void fmli_list_reserve(std.vector_FMLI_V* list, uint count)
    {
        GrowVector(list, count, 60U);
    }

    /// <summary>FMSP_V vector, 36-byte elements.</summary>
    internal static unsafe void fmsp_list_reserve(std.vector_FMSP_V* list, uint count)
    {
        GrowVector(list, count, 36U);
    }

    /// <summary>WideString vector, 12-byte elements.</summary>
    internal static unsafe void WideStringListReserve(std.vector_WideString* list, uint count)
    {
        GrowVector(list, count, 12U);
    }

    /// <summary>std::string vector, 28-byte elements. Short text lives inline in the element,
    /// which holds no pointer to itself, so a bitwise move is valid.</summary>
    internal static unsafe void NarrowStringListReserve(std.vector_string* list, uint count)
    {
        GrowVector(list, count, 28U);
    }

    /// <summary>TYAKFILE vector, 320-byte elements.</summary>
    internal static unsafe void FileListReserve(std.vector_TYAKFILE* list, uint count)
    {
        GrowVector(list, count, 320U);
    }

    /// <summary>TYAKFILE* vector, 4-byte elements.</summary>
    internal static unsafe void FilePointerListReserve(std.vector_TYAKFILE_ptr* list, uint count)
    {
        GrowVector(list, count, 4U);
    }

    /// <summary>TYAKTABCONTENT* vector, 4-byte elements.</summary>
    internal static unsafe void TabContentListReserve(std.vector_TYAKTABCONTENT_ptr* list, uint count)
    {
        GrowVector(list, count, 4U);
    }

    /// <summary>uint vector, 4-byte elements.</summary>
    internal static unsafe void UIntListReserve(std.vector_uint* list, uint count)
    {
        GrowVector(list, count, 4U);
    }

    /// <summary>TYAKFOMA vector, 140-byte elements.</summary>
    internal static unsafe void FomaListReserve(std.vector_TYAKFOMA* list, uint count)
    {
        GrowVector(list, count, 140U);
    }

    /// <summary>MYDRIVE vector, 64-byte elements.</summary>
    internal static unsafe void MyDriveListReserve(std.vector_MYDRIVE* list, uint count)
    {
        GrowVector(list, count, 64U);
    }

    /// <summary>GifBlock* vector, 4-byte elements.</summary>
    internal static unsafe void GifBlockListReserve(std.vector_GifBlock_ptr* list, uint count)
    {
        GrowVector(list, count, 4U);
    }

    /// <summary>MYSTR vector, 20-byte elements.</summary>
    internal static unsafe void StringListReserve(std.vector_MYSTR* list, uint count)
    {
        GrowVector(list, count, 20U);
    }

    /// <summary>
    /// Inserts *value before where (a TYAKATOM** iterator) and stores the inserted position in
    /// result. The value is read before growing, so a value inside the vector stays valid, and
    /// where is kept as an index across the growth. Example: inserting at index 1 of [a, b, c]
    /// gives [a, v, b, c] and result points at v.
    /// </summary>
    internal static unsafe void atom_list_insert(std.vector_TYAKATOM_ptr* list, std.ie* result, std.ig where, TYAKATOM** value)
    {
        int atom = *(int*)value;
        uint offset = (uint)(*(int*)&where - *(int*)list);
        if (*(int*)((nint)list + 4) == *(int*)((nint)list + 8))
            atom_list_reserve(list, 1U);
        nint position = *(int*)list + (nint)offset;
        uint tail = (uint)(*(int*)((nint)list + 4) - (int)position);
        if (tail != 0U)
            memmove((void*)(position + 4), (void*)position, tail);
        *(int*)position = atom;
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 4;
        *(int*)result = (int)position;
    }

    /// <summary>Frees the block of an int vector and zeroes first, last and end (UIntListTidy).</summary>
    internal static unsafe void IntListTidy(std.vector_int* list)
    {
        UIntListTidy((std.vector_uint*)list);
    }

    /// <summary>
    /// Allocates room for count ints: first = last = the new block, end = first + count * 4.
    /// The old pointers are dropped without freeing (the caller has freed the old block). A
    /// count of 0 leaves the vector empty with no block and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IntListAllocate(std.vector_int* list, uint count)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        if (count == 0U)
            return false;
        if (count > 1073741823U)
            throw new InvalidOperationException("vector<T> too long");
        void* block = @new(count * 4U);
        *(int*)list = (int)block;
        *(int*)((nint)list + 4) = (int)block;
        *(int*)((nint)list + 8) = (int)((nint)block + (nint)(count * 4U));
        return true;
    }

    /// <summary>
    /// Copy-constructs 60-byte FMJI_V values with fmji_value_copy; returns the end of the copy.
    /// </summary>
    internal static unsafe TYAKATOM_FMJI.FMJI_V* fmji_uninitialized_copy(TYAKATOM_FMJI.FMJI_V* _First, TYAKATOM_FMJI.FMJI_V* _Last, TYAKATOM_FMJI.FMJI_V* _Dest, std.ip* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (TYAKATOM_FMJI.FMJI_V*)((nint)_First + 60), _Dest = (TYAKATOM_FMJI.FMJI_V*)((nint)_Dest + 60))
            fmji_value_copy(_Dest, _First);
        return _Dest;
    }

    /// <summary>
    /// Copy-constructs 60-byte FMLI_V values with fmli_value_copy; returns the end of the copy.
    /// </summary>
    internal static unsafe TYAKATOM_FMLI.FMLI_V* fmli_uninitialized_copy(TYAKATOM_FMLI.FMLI_V* _First, TYAKATOM_FMLI.FMLI_V* _Last, TYAKATOM_FMLI.FMLI_V* _Dest, std.iu* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (TYAKATOM_FMLI.FMLI_V*)((nint)_First + 60), _Dest = (TYAKATOM_FMLI.FMLI_V*)((nint)_Dest + 60))
            fmli_value_copy(_Dest, _First);
        return _Dest;
    }

    /// <summary>Copy-constructs 36-byte FMSP_V values with fmsp_value_copy (text deep-copied).</summary>
    internal static unsafe TYAKATOM_FMSP.FMSP_V* fmsp_uninitialized_copy(TYAKATOM_FMSP.FMSP_V* _First, TYAKATOM_FMSP.FMSP_V* _Last, TYAKATOM_FMSP.FMSP_V* _Dest, std.ix* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (TYAKATOM_FMSP.FMSP_V*)((nint)_First + 36), _Dest = (TYAKATOM_FMSP.FMSP_V*)((nint)_Dest + 36))
            fmsp_value_copy(_Dest, _First);
        return _Dest;
    }

    /// <summary>
    /// Copy-constructs 28-byte std::string values: each slot starts as the empty inline string
    /// (capacity 15, size 0) and then takes the whole source through AssignNarrowString.
    /// </summary>
    internal static unsafe std.basic_string_char* NarrowStringUninitializedCopy(std.basic_string_char* _First, std.basic_string_char* _Last, std.basic_string_char* _Dest, std.allocator_string* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (std.basic_string_char*)((nint)_First + 28), _Dest = (std.basic_string_char*)((nint)_Dest + 28))
        {
            *(int*)((nint)_Dest + 20) = 15;
            *(int*)((nint)_Dest + 16) = 0;
            *(sbyte*)_Dest = (sbyte)0;
            AssignNarrowString(_Dest, _First, 0U, uint.MaxValue);
        }
        return _Dest;
    }

    /// <summary>Copy-constructs 84-byte TYAKDRIVE values (see TyakDriveDestroy for the layout).</summary>
    internal static unsafe TYAKDRIVE* TyakDriveUninitializedCopy(TYAKDRIVE* _First, TYAKDRIVE* _Last, TYAKDRIVE* _Dest, std.allocator_TYAKDRIVE* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (TYAKDRIVE*)((nint)_First + 84), _Dest = (TYAKDRIVE*)((nint)_Dest + 84))
        {
            MyDriveCopyConstruct((MYDRIVE*)_Dest, (MYDRIVE*)_First);
            mystr_construct((MYSTR*)((nint)_Dest + 64), (MYSTR*)((nint)_First + 64));
        }
        return _Dest;
    }

    /// <summary>
    /// Copies 28-byte TCITEMW records (mask, state, state mask, text pointer, text size, image,
    /// lParam). They own nothing, so the copy is bitwise; the text pointer is shared as in C.
    /// </summary>
    internal static unsafe tagTCITEMW* TabItemUninitializedCopy(tagTCITEMW* _First, tagTCITEMW* _Last, tagTCITEMW* _Dest, std.allocator_tagTCITEMW* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        uint size = (uint)((nint)_Last - (nint)_First);
        return (tagTCITEMW*)((nint)memmove(_Dest, _First, size) + (nint)size);
    }

    /// <summary>Copy-constructs 320-byte TYAKFILE values with FileCopyConstruct.</summary>
    internal static unsafe TYAKFILE* FileUninitializedCopy(TYAKFILE* _First, TYAKFILE* _Last, TYAKFILE* _Dest, std.nq* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (TYAKFILE*)((nint)_First + 320), _Dest = (TYAKFILE*)((nint)_Dest + 320))
            FileCopyConstruct(_Dest, _First);
        return _Dest;
    }

    /// <summary>
    /// Copy-constructs 36-byte EQPRESET values: the name (MYSTR@0) is deep-copied and the int
    /// vector at +20 gets its own block holding the same values (capacity = size).
    /// </summary>
    internal static unsafe TYAKWAVEDITOR.EQPRESET* EqPresetUninitializedCopy(TYAKWAVEDITOR.EQPRESET* _First, TYAKWAVEDITOR.EQPRESET* _Last, TYAKWAVEDITOR.EQPRESET* _Dest, std.allocator_EQPRESET* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (TYAKWAVEDITOR.EQPRESET*)((nint)_First + 36), _Dest = (TYAKWAVEDITOR.EQPRESET*)((nint)_Dest + 36))
        {
            mystr_construct((MYSTR*)_Dest, (MYSTR*)_First);
            std.vector_int* target = (std.vector_int*)((nint)_Dest + 20);
            int* first = *(int**)((nint)_First + 20);
            int* last = *(int**)((nint)_First + 24);
            if (IntListAllocate(target, (uint)(last - first)))
                *(int*)((nint)target + 4) = (int)IntCopy(first, last, *(int**)target);
        }
        return _Dest;
    }

    /// <summary>
    /// Copies ints from [first, last), two int* iterators passed by value, to dest; returns the
    /// end of the copy.
    /// </summary>
    internal static unsafe int* IntUninitializedCopy(std.vector_int_const_iterator _First, std.vector_int_const_iterator _Last, int* _Dest, std.allocator_int* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        return IntCopy(*(int**)&_First, *(int**)&_Last, _Dest);
    }

    /// <summary>Copy-constructs 140-byte TYAKFOMA values with FomaCopyConstruct.</summary>
    internal static unsafe TYAKFOMA* FomaUninitializedCopy(TYAKFOMA* _First, TYAKFOMA* _Last, TYAKFOMA* _Dest, std.my* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (TYAKFOMA*)((nint)_First + 140), _Dest = (TYAKFOMA*)((nint)_Dest + 140))
            FomaCopyConstruct(_Dest, _First);
        return _Dest;
    }

    /// <summary>Copy-constructs 64-byte MYDRIVE values with MyDriveCopyConstruct.</summary>
    internal static unsafe MYDRIVE* MyDriveUninitializedCopy(MYDRIVE* _First, MYDRIVE* _Last, MYDRIVE* _Dest, std.allocator_MYDRIVE* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (MYDRIVE*)((nint)_First + 64), _Dest = (MYDRIVE*)((nint)_Dest + 64))
            MyDriveCopyConstruct(_Dest, _First);
        return _Dest;
    }

    /// <summary>Assigns [first, last) over live 20-byte MYSTRs at dest with mystr_assign.</summary>
    internal static unsafe MYSTR* StringCopy(MYSTR* _First, MYSTR* _Last, MYSTR* _Dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (MYSTR*)((nint)_First + 20), _Dest = (MYSTR*)((nint)_Dest + 20))
            mystr_assign(_Dest, _First);
        return _Dest;
    }

    /// <summary>Copy-constructs 20-byte MYSTRs into raw storage (used to move a range).</summary>
    internal static unsafe MYSTR* StringUninitializedMove(MYSTR* _First, MYSTR* _Last, MYSTR* _Dest, std.an* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        return StringUninitializedCopy(_First, _Last, _Dest, _Al, 0, tag);
    }

    /// <summary>Copy-constructs 20-byte MYSTRs into raw storage with mystr_construct.</summary>
    internal static unsafe MYSTR* StringUninitializedCopy(MYSTR* _First, MYSTR* _Last, MYSTR* _Dest, std.an* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (MYSTR*)((nint)_First + 20), _Dest = (MYSTR*)((nint)_Dest + 20))
            mystr_construct(_Dest, _First);
        return _Dest;
    }

    /// <summary>
    /// WideString is {text@0, length@4, capacity@8}; the capacity excludes the terminator slot.
    /// Assigns len characters from ptr and terminates. When they fit, they are moved in place
    /// (memmove, so ptr may point into the current text); otherwise a block of exactly len + 1
    /// characters is filled before the old one is freed. Example: "abc" into an empty WideString
    /// gives length 3, capacity 3 and an 8-byte block.
    /// </summary>
    internal static unsafe WideString* AssignWideString(WideString* self, char* ptr, uint len)
    {
        uint data = (uint)*(int*)self;
        if (data != 0U && len <= (uint)*(int*)((nint)self + 8))
        {
            if (len != 0U)
                memmove((void*)data, (void*)ptr, len << 1);
        }
        else
        {
            uint count = len + 1U;
            uint size;
            if (count <= 2147483647U)
                size = count << 1;
            else
                size = uint.MaxValue;
            void* block = @new(size);
            if (len != 0U)
                memmove(block, (void*)ptr, len << 1);
            delete(data);
            *(int*)self = (int)block;
            *(int*)((nint)self + 8) = (int)len;
            data = (uint)block;
        }
        *(short*)((nint)data + (nint)(len << 1)) = (short)0;
        *(int*)((nint)self + 4) = (int)len;
        return self;
    }

    /// <summary>
    /// Assigns another WideString's text; assigning a WideString to itself changes nothing.
    /// </summary>
    internal static unsafe WideString* AssignWideString(WideString* self, WideString* str)
    {
        if (self == str)
            return self;
        return AssignWideString(self, (char*)*(int*)str, (uint)*(int*)((nint)str + 4));
    }

    /// <summary>Assigns the characters in [first, last).</summary>
    internal static unsafe WideString* AssignWideString(WideString* self, char* first, char* last)
    {
        return AssignWideString(self, first, (uint)(last - first));
    }

    /// <summary>
    /// MYSTR copy constructor. Every form the source holds is copied into a block of its own:
    /// the wide text@0, the UTF-8 text@4 with its length@8, and the buffer@12 with its size@16.
    /// </summary>
    internal static unsafe MYSTR* mystr_construct(MYSTR* self, MYSTR* source)
    {
        // Zeroes all five fields and copies the wide text when there is one.
        mystr_construct(self, (char*)*(int*)source);
        uint utf8 = (uint)*(int*)((nint)source + 4);
        if (utf8 != 0U)
        {
            // The UTF-8 text is terminated (it is converted with length -1), so it is copied up
            // to and including the terminator.
            uint bytes = 1U;
            while (*(byte*)((nint)utf8 + (nint)(bytes - 1U)) != 0)
                ++bytes;
            void* copy = @new(bytes);
            memmove(copy, (void*)utf8, bytes);
            *(int*)((nint)self + 4) = (int)copy;
            *(int*)((nint)self + 8) = *(int*)((nint)source + 8);
        }
        uint buffer = (uint)*(int*)((nint)source + 12);
        uint size = (uint)*(int*)((nint)source + 16);
        // A size of 0 means no buffer: destruction frees +12 and zeroes it and the size.
        if (buffer != 0U && size != 0U && size != uint.MaxValue)
        {
            // One spare byte keeps the copy terminated whether or not size counts the terminator.
            byte* copy = (byte*)@new(size + 1U);
            memmove(copy, (void*)buffer, size);
            copy[size] = 0;
            *(int*)((nint)self + 12) = (int)copy;
            *(int*)((nint)self + 16) = (int)size;
        }
        return self;
    }

    /// <summary>
    /// MYSTR assignment: frees every buffer self holds and copies every form of source as
    /// mystr_construct does. Assigning a MYSTR to itself changes nothing.
    /// </summary>
    internal static unsafe MYSTR* mystr_assign(MYSTR* self, MYSTR* source)
    {
        if (self == source)
            return self;
        delete(*(int*)self);
        delete(*(int*)((nint)self + 4));
        delete(*(int*)((nint)self + 12));
        return mystr_construct(self, source);
    }

    /// <summary>
    /// std::string assign(right, pos, count) over the 28-byte layout {inline text or heap
    /// pointer@0 (16 bytes), size@16, capacity@20}; the text is on the heap from capacity 16.
    /// Takes min(count, size - pos) characters from pos; pos past the size throws. Assigning a
    /// string's own substring moves it to the front in place. Example: "hello world", pos 6,
    /// count max gives "world" (size 5, still inline).
    /// </summary>
    internal static unsafe std.basic_string_char* AssignNarrowString(std.basic_string_char* self, std.basic_string_char* _Right, uint _Roff, uint _Count)
    {
        uint size = (uint)*(int*)((nint)_Right + 16);
        if (_Roff > size)
            throw new ArgumentOutOfRangeException(nameof(_Roff), "invalid string position");
        uint count = size - _Roff;
        if (_Count < count)
            count = _Count;
        sbyte* source = 16U <= (uint)*(int*)((nint)_Right + 20) ? (sbyte*)*(int*)_Right : (sbyte*)_Right;
        source = source + _Roff;
        uint capacity = (uint)*(int*)((nint)self + 20);
        if (self != _Right && count > capacity)
        {
            // The new capacity rounds up to 16n - 1 and the block holds one more for the
            // terminator. The old contents are not kept, since all of them are replaced.
            uint grown = count | 15U;
            if (grown == uint.MaxValue)
                grown = count;
            void* block = @new(grown + 1U);
            if (16U <= capacity)
                delete(*(int*)self);
            *(int*)self = (int)block;
            *(int*)((nint)self + 20) = (int)grown;
            capacity = grown;
        }
        sbyte* data = 16U <= capacity ? (sbyte*)*(int*)self : (sbyte*)self;
        if (count != 0U)
            memmove(data, source, count);
        data[count] = (sbyte)0;
        *(int*)((nint)self + 16) = (int)count;
        return self;
    }

    /// <summary>
    /// FMJI_V copy. No body reads its fields; like FMSP_V (a 16-byte header, then a MYSTR@16) it
    /// is read as a 20-byte header copied as it stands, then MYSTRs at 20 and 40, which get
    /// buffers of their own, so the copy shares no text with the source.
    /// </summary>
    internal static unsafe TYAKATOM_FMJI.FMJI_V* fmji_value_copy(TYAKATOM_FMJI.FMJI_V* target, TYAKATOM_FMJI.FMJI_V* source)
    {
        memmove(target, source, 20U);
        mystr_construct((MYSTR*)((nint)target + 20), (MYSTR*)((nint)source + 20));
        mystr_construct((MYSTR*)((nint)target + 40), (MYSTR*)((nint)source + 40));
        return target;
    }

    /// <summary>FMLI_V copy: the same 60-byte layout as FMJI_V.</summary>
    internal static unsafe TYAKATOM_FMLI.FMLI_V* fmli_value_copy(TYAKATOM_FMLI.FMLI_V* target, TYAKATOM_FMLI.FMLI_V* source)
    {
        return (TYAKATOM_FMLI.FMLI_V*)fmji_value_copy((TYAKATOM_FMJI.FMJI_V*)target, (TYAKATOM_FMJI.FMJI_V*)source);
    }

    /// <summary>MYDRIVE copy: MYSTR@0, MYSTR@20 and MYSTR@44 deep-copied, int@40 copied.</summary>
    internal static unsafe MYDRIVE* MyDriveCopyConstruct(MYDRIVE* target, MYDRIVE* source)
    {
        mystr_construct((MYSTR*)target, (MYSTR*)source);
        mystr_construct((MYSTR*)((nint)target + 20), (MYSTR*)((nint)source + 20));
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        mystr_construct((MYSTR*)((nint)target + 44), (MYSTR*)((nint)source + 44));
        return target;
    }

    /// <summary>TYAKFOMA copy: the seven MYSTRs at 0, 20, ..., 120 deep-copied.</summary>
    internal static unsafe TYAKFOMA* FomaCopyConstruct(TYAKFOMA* target, TYAKFOMA* source)
    {
        for (int offset = 0; offset <= 120; offset += 20)
            mystr_construct((MYSTR*)((nint)target + offset), (MYSTR*)((nint)source + offset));
        return target;
    }

    /// <summary>TYAKFOMA destruction: the seven MYSTRs are released with mystr_destroy.</summary>
    internal static unsafe void FomaDestroy(TYAKFOMA* foma)
    {
        for (int offset = 0; offset <= 120; offset += 20)
            mystr_destroy((MYSTR*)((nint)foma + offset));
    }

    /// <summary>
    /// TYAKFILE copy. The 320 bytes are copied first (flags 20-31, image@32, size@40,
    /// FILETIME@88, ints@116/@164, flag@312 and the rest), then the MYSTRs at 0, 48, 68, 96, 120,
    /// 144, 168, 232 and 292 get their own buffers, and the document handle@228 gets a new
    /// GCHandle to the same document, so destroying either file leaves the other intact.
    /// No accessor or caller touches 188-228 or 252-292, so nothing of the code's own is owned
    /// there: those bytes are copied as they stand.
    /// </summary>
    internal static unsafe TYAKFILE* FileCopyConstruct(TYAKFILE* target, TYAKFILE* source)
    {
        memmove(target, source, 320U);
        mystr_construct((MYSTR*)target, (MYSTR*)source);
        mystr_construct((MYSTR*)((nint)target + 48), (MYSTR*)((nint)source + 48));
        mystr_construct((MYSTR*)((nint)target + 68), (MYSTR*)((nint)source + 68));
        mystr_construct((MYSTR*)((nint)target + 96), (MYSTR*)((nint)source + 96));
        mystr_construct((MYSTR*)((nint)target + 120), (MYSTR*)((nint)source + 120));
        mystr_construct((MYSTR*)((nint)target + 144), (MYSTR*)((nint)source + 144));
        mystr_construct((MYSTR*)((nint)target + 168), (MYSTR*)((nint)source + 168));
        mystr_construct((MYSTR*)((nint)target + 232), (MYSTR*)((nint)source + 232));
        mystr_construct((MYSTR*)((nint)target + 292), (MYSTR*)((nint)source + 292));
        int handle = *(int*)((nint)source + 228);
        if (handle != 0)
        {
            object document = GCHandle.FromIntPtr(new IntPtr(handle)).Target;
            *(int*)((nint)target + 228) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(document));
        }
        return target;
    }

    /// <summary>
    /// TYAKFILE destruction: the nine MYSTRs are released with mystr_destroy and the document
    /// GCHandle@228 is freed and zeroed.
    /// </summary>
    internal static unsafe void FileDestroy(TYAKFILE* file)
    {
        int handle = *(int*)((nint)file + 228);
        if (handle != 0)
        {
            GCHandle.FromIntPtr(new IntPtr(handle)).Free();
            *(int*)((nint)file + 228) = 0;
        }
        mystr_destroy((MYSTR*)((nint)file + 292));
        mystr_destroy((MYSTR*)((nint)file + 232));
        mystr_destroy((MYSTR*)((nint)file + 168));
        mystr_destroy((MYSTR*)((nint)file + 144));
        mystr_destroy((MYSTR*)((nint)file + 120));
        mystr_destroy((MYSTR*)((nint)file + 96));
        mystr_destroy((MYSTR*)((nint)file + 68));
        mystr_destroy((MYSTR*)((nint)file + 48));
        mystr_destroy((MYSTR*)file);
    }

    /// <summary>
    /// TYAKDRIVE destruction. 84 bytes = a MYDRIVE (MYSTR@0, MYSTR@20, int@40, MYSTR@44) and a
    /// MYSTR@64, the same pair a tab content holds at 68 (drive) and 132 (path).
    /// </summary>
    internal static unsafe void TyakDriveDestroy(TYAKDRIVE* drive)
    {
        mystr_destroy((MYSTR*)((nint)drive + 64));
        mystr_destroy((MYSTR*)((nint)drive + 44));
        mystr_destroy((MYSTR*)((nint)drive + 20));
        mystr_destroy((MYSTR*)drive);
    }

    /// <summary>
    /// EQPRESET destruction: the int vector@20 is freed (IntListTidy) and the name@0 released.
    /// </summary>
    internal static unsafe void EqPresetDestroy(TYAKWAVEDITOR.EQPRESET* preset)
    {
        IntListTidy((std.vector_int*)((nint)preset + 20));
        mystr_destroy((MYSTR*)preset);
    }

    /// <summary>TYAKATOM destruction: frees the payload@12 and zeroes it.</summary>
    internal static unsafe void atom_destroy(TYAKATOM* atom)
    {
        delete(*(int*)((nint)atom + 12));
        *(int*)((nint)atom + 12) = 0;
    }

    /// <summary>
    /// TYAKTABCONTENT destruction: the path MYSTR@132 and the drive@68 (a MYDRIVE, MYSTRs at
    /// 68, 88 and 112) are released.
    /// </summary>
    internal static unsafe void TabContentDestroy(TYAKTABCONTENT* content)
    {
        mystr_destroy((MYSTR*)((nint)content + 132));
        mystr_destroy((MYSTR*)((nint)content + 112));
        mystr_destroy((MYSTR*)((nint)content + 88));
        mystr_destroy((MYSTR*)((nint)content + 68));
    }
}
