/*
 * Exercises wide strings, their lists, WideString and PATH, and vectors of narrow std::string, all
 * built by hand in raw memory from Zeroed blocks, with fields set at fixed offsets and pointers
 * read back as 32-bit ints. Item counts come from a list's last pointer minus its first, divided
 * by the item size. Copies are checked by comparing text pointers, and some pushes pass an item of
 * the list itself while the list must grow.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

// Wide text strings (MYSTR: wide text@0, UTF-8@4, length@8, buffer@12, size@16; WideString: text@0,
// length@4, capacity@8), their lists ({first, last, end}) and std::string vectors (28-byte items).
public unsafe class StringTests
{
    /// <summary>
    /// Zeroing matters: the Module1 calls then see null pointers and zero sizes, so a blank block
    /// counts as an empty string or list.
    /// </summary>
    static byte* Zeroed(int size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
            p[i] = 0;
        return p;
    }

    static MYSTR* Wide(string text)
    {
        MYSTR* s = (MYSTR*)Zeroed(20);
        fixed (char* t = text)
            Module1.mystr_construct(s, t);
        return s;
    }

    static string Text(MYSTR* s) => new string(*(char**)s);

    [Fact]
    public void WideStringsAndTheirListsCopyTheirText()
    {
        // UTF-8 in, wide text out.
        MYSTR* s = (MYSTR*)Zeroed(20);
        // The "\0" is encoded too, so the UTF-8 bytes end in a terminator.
        byte[] utf8 = Encoding.UTF8.GetBytes("C:\\Müsik\\Grüße €.mp3\0");
        byte* bytes = (byte*)Module1.@new((uint)utf8.Length);
        Marshal.Copy(utf8, 0, (IntPtr)bytes, utf8.Length);
        *(byte**)((byte*)s + 4) = bytes;
        Module1.mystr_make_unicode_from_utf8(s);
        Assert.Equal("C:\\Müsik\\Grüße €.mp3", Text(s));
        Assert.Equal("Grüße €.mp3", new string(Module1.mystr_strip_path(s)));

        // A list of copies, each with its own buffer.
        byte* list = Zeroed(16);
        Module1.PushString((std.vector_MYSTR*)list, s);
        Module1.PushString((std.vector_MYSTR*)list, Wide("two"));
        Module1.PushString((std.vector_MYSTR*)list, Wide("three"));
        MYSTR* first = *(MYSTR**)list;
        // Three pushes leave last 60 bytes past first: 60 / 20 = 3.
        Assert.Equal(3, (*(int*)(list + 4) - *(int*)list) / 20);
        // The first item reads the stripped name rather than the full path, so mystr_strip_path is
        // expected to have left s holding that name.
        Assert.Equal(new[] { "Grüße €.mp3", "two", "three" },
            new[] { Text(first), Text((MYSTR*)((byte*)first + 20)), Text((MYSTR*)((byte*)first + 40)) });
        Assert.NotEqual(*(int*)s, *(int*)first);

        // Assigning one item over another copies the text.
        Module1.mystr_assign((MYSTR*)((byte*)first + 20), first);
        Assert.Equal("Grüße €.mp3", Text((MYSTR*)((byte*)first + 20)));
        Assert.NotEqual(*(int*)first, *(int*)((byte*)first + 20));
        // DestroyStrings runs over [first, last) and is expected to clear each item's text pointer
        // to 0.
        Module1.DestroyStrings((std.vector_MYSTR*)list, first, (MYSTR*)*(int*)(list + 4));
        Assert.Equal(0, *(int*)first);
    }

    [Fact]
    public void AResetStringTakesNewTextAndAnotherReset()
    {
        // A copy holds a buffer@12 of its own; the reset frees it and clears the pointer.
        MYSTR* source = Wide("old");
        *(byte**)((byte*)source + 12) = Zeroed(4);
        *(int*)((byte*)source + 16) = 4;
        MYSTR* s = Module1.mystr_construct((MYSTR*)Zeroed(20), source);
        Module1.mystr_destroy(s);
        // The destroy zeroes the buffer pointer, which is what lets the same block take new text
        // afterwards.
        Assert.Equal(0, *(int*)((byte*)s + 12));
        fixed (char* t = "new")
            Module1.mystr_assign(s, t);
        Assert.Equal("new", Text(s));
        Module1.mystr_destroy(s);
    }

    [Fact]
    public void PushingAnItemOfTheListItselfSurvivesTheGrowth()
    {
        byte* list = Zeroed(16);
        Module1.PushString((std.vector_MYSTR*)list, Wide("a"));
        Module1.PushString((std.vector_MYSTR*)list, Wide("b"));
        // capacity = (end − first) / 20; after two pushes it is 2, so the third push has to move
        // the items.
        int capacity = (*(int*)(list + 8) - *(int*)list) / 20;
        Assert.Equal(2, capacity);
        // The list is full, so it moves while the pushed item lies inside it.
        Module1.PushString((std.vector_MYSTR*)list, (MYSTR*)(*(int*)list + 20));
        MYSTR* first = *(MYSTR**)list;
        // The pushed source lay in the storage that the growth replaced, so its text has to be
        // taken before that storage goes.
        Assert.Equal("b", Text((MYSTR*)((byte*)first + 40)));
        Assert.NotEqual(*(int*)((byte*)first + 20), *(int*)((byte*)first + 40));
    }

    [Fact]
    public void TextHelpersHandleEmptyAndOddInput()
    {
        // A truncated copy, a missing path and numbers that wrap.
        MYSTR* s = (MYSTR*)Zeroed(20);
        fixed (char* t = "abcdef")
            Module1.mystr_construct(s, t, 3U);
        Assert.Equal("abc", Text(s));
        Assert.True(Module1.mystr_strip_path((MYSTR*)Zeroed(20)) == null);
        // "-1" comes back as 4294967295, the 32-bit wrap of -1; "x9" and a null text both give 0.
        Assert.Equal(4294967295U, Module1.ToUInt32(Wide("-1")));
        Assert.Equal(0U, Module1.ToUInt32(Wide("x9")));
        Assert.Equal(0U, Module1.ToUInt32((MYSTR*)Zeroed(20)));

        // WideString: an empty source still gets a terminated buffer; growth keeps the text.
        WideString* w = (WideString*)Zeroed(12);
        fixed (char* t = "")
            Module1.ConstructWideString(w, t);
        Assert.Equal("", new string(Module1.GetWideStringText(w)));
        fixed (char* t = "path")
            Module1.ConstructWideString(w, t);
        Module1.GrowWideString(w, 10U, 6U);
        Assert.Equal(16, *(int*)((byte*)w + 8));
        Assert.Equal("path", new string(Module1.GetWideStringText(w)));
        PATH* path = (PATH*)Zeroed(12);
        Module1.ConstructPath(path, w);
        Assert.Equal("path", new string(*(char**)path));
        // Distinct text pointers show that ConstructPath copies the text rather than sharing w's
        // buffer.
        Assert.NotEqual(*(int*)w, *(int*)path);
    }

    /// <summary>
    /// Builds a 28-byte std::string: text inline in the first 16 bytes or a pointer at 0, size at
    /// 16 and capacity at 20, where 15 means inline. A long source points into the pinned array, so
    /// it is valid only inside the fixed block.
    /// </summary>
    static std.basic_string_char* Narrow(string text)
    {
        std.basic_string_char* s = (std.basic_string_char*)Zeroed(28);
        *(int*)((byte*)s + 20) = 15;
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        fixed (byte* b = bytes)
        {
            std.basic_string_char* source = (std.basic_string_char*)Zeroed(28);
            *(int*)((byte*)source + 20) = 15;
            if (bytes.Length > 15)
            {
                *(int*)((byte*)source + 20) = bytes.Length;
                *(byte**)source = b;
            }
            else
                Buffer.MemoryCopy(b, source, 16, bytes.Length);
            *(int*)((byte*)source + 16) = bytes.Length;
            Module1.AssignNarrowString(s, source, 0U, uint.MaxValue);
        }
        return s;
    }

    static string Narrow(std.basic_string_char* s)
    {
        int size = *(int*)((byte*)s + 16);
        // A capacity of 16 or more means the text sits behind the pointer at 0; below that it lies
        // inline at the start.
        sbyte* data = *(int*)((byte*)s + 20) >= 16 ? *(sbyte**)s : (sbyte*)s;
        return new string(data, 0, size);
    }

    [Fact]
    public void NarrowStringVectorCopiesShortAndLongStrings()
    {
        byte* vector = Zeroed(16);
        Module1.PushNarrowString((std.vector_string*)vector, Narrow("short"));
        Module1.PushNarrowString((std.vector_string*)vector, Narrow("a string longer than fifteen"));
        // The pushed item lies inside the vector, which is full and must move.
        Module1.PushNarrowString((std.vector_string*)vector, (std.basic_string_char*)(*(int*)vector + 28));
        std.basic_string_char* first = *(std.basic_string_char**)vector;
        Assert.Equal("short", Narrow(first));
        Assert.Equal("a string longer than fifteen", Narrow((std.basic_string_char*)((byte*)first + 56)));
        Assert.NotEqual(*(int*)((byte*)first + 28), *(int*)((byte*)first + 56));
        // "short" has size 5 at offsets 0 to 4, so first+4 is inside and first+5 is past the end.
        Assert.True(Module1.IsInside(first, (sbyte*)first + 4));
        Assert.False(Module1.IsInside(first, (sbyte*)first + 5));

        std.basic_string_char* part = Narrow("");
        // Offset 2 and count 6 of "a string longer than fifteen" give "string".
        Module1.AssignNarrowString(part, (std.basic_string_char*)((byte*)first + 28), 2U, 6U);
        Assert.Equal("string", Narrow(part));
        // Offset 6 is past the size 5 of "short", so the call throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => Module1.AssignNarrowString(part, first, 6U, 1U));

        Module1.TidyNarrowStringList((std.vector_string*)vector);
        Assert.Equal(0, *(int*)vector);
    }
}
