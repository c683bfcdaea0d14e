/*
 * Checks Module1's file, drive, format and tab records and the vectors that hold them, using raw
 * zeroed blocks read at fixed offsets. Strings are 20-byte MYSTR blocks whose first word points to
 * wide text. Set builds one in place, and Text reads it back, treating a null pointer as no text.
 * Push and Tidy dispatch by kind name, and Shape gives each kind's element size and last-string
 * offset, so one test body covers every list. Each list is 16 bytes: first, last and end pointers
 * plus an allocator word.
 */
using System;
using System.Runtime.InteropServices;
using Google.Documents;
using Xunit;

// File, drive, format and tab records and their lists. Records are raw blocks with the layouts
// the accessors read; lists are {first, last, end, allocator}.
public unsafe class FileRecordTests
{
    static byte* New(int size)
    {
        // Module1's allocator is used, so these blocks can be freed by the code under test.
        byte* p = (byte*)Module1.@new((uint)size);
        // Zeroed, so every string starts with a null text pointer and every list starts empty.
        for (int i = 0; i < size; i++) p[i] = 0;
        return p;
    }

    static void Set(byte* at, string text)
    {
        // The C# text is pinned only during construction; later reads go through the MYSTR's own
        // pointer.
        fixed (char* p = text) Module1.mystr_construct((MYSTR*)at, p);
    }

    static MYSTR* S(string text)
    {
        byte* s = New(20);
        Set(s, text);
        return (MYSTR*)s;
    }

    static string Text(byte* at) => *(int*)at == 0 ? null : new string(*(char**)at);

    /// <summary>
    /// Element count is (last - first) / size.
    /// </summary>
    static int Count(byte* list, int size) => (*(int*)(list + 4) - *(int*)list) / size;

    // Element size and the offset of the last string in it (0 for a pointer list).
    static (int size, int last) Shape(string kind) => kind switch
    {
        "PushFile" or "FileListPushBack" or "CopyFiles" => (320, 292),
        "MyDriveListPushBack" or "MyDriveListUninitializedCopy" => (64, 44),
        "FomaListPushBack" or "FomaListUninitializedCopy" => (140, 120),
        "CopyDrives" => (84, 64),
        _ => (4, 0),
    };

    static void Push(string kind, byte* list, byte* value)
    {
        switch (kind)
        {
            case "PushFile": Module1.PushFile((std.vector_TYAKFILE*)list, (TYAKFILE*)value); break;
            case "FileListPushBack": Module1.FileListPushBack((std.vector_TYAKFILE*)list, (TYAKFILE*)value); break;
            case "MyDriveListPushBack": Module1.MyDriveListPushBack((std.vector_MYDRIVE*)list, (MYDRIVE*)value); break;
            case "FomaListPushBack": Module1.FomaListPushBack((std.vector_TYAKFOMA*)list, (TYAKFOMA*)value); break;
            case "PushFilePointer": Module1.PushFilePointer((std.vector_TYAKFILE_ptr*)list, (TYAKFILE**)value); break;
            case "PushTabContent": Module1.PushTabContent((std.vector_TYAKTABCONTENT_ptr*)list, (TYAKTABCONTENT**)value); break;
        }
    }

    static void Tidy(string kind, byte* list)
    {
        switch (kind)
        {
            case "PushFile": case "FileListPushBack": Module1.TidyFileList((std.vector_TYAKFILE*)list); break;
            case "FomaListPushBack": Module1.TidyFomaList((std.vector_TYAKFOMA*)list); break;
            case "PushFilePointer": Module1.TidyFilePointerList((std.vector_TYAKFILE_ptr*)list); break;
            case "PushTabContent": Module1.TidyTabContentList((std.vector_TYAKTABCONTENT_ptr*)list); break;
        }
    }

    [Fact]
    public void RecordKeepsWhatIsSet()
    {
        byte* file = New(320);
        // The second name replaces the first, so only "song.mp3" is read back.
        Module1.SetName((TYAKFILE*)file, S("old.mp3"));
        Module1.SetName((TYAKFILE*)file, S("song.mp3"));
        Module1.SetFileType((TYAKFILE*)file, S("MP3"));
        Module1.SetImage((TYAKFILE*)file, 7);
        Module1.SetFlag20((TYAKFILE*)file, true);
        Module1.SetFlag25((TYAKFILE*)file, true);
        Module1.SetFlag312((TYAKFILE*)file, true);
        Module1.SetDocumentUri((TYAKFILE*)file, S("doc:1"));
        Module1.SetContentUri((TYAKFILE*)file, S("content:1"));
        Assert.Equal("song.mp3", Text(file));
        Assert.Equal("MP3", Text((byte*)Module1.GetFileType((TYAKFILE*)file)));
        Assert.Equal(7, Module1.GetImage((TYAKFILE*)file));
        // SetFlag20 writes the byte at offset 20, and true reads as 1.
        Assert.Equal(1, file[20]);
        Assert.True(Module1.GetFlag25((TYAKFILE*)file) && Module1.GetFlag312((TYAKFILE*)file));
        // The URIs sit at 232 and 292; 292 is the last string of a file record.
        Assert.Equal("doc:1", Text(file + 232));
        Assert.Equal("content:1", Text(file + 292));
    }

    [Fact]
    public void DocumentIsKeptInTheRecordsHandle()
    {
        byte* file = New(320);
        // No handle is stored at 228 yet, and reading the document throws.
        Assert.ThrowsAny<InvalidOperationException>(() => Module1.GetDocument((TYAKFILE*)file)); // no handle yet
        // The record gets a handle with no target; SetDocument is expected only to set its target.
        GCHandle handle = GCHandle.Alloc(null);
        int held = (int)GCHandle.ToIntPtr(handle);
        *(int*)(file + 228) = held;
        var document = new Document();
        Module1.SetDocument((TYAKFILE*)file, document);
        Assert.Same(document, Module1.GetDocument((TYAKFILE*)file));
        Assert.Equal(held, *(int*)(file + 228)); // the same handle, only its target set
        handle.Free();
    }

    // Each push copies the value into a list that grows 1, 2, 4, 8. A value inside the full list
    // is read from where the growth moved it, not from the freed block.
    [Theory]
    [InlineData("PushFile")]
    [InlineData("FileListPushBack")]
    [InlineData("MyDriveListPushBack")]
    [InlineData("FomaListPushBack")]
    [InlineData("PushFilePointer")]
    [InlineData("PushTabContent")]
    public void PushGrowsAndTakesAValueFromInside(string kind)
    {
        int size = Shape(kind).size;
        byte* list = New(16), value = New(size);
        // Capacity goes 1, 2, 4, so after four pushes the list is exactly full.
        for (int i = 0; i < 4; i++)
        {
            // Pointer lists store the int itself as the element. The others store a record whose
            // first string is "v" followed by the index.
            if (size == 4) *(int*)value = 100 + i;
            else Set(value, "v" + i);
            Push(kind, list, value);
        }
        Assert.Equal(*(int*)(list + 4), *(int*)(list + 8)); // full
        // A pointer to element 0 is passed while the list is full, so growth to 8 moves the block
        // the value lives in. The expected "v0" at index 4 shows the value survived the move.
        Push(kind, list, *(byte**)list);                    // element 0: grows
        // Capacity 8 leaves room, so element 2 is copied in place with no growth.
        Push(kind, list, *(byte**)list + 2 * size);         // element 2: room left
        byte* first = *(byte**)list;
        Assert.Equal(6, Count(list, size));
        // (end - first) / size is the capacity: 8 after one growth from 4.
        Assert.Equal(8, (*(int*)(list + 8) - (int)first) / size);
        int[] expected = { 0, 1, 2, 3, 0, 2 };
        for (int i = 0; i < 6; i++)
        {
            if (size == 4) Assert.Equal(100 + expected[i], *(int*)(first + 4 * i));
            else Assert.Equal("v" + expected[i], Text(first + i * size));
        }
        // Element 4 has its own copy of element 0's text at a different address.
        if (size != 4) Assert.NotEqual(*(int*)first, *(int*)(first + 4 * size)); // own copy
        if (kind == "PushFilePointer")
            Assert.Equal(102, *(int*)Module1.FilePointerAt((std.vector_TYAKFILE_ptr*)list, 5));
        if (kind == "MyDriveListPushBack") return; // no tidy of its own
        Tidy(kind, list);
        // Tidy frees the block and zeroes all three pointers.
        Assert.True(*(int*)list == 0 && *(int*)(list + 4) == 0 && *(int*)(list + 8) == 0);
        Tidy(kind, list); // a tidy list tidies again without harm
    }

    // The copies construct each element in raw storage with strings of its own, up to the
    // element's last string, and return the end of what they wrote.
    [Theory]
    [InlineData("CopyFiles")]
    [InlineData("MyDriveListUninitializedCopy")]
    [InlineData("FomaListUninitializedCopy")]
    [InlineData("CopyDrives")]
    public void RangeCopyOwnsItsStrings(string kind)
    {
        var (size, last) = Shape(kind);
        // Two source elements, each with a string at 0 and one at its last-string offset. dest is
        // raw zeroed storage.
        byte* list = New(16), source = New(2 * size), dest = New(2 * size);
        for (int i = 0; i < 2; i++)
        {
            Set(source + i * size, "name" + i);
            Set(source + i * size + last, "last" + i);
        }
        byte* end = kind switch
        {
            "CopyFiles" => (byte*)Module1.CopyFiles((std.vector_TYAKFILE*)list, (TYAKFILE*)source, (TYAKFILE*)(source + 2 * size), (TYAKFILE*)dest),
            "MyDriveListUninitializedCopy" => (byte*)Module1.MyDriveListUninitializedCopy((std.vector_MYDRIVE*)list, (MYDRIVE*)source, (MYDRIVE*)(source + 2 * size), (MYDRIVE*)dest),
            "FomaListUninitializedCopy" => (byte*)Module1.FomaListUninitializedCopy((std.vector_TYAKFOMA*)list, (TYAKFOMA*)source, (TYAKFOMA*)(source + 2 * size), (TYAKFOMA*)dest),
            _ => (byte*)Module1.CopyDrives((std.vector_TYAKDRIVE*)list, (TYAKDRIVE*)source, (TYAKDRIVE*)(source + 2 * size), (TYAKDRIVE*)dest),
        };
        // The return is one past the second element written.
        Assert.Equal((int)(dest + 2 * size), (int)end);
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal("name" + i, Text(dest + i * size));
            Assert.Equal("last" + i, Text(dest + i * size + last));
            // Equal text at a different address: each copy owns its string.
            Assert.NotEqual(*(int*)(source + i * size + last), *(int*)(dest + i * size + last));
        }
        // The drive copy is then tidied as a list spanning dest, which leaves its last pointer at
        // 0.
        if (kind == "CopyDrives")
        {
            *(int*)list = (int)dest;
            *(int*)(list + 4) = *(int*)(list + 8) = (int)end;
            Module1.TyakDriveListTidy((std.vector_TYAKDRIVE*)list);
            Assert.Equal(0, *(int*)(list + 4));
        }
    }

    // Pointer and tab item copies are bitwise and may overlap: [0, 3) onto [1, 4) shifts.
    [Theory]
    [InlineData("CopyFilePointers", 4)]
    [InlineData("CopyTabContents", 4)]
    [InlineData("CopyTabItems", 28)]
    public void OverlappingCopyShifts(string kind, int size)
    {
        // Four slots, with 10, 11 and 12 in the first int of slots 0 to 2.
        byte* list = New(16), block = New(4 * size);
        for (int i = 0; i < 3; i++) *(int*)(block + i * size) = 10 + i;
        // Copying [0, 3) onto [1, 4) gives 10, 10, 11, 12, not 10, 10, 10, 10. So the overlap is
        // copied from the back.
        byte* end = kind switch
        {
            "CopyFilePointers" => (byte*)Module1.CopyFilePointers((std.vector_TYAKFILE_ptr*)list, (TYAKFILE**)block, (TYAKFILE**)(block + 12), (TYAKFILE**)(block + 4)),
            "CopyTabContents" => (byte*)Module1.CopyTabContents((std.vector_TYAKTABCONTENT_ptr*)list, (TYAKTABCONTENT**)block, (TYAKTABCONTENT**)(block + 12), (TYAKTABCONTENT**)(block + 4)),
            _ => (byte*)Module1.CopyTabItems((std.vector_tagTCITEMW*)list, (tagTCITEMW*)block, (tagTCITEMW*)(block + 3 * size), (tagTCITEMW*)(block + size)),
        };
        // The end is one past the last slot written, block + 4 * size.
        Assert.Equal((int)(block + 4 * size), (int)end);
        for (int i = 0; i < 4; i++) Assert.Equal(10 + (i == 0 ? 0 : i - 1), *(int*)(block + i * size));
        if (kind == "CopyTabItems")
        {
            *(int*)list = (int)block;
            *(int*)(list + 4) = *(int*)(list + 8) = (int)end;
            // Tidying a list that spans the block clears its end pointer.
            Module1.TidyTabItemList((std.vector_tagTCITEMW*)list);
            Assert.Equal(0, *(int*)(list + 8));
        }
    }

    // SetDrive and CopyFoma assign over strings the target already holds.
    [Fact]
    public void DriveAndFomaAssignmentsReplaceHeldStrings()
    {
        // content is a 324-byte tab record; the others are raw records laid out as the offsets
        // below read them.
        byte* content = New(324), drive = New(64), foma = New(140), target = New(140);
        // A string already held at 68 checks that SetDrive replaces it.
        Set(content + 68, "old");
        Set(drive, "C:"); Set(drive + 20, "Music"); Set(drive + 44, "NTFS");
        *(int*)(drive + 40) = 3;
        // The drive's strings at 0, 20 and 44 and its int at 40 land in the content at 68, 88, 112
        // and 108.
        Module1.SetDrive((TYAKTABCONTENT*)content, (MYDRIVE*)drive);
        Assert.Equal("C:", Text(content + 68));
        Assert.Equal("Music", Text(content + 88));
        Assert.Equal(3, *(int*)(content + 108));
        Assert.Equal("NTFS", Text(content + 112));
        // A foma record is seven 20-byte strings, and target starts with old strings of its own.
        for (int i = 0; i < 7; i++) { Set(foma + 20 * i, "f" + i); Set(target + 20 * i, "old" + i); }
        // CopyFoma returns the target it assigned into.
        Assert.Equal((int)target, (int)Module1.CopyFoma((TYAKFOMA*)target, (TYAKFOMA*)foma));
        for (int i = 0; i < 7; i++) Assert.Equal("f" + i, Text(target + 20 * i));
        // The last string, at 120, got its own buffer.
        Assert.NotEqual(*(int*)(foma + 120), *(int*)(target + 120));
    }

    [Fact]
    public void ItemsTabDestroyReleasesDriveAndPath()
    {
        byte* content = New(324);
        Set(content + 68, "C:"); Set(content + 88, "Music"); Set(content + 112, "NTFS");
        // GetPath returns the path string at 132, which Set then fills.
        Set((byte*)Module1.GetPath((TYAKTABCONTENT*)content), "C:\\Music");
        Assert.Equal("C:\\Music", Text(content + 132));
        // Destroy clears the text pointer of all four strings.
        Module1.ItemsTabDestroy((TYAKTABCONTENT_ITMS*)content);
        foreach (int at in new[] { 68, 88, 112, 132 }) Assert.Equal(0, *(int*)(content + at));
    }

    [Fact]
    public void RefreshContentRedrawsEveryItemOfTheTabsListView()
    {
        HWND__* hwnd;
        fixed (char* cls = "SysListView32", text = "")
            hwnd = Module1.CreateWindowExW(0, cls, text, 0, 0, 0, 100, 100, null, null, null, null);
        // Five items, so a full redraw covers indices 0 to 4.
        Module1.SendMessageW(hwnd, 4143u, 5u, 0); // LVM_SETITEMCOUNT
        // The list view object needs only its window handle at 4, and the tab content points to it
        // at 320.
        byte* content = New(324), listView = New(8);
        *(int*)(listView + 4) = (int)hwnd;
        *(int*)(content + 320) = (int)listView;
        // RefreshContent reaches the list view through the content and redraws every item.
        Module1.RefreshContent((TYAKTABCONTENT*)content);
        int first, last;
        Assert.Equal(1, Win.StubListViewRedrawRange(hwnd, &first, &last));
        Assert.Equal((0, 4), (first, last));
        Module1.DestroyWindow(hwnd);
    }

    // tm: sec, min, hour, mday, mon, year, wday, yday, isdst. Month 12 of 2009 is January 2010.
    [Fact]
    public void MakeTimeNormalisesALocalDate()
    {
        // Month 12 of year 109 (years since 1900) is one past December. isdst -1 leaves daylight
        // time to the library.
        int* tm = stackalloc int[] { 30, 15, 12, 1, 12, 109, 0, 0, -1 };
        // The expected seconds come from the same local date built with DateTime.
        long expected = new DateTimeOffset(new DateTime(2010, 1, 1, 12, 15, 30, DateTimeKind.Local)).ToUnixTimeSeconds();
        Assert.Equal(expected, Module1.MakeTime((tm*)tm));
        // MakeTime writes the normalised fields back: month 0, year 110, weekday 5 and day of year
        // 0.
        Assert.Equal(new[] { 0, 110, 5, 0 }, new[] { tm[4], tm[5], tm[6], tm[7] }); // a Friday
    }
}
