/*
 * Calls the registry helpers through hand-built WideString and MYBUF structures, then reads the
 * results back through a separate key on HKEY_CURRENT_USER\Software\Module1 opened with the raw
 * Win32 API, so the check does not go through the helpers' own key. Tests cover string and binary
 * writes, an empty buffer writing nothing, deletion, and closing the held key then reopening it on
 * the next write.
 */
using System.Runtime.InteropServices;
using Xunit;

// Registry settings: values of HKEY_CURRENT_USER\Software\Module1, opened on first use.
public unsafe class RegistryTests
{
    // A WideString: wide text at 0, length at 4.
    static int* Text(string s)
    {
        int* text = (int*)Marshal.AllocHGlobal(12);
        // The string is copied to unmanaged UTF-16 memory; the length field counts characters, not
        // the terminator.
        text[0] = (int)Marshal.StringToHGlobalUni(s);
        text[1] = s.Length;
        return text;
    }

    // Reads the value back through a key of its own; returns the Win32 result.
    static int Query(string name, out uint type, out byte[] data)
    {
        HKEY__* key;
        uint disposition, size = 64;
        byte* buffer = stackalloc byte[64];
        fixed (char* path = "Software\\Module1")
            Module1.RegCreateKeyExW((HKEY__*)0x80000001u, path, 0, null, 0, 0xF003F, null, &key, &disposition);
        uint t;
        int rc;
        fixed (char* n = name)
            rc = Module1.RegQueryValueExW(key, n, null, &t, buffer, &size);
        Module1.RegCloseKey(key);
        type = t;
        // On success size holds the bytes returned; on any error data is empty, so only rc says
        // what happened.
        data = new byte[rc == 0 ? size : 0];
        Marshal.Copy((System.IntPtr)buffer, data, 0, data.Length);
        return rc;
    }

    [Fact]
    public void WriteRegistryStringStoresTheTextWithItsTerminator()
    {
        Module1.WriteRegistryString((WideString*)Text("Volume"), (WideString*)Text("80%"));
        Assert.Equal(0, Query("Volume", out uint type, out byte[] data));
        Assert.Equal(1u, type);   // REG_SZ
        // "80%" in UTF-16LE is 56 0 48 0 37 0, followed by a 2-byte terminator, 8 bytes in all.
        Assert.Equal(new byte[] { 56, 0, 48, 0, 37, 0, 0, 0 }, data);
    }

    [Fact]
    public void WriteRegistryBinaryWritesBytesButNothingForAnEmptyBuffer()
    {
        int* buf = stackalloc int[2];   // MYBUF: size at 0, data at 4
        byte* bytes = stackalloc byte[] { 1, 2, 250 };
        buf[0] = 3;
        buf[1] = (int)bytes;
        Module1.WriteRegistryBinary((WideString*)Text("Window"), (MYBUF*)buf);
        Assert.Equal(0, Query("Window", out uint type, out byte[] data));
        Assert.Equal(3u, type);   // REG_BINARY
        Assert.Equal(new byte[] { 1, 2, 250 }, data);

        // With a size of 0 no value is written, so the query below reports it missing.
        buf[0] = 0;
        Module1.WriteRegistryBinary((WideString*)Text("Empty"), (MYBUF*)buf);
        Assert.Equal(2, Query("Empty", out _, out _));   // ERROR_FILE_NOT_FOUND
    }

    [Fact]
    public void DeleteRegistryValueRemovesTheValue()
    {
        Module1.WriteRegistryString((WideString*)Text("Recent"), (WideString*)Text("a.wav"));
        Module1.DeleteRegistryValue((WideString*)Text("Recent"));
        Assert.Equal(2, Query("Recent", out _, out _));
    }

    [Fact]
    public void CloseRegistryClosesTheKeyAndTheNextWriteReopensIt()
    {
        Module1.WriteRegistryString((WideString*)Text("Kept"), (WideString*)Text("yes"));
        MYREGISTORY* holder = Module1.GetRegistry();
        Module1.CloseRegistry(holder);
        // The holder's first int is the open key; closing sets it to 0, and a second close leaves
        // it at 0.
        Assert.Equal(0, *(int*)holder);
        Module1.CloseRegistry(holder);                        // no key: nothing to close
        Assert.Equal(0, *(int*)holder);

        Module1.WriteRegistryString((WideString*)Text("Later"), (WideString*)Text("1"));
        Assert.NotEqual(0, *(int*)Module1.GetRegistry());
        Assert.Equal(0, Query("Kept", out _, out _));
        Assert.Equal(0, Query("Later", out _, out _));
    }
}
