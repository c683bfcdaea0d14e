/*
 * Low-level helpers that work on native objects through raw pointers and fixed byte offsets.
 * Growable lists keep first, last and end-of-capacity pointers at offsets 0, 4 and 8, with an
 * allocator at 12. Push-back reserves room when last meets the end, copy-constructs at last and
 * then advances last by one element size; tidy routines destroy the elements, free the buffer and
 * zero the three pointers. Wave-editor routines draw fade lines and a level overview onto canvases
 * through CanvasDrawLine, which wraps GDI pen drawing. Other helpers read and pixelate bitmaps
 * whose info block holds header, palette and bits, open read-only file mappings, and supply XML
 * SAX callbacks, most of them empty, plus a state-based dispatcher for end-of-element events.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reads the window handle stored at offset 4 of the list view and asks it to repaint items
    /// firstItem through lastItem. Returns 0 without sending anything when no window exists,
    /// otherwise whatever SendMessageW returns.
    /// </summary>
    internal static unsafe int ListViewRedrawItems(MYLISTVIEW* listView, int firstItem, int lastItem)
    {
        uint hwnd = (uint)(*(int*)((byte*)listView + 4));
        if (hwnd == 0u)
        {
            return 0;
        }
        // LVM_REDRAWITEMS
        return SendMessageW(hwnd, 4117u, (uint)firstItem, lastItem);
    }

    /// <summary>
    /// Appends a copy of value to a list of 320-byte elements. When value points into the list
    /// itself, its index is saved before FileListReserve may move the buffer, and source is rebuilt
    /// from that index afterwards, so pushing an existing element still reads the right data after
    /// growth. Example: value at first + 640 gives index 2 and is re-read at the new first + 640.
    /// </summary>
    internal static unsafe void FileListPushBack(std.vector_TYAKFILE* list, TYAKFILE* value)
    {
        byte* last = (byte*)(*(int*)((byte*)list + 4));
        bool inside = (byte*)value < last && (byte*)(*(int*)list) <= (byte*)value;
        TYAKFILE* source = value;
        if (inside)
        {
            long index = ((byte*)value - (byte*)(*(int*)list)) / 320;
            // Growth happens only when last has reached the capacity end; otherwise the slot at
            // last is already free.
            if (last == (byte*)(*(int*)((byte*)list + 8)))
            {
                FileListReserve(list, 1u);
            }
            source = (TYAKFILE*)((byte*)(*(int*)list) + index * 320);
        }
        else if (last == (byte*)(*(int*)((byte*)list + 8)))
        {
            FileListReserve(list, 1u);
        }
        // Read only after any reserve, since growth changes the pointer at offset 4.
        TYAKFILE* slot = (TYAKFILE*)(*(int*)((byte*)list + 4));
        bool constructed = false;
        // If FileCopyConstruct throws, constructed stays false and the finally block runs the
        // two-argument delete on the slot before the exception continues, so last is not advanced.
        try
        {
            if (slot != null)
            {
                FileCopyConstruct(slot, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)slot, (void*)slot);
            }
        }
        *(int*)((byte*)list + 4) += 320;
    }

    /// <summary>
    /// Destroys the items tab through the shared tab-content routine, passing the same address as
    /// its base type.
    /// </summary>
    internal static unsafe void ItemsTabDestroy(TYAKTABCONTENT_ITMS* tab)
    {
        TabContentDestroy((TYAKTABCONTENT*)tab);
    }

    internal static unsafe void ItemsTabGoogleDocsLogin(TYAKTABCONTENT_ITMS* tab, MYSTR* gdemail, MYSTR* gdpass)
    {
    }

    internal static unsafe void ItemsTabGoogleDocsUpload(TYAKTABCONTENT_ITMS* tab, HWND__* hwnd, MYSTR* gdemail, MYSTR* gdpass)
    {
    }

    /// <summary>
    /// Deletes the idler whose id is kept at offset 48 of app; a zero id means none is held and
    /// nothing is called.
    /// </summary>
    internal static unsafe void TyakumotoReleaseIdler(TYAKUMOTO* app)
    {
        uint idler = (uint)(*(int*)((byte*)app + 48));
        if (idler != 0u)
        {
            DeleteIdler(idler);
        }
    }

    internal static unsafe void TyakDriveListDestroy(std.vector_TYAKDRIVE* list)
    {
        TyakDriveListTidy(list);
    }

    /// <summary>
    /// Destroys each 84-byte drive entry from first to last, frees the buffer, then zeroes first,
    /// last and end. The zeroing runs even when first was already 0, so an empty or already tidied
    /// list just stays at three zero pointers. TyakDriveListDestroy is only this call.
    /// </summary>
    internal static unsafe void TyakDriveListTidy(std.vector_TYAKDRIVE* list)
    {
        if (*(int*)list != 0)
        {
            orphanAll((std._Container_base0*)list);
            byte* end = (byte*)(*(int*)((byte*)list + 4));
            for (byte* item = (byte*)(*(int*)list); item != end; item += 84)
            {
                TyakDriveDestroy((TYAKDRIVE*)item);
            }
            delete((void*)(*(int*)list));
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Redraws the fade-in preview. Two track bar positions, at editor offsets 96 and 92, are
    /// scaled by 89/45 into canvas coordinates, so position 45 gives 89 and 20 gives 39 (1780 / 45
    /// in integer division). The canvas is cleared and one line is drawn from (0, y) to (x, 0).
    /// </summary>
    internal static unsafe void WaveEditorDrawFadeIn(TYAKWAVEDITOR* editor)
    {
        int x = GetTrackBarPosition(*(int*)((byte*)editor + 96)) * 89 / 45;
        int y = GetTrackBarPosition(*(int*)((byte*)editor + 92)) * 89 / 45;
        MYCANVAS* canvas = (MYCANVAS*)(*(int*)((byte*)editor + 100));
        CanvasClear(canvas);
        CanvasDrawLine(canvas, 0, y, x, 0, 16777215u);
    }

    /// <summary>
    /// Mirror of the fade-in drawing using the track bars at offsets 108 and 104 and the canvas at
    /// 112: after clearing, the line runs from (x, 0) to (89, y), with the same 89/45 scaling.
    /// </summary>
    internal static unsafe void WaveEditorDrawFadeOut(TYAKWAVEDITOR* editor)
    {
        int x = GetTrackBarPosition(*(int*)((byte*)editor + 108)) * 89 / 45;
        int y = GetTrackBarPosition(*(int*)((byte*)editor + 104)) * 89 / 45;
        MYCANVAS* canvas = (MYCANVAS*)(*(int*)((byte*)editor + 112));
        CanvasClear(canvas);
        CanvasDrawLine(canvas, x, 0, 89, y, 16777215u);
    }

    /// <summary>
    /// Applies preset index to the control at offset 128; nothing happens when that control is 0.
    /// Presets are 36-byte entries between the pointers at offsets 136 and 140.
    /// </summary>
    internal static unsafe void WaveEditorApplyEqPreset(TYAKWAVEDITOR* editor, int index)
    {
        uint control = (uint)(*(int*)((byte*)editor + 128));
        if (control != 0u)
        {
            int presets = *(int*)((byte*)editor + 136);
            // The unsigned comparison rejects negative indexes too: -1 becomes a huge value that
            // is never below the count. With 3 presets (108 bytes) only 0, 1 and 2 pass.
            if ((uint)((*(int*)((byte*)editor + 140) - presets) / 36) > (uint)index)
            {
                // The address passed is the int list that starts 20 bytes into the chosen preset,
                // the same part EqPresetCopy assigns.
                SetEqBands(control, presets + index * 36 + 20);
            }
        }
    }

    /// <summary>
    /// Draws a 600-column level overview of the wave into speana; nothing is drawn when either
    /// pointer is null. The data pointer and byte size sit at offsets 36 and 32 of the wave and are
    /// read as 4-byte frames of two 16-bit values. Each column gets a bar for the peak and, drawn
    /// over it, a bar for the mean level, both rising from y = 32.
    /// </summary>
    internal static unsafe void WaveEditorDrawWaveOverview(TYAKWAVEDITOR* editor, MYCANVAS* speana, MYWAVE* wave)
    {
        if (speana != null && wave != null)
        {
            CanvasClear(speana);
            int maxLevel = GetWavePeak(wave);
            short* sample = (short*)(*(int*)((byte*)wave + 36));
            // Reading stops at the last whole frame of the data.
            short* end = sample + *(int*)((byte*)wave + 32) / 4 * 2;
            // Frames per column may be fractional; the leftover carried in position spreads the
            // remainder. Example: 6000 bytes is 1500 frames, 2.5 per column. Column 0 reads at
            // positions 0, 1 and 2 and leaves 0.5; column 1 reads two frames and leaves 0, so
            // columns alternate between 3 and 2 frames.
            double samplesPerColumn = *(int*)((byte*)wave + 32) / 4 / 600d;
            double position = 0d;
            // Scale stretches the loudest level to full range; a silent wave (maxLevel of 0)
            // keeps a scale of 1.
            double scale = maxLevel == 0 ? 1d : 32768d / maxLevel;
            for (int column = 0; column < 600; column++)
            {
                int sum = 0;
                int count = 0;
                int peak = 0;
                // A column reads no frame when samplesPerColumn is below 1 and the frames left
                // over from the columns before cover it, or when the data has ended; its count
                // stays 0 and it draws no bar.
                while (!(position >= samplesPerColumn) && sample < end)
                {
                    // The peak looks only at the first value of each frame, while sum and count
                    // include both values.
                    int level = Math.Abs((int)(*sample));
                    if (peak < level)
                    {
                        peak = level;
                    }
                    sum = level + sum;
                    sample++;
                    sum = Math.Abs((int)(*sample)) + sum;
                    sample++;
                    count = count + 2;
                    position = position + 1d;
                }
                position = position - samplesPerColumn;
                // 3.0517578125e-05 is 1/32768, so bar height is level * scale * 32 / 32768.
                // Example: maxLevel 16384 gives scale 2; a peak of 16384 draws 32 pixels, from y
                // 32 up to 0, and a mean of 8192 draws 16.
                CanvasDrawLine(speana, column, 32, column, 32 - (int)(peak * scale * 32d * 3.0517578125e-05), 63232u);
                // The mean is the integer division sum / count; a column with count 0 gets a mean
                // of 0 and a zero-height bar.
                CanvasDrawLine(speana, column, 32, column, 32 - (int)((count == 0 ? 0 : sum / count) * scale * 32d * 3.0517578125e-05), 65280u);
            }
        }
    }

    internal static unsafe void EqPresetListDestroy(std.vector_EQPRESET* list)
    {
        EqPresetListTidy(list);
    }

    /// <summary>
    /// Frees the uint buffer if there is one and zeroes first, last and end; plain values need no
    /// per-element destruction.
    /// </summary>
    internal static unsafe void UIntListTidy(std.vector_uint* list)
    {
        if (*(int*)list != 0)
        {
            orphanAll((std._Container_base0*)list);
            delete((void*)(*(int*)list));
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Same append pattern as FileListPushBack with 4-byte elements. An alias into the list is
    /// turned into an index before UIntListReserve may move the buffer; then the value is copied as
    /// a raw int into the slot at last, and last moves on by 4.
    /// </summary>
    internal static unsafe void UIntListPushBack(std.vector_uint* list, uint* value)
    {
        byte* last = (byte*)(*(int*)((byte*)list + 4));
        bool inside = (byte*)value < last && (byte*)(*(int*)list) <= (byte*)value;
        uint* source = value;
        if (inside)
        {
            long index = ((byte*)value - (byte*)(*(int*)list)) / 4;
            if (last == (byte*)(*(int*)((byte*)list + 8)))
            {
                UIntListReserve(list, 1u);
            }
            source = (uint*)((byte*)(*(int*)list) + index * 4);
        }
        else if (last == (byte*)(*(int*)((byte*)list + 8)))
        {
            UIntListReserve(list, 1u);
        }
        uint* slot = (uint*)(*(int*)((byte*)list + 4));
        bool constructed = false;
        try
        {
            if (slot != null)
            {
                *(int*)slot = *(int*)source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)slot, (void*)slot);
            }
        }
        *(int*)((byte*)list + 4) += 4;
    }

    /// <summary>
    /// Same tidy sequence as TyakDriveListTidy, with 36-byte presets each passed to EqPresetDestroy
    /// before the buffer is freed.
    /// </summary>
    internal static unsafe void EqPresetListTidy(std.vector_EQPRESET* list)
    {
        if (*(int*)list != 0)
        {
            orphanAll((std._Container_base0*)list);
            byte* end = (byte*)(*(int*)((byte*)list + 4));
            for (byte* item = (byte*)(*(int*)list); item != end; item += 36)
            {
                EqPresetDestroy((TYAKWAVEDITOR.EQPRESET*)item);
            }
            delete((void*)(*(int*)list));
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Ignores the allocator and count and frees the whole block with delete;
    /// UIntAllocatorDeallocate below does the same.
    /// </summary>
    internal static unsafe void EqPresetAllocatorDeallocate(std.allocator_EQPRESET* allocator, TYAKWAVEDITOR.EQPRESET* pointer, uint count)
    {
        delete((void*)pointer);
    }

    internal static unsafe void UIntAllocatorDeallocate(std.allocator_uint* allocator, uint* pointer, uint count)
    {
        delete((void*)pointer);
    }

    /// <summary>
    /// Assigns, rather than constructs, each 36-byte preset in [first, last) onto dest: the string
    /// at offset 0 and the int list at offset 20. Destination entries must already be live objects,
    /// since both assignments replace existing contents. Returns the position just past the last
    /// entry written; an empty range returns dest.
    /// </summary>
    internal static unsafe TYAKWAVEDITOR.EQPRESET* EqPresetCopy(TYAKWAVEDITOR.EQPRESET* first, TYAKWAVEDITOR.EQPRESET* last, TYAKWAVEDITOR.EQPRESET* dest)
    {
        byte* target = (byte*)dest;
        for (byte* source = (byte*)first; source != (byte*)last; source += 36, target += 36)
        {
            mystr_assign((MYSTR*)target, (MYSTR*)source);
            IntListAssign((std.vector_int*)(target + 20), (std.vector_int*)(source + 20));
        }
        return (TYAKWAVEDITOR.EQPRESET*)target;
    }

    /// <summary>
    /// Forwards to EqPresetUninitializedCopy with the list's allocator at offset 12;
    /// FomaListUninitializedCopy and MyDriveListUninitializedCopy follow the same form.
    /// </summary>
    internal static unsafe TYAKWAVEDITOR.EQPRESET* EqPresetListUninitializedCopy(std.vector_EQPRESET* list, TYAKWAVEDITOR.EQPRESET* first, TYAKWAVEDITOR.EQPRESET* last, TYAKWAVEDITOR.EQPRESET* dest)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return EqPresetUninitializedCopy(first, last, dest, (std.allocator_EQPRESET*)((byte*)list + 12), 0, tag);
    }

    /// <summary>
    /// Copies raw bytes and returns dest advanced by the element count: 3 values move 12 bytes and
    /// yield dest + 3. memmove keeps overlapping ranges correct.
    /// </summary>
    internal static unsafe uint* UIntListUninitializedCopy(std.vector_uint* list, uint* first, uint* last, uint* dest)
    {
        uint size = (uint)((last - first) * 4);
        return (uint*)((byte*)memmove((void*)dest, (void*)first, size) + size);
    }

    /// <summary>
    /// Makes list an element-for-element copy of right and returns list; assigning a list to itself
    /// changes nothing.
    /// </summary>
    internal static unsafe std.vector_int* IntListAssign(std.vector_int* list, std.vector_int* right)
    {
        if (list != right)
        {
            orphanAll((std._Container_base0*)list);
            int* rightFirst = (int*)(*(int*)right);
            int* rightLast = (int*)(*(int*)((byte*)right + 4));
            int newCount = (int)(rightLast - rightFirst);
            // An empty right releases the buffer entirely instead of keeping its capacity.
            if (newCount == 0)
            {
                IntListTidy(list);
            }
            else
            {
                int* myFirst = (int*)(*(int*)list);
                int oldCount = (int)((int*)(*(int*)((byte*)list + 4)) - myFirst);
                // The new values fit within the current size: they overwrite the front and last
                // shrinks. Example: size 5 and 3 new values copy 12 bytes and set last to first +
                // 3.
                if ((uint)newCount <= (uint)oldCount)
                {
                    memmove((void*)myFirst, (void*)rightFirst, (uint)(newCount * 4));
                    *(int*)((byte*)list + 4) = (int)(myFirst + newCount);
                }
                else if ((uint)newCount <= (uint)((int*)(*(int*)((byte*)list + 8)) - myFirst))
                {
                    // The new values fit within capacity but not size: the first oldCount values
                    // overwrite existing ones and the rest are copied past last. Example: size 3,
                    // capacity 8 and 5 new values copy 3 and then 2, and last becomes first + 5.
                    int* middle = rightFirst + oldCount;
                    IntCopy(rightFirst, middle, myFirst);
                    int* myLast = (int*)(*(int*)((byte*)list + 4));
                    uint size = (uint)((rightLast - middle) * 4);
                    *(int*)((byte*)list + 4) = (int)((byte*)memmove((void*)myLast, (void*)middle, size) + size);
                }
                else
                {
                    // The new values exceed capacity: the old buffer is freed first, then exactly
                    // newCount slots are requested, so capacity 4 and 5 new values give capacity
                    // 5. last is written only when IntListAllocate reports success.
                    if (myFirst != null)
                    {
                        delete((void*)myFirst);
                    }
                    uint capacity = (uint)newCount;
                    if (IntListAllocate(list, capacity))
                    {
                        *(int*)((byte*)list + 4) = (int)IntListUninitializedCopy(list, rightFirst, rightLast, (int*)(*(int*)list));
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Forwards the const iterators and the allocator at offset 12 to IntUninitializedCopy.
    /// </summary>
    internal static unsafe int* IntListUninitializedCopyRange(std.vector_int* list, std.vector_int_const_iterator first, std.vector_int_const_iterator last, int* dest)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return IntUninitializedCopy(first, last, dest, (std.allocator_int*)((byte*)list + 12), tag);
    }

    /// <summary>
    /// Byte copy of [first, last) to dest that returns dest plus the count. memmove allows the
    /// ranges to overlap; IntListUninitializedCopy below does the same.
    /// </summary>
    internal static unsafe int* IntCopy(int* first, int* last, int* dest)
    {
        uint size = (uint)((last - first) * 4);
        memmove((void*)dest, (void*)first, size);
        return (int*)((byte*)dest + size);
    }

    internal static unsafe int* IntListUninitializedCopy(std.vector_int* list, int* first, int* last, int* dest)
    {
        uint size = (uint)((last - first) * 4);
        return (int*)((byte*)memmove((void*)dest, (void*)first, size) + size);
    }

    /// <summary>
    /// These DefaultHandler callbacks ignore their arguments and do nothing, so any event a handler
    /// does not override is dropped.
    /// </summary>
    internal static unsafe void DefaultHandlerCharacters(xercesc_3_1.DefaultHandler* handler, char* chars, uint length)
    {
    }

    internal static unsafe void DefaultHandlerEndDocument(xercesc_3_1.DefaultHandler* handler)
    {
    }

    internal static unsafe void DefaultHandlerEndElement(xercesc_3_1.DefaultHandler* handler, char* uri, char* localname, char* qname)
    {
    }

    internal static unsafe void DefaultHandlerError(xercesc_3_1.DefaultHandler* handler, xercesc_3_1.SAXParseException* exc)
    {
    }

    internal static unsafe void DefaultHandlerIgnorableWhitespace(xercesc_3_1.DefaultHandler* handler, char* chars, uint length)
    {
    }

    internal static unsafe void DefaultHandlerNotationDecl(xercesc_3_1.DefaultHandler* handler, char* name, char* publicId, char* systemId)
    {
    }

    internal static unsafe void DefaultHandlerProcessingInstruction(xercesc_3_1.DefaultHandler* handler, char* target, char* data)
    {
    }

    internal static unsafe void DefaultHandlerResetDocument(xercesc_3_1.DefaultHandler* handler)
    {
    }

    internal static unsafe void DefaultHandlerResetDocType(xercesc_3_1.DefaultHandler* handler)
    {
    }

    internal static unsafe void DefaultHandlerResetErrors(xercesc_3_1.DefaultHandler* handler)
    {
    }

    /// <summary>
    /// Returning null leaves resolution of the entity to the parser, as the SAX entity-resolver
    /// contract provides.
    /// </summary>
    internal static unsafe xercesc_3_1.InputSource* DefaultHandlerResolveEntity(xercesc_3_1.DefaultHandler* handler, char* publicId, char* systemId)
    {
        return null;
    }

    internal static unsafe void DefaultHandlerUnparsedEntityDecl(xercesc_3_1.DefaultHandler* handler, char* name, char* publicId, char* systemId, char* notationName)
    {
    }

    internal static unsafe void DefaultHandlerSetDocumentLocator(xercesc_3_1.DefaultHandler* handler, xercesc_3_1.Locator* locator)
    {
    }

    internal static unsafe void DefaultHandlerStartDocument(xercesc_3_1.DefaultHandler* handler)
    {
    }

    internal static unsafe void DefaultHandlerStartElement(xercesc_3_1.DefaultHandler* handler, char* uri, char* localname, char* qname, xercesc_3_1.Attributes* attrs)
    {
    }

    internal static unsafe void DefaultHandlerWarning(xercesc_3_1.DefaultHandler* handler, xercesc_3_1.SAXParseException* exc)
    {
    }

    internal static unsafe void DefaultHandlerStartPrefixMapping(xercesc_3_1.DefaultHandler* handler, char* prefix, char* uri)
    {
    }

    internal static unsafe void DefaultHandlerEndPrefixMapping(xercesc_3_1.DefaultHandler* handler, char* prefix)
    {
    }

    internal static unsafe void DefaultHandlerSkippedEntity(xercesc_3_1.DefaultHandler* handler, char* name)
    {
    }

    internal static unsafe void DefaultHandlerComment(xercesc_3_1.DefaultHandler* handler, char* chars, uint length)
    {
    }

    internal static unsafe void DefaultHandlerEndCdata(xercesc_3_1.DefaultHandler* handler)
    {
    }

    internal static unsafe void DefaultHandlerEndDtd(xercesc_3_1.DefaultHandler* handler)
    {
    }

    internal static unsafe void DefaultHandlerEndEntity(xercesc_3_1.DefaultHandler* handler, char* name)
    {
    }

    internal static unsafe void DefaultHandlerStartCdata(xercesc_3_1.DefaultHandler* handler)
    {
    }

    internal static unsafe void DefaultHandlerStartDtd(xercesc_3_1.DefaultHandler* handler, char* name, char* publicId, char* systemId)
    {
    }

    internal static unsafe void DefaultHandlerStartEntity(xercesc_3_1.DefaultHandler* handler, char* name)
    {
    }

    internal static unsafe void DefaultHandlerAttributeDecl(xercesc_3_1.DefaultHandler* handler, char* eName, char* aName, char* type, char* mode, char* value)
    {
    }

    internal static unsafe void DefaultHandlerElementDecl(xercesc_3_1.DefaultHandler* handler, char* name, char* model)
    {
    }

    internal static unsafe void DefaultHandlerExternalEntityDecl(xercesc_3_1.DefaultHandler* handler, char* name, char* publicId, char* systemId)
    {
    }

    internal static unsafe void DefaultHandlerInternalEntityDecl(xercesc_3_1.DefaultHandler* handler, char* name, char* value)
    {
    }

    /// <summary>
    /// Returns its argument unchanged; no field is set.
    /// </summary>
    internal static unsafe TYAKXML* TyakXmlConstruct(TYAKXML* xml)
    {
        return xml;
    }

    /// <summary>
    /// Routes an end-of-element event by a state value stored 16 bytes into handlers: 1, 2 and 3
    /// pick the item, field and nested-field handlers, and any other value goes to the default one.
    /// Each handler receives the enclosing object, found 8 bytes before handlers.
    /// </summary>
    internal static unsafe void TyakXmlEndElement(TYAKXML_Full_Handlers* handlers, char* uri, char* localname, char* qname)
    {
        TYAKXML_Full_Handlers* owner = (TYAKXML_Full_Handlers*)((byte*)handlers - 8);
        switch (*(int*)((byte*)handlers + 16))
        {
            case 1:
                TyakXmlEndElementInItem(owner, uri, localname, qname);
                break;
            case 2:
                TyakXmlEndElementInField(owner, uri, localname, qname);
                break;
            case 3:
                TyakXmlEndElementInNestedField(owner, uri, localname, qname);
                break;
            default:
                TyakXmlEndElementDefault(owner, uri, localname, qname);
                break;
        }
    }

    /// <summary>
    /// Same append pattern as FileListPushBack with 140-byte entries and FomaListReserve; an alias
    /// index survives growth, so a value at first + 280 is index 2.
    /// </summary>
    internal static unsafe void FomaListPushBack(std.vector_TYAKFOMA* list, TYAKFOMA* value)
    {
        byte* last = (byte*)(*(int*)((byte*)list + 4));
        bool inside = (byte*)value < last && (byte*)(*(int*)list) <= (byte*)value;
        TYAKFOMA* source = value;
        if (inside)
        {
            long index = ((byte*)value - (byte*)(*(int*)list)) / 140;
            if (last == (byte*)(*(int*)((byte*)list + 8)))
            {
                FomaListReserve(list, 1u);
            }
            source = (TYAKFOMA*)((byte*)(*(int*)list) + index * 140);
        }
        else if (last == (byte*)(*(int*)((byte*)list + 8)))
        {
            FomaListReserve(list, 1u);
        }
        TYAKFOMA* slot = (TYAKFOMA*)(*(int*)((byte*)list + 4));
        bool constructed = false;
        try
        {
            if (slot != null)
            {
                FomaCopyConstruct(slot, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)slot, (void*)slot);
            }
        }
        *(int*)((byte*)list + 4) += 140;
    }

    internal static unsafe TYAKFOMA* FomaListUninitializedCopy(std.vector_TYAKFOMA* list, TYAKFOMA* first, TYAKFOMA* last, TYAKFOMA* dest)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return FomaUninitializedCopy(first, last, dest, (std.my*)((byte*)list + 12), 0, tag);
    }

    /// <summary>
    /// Copy-constructs source into dest when dest is non-null. If FomaCopyConstruct throws, the
    /// finally block runs the two-argument delete on dest before the exception continues.
    /// MyDriveAllocatorConstruct below has the same shape.
    /// </summary>
    internal static unsafe void FomaAllocatorConstruct(std.my* allocator, TYAKFOMA* dest, TYAKFOMA* source)
    {
        bool constructed = false;
        try
        {
            if (dest != null)
            {
                FomaCopyConstruct(dest, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)dest, (void*)dest);
            }
        }
    }

    /// <summary>
    /// An empty bitmap has both fields zero; the info block pointer lives at offset 4.
    /// </summary>
    internal static unsafe MYBITMAP* BitmapConstruct(MYBITMAP* bitmap)
    {
        *(int*)bitmap = 0;
        *(int*)((byte*)bitmap + 4) = 0;
        return bitmap;
    }

    /// <summary>
    /// Clears offset 0 and frees the info block, zeroing its pointer so a second call finds nothing
    /// to free.
    /// </summary>
    internal static unsafe void BitmapFree(MYBITMAP* bitmap)
    {
        *(int*)bitmap = 0;
        int* info = (int*)((byte*)bitmap + 4);
        if (*info != 0)
        {
            delete((void*)(*info));
            *info = 0;
        }
    }

    /// <summary>
    /// Width is read at offset 4 of the info block and height, in BitmapGetHeight, at offset 8;
    /// without an info block both return 0.
    /// </summary>
    internal static unsafe int BitmapGetWidth(MYBITMAP* bitmap)
    {
        byte* info = (byte*)(*(int*)((byte*)bitmap + 4));
        if (info == null)
        {
            return 0;
        }
        return *(int*)(info + 4);
    }

    internal static unsafe int BitmapGetHeight(MYBITMAP* bitmap)
    {
        byte* info = (byte*)(*(int*)((byte*)bitmap + 4));
        if (info == null)
        {
            return 0;
        }
        return *(int*)(info + 8);
    }

    /// <summary>
    /// Pixels begin after the header, whose size is the first field of the info block, and the
    /// palette, whose entry count is at offset 32 with 4 bytes per entry. Example: a 40-byte header
    /// with 16 entries puts the bits 104 bytes in. The info block must exist, because no null check
    /// is made here.
    /// </summary>
    internal static unsafe void* BitmapGetBits(MYBITMAP* bitmap)
    {
        byte* info = (byte*)(*(int*)((byte*)bitmap + 4));
        return info + *(int*)info + *(int*)(info + 32) * 4;
    }

    internal static unsafe tagBITMAPINFO* BitmapGetInfo(MYBITMAP* bitmap)
    {
        return (tagBITMAPINFO*)(*(int*)((byte*)bitmap + 4));
    }

    internal static unsafe uint BitmapGetHandle(MYBITMAP* bitmap)
    {
        return 0u;
    }

    /// <summary>
    /// Replaces each blockSize-by-blockSize square with the pixel at its top-left corner, in place.
    /// Each corner pixel is only ever written with its own value, so every later read still sees
    /// the original. blockSize must be at least 1 because it is a divisor; a bitmap with zero width
    /// or height is left alone.
    /// </summary>
    internal static unsafe void BitmapMosaic(MYBITMAP* bitmap, int blockSize)
    {
        byte* info = (byte*)(*(int*)((byte*)bitmap + 4));
        int width = info == null ? 0 : *(int*)(info + 4);
        int height = info == null ? 0 : *(int*)(info + 8);
        if (width == 0 || height == 0)
        {
            return;
        }
        int bitCount = *(ushort*)(info + 14);
        // Rows are padded to a multiple of 4 bytes: 24 bits per pixel and width 10 give (240 + 31)
        // / 32 = 8 words, which is 32 bytes.
        int stride = (bitCount * width + 31) / 32 << 2;
        byte* bits = info + *(int*)info + *(int*)(info + 32) * 4;
        for (int y = 0; y < height; y++)
        {
            // The source row is the first row of y's block: with blockSize 4, rows 4 to 7 all read
            // row 4.
            byte* sourceRow = bits + y / blockSize * stride * blockSize;
            byte* destRow = bits + y * stride;
            for (int x = 0; x < width; x++)
            {
                // The expression gives the byte offset of the block's first column: blockSize 4,
                // 24 bits and x 6 read column 4 at byte 12.
                byte* source = sourceRow + x / blockSize * bitCount * blockSize / 8;
                byte* dest = destRow + x * bitCount / 8;
                switch (bitCount)
                {
                    case 1:
                        {
                            // Bit 7 holds the leftmost of eight pixels. The source pixel's bit is
                            // shifted to x's bit position.
                            uint mask = 1u << 7 - (x & 7);
                            *dest = (byte)(*dest & ~mask | (uint)*source << (x / blockSize * blockSize & 7) >> (x & 7) & mask);
                            break;
                        }
                    // For 4 bits the high nibble holds the even pixel. mask is 0xF0 for even x and
                    // 0x0F for odd x. The source byte is shifted left 4 when the block's first
                    // pixel is odd, moving it to the high nibble, then right 4 when x is odd.
                    case 4:
                        {
                            uint mask = 15u << 4 - ((x & 1) << 2);
                            *dest = (byte)(*dest & ~mask | (uint)*source << ((x / blockSize * blockSize & 1) << 2) >> ((x & 1) << 2) & mask);
                            break;
                        }
                    // Bit counts other than 1, 4, 8, 16, 24 and 32 match no case and leave the
                    // pixels unchanged.
                    case 8:
                        dest[0] = source[0];
                        break;
                    case 16:
                        dest[0] = source[0];
                        dest[1] = source[1];
                        break;
                    case 24:
                        dest[0] = source[0];
                        dest[1] = source[1];
                        dest[2] = source[2];
                        break;
                    case 32:
                        dest[0] = source[0];
                        dest[1] = source[1];
                        dest[2] = source[2];
                        dest[3] = source[3];
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Draws on the device context at offset 16 and does nothing when it is 0. A new solid pen of
    /// width 0 in the given color is made for each line. The previous object is selected back
    /// before DeleteObject, since GDI should not delete a pen that is still selected. Then the
    /// window at offset 4 is invalidated without erasing so the line is repainted.
    /// </summary>
    internal static unsafe void CanvasDrawLine(MYCANVAS* canvas, int startX, int startY, int endX, int endY, uint color)
    {
        if (*(int*)((byte*)canvas + 16) != 0)
        {
            HPEN__* pen = CreatePen(0, 0, color);
            void* previous = SelectObject(*(int*)((byte*)canvas + 16), (void*)pen);
            MoveToEx(*(int*)((byte*)canvas + 16), startX, startY, null);
            LineTo(*(int*)((byte*)canvas + 16), endX, endY);
            SelectObject(*(int*)((byte*)canvas + 16), previous);
            DeleteObject((void*)pen);
            InvalidateRect(*(int*)((byte*)canvas + 4), null, 0);
        }
    }

    /// <summary>
    /// Forwards to the four-argument CanvasSave with true as its second argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanvasSave(MYCANVAS* canvas, MYSTR* filename, int mosaic)
    {
        return CanvasSave(canvas, true, filename, mosaic);
    }

    /// <summary>
    /// Same append pattern with 64-byte entries; the shift by 6 divides the byte offset by 64, so
    /// 192 bytes in is index 3.
    /// </summary>
    internal static unsafe void MyDriveListPushBack(std.vector_MYDRIVE* list, MYDRIVE* value)
    {
        byte* last = (byte*)(*(int*)((byte*)list + 4));
        bool inside = (byte*)value < last && (byte*)(*(int*)list) <= (byte*)value;
        MYDRIVE* source = value;
        if (inside)
        {
            long index = ((byte*)value - (byte*)(*(int*)list)) >> 6;
            if (last == (byte*)(*(int*)((byte*)list + 8)))
            {
                MyDriveListReserve(list, 1u);
            }
            source = (MYDRIVE*)((byte*)(*(int*)list) + index * 64);
        }
        else if (last == (byte*)(*(int*)((byte*)list + 8)))
        {
            MyDriveListReserve(list, 1u);
        }
        MYDRIVE* slot = (MYDRIVE*)(*(int*)((byte*)list + 4));
        bool constructed = false;
        try
        {
            if (slot != null)
            {
                MyDriveCopyConstruct(slot, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)slot, (void*)slot);
            }
        }
        *(int*)((byte*)list + 4) += 64;
    }

    internal static unsafe MYDRIVE* MyDriveListUninitializedCopy(std.vector_MYDRIVE* list, MYDRIVE* first, MYDRIVE* last, MYDRIVE* dest)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return MyDriveUninitializedCopy(first, last, dest, (std.allocator_MYDRIVE*)((byte*)list + 12), 0, tag);
    }

    internal static unsafe void MyDriveAllocatorConstruct(std.allocator_MYDRIVE* allocator, MYDRIVE* dest, MYDRIVE* source)
    {
        bool constructed = false;
        try
        {
            if (dest != null)
            {
                MyDriveCopyConstruct(dest, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)dest, (void*)dest);
            }
        }
    }

    /// <summary>
    /// Opens a read-only view of the whole file held by sourceFile. All fields start zeroed, and a
    /// file handle of -1 leaves them that way. Otherwise the 64-bit value at offset 8 of the file
    /// is copied to offset 16. If the mapping fails, the error is shown and the handle stays 0; if
    /// the view fails, the error is shown, the mapping handle is closed and zeroed, and the view
    /// pointer stays 0. The owner slot at offset 0 is left 0 here.
    /// </summary>
    internal static unsafe MYFILEMAPPING* FileMappingConstruct(MYFILEMAPPING* mapping, MYFILE* sourceFile)
    {
        *(int*)mapping = 0;
        *(int*)((byte*)mapping + 4) = 0;
        *(int*)((byte*)mapping + 8) = 0;
        *(long*)((byte*)mapping + 16) = 0L;
        int fileHandle = *(int*)sourceFile;
        if (fileHandle != -1)
        {
            *(long*)((byte*)mapping + 16) = *(long*)((byte*)sourceFile + 8);
            // PAGE_READONLY
            void* mappingHandle = CreateFileMappingW(fileHandle, null, 2u, 0u, 0u, null);
            *(int*)((byte*)mapping + 4) = (int)mappingHandle;
            if (mappingHandle == null)
            {
                ShowErrorMessage(GetLastError(), 48u);
            }
            else
            {
                // FILE_MAP_READ
                void* view = MapViewOfFile(mappingHandle, 4u, 0u, 0u, 0u);
                *(int*)((byte*)mapping + 8) = (int)view;
                if (view == null)
                {
                    ShowErrorMessage(GetLastError(), 48u);
                    CloseHandle(*(int*)((byte*)mapping + 4));
                    *(int*)((byte*)mapping + 4) = 0;
                }
            }
        }
        return mapping;
    }

    /// <summary>
    /// Unmaps the view and closes the mapping handle. If an owned file object is set at offset 0,
    /// its handle is closed unless it is 0 or uint.MaxValue, and the object is freed.
    /// </summary>
    internal static unsafe void FileMappingDestroy(MYFILEMAPPING* mapping)
    {
        UnmapViewOfFile(*(int*)((byte*)mapping + 8));
        CloseHandle(*(int*)((byte*)mapping + 4));
        MYFILE* ownedFile = (MYFILE*)(*(int*)mapping);
        if (ownedFile != null)
        {
            uint handle = (uint)(*(int*)ownedFile);
            if (handle != 0u && handle != uint.MaxValue)
            {
                CloseHandle(handle);
                *(int*)ownedFile = 0;
            }
            delete((void*)ownedFile);
        }
    }

    /// <summary>
    /// Returns the same address viewed as a buffer; no copy is made.
    /// </summary>
    internal static unsafe MYBUF* BitmapAsBuffer(MYBITMAP* bitmap)
    {
        return (MYBUF*)bitmap;
    }

    /// <summary>
    /// Frees the block at offset 4 and zeroes its pointer.
    /// </summary>
    internal static unsafe void GifRgbMapFree(MYGIF.RGBMAP* map)
    {
        delete((void*)(*(int*)((byte*)map + 4)));
        *(int*)((byte*)map + 4) = 0;
    }

    /// <summary>
    /// Zeroes the first three fields of the block.
    /// </summary>
    internal static unsafe MYGIF.GifBlock* GifBlockConstruct(MYGIF.GifBlock* block)
    {
        *(int*)block = 0;
        *(int*)((byte*)block + 4) = 0;
        *(int*)((byte*)block + 8) = 0;
        return block;
    }
}
