/*
 * Exercises Module1's file wrappers on real temporary files: opening with CreateFileW, mapping
 * into memory, closing and deleting, plus buffer and text-scanning helpers. File writes the bytes
 * and builds a MYFILE with Module1's allocator, holding the open handle and the 64-bit size.
 * Handles are plain ints here, and each test deletes its temp file at the end.
 */
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

// Mapped files and file handles. MYFILE: handle at 0, size at 8. MYFILEMAPPING: owned MYFILE at
// 0, mapping handle at 4, view at 8, size at 16.
public unsafe class FileMappingTests
{
    static int Open(string path)
    {
        fixed (char* p = path)
            return (int)Module1.CreateFileW(p, 0x80000000u, 1, null, 3, 128, null);   // GENERIC_READ, OPEN_EXISTING
    }

    static int* File(byte[] bytes, string path)
    {
        System.IO.File.WriteAllBytes(path, bytes);
        // Sixteen bytes: the handle at 0 and the size as a 64-bit value at 8.
        int* file = (int*)Module1.@new(16);
        file[0] = Open(path);
        *(long*)(file + 2) = bytes.Length;
        return file;
    }

    [Fact]
    public void MapsARealFileAndDestroyClosesTheOwnedFile()
    {
        string path = Path.GetTempFileName();
        int* file = File(new byte[] { 7, 8, 9, 10, 11 }, path);
        int handle = file[0];
        int* mapping = stackalloc int[6];
        // Construct maps the whole file: mapping handle at int 1, view at int 2, and the size
        // copied to the 64-bit slot at 16.
        Module1.FileMappingConstruct((MYFILEMAPPING*)mapping, (MYFILE*)file);
        Assert.NotEqual(0, mapping[1]);
        Assert.Equal(5L, *(long*)(mapping + 4));
        var view = new byte[5];
        Marshal.Copy((System.IntPtr)mapping[2], view, 0, 5);
        Assert.Equal(new byte[] { 7, 8, 9, 10, 11 }, view);

        // Setting the owner just before destroy makes destroy close the file's handle as well as
        // the mapping's.
        mapping[0] = (int)file;   // the mapping owns the file
        Module1.FileMappingDestroy((MYFILEMAPPING*)mapping);
        // CloseHandle returns 0 for a handle that is already closed, so both checks show that
        // destroy closed them.
        Assert.Equal(0, Module1.CloseHandle(handle));       // already closed
        Assert.Equal(0, Module1.CloseHandle(mapping[1]));
        System.IO.File.Delete(path);
    }

    [Fact]
    public void AnInvalidHandleLeavesTheMappingEmpty()
    {
        int* file = stackalloc int[4];
        file[0] = -1;
        *(long*)(file + 2) = 99;
        // The fields start non-zero, so the zeros below prove construct cleared them, including
        // the file pointer at 0.
        int* mapping = stackalloc int[6] { 1, 2, 3, 4, 5, 6 };
        Module1.FileMappingConstruct((MYFILEMAPPING*)mapping, (MYFILE*)file);
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { mapping[0], mapping[1], mapping[2], mapping[4], mapping[5] });
    }

    [DllImport("libc.so.6")] static extern int fcntl(int fd, int command);

    // Destroying the failed mapping closes its handle 0, which is refused: fd 0 stays open.
    [Fact]
    public void AnEmptyFileCannotBeMappedAndTheErrorIsShown()
    {
        string path = Path.GetTempFileName();
        int* file = File(new byte[0], path);
        int* mapping = stackalloc int[6];
        // StandardOutput.Of captures what construct prints when mapping fails.
        string shown = StandardOutput.Of(() => Module1.FileMappingConstruct((MYFILEMAPPING*)mapping, (MYFILE*)file));
        Assert.Equal(0, mapping[1]);
        Assert.Equal(0, mapping[2]);
        Assert.Contains("Invalid argument", shown);   // EINVAL: mmap refuses an empty file
        mapping[0] = (int)file;
        Module1.FileMappingDestroy((MYFILEMAPPING*)mapping);
        // fcntl returns -1 for a closed descriptor, so any other answer means standard input
        // survived.
        Assert.NotEqual(-1, fcntl(0, 1));   // F_GETFD
        System.IO.File.Delete(path);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(-1, false)]
    [InlineData(1, true)]   // a real file
    public void OnlyARealHandleIsOpenAndClosed(int handle, bool open)
    {
        string path = Path.GetTempFileName();
        int* file = stackalloc int[4];
        // 0 and -1 both count as no file; only a handle from Open counts as open.
        file[0] = open ? Open(path) : handle;
        Assert.Equal(open, Module1.myfile_is_open((MYFILE*)file));
        int before = file[0];
        Module1.myfile_close((MYFILE*)file);
        // Close zeroes a real handle and leaves 0 and -1 as they were.
        Assert.Equal(open ? 0 : handle, file[0]);
        Assert.False(Module1.myfile_is_open((MYFILE*)file));
        if (open)
            Assert.Equal(0, Module1.CloseHandle(before));
        System.IO.File.Delete(path);
    }

    [Fact]
    public void DeleteFileRemovesARealFile()
    {
        string path = Path.GetTempFileName();
        fixed (char* p = path)
        {
            Assert.NotEqual(0, Module1.DeleteFile(p));
            Assert.False(System.IO.File.Exists(path));
            // Deleting the same path a second time fails with 0.
            Assert.Equal(0, Module1.DeleteFile(p));   // gone
        }
    }

    // MYBUF: size at 0, data at 4.
    [Fact]
    public void BufferGivesPointersIntoItsDataAndDestroyFreesIt()
    {
        int* buf = stackalloc int[2] { 8, (int)Module1.@new(8) };
        // The result is the data pointer plus the offset, here 3 bytes in.
        Assert.Equal(buf[1] + 3, (int)Module1.GetBufferPointer((MYBUF*)buf, 3));
        Module1.mybuf_destroy((MYBUF*)buf);
        Assert.Equal(new[] { 0, 0 }, new[] { buf[0], buf[1] });
        buf[0] = 8;
        Module1.mybuf_destroy((MYBUF*)buf);   // no data to free: the size is still cleared
        Assert.Equal(new[] { 0, 0 }, new[] { buf[0], buf[1] });
    }

    [Theory]
    [InlineData(" \t\r\nab", 4)]
    [InlineData("  ", 2)]   // stops at the terminator
    public void SkipSpacesStopsAtTheFirstOtherChar(string text, int offset)
    {
        // The added terminator keeps the scan inside the array. Space, tab, CR and LF are all
        // skipped, which gives 4.
        fixed (byte* p = System.Text.Encoding.ASCII.GetBytes(text + "\0"))
            Assert.Equal(offset, (int)(Module1.SkipSpaces((sbyte*)p) - (sbyte*)p));
    }

    [Fact]
    public void SkipLineGoesPastTheNewline()
    {
        // Only "ab" and its newline are passed, which gives 3.
        fixed (byte* p = System.Text.Encoding.ASCII.GetBytes("ab\ncd\n"))
            Assert.Equal(3, (int)(Module1.SkipLine((sbyte*)p) - (sbyte*)p));
    }
}
