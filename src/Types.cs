// The native types the bodies name. Most are empty: the bodies only point to them and read
// their fields through raw offsets. OnigCaseFoldCodeItem has the fields a body reads, and the
// vector iterators passed by value are one 32-bit pointer.
using System.Runtime.InteropServices;

/// <summary>
/// In C#, each struct here without fields is one byte in size, so arithmetic on an AVPacket* moves
/// one byte at a time. Giving any of these structs a field would change its sizeof, and with it
/// every stackalloc or pointer step that uses the type.
/// </summary>
internal struct AACENC_CONFIG { }
internal struct AAC_ENCODER { }
internal struct AVAudioConvert { }
internal struct AVBitStreamFilterContext { }
internal struct AVCodec { }
internal struct AVCodecContext { }
internal struct AVCodecParserContext { }
internal struct AVCodecTag { }
internal struct AVFifoBuffer { }
internal struct AVFormatContext { }
internal struct AVFormatParameters { }
internal struct AVFrame { }
internal struct AVInputFormat { }
internal struct AVMetadata { }
internal struct AVMetadataConv { }
internal struct AVMetadataTag { }
internal struct AVOption { }
internal struct AVOutputFormat { }
internal struct AVPacket { }
internal struct AVPicture { }
internal struct AVRational { }
internal struct AVResampleContext { }
internal struct AVStream { }
internal struct AVSubtitle { }
/// <summary>
/// An enum with no members still has int as its underlying type. Any int value can therefore be
/// cast to it, and it passes by value as four bytes.
/// </summary>
internal enum AuChanError { }
internal struct AuChanInfo { }
internal enum AuChanMode { }
internal struct AuChanType { }
internal struct BIT_BUF { }
internal struct ByteIOContext { }
internal struct CGrafPort { }
internal enum CodecID { }
internal enum CodecType { }
internal struct ComponentInstanceRecord { }
internal struct EventRecord { }
internal struct FSSpec { }
internal struct GDevice { }
internal struct GrafPort { }
/// <summary>
/// Each Win32 handle kind gets its own pointer type through these H...__ structs, so an HWND__* and
/// an HDC__* can't be mixed without a cast. The int and uint overloads in Module1 perform exactly
/// that cast.
/// </summary>
internal struct HACCEL__ { }
internal struct HBITMAP__ { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HDROP__ { }
internal struct HFONT__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HMENU__ { }
internal struct HPEN__ { }
internal struct HRGN__ { }
internal struct HWAVEOUT__ { }
internal struct HWND__ { }
internal struct IIR21_RESAMPLER { }
internal struct IMalloc { }
internal struct MP4MediaRecord { }
internal struct MP4MovieRecord { }
internal struct MP4TrackRecord { }
internal struct MYBITMAP { }
internal struct MYBUF { }
internal struct MYCANVAS { }
internal struct MYDRIVE { }
internal struct MYFILE { }
internal struct MYFILEMAPPING { }
internal struct MYINDICATOR { }
internal struct MYJPEG { }
internal struct MYLISTVIEW { }
internal struct MYPNG { }
internal struct MYPROGRESS { }
internal struct MYREGISTORY { }
internal struct MYSTATUSBAR { }
/// <summary>
/// AtomTests and CanvasTests treat a MYSTR as five ints, the first holding the address of
/// NUL-terminated UTF-16 text. This declaration carries none of that layout.
/// </summary>
internal struct MYSTR { }
internal struct MYTAB { }
internal struct MYTCP { }
internal struct MYTRACKBAR { }
internal struct MYWAVE { }
internal struct MYWINDOW { }
internal struct MovieType { }
internal enum OAuthMethod { }
internal struct OnigPairCaseFoldCodes { }
internal struct PATH { }
internal enum PixelFormat { }
internal struct ReSampleContext { }
internal struct Rect { }
internal struct SBR_ENCODER { }
internal enum SampleFormat { }
internal struct SwsContext { }
internal struct SwsFilter { }
internal struct TYAKATOM { }
internal struct TYAKATOM_ESDS { }
/// <summary>
/// The value types are nested inside their atom struct, so they are named TYAKATOM_FMJI.FMJI_V and
/// so on. AtomTests lays out FMJI_V by hand as 60 bytes, with MYSTRs at offsets 20 and 40.
/// </summary>
internal struct TYAKATOM_FMJI
{
    internal struct FMJI_V { }
}
internal struct TYAKATOM_FMLI
{
    internal struct FMLI_V { }
}
internal struct TYAKATOM_FMSP
{
    internal struct FMSP_V { }
}
internal struct TYAKDRIVE { }
internal struct TYAKFILE { }
internal struct TYAKFOMA { }
internal struct TYAKHEAACV2 { }
internal struct TYAKQUICKTIME { }
internal struct TYAKREBAR { }
internal struct TYAKTABCONTENT { }
internal struct TYAKTABCONTENT_ITMS { }
internal struct TYAKUMOTO { }
/// <summary>
/// EQPRESET is nested the same way, and std.vector_EQPRESET and std.allocator_EQPRESET name a
/// vector of it and its allocator.
/// </summary>
internal struct TYAKWAVEDITOR
{
    internal struct EQPRESET { }
}
internal struct TYAKXML { }
internal struct TYAKXML_Full_Handlers { }
internal struct TrackType { }
internal struct WSAData { }
internal struct _CRYPTOAPI_BLOB { }
internal struct _CRYPTPROTECT_PROMPTSTRUCT { }
internal enum _GET_FILEEX_INFO_LEVELS { }
internal struct _IMAGELIST { }
internal struct _ITEMIDLIST { }
internal struct _LARGE_INTEGER { }
internal struct _OSVERSIONINFOW { }
internal struct _OVERLAPPED { }
internal struct _PROCESS_INFORMATION { }
internal struct _PROPSHEETHEADERW_V2 { }
internal struct _PROPSHEETPAGEW { }
internal struct _PSP { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _SHELLEXECUTEINFOW { }
internal struct _SHFILEINFOW { }
internal struct _SHFILEOPSTRUCTW { }
internal struct _STARTUPINFOW { }
internal struct _SYSTEMTIME { }
internal struct _TBBUTTON { }
internal struct _ULARGE_INTEGER { }
internal struct _WIN32_FIND_DATAW { }
internal struct _iobuf { }
internal struct _s__ThrowInfo { }
internal struct WideString { }
internal struct hostent { }
internal struct jpeg_common_struct { }
internal struct jpeg_decompress_struct { }
internal struct png_color_struct { }
internal struct png_info_def { }
internal struct png_struct_def { }
internal struct sbrConfiguration { }
internal struct sockaddr { }
/// <summary>
/// st_str_end_key and st_table reach onig_st_insert only as pointers, so nothing here depends on
/// their contents.
/// </summary>
internal struct st_str_end_key { }
internal struct st_table { }
internal struct tWAVEFORMATEX { }
internal struct tagBITMAPINFO { }
internal struct tagINITCOMMONCONTROLSEX { }
internal struct tagLOGFONTW { }
internal struct tagMENUITEMINFOW { }
internal struct tagMSG { }
internal struct tagNMTTDISPINFOW { }
internal struct tagOFNW { }
internal struct tagPAINTSTRUCT { }
internal struct tagPOINT { }
internal struct tagRECT { }
internal struct tagSIZE { }
internal struct tagTCITEMW { }
internal struct tagTPMPARAMS { }
internal struct tagWNDCLASSEXW { }
internal struct tm { }
internal struct type_cclass_key { }
internal struct wavehdr_tag { }

/// <summary>
/// Unlike the others, this struct has real fields. Sequential layout fixes byte_len at offset 0,
/// code_len at 4 and code at 8, for 20 bytes in all. Stepping through a native array of these items
/// moves 20 bytes per item, so the field order and types must stay as they are.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct OnigCaseFoldCodeItem
{
    internal int byte_len;
    internal int code_len;
    /// <summary>
    /// fixed places the three code points inline rather than behind an array reference. This keeps
    /// the size at 20 bytes, and it means the buffer can only be indexed in unsafe code.
    /// </summary>
    internal fixed uint code[3];
}

internal struct _GUID { }
internal struct _FILETIME { }
internal struct _EXCEPTION_POINTERS { }

/// <summary>
/// std only groups nested types. C++ template arguments are spelled into the names, as in
/// vector_MYSTR, because each instantiation is a distinct type here.
/// </summary>
internal static class std
{
    internal struct _Bool_struct { }
    internal struct _Container_base0 { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct vector_MYSTR { }
    internal struct basic_string_char { }
    internal struct wstring { }
    internal struct an { }
    internal struct bad_cast { }
    internal struct ctype_wchar_t { }
    internal struct wstreambuf { }
    internal struct wios { }
    internal struct wostream { }
    internal struct wostringstream { }
    internal struct wstringbuf { }
    internal struct vector_WideString { }
    internal struct vector_string { }
    internal struct allocator_string { }
    internal struct exception { }
    internal struct vector_TYAKATOM_ptr { }
    /// <summary>
    /// InsertAtom writes its resulting iterator through an ie*, which AtomTests reads back as a
    /// plain int. Without Size the struct would hold one byte, not the four bytes the caller
    /// reserves.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] // a vector iterator: one 32-bit pointer
    internal struct ie { }
    /// <summary>
    /// AtomTests builds one by storing an int through its address, then passes it to InsertAtom by
    /// value, which copies exactly these four bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] // a vector iterator: one 32-bit pointer
    internal struct ig { }
    internal struct allocator_TYAKATOM_ptr { }
    internal struct vector_FMJI_V { }
    internal struct io { }
    internal struct ios_base { }
    internal struct ip { }
    internal struct vector_FMLI_V { }
    internal struct ir { }
    internal struct iu { }
    internal struct vector_FMSP_V { }
    internal struct iw { }
    internal struct ix { }
    /// <summary>
    /// The same four-byte rule applies, so a const iterator copied by value carries the whole
    /// pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] // a vector iterator: one 32-bit pointer
    internal struct vector_int_const_iterator { }
    internal struct vector_int { }
    internal struct allocator_int { }
    internal struct vector_MYDRIVE { }
    internal struct allocator_MYDRIVE { }
    internal struct vector_TYAKFILE_ptr { }
    internal struct vector_TYAKTABCONTENT_ptr { }
    internal struct allocator_WideString { }
    internal struct vector_TYAKDRIVE { }
    internal struct vector_TYAKFILE { }
    internal struct vector_TYAKFOMA { }
    internal struct my { }
    internal struct allocator_TYAKDRIVE { }
    internal struct vector_tagTCITEMW { }
    internal struct allocator_TYAKTABCONTENT_ptr { }
    internal struct allocator_tagTCITEMW { }
    internal struct nq { }
    internal struct allocator_TYAKFILE_ptr { }
    internal struct vector_EQPRESET { }
    internal struct vector_uint { }
    internal struct allocator_EQPRESET { }
    internal struct allocator_uint { }
    internal struct vector_byte_ptr { }
    internal struct vector_GifBlock_ptr { }
    internal struct allocator_byte_ptr { }
    internal struct allocator_GifBlock_ptr { }
    /// <summary>
    /// locale nests its implementation, facet and id types so they read as std.locale._Locimp and
    /// so on; all of them stay empty.
    /// </summary>
    internal struct locale
    {
        internal struct _Locimp { }
        internal struct facet { }
        internal struct id { }
    }
}

/// <summary>
/// The Xerces-C SAX2 types are grouped under one class, so their names keep the library's namespace
/// prefix.
/// </summary>
internal static class xercesc_3_1
{
    internal struct Attributes { }
    internal struct DefaultHandler { }
    internal struct InputSource { }
    internal struct Locator { }
    internal struct MemoryManager { }
    internal struct PanicHandler { }
    internal struct SAX2XMLReader { }
    internal struct SAXParseException { }
    internal struct XMLException { }
    internal struct XMLGrammarPool { }
}

/// <summary>
/// MYGIF is itself a struct, not a static class, so it is both a type and the scope of the GIF
/// block, decoder, screen and colour-map types. std.vector_GifBlock_ptr names a vector of GifBlock
/// pointers.
/// </summary>
internal struct MYGIF
{
    internal struct GifBlock { }
    internal struct GifDecoder { }
    internal struct GifScreen { }
    internal struct RGBMAP { }
}

/// <summary>
/// Two levels of nesting give State the qualified name CrtImplementationDetails.Progress.State. As
/// an empty enum, State is an int.
/// </summary>
internal static class CrtImplementationDetails
{
    internal static class Progress
    {
        internal enum State { }
    }
}

internal static class detail
{
    internal struct cd { }
}

/// <summary>
/// char_buffer sits three static classes deep, and those classes hold nothing but the nesting.
/// </summary>
internal static class msclr
{
    internal static class interop
    {
        internal static class details
        {
            internal struct char_buffer { }
        }
    }
}
