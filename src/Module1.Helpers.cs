using System.Runtime.InteropServices;
using System.Threading;

// Wave playback, canvas, main window, settings, file writing, GIF code reading, XML
// end-element handlers, stream destruction and the JPEG reset's new iMCU row.
internal partial class Module1
{
    /// <summary>The program's registry key holder (key at offset 0), opened on first use.</summary>
    internal static unsafe MYREGISTORY* registryHolder;

    /// <summary>
    /// Plays [wave+136, wave+140) of the samples on the wave-out device. The device handle is kept
    /// at offset 48 while it plays and its header at offset 72; a watcher closes the device once
    /// the header is done or StopWave set the stop flag at offset 144.
    /// </summary>
    internal static unsafe bool PlayWave(MYWAVE* wave)
    {
        HWAVEOUT__** device = (HWAVEOUT__**)((nint)wave + 48);
        if (waveOutOpen(device, 4294967295U, (tWAVEFORMATEX*)((nint)wave + 52), 0U, 0U, 0U) != 0U)
        {
            *(int*)device = 0;
            return false;
        }
        uint start = (uint)*(int*)((nint)wave + 136);
        uint end = (uint)*(int*)((nint)wave + 140);
        wavehdr_tag* header = (wavehdr_tag*)((nint)wave + 72);
        for (int i = 0; i < 8; i++)
            ((int*)header)[i] = 0;
        *(int*)header = *(int*)((nint)wave + 36) + (int)start;
        *(int*)((nint)header + 4) = end > start ? (int)(end - start) : 0;
        waveOutPrepareHeader(*device, header, 32U);
        waveOutWrite(*device, header, 32U);
        nint address = (nint)wave;
        Thread watcher = new Thread(() => FinishWave((MYWAVE*)address));
        watcher.IsBackground = true;
        watcher.Start();
        return true;
    }

    private static unsafe void FinishWave(MYWAVE* wave)
    {
        HWAVEOUT__* device = *(HWAVEOUT__**)((nint)wave + 48);
        wavehdr_tag* header = (wavehdr_tag*)((nint)wave + 72);
        // WHDR_DONE is bit 0 of dwFlags at offset 16 of the header.
        while ((*(int*)((nint)header + 16) & 1) == 0)
        {
            if (*(sbyte*)((nint)wave + 144) != 0)
                waveOutReset(device);
            Thread.Sleep(5);
        }
        waveOutUnprepareHeader(device, header, 32U);
        waveOutClose(device);
        *(int*)((nint)wave + 48) = 0;
    }

    /// <summary>Sets the EQ control's bands (an int vector at offset 4) and redraws it.</summary>
    internal static unsafe void SetEqBands(uint control, int values)
    {
        IntListAssign((std.vector_int*)((nint)control + 4), (std.vector_int*)values);
        InvalidateRect(*(int*)control, null, 0);
    }

    /// <summary>Clears the canvas (width at 8, height at 12, DC at 16) to black.</summary>
    internal static unsafe void CanvasClear(MYCANVAS* canvas)
    {
        int dc = *(int*)((nint)canvas + 16);
        if (dc == 0)
            return;
        int* rect = stackalloc int[4];
        rect[2] = *(int*)((nint)canvas + 8);
        rect[3] = *(int*)((nint)canvas + 12);
        FillRect((HDC__*)dc, (tagRECT*)rect, (HBRUSH__*)GetStockObject(4));
        InvalidateRect(*(int*)((nint)canvas + 4), null, 0);
    }

    /// <summary>Redraws the indicator's window (offset 4).</summary>
    internal static unsafe void RedrawIndicator(MYINDICATOR* indicator)
    {
        InvalidateRect(*(int*)((nint)indicator + 4), null, 1);
    }

    /// <summary>
    /// Saves the canvas bitmap (offset 20, drawn through the DC at 16) as a 24-bit BMP file. With
    /// mosaic above 1 the image is made into blocks of that size first. overwrite false keeps an
    /// existing file.
    /// </summary>
    internal static unsafe bool CanvasSave(MYCANVAS* canvas, bool overwrite, MYSTR* filename, int mosaic)
    {
        int width = *(int*)((nint)canvas + 8);
        int height = *(int*)((nint)canvas + 12);
        int dc = *(int*)((nint)canvas + 16);
        if (dc == 0 || width <= 0 || height <= 0)
            return false;
        uint stride = (uint)(width * 3 + 3) & 4294967292U;
        uint imageSize = stride * (uint)height;
        byte* info = (byte*)@new(40U + imageSize);
        for (int i = 0; i < 10; i++)
            ((int*)info)[i] = 0;
        *(int*)info = 40;
        *(int*)(info + 4) = width;
        *(int*)(info + 8) = height;
        *(short*)(info + 12) = 1;
        *(short*)(info + 14) = 24;
        *(uint*)(info + 20) = imageSize;
        int* bitmap = stackalloc int[2];
        bitmap[0] = 0;
        bitmap[1] = (int)info;
        bool saved = false;
        if (GetDIBits((HDC__*)dc, (HBITMAP__*)*(int*)((nint)canvas + 20), 0U, (uint)height, info + 40, (tagBITMAPINFO*)info, 0U) != 0)
        {
            if (mosaic > 1)
                BitmapMosaic((MYBITMAP*)bitmap, mosaic);
            void* file = CreateFileW(*(char**)filename, 1073741824U, 0U, null, overwrite ? 2U : 1U, 128U, null);
            if ((int)file != -1)
            {
                byte* header = stackalloc byte[14];
                *(ushort*)header = 19778;
                *(uint*)(header + 2) = 54U + imageSize;
                *(int*)(header + 6) = 0;
                *(uint*)(header + 10) = 54U;
                uint written;
                saved = WriteFile(file, header, 14U, &written, null) != 0
                    && WriteFile(file, info, 40U + imageSize, &written, null) != 0;
                CloseHandle(file);
            }
        }
        BitmapFree((MYBITMAP*)bitmap);
        return saved;
    }

    [DllImport("gdi32.dll", EntryPoint = "GetDIBits", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern unsafe int GetDIBits(HDC__* dc, HBITMAP__* bitmap, uint start, uint lines, void* bits, tagBITMAPINFO* info, uint usage);

    /// <summary>
    /// Counts the items of the idler object at TYAKUMOTO+48: a vector of 4-byte item pointers
    /// (first at 0, last at 4, end at 8).
    /// </summary>
    internal static unsafe uint GetIdlerItemCount(int idler)
    {
        if (idler == 0)
            return 0U;
        return (uint)((*(int*)((nint)idler + 4) - *(int*)idler) / 4);
    }

    /// <summary>Releases the idler object: its item vector, then the object.</summary>
    internal static unsafe void DeleteIdler(uint idler)
    {
        delete(*(int*)idler);
        delete(idler);
    }

    /// <summary>Enables (1) or disables (0) a toolbar button: TB_ENABLEBUTTON.</summary>
    internal static unsafe int EnableToolbarButton(uint toolbar, uint command, int enable)
    {
        return SendMessageW(toolbar, 1025U, command, enable & 65535);
    }

    /// <summary>Shows the system message for the error in a message box of the given style.</summary>
    internal static unsafe void ShowErrorMessage(uint error, uint style)
    {
        sbyte* text = null;
        // FORMAT_MESSAGE_ALLOCATE_BUFFER | FROM_SYSTEM | IGNORE_INSERTS
        FormatMessageW(4864U, null, error, 0U, (char*)&text, 0U, null);
        MessageBoxW(null, (char*)text, null, style);
        LocalFree(text);
    }

    /// <summary>The program's settings key under HKEY_CURRENT_USER, created on first use.</summary>
    internal static unsafe MYREGISTORY* GetRegistry()
    {
        if (registryHolder == null)
        {
            registryHolder = (MYREGISTORY*)@new(4U);
            *(int*)registryHolder = 0;
        }
        if (*(int*)registryHolder == 0)
        {
            uint disposition;
            fixed (char* subKey = "Software\\Module1")
                RegCreateKeyExW((HKEY__*)2147483649U, subKey, 0U, null, 0U, 983103U, null, (HKEY__**)registryHolder, &disposition);
        }
        return registryHolder;
    }

    internal static unsafe void myfile_write_be32(MYFILE* file, uint value)
    {
        byte* bytes = stackalloc byte[4];
        bytes[0] = (byte)(value >> 24);
        bytes[1] = (byte)(value >> 16);
        bytes[2] = (byte)(value >> 8);
        bytes[3] = (byte)value;
        myfile_write(file, (uint)bytes, 4U);
    }

    internal static unsafe void myfile_write(MYFILE* file, uint data, uint count)
    {
        uint written;
        WriteFile((void*)*(int*)file, (void*)data, count, &written, null);
    }

    /// <summary>
    /// Starts a new iMCU row on the input side of the coefficient controller (cinfo+392). The
    /// MCU rows per iMCU row (+28) are 1 when the scan has more than one component (cinfo+292);
    /// otherwise the first scan component's (cinfo+296) v_samp_factor (+12), or its
    /// last_row_height (+72) when input_iMCU_row (cinfo+128) is the last of total_iMCU_rows
    /// (cinfo+284). The MCU counter (+20) and the MCU vertical offset (+24) start at 0. The
    /// offsets are those of the program's libjpeg, built with a 1-byte boolean.
    /// </summary>
    internal static unsafe void start_iMCU_row(jpeg_decompress_struct* cinfo)
    {
        nint coef = *(int*)((nint)cinfo + 392);
        nint component = *(int*)((nint)cinfo + 296);
        if (*(int*)((nint)cinfo + 292) > 1)
            *(int*)(coef + 28) = 1;
        else if ((uint)*(int*)((nint)cinfo + 128) < (uint)*(int*)((nint)cinfo + 284) - 1U)
            *(int*)(coef + 28) = *(int*)(component + 12);
        else
            *(int*)(coef + 28) = *(int*)(component + 72);
        *(int*)(coef + 20) = 0;
        *(int*)(coef + 24) = 0;
    }

    /// <summary>
    /// Reads the next LZW code of the current width (offset 20) from the GIF data sub-blocks that
    /// *data walks. Offset 64 holds the bytes left in the current sub-block, 40 and 44 the bit
    /// buffer. The running code (16) advances and the width grows up to 12 bits as the table fills
    /// past 1 &lt;&lt; width (24). A zero-length sub-block ends the data: the end code is returned.
    /// </summary>
    internal static unsafe int ReadGifCode(MYGIF.GifDecoder* decoder, byte** data)
    {
        nint state = (nint)decoder;
        int* left = (int*)(state + 64);
        int* bits = (int*)(state + 40);
        uint* buffer = (uint*)(state + 44);
        int width = *(int*)(state + 20);
        while (*bits < width)
        {
            if (*left == 0)
            {
                *left = **data;
                *data = *data + 1;
                if (*left == 0)
                {
                    *data = *data - 1;
                    return *(int*)(state + 12);
                }
            }
            *buffer |= (uint)**data << *bits;
            *data = *data + 1;
            *left = *left - 1;
            *bits = *bits + 8;
        }
        int code = (int)(*buffer & ((1U << width) - 1U));
        *buffer >>= width;
        *bits = *bits - width;
        if (*(int*)(state + 16) < 4097)
        {
            *(int*)(state + 16) = *(int*)(state + 16) + 1;
            if (*(int*)(state + 16) > *(int*)(state + 24) && width < 12)
            {
                *(int*)(state + 24) = *(int*)(state + 24) << 1;
                *(int*)(state + 20) = width + 1;
            }
        }
        return code;
    }

    // End-element handlers for the XML reader's modes. The owner keeps the mode at offset 24
    // (1: inside an item, 2: inside one of its fields, 3: inside a nested field), the element
    // depth at 28 and the count of finished items at 32.
    internal static unsafe void TyakXmlEndElementDefault(TYAKXML_Full_Handlers* owner, char* uri, char* localname, char* qname)
    {
        *(int*)((nint)owner + 28) = *(int*)((nint)owner + 28) - 1;
    }

    internal static unsafe void TyakXmlEndElementInItem(TYAKXML_Full_Handlers* owner, char* uri, char* localname, char* qname)
    {
        *(int*)((nint)owner + 32) = *(int*)((nint)owner + 32) + 1;
        *(int*)((nint)owner + 24) = 0;
        TyakXmlEndElementDefault(owner, uri, localname, qname);
    }

    internal static unsafe void TyakXmlEndElementInField(TYAKXML_Full_Handlers* owner, char* uri, char* localname, char* qname)
    {
        *(int*)((nint)owner + 24) = 1;
        TyakXmlEndElementDefault(owner, uri, localname, qname);
    }

    internal static unsafe void TyakXmlEndElementInNestedField(TYAKXML_Full_Handlers* owner, char* uri, char* localname, char* qname)
    {
        *(int*)((nint)owner + 24) = 2;
        TyakXmlEndElementDefault(owner, uri, localname, qname);
    }

    // A wide output string stream: the stream part at 0, its string buffer at 4 (the
    // basic_streambuf<wchar_t> fields, high-water mark at 60 and state at 64), its ios at 72.
    /// <summary>Destroys the stream's string buffer, freeing the text it owns.</summary>
    internal static unsafe void DestroyStreamStringBuffer(std.wostringstream* stream)
    {
        TidyStringBuffer((std.wstringbuf*)((nint)stream + 4));
    }

    /// <summary>Destroys the stream's ios part.</summary>
    internal static unsafe void DestroyStreamIos(std.wostringstream* stream)
    {
        destroyIos((std.wios*)((nint)stream + 72));
    }

    internal static unsafe int RegSetValueExW(int key, char* name, uint reserved, uint type, byte* data, uint size)
    {
        return RegSetValueExW((HKEY__*)key, name, reserved, type, data, size);
    }

    internal static unsafe int RegDeleteValueW(int key, char* name)
    {
        return RegDeleteValueW((HKEY__*)key, name);
    }
}
