internal partial class Module1
{
  /// <summary>
  /// Zeroes all five 32-bit fields and, for non-null s, allocates len + 1 UTF-16 units at offset 0
  /// and copies s in; the UTF-8 pointer at offset 4 and the buffer at offset 12 stay null. Example:
  /// len 5 gives count 6 and a 12-byte block.
  /// </summary>
  internal static unsafe MYSTR* mystr_construct(MYSTR* self, char* s, uint len)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    *(int*)((nint)self + 12) = 0;
    *(int*)((nint)self + 16) = 0;
    if ((nint)s != 0)
    {
      uint count = len + 1U;
      uint size;
      // Above 2147483647 doubling would wrap, so the byte size saturates at uint.MaxValue instead.
      if (count <= 2147483647U)
        size = count << 1;
      else
        size = 4294967295U;
      void* buffer = @new(size);
      *(int*)self = (int)buffer;
      // 4294967295U is _TRUNCATE, so wcsncpy_s copies at most count - 1 units and terminates; a
      // shorter s stops at its own terminator.
      wcsncpy_s((char*)buffer, count, s, 4294967295U);
    }
    return self;
  }

  /// <summary>
  /// Frees the wide, UTF-8 and buffer blocks at offsets 0, 4 and 12 and zeroes all five fields, the
  /// state the parameterless mystr_construct leaves.
  /// </summary>
  internal static unsafe void mystr_destroy(MYSTR* self)
  {
    delete((void*)*(int*)self);
    *(int*)self = 0;
    delete((void*)*(int*)((nint)self + 4));
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    delete((void*)*(int*)((nint)self + 12));
    *(int*)((nint)self + 12) = 0;
    *(int*)((nint)self + 16) = 0;
  }

  /// <summary>
  /// Returns 0 at the first of the 16 bytes that differs, and 1 only when all of them match.
  /// </summary>
  internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
  {
    byte* left = (byte*)rguid1;
    byte* right = (byte*)rguid2;
    for (uint index = 0U; index < 16U; ++index)
    {
      if (left[index] != right[index])
        return 0;
    }
    return 1;
  }

  /// <summary>
  /// Frees the first field's block but keeps the pointer, so the PATH must not be used or destroyed
  /// again.
  /// </summary>
  internal static unsafe void DestroyPath(PATH* self)
  {
    delete((void*)*(int*)self);
  }

  /// <summary>
  /// Counts units to the terminator and passes AssignWideString a begin pointer and an end pointer
  /// len * 2 bytes on: "ab" gives an end 4 bytes past ptr, at its terminator.
  /// </summary>
  internal static unsafe PATH* AssignPath(PATH* self, char* ptr)
  {
    uint len = 0;
    char* ptr1 = ptr;
    if ((int) *(ushort*)ptr != 0)
    {
      do
      {
        ++ptr1;
        ++len;
      }
      while ((int) *(ushort*)ptr1 != 0);
    }
    Module1.AssignWideString((WideString*) self, ptr, (char*) ((int) (len * 2U) + (nint) ptr));
    return self;
  }

  /// <summary>
  /// Offset 20 is the capacity and 16 the length; a capacity of 8 or more means heap text at offset
  /// 0, which is freed. The reset leaves the empty inline state: capacity 7, length 0, terminator
  /// first.
  /// </summary>
  internal static unsafe void TidyWideString(std.wstring* self)
  {
    if (8U <= (uint)*(int*)((nint)self + 20))
      delete((void*)*(int*)self);
    *(int*)((nint)self + 20) = 7;
    *(int*)((nint)self + 16) = 0;
    *(short*)self = (short)0;
  }

  /// <summary>
  /// Fields are text pointer, length and capacity, as GrowWideString reads them.
  /// </summary>
  internal static unsafe WideString* ConstructWideString(WideString* self, char* ptr)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    // Even an empty string gets a 2-byte terminated block, so GetWideStringText never returns null
    // after construction.
    if ((int) *(ushort*)ptr == 0)
    {
      void* data = @new(2U);
      *(int*)self = (int)data;
      *(short*)data = (short)0;
      *(int*)((nint)self + 4) = 0;
      *(int*)((nint)self + 8) = 0;
    }
    else
    {
      // For "abc" len ends at 3, the count AssignWideString receives.
      char* ptr1 = ptr;
      uint len = 0;
      do
      {
        ++ptr1;
        ++len;
      }
      while ((int) *(ushort*)ptr1 != 0);
      Module1.AssignWideString(self, ptr, len);
    }
    return self;
  }

  /// <summary>
  /// Copy construction. Emptiness is read from the source's length at offset 4, not its pointer, so
  /// an empty source gets the same fresh 2-byte block as the char* form.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe WideString* ConstructWideString(WideString* self, WideString* str)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    if (*(int*)((nint)str + 4) == 0)
    {
      void* data = @new(2U);
      *(int*)self = (int)data;
      *(short*)data = (short)0;
      *(int*)((nint)self + 4) = 0;
      *(int*)((nint)self + 8) = 0;
    }
    else
      Module1.AssignWideString(self, str);
    return self;
  }

  /// <summary>
  /// Frees the text but leaves every field as it was, so the WideString is unusable afterwards.
  /// </summary>
  internal static unsafe void DestroyWideString(WideString* self)
  {
    delete((void*)*(int*)self);
  }

  /// <summary>
  /// GrowWideString frees and replaces this block, so a pointer taken here is stale after growth.
  /// </summary>
  internal static unsafe char* GetWideStringText(WideString* self)
  {
    return (char*)*(int*)self;
  }

  /// <summary>
  /// Nothing changes while the capacity at offset 8 covers len. Otherwise capacity becomes len +
  /// extra, capacity + 1 units are allocated, the current length of units is copied and terminated,
  /// and the old block is freed only after that copy; the length field is unchanged. Example: len
  /// 10 with extra 6 gives capacity 16 and 34 bytes.
  /// </summary>
  internal static unsafe void GrowWideString(WideString* self, uint len, uint extra)
  {
    if (len <= (uint)*(int*)((nint)self + 8))
      return;
    uint capacity = extra + len;
    uint count = capacity + 1U;
    uint size;
    if (count <= 2147483647U)
      size = count << 1;
    else
      size = uint.MaxValue;
    char* data = (char*)@new(size);
    uint old = (uint)*(int*)self;
    if (old != 0U)
    {
      uint length = (uint)*(int*)((nint)self + 4);
      if (length > 0U)
        memmove((void*)data, (void*)old, length << 1);
    }
    *(short*)(data + *(int*)((nint)self + 4)) = (short)0;
    delete((void*)*(int*)self);
    *(int*)self = (int)data;
    *(int*)((nint)self + 8) = (int)capacity;
  }

  /// <summary>
  /// Null after the parameterless constructor or a null source.
  /// </summary>
  internal static unsafe char* mystr_get_unicode(MYSTR* self)
  {
    return (char*)*(int*)self;
  }

  /// <summary>
  /// Keeps only the final path component of the wide text and returns the new block, or null when
  /// there is no text: C:\dir\a.txt becomes a.txt, count 6, 12 bytes. Offsets 4 and 12 are
  /// untouched.
  /// </summary>
  internal static unsafe char* mystr_strip_path(MYSTR* self)
  {
    uint path = (uint)*(int*)self;
    if (path == 0U)
      return (char*) 0;
    // The file name pointer lies inside the old block, so the copy must finish before that block
    // is deleted.
    char* ptr1 = Module1.PathFindFileNameW((char*)path);
    char* ptr2 = ptr1;
    if ((int) *(short*)ptr1 != 0)
    {
      do
      {
        ++ptr2;
      }
      while ((int) *(short*)ptr2 != 0);
    }
    uint count = (uint)(int) (ptr2 - ptr1 + 1L);
    uint size;
    if (count <= 2147483647U)
      size = count << 1;
    else
      size = uint.MaxValue;
    char* data = (char*)@new(size);
    wcscpy_s(data, count, ptr1);
    delete((void*)*(int*)self);
    *(int*)self = (int)data;
    return data;
  }

  /// <summary>
  /// Null from every shown constructor; mystr_assign frees and clears it.
  /// </summary>
  internal static unsafe sbyte* mystr_get_buffer(MYSTR* self)
  {
    return (sbyte*)*(int*)((nint)self + 12);
  }

  internal static unsafe void DestroyCharBuffer(msclr.interop.details.char_buffer* self)
  {
    delete((void*)*(int*)self);
  }

  internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
  {
    return Module1.MessageBoxW(hWnd, lpText, lpCaption, uType);
  }

  internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
  {
    return Module1.SendMessageW(hWnd, Msg, wParam, lParam);
  }

  internal static unsafe void AdjustRect(MYWINDOW* self, int value, tagRECT* rect)
  {
  }

  /// <summary>
  /// All fields zero, so each getter returns null.
  /// </summary>
  internal static unsafe MYSTR* mystr_construct(MYSTR* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    *(int*)((nint)self + 12) = 0;
    *(int*)((nint)self + 16) = 0;
    return self;
  }

  /// <summary>
  /// Measures s itself and copies it whole with wcscpy_s; a null s leaves every field zero.
  /// </summary>
  internal static unsafe MYSTR* mystr_construct(MYSTR* self, char* s)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    *(int*)((nint)self + 12) = 0;
    *(int*)((nint)self + 16) = 0;
    if ((nint)s != 0)
    {
      char* ptr = s;
      if ((int) *(short*)s != 0)
      {
        do
        {
          ++ptr;
        }
        while ((int) *(short*)ptr != 0);
      }
      // count includes the terminator: "abc" gives 4 and an 8-byte block.
      uint count = (uint)(int) (ptr - s + 1L);
      uint size;
      if (count <= 2147483647U)
        size = count << 1;
      else
        size = uint.MaxValue;
      void* data = @new(size);
      *(int*)self = (int)data;
      wcscpy_s((char*)data, count, s);
    }
    return self;
  }

  /// <summary>
  /// Copies s over the wide text and returns s, not the copy. An s equal to the current block
  /// returns at once, since deleting first would free the source; s must be non-null and must not
  /// point elsewhere in the old block. The UTF-8 and buffer blocks are then freed and offsets 8 and
  /// 16 zeroed.
  /// </summary>
  internal static unsafe char* mystr_assign(MYSTR* self, char* s)
  {
    uint old = (uint)*(int*)self;
    if ((nint) s == (nint) (nuint) old)
      return s;
    delete((void*)old);
    char* ptr1 = s;
    if ((int) *(short*)s != 0)
    {
      do
      {
        ++ptr1;
      }
      while ((int) *(short*)ptr1 != 0);
    }
    uint count = (uint)(int) (ptr1 - s + 1L);
    uint size;
    if (count <= 2147483647U)
      size = count << 1;
    else
      size = uint.MaxValue;
    void* data = @new(size);
    *(int*)self = (int)data;
    wcscpy_s((char*)data, count, s);
    delete((void*)*(int*)((nint)self + 4));
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    delete((void*)*(int*)((nint)self + 12));
    *(int*)((nint)self + 12) = 0;
    *(int*)((nint)self + 16) = 0;
    return s;
  }

  /// <summary>
  /// Window procedure for WM_LBUTTONDOWN (513) and WM_PAINT (15). The saved previousWindowProc runs
  /// first and the caret is hidden after it, as that procedure may show it again. Without it,
  /// messages go to DefWindowProcW and the caret is left as it is.
  /// </summary>
  internal static unsafe int CaretHidingWindowProc(HWND__* hwnd, uint uMsg, uint wParam, int lParam)
  {
    if (uMsg != 513U && uMsg != 15U)
    {
      return previousWindowProc != null ? Module1.CallWindowProcW(previousWindowProc, hwnd, uMsg, wParam, lParam) : Module1.DefWindowProcW(hwnd, uMsg, wParam, lParam);
    }
    if (previousWindowProc == null)
      return Module1.DefWindowProcW(hwnd, uMsg, wParam, lParam);
    int result = Module1.CallWindowProcW(previousWindowProc, hwnd, uMsg, wParam, lParam);
    Module1.HideCaret(hwnd);
    return result;
  }

  /// <summary>
  /// Empty body, so the finally blocks that call it release nothing.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* place)
  {
  }

  /// <summary>
  /// Null from the shown constructors; mystr_assign frees and clears it.
  /// </summary>
  internal static unsafe sbyte* mystr_get_utf8(MYSTR* self)
  {
    return (sbyte*)*(int*)((nint)self + 4);
  }

  /// <summary>
  /// Narrow form of TidyWideString: heap text from capacity 16, reset to capacity 15 and length 0.
  /// </summary>
  internal static unsafe void TidyNarrowString(std.basic_string_char* self)
  {
    if (16U <= (uint)*(int*)((nint)self + 20))
      delete((void*)*(int*)self);
    *(int*)((nint)self + 20) = 15;
    *(int*)((nint)self + 16) = 0;
    *(sbyte*)self = (sbyte)0;
  }

  internal static unsafe void DestroyNarrowStringList(std.vector_string* self)
  {
    Module1.TidyNarrowStringList(self);
  }

  /// <summary>
  /// Appends a copy of *_Val. If _Val is in this vector, its index is taken before the reserve may
  /// move the storage, and the source is rebuilt from the possibly new base. Example: _Val at begin
  /// + 56 gives index 2 with the 28-byte stride.
  /// </summary>
  internal static unsafe void PushNarrowString(std.vector_string* self, std.basic_string_char* _Val)
  {
    // Vector fields: begin at 0, end of elements at 4, end of storage at 8; each string is 28
    // bytes.
    uint last = (uint)*(int*)((nint)self + 4);
    bool inside = (nuint)_Val < last && (uint)*(int*)self <= (nuint)_Val;
    if (inside)
    {
      nint index = ((nint)_Val - *(int*)self) / 28;
      // Reserve runs only when the vector is full.
      if ((int) last == *(int*)((nint)self + 8))
        Module1.NarrowStringListReserve(self, 1U);
      std.basic_string_char* source = (std.basic_string_char*)(index * 28 + *(int*)self);
      std.basic_string_char* target = (std.basic_string_char*)*(int*)((nint)self + 4);
      bool constructed = false;
      try
      {
        // A null slot is skipped; otherwise it becomes an empty inline string and
        // AssignNarrowString copies the source whole, from 0 for uint.MaxValue.
        if (target != null)
        {
          *(int*)((nint)target + 20) = 15;
          *(int*)((nint)target + 16) = 0;
          *(sbyte*)target = (sbyte)0;
          Module1.AssignNarrowString(target, source, 0U, uint.MaxValue);
        }
        constructed = true;
      }
      finally
      {
        // The end pointer moves only after the copy. If AssignNarrowString throws, the slot stays
        // outside the vector, and the placement delete here is the only cleanup.
        if (!constructed)
          Module1.delete((void*) target, (void*) target);
      }
      *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 28;
    }
    else
    {
      // _Val is not one of this vector's elements, so it is used as given.
      if ((int) last == *(int*)((nint)self + 8))
        Module1.NarrowStringListReserve(self, 1U);
      void* _Address = (void*)*(int*)((nint)self + 4);
      std.basic_string_char* place = (std.basic_string_char*)_Address;
      bool constructed = false;
      try
      {
        if (_Address != null)
        {
          *(int*)((nint)_Address + 20) = 15;
          *(int*)((nint)_Address + 16) = 0;
          *(sbyte*)_Address = (sbyte)0;
          Module1.AssignNarrowString((std.basic_string_char*)_Address, _Val, 0U, uint.MaxValue);
        }
        constructed = true;
      }
      finally
      {
        if (!constructed)
          Module1.delete((void*) place, _Address);
      }
      *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 28;
    }
  }

  /// <summary>
  /// With storage present, orphanAll invalidates iterators, each 28-byte element is reset with any
  /// heap text freed, and the block is freed. The three pointers are zeroed either way, so a
  /// repeated call only zeroes them again.
  /// </summary>
  internal static unsafe void TidyNarrowStringList(std.vector_string* self)
  {
    if (*(int*)self != 0)
    {
      Module1.orphanAll((std._Container_base0*) self);
      std.basic_string_char* end = (std.basic_string_char*)*(int*)((nint)self + 4);
      std.basic_string_char* item = (std.basic_string_char*)*(int*)self;
      if (item != end)
      {
        do
        {
          if (16U <= (uint)*(int*)((nint)item + 20))
            Module1.delete((void*)*(int*)item);
          *(int*)((nint)item + 20) = 15;
          *(int*)((nint)item + 16) = 0;
          *(sbyte*)item = (sbyte)0;
          item = (std.basic_string_char*)((nint)item + 28);
        }
        while (item != end);
      }
      Module1.delete((void*)*(int*)self);
    }
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
  }

  /// <summary>
  /// True when _Ptr lies in [begin, begin + length), begin being the heap block from capacity 16
  /// and the inline bytes below it. Length 5 at B gives true for B + 4, and false for B + 5 and for
  /// null.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsInside(std.basic_string_char* self, sbyte* _Ptr)
  {
    if ((nint) _Ptr != 0)
    {
      uint capacity = (uint)*(int*)((nint)self + 20);
      sbyte* begin;
      if (16U <= capacity)
        begin = (sbyte*)*(int*)self;
      else
        begin = (sbyte*)self;
      if ((nuint) _Ptr >= (nuint) begin)
      {
        if (16U <= capacity)
          begin = (sbyte*)*(int*)self;
        else
          begin = (sbyte*)self;
        if ((nuint) (*(int*)((nint)self + 16) + (nint) begin) > (nuint) _Ptr)
          return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Resets each element in [_First, _Last) to empty, freeing heap text, but keeps the storage; an
  /// empty range does nothing.
  /// </summary>
  internal static unsafe void DestroyNarrowStrings(std.vector_string* self, std.basic_string_char* _First, std.basic_string_char* _Last)
  {
    std.basic_string_char* item = _First;
    if (_First != _Last)
    {
      do
      {
        if (16U <= (uint)*(int*)((nint)item + 20))
          Module1.delete((void*)*(int*)item);
        *(int*)((nint)item + 20) = 15;
        *(int*)((nint)item + 16) = 0;
        *(sbyte*)item = (sbyte)0;
        item = (std.basic_string_char*) ((nint) item + 28);
      }
      while (item != _Last);
    }
  }

  internal static unsafe void DeallocateNarrowStrings(std.allocator_string* self, std.basic_string_char* _Ptr, uint count)
  {
    Module1.delete((void*) _Ptr);
  }

  /// <summary>
  /// Passes the allocator at offset 12 of the vector and a non-scalar iterator tag; the result
  /// comes back unchanged.
  /// </summary>
  internal static unsafe std.basic_string_char* UninitializedCopyNarrowStrings(
    std.vector_string* self,
    std.basic_string_char* _First,
    std.basic_string_char* _Last,
    std.basic_string_char* _Ptr)
  {
    std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
    return Module1.NarrowStringUninitializedCopy(_First, _Last, _Ptr, (std.allocator_string*) ((nint) self + 12), 0, tag);
  }

  internal static unsafe void DestroyNarrowString(std.allocator_string* _Alval, std.basic_string_char* _Pdest)
  {
    if (16U <= (uint)*(int*)((nint)_Pdest + 20))
      Module1.delete((void*)*(int*)_Pdest);
    *(int*)((nint)_Pdest + 20) = 15;
    *(int*)((nint)_Pdest + 16) = 0;
    *(sbyte*)_Pdest = (sbyte)0;
  }

  /// <summary>
  /// Builds an empty inline string at _Pdest, then moves _Src into it; a null _Pdest does nothing.
  /// </summary>
  internal static unsafe void MoveConstructNarrowString(std.allocator_string* _Alval, std.basic_string_char* _Pdest, std.basic_string_char* _Src)
  {
    std.basic_string_char* place = _Pdest;
    bool constructed = false;
    try
    {
      if (_Pdest != null)
      {
        *(int*)((nint)_Pdest + 20) = 15;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = (sbyte)0;
        Module1.MoveAssignNarrowString(_Pdest, _Src);
      }
      constructed = true;
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) place, (void*) _Pdest);
    }
  }

  /// <summary>
  /// Self-move does nothing. Self's heap text is freed; a source below capacity 16 has length + 1
  /// inline bytes copied, else its heap pointer is taken and the source's copy zeroed. Length and
  /// capacity then move across and the source's become 0, so it reads as empty.
  /// </summary>
  internal static unsafe std.basic_string_char* MoveAssignNarrowString(std.basic_string_char* self, std.basic_string_char* _Right)
  {
    if (self != _Right)
    {
      if (16U <= (uint)*(int*)((nint)self + 20))
        Module1.delete((void*)*(int*)self);
      *(int*)((nint)self + 20) = 15;
      *(int*)((nint)self + 16) = 0;
      *(sbyte*)self = (sbyte)0;
      if ((uint)*(int*)((nint)_Right + 20) < 16U)
        memmove((void*) self, (void*) _Right, (uint)(*(int*)((nint)_Right + 16) + 1));
      else
      {
        *(int*)self = *(int*)_Right;
        *(int*)_Right = 0;
      }
      *(int*)((nint)self + 16) = *(int*)((nint)_Right + 16);
      *(int*)((nint)self + 20) = *(int*)((nint)_Right + 20);
      *(int*)((nint)_Right + 16) = 0;
      *(int*)((nint)_Right + 20) = 0;
    }
    return self;
  }

  /// <summary>
  /// Below 128 gives 1, a bit in the third byte gives 3, and one in the second gives 2: 0x8FA1A1
  /// gives 3, 0xA4A2 gives 2, a lone 0x8E gives -400.
  /// </summary>
  internal static int eucjp_code_to_mbclen(uint code)
  {
    if (code < 128U)
      return 1;
    if (((int) code & 16711680) != 0)
      return 3;
    return ((int) code & 65280) != 0 ? 2 : -400;
  }

  /// <summary>
  /// 1 for 142, 143 and bytes up to 126, and 0 for 127 and other higher bytes; end is not read.
  /// </summary>
  internal static unsafe int eucjp_is_allowed_reverse_match(byte* s, byte* end)
  {
    switch (*s)
    {
      case 142:
      case 143:
        return 1;
      default:
        return (uint) *s > 126U ? 0 : 1;
    }
  }

  /// <summary>
  /// 1 for bytes up to 126, else 0; end is not read.
  /// </summary>
  internal static unsafe int euckr_is_allowed_reverse_match(byte* s, byte* end)
  {
    return (uint) *s <= 126U ? 1 : 0;
  }

  internal static unsafe int euctw_is_allowed_reverse_match(byte* s, byte* end)
  {
    return (uint) *s <= 126U ? 1 : 0;
  }

  /// <summary>
  /// Writes the fold alternatives of the byte at p into items and returns their count; items needs
  /// room for up to 4. A-Z and a-z swap by 32, 192-222 rise by 32 and 224-254 fall by 32, except
  /// 215 and 247; 223 gets four two-code spellings. 215, 247 and 255 give 0.
  /// </summary>
  internal static unsafe int iso8859_1_get_case_fold_codes_by_str(
    uint flag,
    byte* p,
    byte* end,
    OnigCaseFoldCodeItem* items)
  {
    byte ch = *p;
    if (65U <= (uint) ch && (uint) ch <= 90U)
    {
      items->byte_len = 1;
      items->code_len = 1;
      items->code[0] = (uint) *p + 32U;
      // An S followed by S or s before end adds a two-byte item folding to 223: "Ss" gives s, then
      // 223 over 2 bytes, and returns 2.
      if ((sbyte) *p == 83)
      {
        byte* pEnd = p + 1;
        if ((nuint) end > (nuint) pEnd)
        {
          byte next = *pEnd;
          if ((int) next == 83 || (int) next == 115)
          {
            items[1].byte_len = 2;
            items[1].code_len = 1;
            items[1].code[0] = 223U;
            return 2;
          }
        }
      }
      return 1;
    }
    if (97U <= (uint) ch && (uint) ch <= 122U)
    {
      items->byte_len = 1;
      items->code_len = 1;
      items->code[0] = (uint) *p - 32U;
      // Lowercase mirror of the S case.
      if ((sbyte) *p == 115)
      {
        byte* pEnd = p + 1;
        if ((nuint) end > (nuint) pEnd)
        {
          byte next = *pEnd;
          if ((int) next == 115 || (int) next == 83)
          {
            items[1].byte_len = 2;
            items[1].code_len = 1;
            items[1].code[0] = 223U;
            return 2;
          }
        }
      }
      return 1;
    }
    if (192U <= (uint) ch && (uint) ch <= 207U)
    {
      items->byte_len = 1;
      items->code_len = 1;
      items->code[0] = (uint) *p + 32U;
      return 1;
    }
    if (208U <= (uint) ch && (uint) ch <= 223U)
    {
      // -33 is byte 223 as a signed byte; it yields ss, SS, sS and Ss, each spanning one byte.
      if ((sbyte) *p == -33)
      {
        items->byte_len = 1;
        items->code_len = 2;
        items->code[0] = 115U;
        items->code[1] = 115U;
        items[1].byte_len = 1;
        items[1].code_len = 2;
        items[1].code[0] = 83U;
        items[1].code[1] = 83U;
        items[2].byte_len = 1;
        items[2].code_len = 2;
        items[2].code[0] = 115U;
        items[2].code[1] = 83U;
        items[3].byte_len = 1;
        items[3].code_len = 2;
        items[3].code[0] = 83U;
        items[3].code[1] = 115U;
        return 4;
      }
      // -41 is byte 215, which falls through to 0.
      if ((sbyte) *p != -41)
      {
        items->byte_len = 1;
        items->code_len = 1;
        items->code[0] = (uint) *p + 32U;
        return 1;
      }
    }
    else
    {
      if (224U <= (uint) ch && (uint) ch <= 239U)
      {
        items->byte_len = 1;
        items->code_len = 1;
        items->code[0] = (uint) *p - 32U;
        return 1;
      }
      // -9 is byte 247, left out so it gives 0.
      if (240U <= (uint) ch && (uint) ch <= 254U && (sbyte) *p != -9)
      {
        items->byte_len = 1;
        items->code_len = 1;
        items->code[0] = (uint) *p - 32U;
        return 1;
      }
    }
    return 0;
  }

  /// <summary>
  /// Writes the high byte only when bits 8-15 are set, then the low byte: 0x82A0 gives 82 A0 and 2,
  /// 0x41 gives 41 and 1; bits above 15 are dropped.
  /// </summary>
  internal static unsafe int sjis_code_to_mbc(uint code, byte* buf)
  {
    byte* pbyte1 = buf;
    if (((int) code & 65280) != 0)
    {
      *(sbyte*) pbyte1 = (sbyte) ((int) code >>> 8);
      pbyte1 = buf + 1;
    }
    *(sbyte*) pbyte1 = (sbyte) code;
    return (int) unchecked (pbyte1 - buf + 1L);
  }

  /// <summary>
  /// Returns 0 when the keys are equal, 1 otherwise. The matching code2_hash sums the fields, so
  /// equal keys always hash alike.
  /// </summary>
  internal static unsafe int code2_cmp(uint* x, uint* y)
  {
    return (int) *x == (int) *y && (int) *(uint*)((nint)x + 4) == (int) *(uint*)((nint)y + 4) ? 0 : 1;
  }

  internal static unsafe int code2_hash(uint* x)
  {
    return (int) *(uint*)((nint)x + 4) + (int) *x;
  }

  /// <summary>
  /// Three-field code2_cmp; code3_hash sums all three, wrapping on overflow.
  /// </summary>
  internal static unsafe int code3_cmp(uint* x, uint* y)
  {
    return (int) *x == (int) *y && (int) *(uint*)((nint)x + 4) == (int) *(uint*)((nint)y + 4) && (int) *(uint*)((nint)x + 8) == (int) *(uint*)((nint)y + 8) ? 0 : 1;
  }

  internal static unsafe int code3_hash(uint* x)
  {
    return (int) *(uint*)((nint)x + 8) + (int) *(uint*)((nint)x + 4) + (int) *x;
  }

  /// <summary>
  /// Both bytes must lie before end; only 00 0A matches.
  /// </summary>
  internal static unsafe int utf16be_is_mbc_newline(byte* p, byte* end)
  {
    byte* pEnd = p + 1;
    return (nuint) pEnd < (nuint) end && (int) *pEnd == 10 && (int) *p == 0 ? 1 : 0;
  }

  /// <summary>
  /// Lead bytes D8-DB start a surrogate pair, decoded from four bytes; end is not read, so the
  /// caller must supply them. D8 3D DE 00 gives ((0 * 64 + 61) * 4 + 222 + 36) * 256 = 0x1F600.
  /// </summary>
  internal static unsafe uint utf16be_mbc_to_code(byte* p, byte* end)
  {
    byte first = *p;
    byte second;
    uint code;
    if (((int) first & 252) == 216)
    {
      second = *(p + 1);
      code = (uint) ((((int) first * 4 + ((int) second >>> 6) - 864) * 64 + ((int) second & 63)) * 4 + (int) *(p + 2) + 36) * 256U + (uint) *(p + 3);
    }
    else
      code = (uint) ((int) first * 256) + (uint) *(p + 1);
    return code;
  }

  /// <summary>
  /// Codes above 0xFFFF need a surrogate pair, 4 bytes; others take 2.
  /// </summary>
  internal static int utf16be_code_to_mbclen(uint code)
  {
    return code > (uint) ushort.MaxValue ? 4 : 2;
  }

  /// <summary>
  /// U+1F600 has plane 0 and high byte 0xF6 and becomes D8 3D DE 00, the input utf16be_mbc_to_code
  /// reads back.
  /// </summary>
  internal static unsafe int utf16be_code_to_mbc(uint code, byte* buf)
  {
    if (code <= (uint) ushort.MaxValue)
    {
      *(sbyte*) buf = (sbyte) ((int) code >>> 8);
      *(sbyte*) (buf + 1) = (sbyte) code;
      return 2;
    }
    uint plane = (code >> 16) - 1U;
    *(sbyte*) buf = (sbyte) (((int) plane >>> 2) + 216);
    byte* pbyte1 = buf + 1;
    uint high = code >> 8 & (uint) byte.MaxValue;
    *(sbyte*) pbyte1 = (sbyte) (((int) plane & 3) * 64 + ((int) high >>> 2));
    byte* pbyte2 = pbyte1 + 1;
    *(sbyte*) pbyte2 = (sbyte) (((int) high & 3) + 220);
    *(sbyte*) (pbyte2 + 1) = (sbyte) code;
    return 4;
  }

  /// <summary>
  /// An odd offset from start drops one byte; a unit led by DC-DF, a low surrogate, that lies past
  /// start + 1 steps back 2. start + 3 becomes start + 2, or start if that byte is DE.
  /// </summary>
  internal static unsafe byte* utf16be_left_adjust_char_head(byte* start, byte* s)
  {
    if ((nuint) s <= (nuint) start)
      return s;
    if (((long)(nuint) s - (long)(nuint) start) % 2L == 1L)
      s = --s;
    if (((int) *s & 252) == 220 && (nuint) s > (nuint) (start + 1L))
      s -= 2L;
    return s;
  }

  internal static int utf16le_code_to_mbclen(uint code)
  {
    return code > (uint) ushort.MaxValue ? 4 : 2;
  }

  /// <summary>
  /// Both bytes must lie before end; only 0A 00 matches.
  /// </summary>
  internal static unsafe int utf16le_is_mbc_newline(byte* p, byte* end)
  {
    byte* pEnd = p + 1;
    return (nuint) pEnd < (nuint) end && (int) *p == 10 && (int) *pEnd == 0 ? 1 : 0;
  }

  internal static unsafe uint utf16le_mbc_to_code(byte* p, byte* end)
  {
    byte low = *p;
    byte second = low;
    byte high = *(p + 1);
    uint code;
    // The pair arithmetic of utf16be_mbc_to_code, with each unit stored low byte first. So p[3] is
    // the low surrogate's lead byte and p[2] its last byte.
    if (((int) high & 252) == 216)
      code = (uint) ((((int) high * 4 + ((int) second >>> 6) - 864) * 64 + ((int) second & 63)) * 4 + (int) *(p + 3) + 36) * 256U + (uint) *(p + 2);
    else
      code = (uint) ((int) high * 256) + (uint) low;
    return code;
  }

  internal static unsafe int utf16le_code_to_mbc(uint code, byte* buf)
  {
    // One unit, low byte first: 0x20AC gives AC 20.
    if (code <= (uint) ushort.MaxValue)
    {
      *(sbyte*) buf = (sbyte) code;
      *(sbyte*) (buf + 1) = (sbyte) ((int) code >>> 8);
      return 2;
    }
    // The split of utf16be_code_to_mbc with each unit written low byte first. U+1F600 becomes 3D D8
    // 00 DE.
    uint plane = (code >> 16) - 1U;
    uint high = code >> 8 & (uint) byte.MaxValue;
    *(sbyte*) buf = (sbyte) (((int) plane & 3) * 64 + ((int) high >>> 2));
    byte* pbyte1 = buf + 1;
    *(sbyte*) pbyte1 = (sbyte) (((int) plane >>> 2) + 216);
    byte* pbyte2 = pbyte1 + 1;
    *(sbyte*) pbyte2 = (sbyte) code;
    *(sbyte*) (pbyte2 + 1) = (sbyte) (((int) high & 3) + 220);
    return 4;
  }

  /// <summary>
  /// As in the big-endian form, but the surrogate test reads s[1], a little-endian unit's high
  /// byte.
  /// </summary>
  internal static unsafe byte* utf16le_left_adjust_char_head(byte* start, byte* s)
  {
    if ((nuint) s <= (nuint) start)
      return s;
    if (((long)(nuint) s - (long)(nuint) start) % 2L == 1L)
      s = --s;
    if (((int) *(s + 1) & 252) == 220 && (nuint) s > (nuint) (start + 1L))
      s -= 2L;
    return s;
  }

  internal static unsafe int utf32be_mbc_enc_len(byte* p)
  {
    return 4;
  }

  /// <summary>
  /// All four bytes must lie before end, and only 00 00 00 0A matches.
  /// </summary>
  internal static unsafe int utf32be_is_mbc_newline(byte* p, byte* end)
  {
    byte* pEnd = p + 3;
    return (nuint) pEnd < (nuint) end && (int) *pEnd == 10 && (int) *(p + 2) == 0 && (int) *(p + 1) == 0 && (int) *p == 0 ? 1 : 0;
  }

  /// <summary>
  /// 00 01 F6 00 gives 0x1F600; end is not read.
  /// </summary>
  internal static unsafe uint utf32be_mbc_to_code(byte* p, byte* end)
  {
    return (uint) (((int) *p * 256 + (int) *(p + 1)) * 256 + (int) *(p + 2)) * 256U + (uint) *(p + 3);
  }

  internal static int utf32be_code_to_mbclen(uint code)
  {
    return 4;
  }

  internal static unsafe int utf32be_code_to_mbc(uint code, byte* buf)
  {
    *(sbyte*) buf = (sbyte) ((int) code >>> 24);
    byte* pbyte1 = buf + 1;
    *(sbyte*) pbyte1 = (sbyte) ((int) code >>> 16);
    byte* pbyte2 = pbyte1 + 1;
    *(sbyte*) pbyte2 = (sbyte) ((int) code >>> 8);
    *(sbyte*) (pbyte2 + 1) = (sbyte) code;
    return 4;
  }

  /// <summary>
  /// Rounds down to a 4-byte step from start: start + 7 becomes start + 4.
  /// </summary>
  internal static unsafe byte* utf32be_left_adjust_char_head(byte* start, byte* s)
  {
    if ((nuint) s <= (nuint) start)
      return s;
    return s - ((long)(nuint) s - (long)(nuint) start) % 4L;
  }

  internal static unsafe int utf32le_mbc_enc_len(byte* p)
  {
    return 4;
  }

  /// <summary>
  /// All four bytes must lie before end, and only 0A 00 00 00 matches.
  /// </summary>
  internal static unsafe int utf32le_is_mbc_newline(byte* p, byte* end)
  {
    byte* pEnd = p + 3;
    return (nuint) pEnd < (nuint) end && (int) *p == 10 && (int) *(p + 1) == 0 && (int) *(p + 2) == 0 && (int) *pEnd == 0 ? 1 : 0;
  }

  /// <summary>
  /// 00 F6 01 00 gives 0x1F600.
  /// </summary>
  internal static unsafe uint utf32le_mbc_to_code(byte* p, byte* end)
  {
    return (uint) (((int) *(p + 3) * 256 + (int) *(p + 2)) * 256 + (int) *(p + 1)) * 256U + (uint) *p;
  }

  internal static int utf32le_code_to_mbclen(uint code)
  {
    return 4;
  }

  internal static unsafe int utf32le_code_to_mbc(uint code, byte* buf)
  {
    *(sbyte*) buf = (sbyte) code;
    byte* pbyte1 = buf + 1;
    *(sbyte*) pbyte1 = (sbyte) ((int) code >>> 8);
    byte* pbyte2 = pbyte1 + 1;
    *(sbyte*) pbyte2 = (sbyte) ((int) code >>> 16);
    *(sbyte*) (pbyte2 + 1) = (sbyte) ((int) code >>> 24);
    return 4;
  }

  internal static unsafe byte* utf32le_left_adjust_char_head(byte* start, byte* s)
  {
    if ((nuint) s <= (nuint) start)
      return s;
    return s - ((long)(nuint) s - (long)(nuint) start) % 4L;
  }

  /// <summary>
  /// Only a single 0x0A byte before end counts.
  /// </summary>
  internal static unsafe int utf8_is_mbc_newline(byte* p, byte* end)
  {
    return (nuint) p < (nuint) end && (int) *p == 10 ? 1 : 0;
  }

  /// <summary>
  /// Gives the byte count utf8_code_to_mbc writes for code, in step with it. That includes the
  /// single-byte FE/FF cases and the error result for other values with bit 31 set.
  /// </summary>
  internal static int utf8_code_to_mbclen(uint code)
  {
    // Each mask keeps the bits above a form's payload: -128 above 7 bits, -2048 above 11, -65536
    // above 16, -2097152 above 21, -67108864 above 26. The first mask that leaves nothing sets the
    // length; 0x20AC gives 3.
    if (((int) code & -128) == 0)
      return 1;
    if (((int) code & -2048) == 0)
      return 2;
    if (((int) code & -65536) == 0)
      return 3;
    if (((int) code & -2097152) == 0)
      return 4;
    if (((int) code & -67108864) == 0)
      return 5;
    if (((int) code & int.MinValue) == 0)
      return 6;
    if (code == uint.MaxValue - 1U)
      return 1;
    return code != uint.MaxValue ? -401 : 1;
  }

  /// <summary>
  /// The lead byte marks the length and holds the top bits, each continuation byte carries 6 bits
  /// behind 0x80, and the last 6 go out at the shared tail: 0x20AC gives E2 82 AC.
  /// </summary>
  internal static unsafe int utf8_code_to_mbc(uint code, byte* buf)
  {
    if (((int) code & -128) == 0)
    {
      *(sbyte*) buf = (sbyte) code;
      return 1;
    }
    byte* pbyte;
    if (((int) code & -2048) == 0)
    {
      *(sbyte*) buf = (sbyte) ((int) code >>> 6 & 31 | 192);
      pbyte = buf + 1;
    }
    else if (((int) code & -65536) == 0)
    {
      *(sbyte*) buf = (sbyte) ((int) code >>> 12 & 15 | 224);
      byte* buf1 = buf + 1;
      *(sbyte*) buf1 = (sbyte) ((int) code >>> 6 & 63 | 128);
      pbyte = buf1 + 1;
    }
    else if (((int) code & -2097152) == 0)
    {
      *(sbyte*) buf = (sbyte) ((int) code >>> 18 & 7 | 240);
      byte* buf2 = buf + 1;
      *(sbyte*) buf2 = (sbyte) ((int) code >>> 12 & 63 | 128);
      byte* buf3 = buf2 + 1;
      *(sbyte*) buf3 = (sbyte) ((int) code >>> 6 & 63 | 128);
      pbyte = buf3 + 1;
    }
    else if (((int) code & -67108864) == 0)
    {
      *(sbyte*) buf = (sbyte) ((int) code >>> 24 & 3 | 248);
      byte* buf4 = buf + 1;
      *(sbyte*) buf4 = (sbyte) ((int) code >>> 18 & 63 | 128);
      byte* buf5 = buf4 + 1;
      *(sbyte*) buf5 = (sbyte) ((int) code >>> 12 & 63 | 128);
      byte* buf6 = buf5 + 1;
      *(sbyte*) buf6 = (sbyte) ((int) code >>> 6 & 63 | 128);
      pbyte = buf6 + 1;
    }
    else
    {
      // Of the codes with bit 31 set, only 0xFFFFFFFE and 0xFFFFFFFF are written, as the single
      // bytes FE and FF; others return -401 with nothing written.
      if (((int) code & int.MinValue) != 0)
      {
        if (code == uint.MaxValue - 1U)
        {
          *(sbyte*) buf = (sbyte) -2;
          return 1;
        }
        if (code == uint.MaxValue)
        {
          *(sbyte*) buf = (sbyte) -1;
          return 1;
        }
        return -401;
      }
      *(sbyte*) buf = (sbyte) ((int) code >>> 30 & 1 | 252);
      // The lead FC or FD carries bit 30; four continuation bytes follow here and the fifth at the
      // tail.
      byte* buf7 = buf + 1;
      *(sbyte*) buf7 = (sbyte) ((int) code >>> 24 & 63 | 128);
      byte* buf8 = buf7 + 1;
      *(sbyte*) buf8 = (sbyte) ((int) code >>> 18 & 63 | 128);
      byte* buf9 = buf8 + 1;
      *(sbyte*) buf9 = (sbyte) ((int) code >>> 12 & 63 | 128);
      byte* buf10 = buf9 + 1;
      *(sbyte*) buf10 = (sbyte) ((int) code >>> 6 & 63 | 128);
      pbyte = buf10 + 1;
    }
    *(sbyte*) pbyte = (sbyte) ((int) code & 63 | 128);
    // Distance to the last byte plus one: a 3-byte code ends at buf + 2 and returns 3.
    return (int) unchecked (pbyte - buf + 1L);
  }
}
