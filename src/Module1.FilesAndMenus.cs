/*
 * Low-level helpers for the partial Module1 class that work on native records through fixed byte
 * offsets rather than typed fields. Vector-like lists keep begin, end and capacity pointers at
 * offsets 0, 4 and 8, with the allocator at 12: Initialize zeroes the three pointers, Push grows
 * the storage when end reaches capacity and then builds the new element at end, and Tidy destroys
 * the elements, frees the block and zeroes the pointers again. Getters and setters read and write
 * fields of the 320-byte file record, including a GCHandle at offset 228 that links the record to
 * a managed Document. The rest drives QuickTime playback, menu, toolbar and dialog button states,
 * tab controls, a small wildcard matcher and integer powers.
 */
using System;
using System.Runtime.InteropServices;
using Google.Documents;

internal partial class Module1 {

    /// <summary>
    /// Zeroes the iterator's first four bytes and returns the same pointer, so the call can be used
    /// inline where an iterator value is expected.
    /// </summary>
    internal static unsafe std.ie* InitializeAtomIterator(std.ie* iterator) {
        *(int*)iterator = 0;
        return iterator;
    }

    /// <summary>
    /// Forwards to atom_list_insert, which fills result, then returns result so the caller can use
    /// it directly as the iterator.
    /// </summary>
    internal static unsafe std.ie* InsertAtom(std.vector_TYAKATOM_ptr* list, std.ie* result, std.ig where, TYAKATOM** value) {
        atom_list_insert(list, result, where, value);
        return result;
    }

    /// <summary>
    /// Rotates [first, last) in place so the element at mid moves to first, using the cycle method:
    /// the range splits into gcd(count, shift) cycles, and each cycle is walked by swaps in steps
    /// of shift.
    /// </summary>
    internal static unsafe void RotateAtoms(TYAKATOM** first, TYAKATOM** mid, TYAKATOM** last, int* distanceTag, TYAKATOM** valueTag) {
        // shift is the number of elements before mid; count is the whole range length.
        int shift = (int)(mid - first);
        int count = (int)(last - first);
        // Euclid's algorithm leaves the gcd in factor. For count 6 and shift 4: 6 % 4 = 2, then 4
        // % 2 = 0, so factor ends as 2, meaning two cycles. When shift is 0 the loop is skipped
        // and factor stays equal to count.
        int factor = count;
        int divisor = shift;
        if (shift != 0) {
            int remainder;
            do {
                remainder = factor % divisor;
                factor = divisor;
                divisor = remainder;
            } while (remainder != 0);
        }
        // factor equals count only when shift is 0 or equals count, and in both cases the range is
        // already in order, so nothing is moved.
        if (factor < count && 0 < factor) {
            // Cycles start at first + factor and step down to first + 1. Together these starts
            // cover each residue modulo the gcd once.
            TYAKATOM** hole = first + factor;
            do {
                TYAKATOM** left = hole;
                // The first partner is one shift ahead of the hole, wrapping to first when that
                // lands exactly on last.
                TYAKATOM** right = hole + shift == last ? first : hole + shift;
                TYAKATOM** next;
                do {
                    TYAKATOM* temp = *left;
                    *left = *right;
                    *right = temp;
                    left = right;
                    int remaining = (int)(last - right);
                    // Steps right forward by shift and wraps past last. For count 6 and shift 4
                    // with right at first + 3: remaining is 3, 4 < 3 is false, so next is first +
                    // 1, which is (3 + 4) mod 6.
                    next = shift < remaining ? right + shift : first + (shift - remaining);
                    right = next;
                } while (next != hole);
                factor = factor - 1;
                hole = hole - 1;
            } while (factor > 0);
        }
    }

    internal static void TerminateQuickTime() {
        // QuickTime is torn down only when the quickTimeStarted flag is set. ExitMovies runs before
        // TerminateQTML.
        if (quickTimeStarted) {
            ExitMovies();
            TerminateQTML();
        }
    }

    /// <summary>
    /// Both the controller (offset 48) and the movie (offset 44) must be nonzero. Play is then sent
    /// at the movie's preferred rate.
    /// </summary>
    internal static unsafe void PlayMovie(TYAKQUICKTIME* quickTime) {
        int controller = *(int*)((byte*)quickTime + 48);
        if (controller != 0) {
            uint movie = *(uint*)((byte*)quickTime + 44);
            if (movie != 0u) {
                // mcActionPlay
                MCDoAction(controller, 8, GetMoviePreferredRate(movie));
            }
        }
    }

    /// <summary>
    /// Stops the movie, disposes the controller before the movie, and zeroes each handle after
    /// disposing it, so calling again on a closed record does nothing.
    /// </summary>
    internal static unsafe void CloseMovie(TYAKQUICKTIME* quickTime) {
        uint movie = *(uint*)((byte*)quickTime + 44);
        if (movie != 0u) {
            StopMovie(movie);
        }
        uint controller = *(uint*)((byte*)quickTime + 48);
        if (controller != 0u) {
            DisposeMovieController(controller);
            *(int*)((byte*)quickTime + 48) = 0;
        }
        // The movie field is read again so disposal uses the value currently stored in the record.
        movie = *(uint*)((byte*)quickTime + 44);
        if (movie != 0u) {
            DisposeMovie(movie);
            *(int*)((byte*)quickTime + 44) = 0;
        }
    }

    /// <summary>
    /// In the 32-bit NMTTDISPINFOW layout, offset 4 is the sender's id, offset 12 is lpszText and
    /// offset 176 is hinst. Each matched command gets a string resource number from hins as its
    /// tooltip. For example, 40017 shows resource 13. Unmatched ids leave info untouched.
    /// </summary>
    internal static unsafe void SetToolTipText(TYAKREBAR* rebar, HINSTANCE__* hins, tagNMTTDISPINFOW* info) {
        uint commandId = *(uint*)((byte*)info + 4);
        if (40004u == commandId) {
            *(HINSTANCE__**)((byte*)info + 176) = hins;
            *(int*)((byte*)info + 12) = 1;
        }
        if (40002u == commandId) {
            *(HINSTANCE__**)((byte*)info + 176) = hins;
            *(int*)((byte*)info + 12) = 2;
        }
        if (40017u == commandId) {
            *(HINSTANCE__**)((byte*)info + 176) = hins;
            *(int*)((byte*)info + 12) = 13;
        }
        if (40015u == commandId) {
            *(HINSTANCE__**)((byte*)info + 176) = hins;
            *(int*)((byte*)info + 12) = 5;
        }
        if (40013u == commandId) {
            *(HINSTANCE__**)((byte*)info + 176) = hins;
            *(int*)((byte*)info + 12) = 6;
        }
    }

    /// <summary>
    /// Parses base 10 with wcstol and returns 0 when the buffer pointer is null. Negative text
    /// wraps when cast, so "-1" becomes 4294967295.
    /// </summary>
    internal static unsafe uint ToUInt32(MYSTR* text) {
        char* buffer = *(char**)text;
        int value = buffer != null ? wcstol(buffer, null, 10) : 0;
        return (uint)value;
    }

    /// <summary>
    /// Reads the 64-bit value stored at offset 40 of the file record.
    /// </summary>
    internal static unsafe long GetSize(TYAKFILE* file) {
        return *(long*)((byte*)file + 40);
    }

    /// <summary>
    /// Each GetFlag getter reads one byte of the record, and any nonzero byte counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag26(TYAKFILE* file) {
        return *((byte*)file + 26) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag29(TYAKFILE* file) {
        return *((byte*)file + 29) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag28(TYAKFILE* file) {
        return *((byte*)file + 28) != 0;
    }

    /// <summary>
    /// Frees the blocks pointed to at offsets 0, 4 and 12, and clears the fields at 0, 4, 8 and 16
    /// without freeing anything through 8 or 16.
    /// </summary>
    internal static unsafe void FreeBuffers(TYAKHEAACV2* decoder) {
        delete(*(void**)decoder);
        *(int*)decoder = 0;
        TYAKHEAACV2* second = (TYAKHEAACV2*)((byte*)decoder + 4);
        delete(*(void**)second);
        *(int*)second = 0;
        *(int*)((byte*)decoder + 8) = 0;
        delete(*(void**)((byte*)decoder + 12));
        *(int*)((byte*)decoder + 16) = 0;
    }

    /// <summary>
    /// Reads the item count and current selection of list box 1046. Buttons 1048, 1049 and 1091
    /// need any selection, 1050 needs the selection not to be first, and 1051 needs it not to be
    /// last. With count 3 and selection 2, all are enabled except 1051. An empty list or no
    /// selection (-1) disables all five.
    /// </summary>
    internal static unsafe void UpdateFirstListButtons(TYAKUMOTO* main, HWND__* hwnd) {
        int hasSelection = 0;
        int notFirst = 0;
        int notLast = 0;
        int count = SendMessageW(GetDlgItem(hwnd, 1046), 395u, 0u, 0); // LB_GETCOUNT
        int selected = SendMessageW(GetDlgItem(hwnd, 1046), 392u, 0u, 0); // LB_GETCURSEL
        if (count != 0 && selected != -1) {
            hasSelection = 1;
            if (selected != 0) {
                notFirst = 1;
            }
            if (selected != count - 1) {
                notLast = 1;
            }
        }
        EnableWindow(GetDlgItem(hwnd, 1048), hasSelection);
        EnableWindow(GetDlgItem(hwnd, 1049), hasSelection);
        EnableWindow(GetDlgItem(hwnd, 1091), hasSelection);
        EnableWindow(GetDlgItem(hwnd, 1050), notFirst);
        EnableWindow(GetDlgItem(hwnd, 1051), notLast);
    }

    /// <summary>
    /// Same rules as the first list, applied to list box 1052 and its buttons 1054 to 1057.
    /// </summary>
    internal static unsafe void UpdateSecondListButtons(TYAKUMOTO* main, HWND__* hwnd) {
        int hasSelection = 0;
        int notFirst = 0;
        int notLast = 0;
        int count = SendMessageW(GetDlgItem(hwnd, 1052), 395u, 0u, 0); // LB_GETCOUNT
        int selected = SendMessageW(GetDlgItem(hwnd, 1052), 392u, 0u, 0); // LB_GETCURSEL
        if (count != 0 && selected != -1) {
            hasSelection = 1;
            if (selected != 0) {
                notFirst = 1;
            }
            if (selected != count - 1) {
                notLast = 1;
            }
        }
        EnableWindow(GetDlgItem(hwnd, 1054), hasSelection);
        EnableWindow(GetDlgItem(hwnd, 1055), hasSelection);
        EnableWindow(GetDlgItem(hwnd, 1056), notFirst);
        EnableWindow(GetDlgItem(hwnd, 1057), notLast);
    }

    /// <summary>
    /// Same rules again for list box 1058 and buttons 1060 to 1063.
    /// </summary>
    internal static unsafe void UpdateThirdListButtons(TYAKUMOTO* main, HWND__* hwnd) {
        int hasSelection = 0;
        int notFirst = 0;
        int notLast = 0;
        int count = SendMessageW(GetDlgItem(hwnd, 1058), 395u, 0u, 0); // LB_GETCOUNT
        int selected = SendMessageW(GetDlgItem(hwnd, 1058), 392u, 0u, 0); // LB_GETCURSEL
        if (count != 0 && selected != -1) {
            hasSelection = 1;
            if (selected != 0) {
                notFirst = 1;
            }
            if (selected != count - 1) {
                notLast = 1;
            }
        }
        EnableWindow(GetDlgItem(hwnd, 1060), hasSelection);
        EnableWindow(GetDlgItem(hwnd, 1061), hasSelection);
        EnableWindow(GetDlgItem(hwnd, 1062), notFirst);
        EnableWindow(GetDlgItem(hwnd, 1063), notLast);
    }

    /// <summary>
    /// Returns without changes if the window menu or either of its first two submenus is missing.
    /// EnableMenuItem gets 1 (MF_GRAYED) or 0.
    /// </summary>
    internal static unsafe void UpdateMenus(TYAKUMOTO* main) {
        HMENU__* menu = GetMenu(*(HWND__**)((byte*)main + 4));
        if (menu == null) {
            return;
        }
        HMENU__* fileMenu = GetSubMenu(menu, 0);
        if (fileMenu == null) {
            return;
        }
        HMENU__* editMenu = GetSubMenu(menu, 1);
        if (editMenu == null) {
            return;
        }
        uint singleGrayed = 0u;
        uint emptyGrayed = 0u;
        // The item count comes from the object whose handle is stored at offset 48. An empty count
        // grays 40013.
        if (GetIdlerItemCount(*(int*)((byte*)main + 48)) == 0u) {
            emptyGrayed = 1u;
        }
        // 40015 stays enabled only when exactly one item exists. With count 2, 40013 is enabled
        // and 40015 is grayed. The count is queried again for each test.
        if (GetIdlerItemCount(*(int*)((byte*)main + 48)) == 0u || GetIdlerItemCount(*(int*)((byte*)main + 48)) > 1u) {
            singleGrayed = 1u;
        }
        EnableMenuItem(fileMenu, 40015u, singleGrayed);
        EnableMenuItem(fileMenu, 40013u, emptyGrayed);
        // These items are grayed whatever the count is.
        EnableMenuItem(fileMenu, 40030u, 1u);
        EnableMenuItem(editMenu, 40002u, 1u);
        EnableMenuItem(editMenu, 40029u, 1u);
        EnableMenuItem(editMenu, 40024u, 1u);
        EnableMenuItem(editMenu, 40031u, 1u);
        EnableMenuItem(editMenu, 40032u, 1u);
        EnableMenuItem(editMenu, 40033u, 1u);
        EnableMenuItem(editMenu, 40017u, 1u);
        uint toolbar = *(uint*)((byte*)main + 32);
        // EnableToolbarButton takes the opposite sense (1 means enabled), so the grayed flags are inverted
        // before being passed. The toolbar is touched only if its handle at offset 32 is set.
        if (toolbar != 0u) {
            EnableToolbarButton(toolbar, 40002u, 0);
            EnableToolbarButton(*(uint*)((byte*)main + 32), 40015u, singleGrayed == 0u ? 1 : 0);
            EnableToolbarButton(*(uint*)((byte*)main + 32), 40017u, 0);
            EnableToolbarButton(*(uint*)((byte*)main + 32), 40013u, emptyGrayed == 0u ? 1 : 0);
        }
    }

    /// <summary>
    /// Applies exactly the same menu and toolbar rules as UpdateMenus.
    /// </summary>
    internal static unsafe void RefreshMenus(TYAKUMOTO* main) {
        HMENU__* menu = GetMenu(*(HWND__**)((byte*)main + 4));
        if (menu == null) {
            return;
        }
        HMENU__* fileMenu = GetSubMenu(menu, 0);
        if (fileMenu == null) {
            return;
        }
        HMENU__* editMenu = GetSubMenu(menu, 1);
        if (editMenu == null) {
            return;
        }
        uint singleGrayed = 0u;
        uint emptyGrayed = 0u;
        if (GetIdlerItemCount(*(int*)((byte*)main + 48)) == 0u) {
            emptyGrayed = 1u;
        }
        if (GetIdlerItemCount(*(int*)((byte*)main + 48)) == 0u || GetIdlerItemCount(*(int*)((byte*)main + 48)) > 1u) {
            singleGrayed = 1u;
        }
        EnableMenuItem(fileMenu, 40015u, singleGrayed);
        EnableMenuItem(fileMenu, 40013u, emptyGrayed);
        EnableMenuItem(fileMenu, 40030u, 1u);
        EnableMenuItem(editMenu, 40002u, 1u);
        EnableMenuItem(editMenu, 40029u, 1u);
        EnableMenuItem(editMenu, 40024u, 1u);
        EnableMenuItem(editMenu, 40031u, 1u);
        EnableMenuItem(editMenu, 40032u, 1u);
        EnableMenuItem(editMenu, 40033u, 1u);
        EnableMenuItem(editMenu, 40017u, 1u);
        uint toolbar = *(uint*)((byte*)main + 32);
        if (toolbar != 0u) {
            EnableToolbarButton(toolbar, 40002u, 0);
            EnableToolbarButton(*(uint*)((byte*)main + 32), 40015u, singleGrayed == 0u ? 1 : 0);
            EnableToolbarButton(*(uint*)((byte*)main + 32), 40017u, 0);
            EnableToolbarButton(*(uint*)((byte*)main + 32), 40013u, emptyGrayed == 0u ? 1 : 0);
        }
    }

    internal static unsafe void UpdateStatus(TYAKUMOTO* main) {
    }

    /// <summary>
    /// Delegates to TidyFomaList, which releases the elements and the storage.
    /// </summary>
    internal static unsafe void DestroyFomaList(std.vector_TYAKFOMA* list) {
        TidyFomaList(list);
    }

    internal static unsafe void TidyFomaList(std.vector_TYAKFOMA* list) {
        // Each 140-byte element is destroyed by FomaDestroy before the block is freed. The three
        // pointers are zeroed afterwards, so a second call on the same list does nothing.
        if (*(int*)list != 0) {
            orphanAll((std._Container_base0*)list);
            TYAKFOMA* end = *(TYAKFOMA**)((byte*)list + 4);
            for (TYAKFOMA* item = *(TYAKFOMA**)list; item != end; item = (TYAKFOMA*)((byte*)item + 140)) {
                FomaDestroy(item);
            }
            delete(*(void**)list);
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Frees the block with delete; count is not used in the calculation.
    /// </summary>
    internal static unsafe void DeallocateFoma(std.my* allocator, TYAKFOMA* pointer, uint count) {
        delete((void*)pointer);
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateDrive(std.allocator_TYAKDRIVE* allocator, TYAKDRIVE* pointer, uint count) {
        delete((void*)pointer);
    }

    /// <summary>
    /// Copy-constructs [first, last) into raw storage at destination using the list's allocator at
    /// offset 12, and returns whatever TyakDriveUninitializedCopy returns.
    /// </summary>
    internal static unsafe TYAKDRIVE* CopyDrives(std.vector_TYAKDRIVE* list, TYAKDRIVE* first, TYAKDRIVE* last, TYAKDRIVE* destination) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return TyakDriveUninitializedCopy(first, last, destination, (std.allocator_TYAKDRIVE*)((byte*)list + 12), 0, tag);
    }

    /// <summary>
    /// Matches the whole text against a pattern. Ordinary characters compare without regard to
    /// case, \d matches one decimal digit, and \x matches one hex digit. A backslash before any
    /// other character matches nothing and consumes no text, so a literal backslash cannot be
    /// matched. For example, "a\dB" matches "A7b".
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MatchPattern(MYSTR* format, MYSTR* str) {
        char* pattern = *(char**)format;
        char* text = *(char**)str;
        bool escaped = false;
        for (; *pattern != 0; pattern++) {
            char current = *text;
            // The text is checked before the pattern character is examined, so text that runs out
            // while pattern characters remain fails, even when the next pattern character is a
            // backslash.
            if (current == 0) {
                return false;
            }
            if (!escaped) {
                if (*pattern == '\\') {
                    escaped = true;
                } else {
                    if (tolower(*pattern) != tolower(current)) {
                        return false;
                    }
                    text++;
                }
            } else {
                escaped = false;
                if (*pattern == 'd') {
                    if (isdigit(current) == 0) {
                        return false;
                    }
                    text++;
                } else if (*pattern == 'x') {
                    // Accepts 0 to 9 and a to f in either case.
                    if (isdigit(current) == 0 && (tolower(current) < 'a' || tolower(current) > 'f')) {
                        return false;
                    }
                    text++;
                }
            }
        }
        // Leftover text after the pattern ends means the match fails.
        return *text == 0;
    }

    /// <summary>
    /// Shows the window at offset 4 with command 0 (SW_HIDE).
    /// </summary>
    internal static unsafe void Hide(MYWINDOW* window) {
        ShowWindow(*(HWND__**)((byte*)window + 4), 0);
    }

    /// <summary>
    /// Sends TCM_ADJUSTRECT to the tab control at offset 4. A nonzero fLarger turns a display
    /// rectangle into a window rectangle, and zero does the reverse. The pointer is passed as a
    /// 32-bit int.
    /// </summary>
    internal static unsafe void AdjustRect(MYTAB* tab, int fLarger, tagRECT* prc) {
        SendMessageW(*(HWND__**)((byte*)tab + 4), 4904u, (uint)fLarger, (int)prc); // TCM_ADJUSTRECT
    }

    /// <summary>
    /// Inserting at index == item count appends the tab at the end. A null control handle makes
    /// this a no-op.
    /// </summary>
    internal static unsafe void AddItem(MYTAB* tab, tagTCITEMW* pitem) {
        HWND__* handle = *(HWND__**)((byte*)tab + 4);
        if (handle != null) {
            int count = SendMessageW(handle, 4868u, 0u, 0); // TCM_GETITEMCOUNT
            SendMessageW(*(HWND__**)((byte*)tab + 4), 4926u, (uint)count, (int)pitem); // TCM_INSERTITEMW
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag31(TYAKFILE* file) {
        return *((byte*)file + 31) != 0;
    }

    /// <summary>
    /// Copies the drive's fields into the content record starting at offset 68: strings at 0, 20
    /// and 44 and an int at 40.
    /// </summary>
    internal static unsafe void SetDrive(TYAKTABCONTENT* content, MYDRIVE* drive) {
        MYDRIVE* target = (MYDRIVE*)((byte*)content + 68);
        mystr_assign((MYSTR*)target, (MYSTR*)drive);
        mystr_assign((MYSTR*)((byte*)target + 20), (MYSTR*)((byte*)drive + 20));
        *(int*)((byte*)target + 40) = *(int*)((byte*)drive + 40);
        mystr_assign((MYSTR*)((byte*)target + 44), (MYSTR*)((byte*)drive + 44));
    }

    /// <summary>
    /// Assigns the seven 20-byte strings at offsets 0, 20 and so on up to 120, which matches the
    /// 140-byte element size TidyFomaList steps by. Returns target for chained use.
    /// </summary>
    internal static unsafe TYAKFOMA* CopyFoma(TYAKFOMA* target, TYAKFOMA* source) {
        for (int offset = 0; offset <= 120; offset += 20) {
            mystr_assign((MYSTR*)((byte*)target + offset), (MYSTR*)((byte*)source + offset));
        }
        return target;
    }

    /// <summary>
    /// Elements are plain pointers, so the block is freed without destroying anything it points to.
    /// The pointers are zeroed so a repeat call is harmless.
    /// </summary>
    internal static unsafe void TidyTabContentList(std.vector_TYAKTABCONTENT_ptr* list) {
        if (*(int*)list != 0) {
            orphanAll((std._Container_base0*)list);
            delete(*(void**)list);
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    internal static unsafe void PushTabContent(std.vector_TYAKTABCONTENT_ptr* list, TYAKTABCONTENT** value) {
        TYAKTABCONTENT** end = *(TYAKTABCONTENT***)((byte*)list + 4);
        TYAKTABCONTENT** begin = *(TYAKTABCONTENT***)list;
        // Same self-aliasing rule as PushFile: the index is taken before TabContentListReserve moves the
        // storage.
        if (value < end && begin <= value) {
            long index = value - begin;
            // Storage grows only when end has reached the capacity pointer at offset 8.
            if (end == *(TYAKTABCONTENT***)((byte*)list + 8)) {
                TabContentListReserve(list, 1u);
            }
            TYAKTABCONTENT** slot = *(TYAKTABCONTENT***)((byte*)list + 4);
            if (slot != null) {
                *slot = (*(TYAKTABCONTENT***)list)[index];
            }
        } else {
            if (end == *(TYAKTABCONTENT***)((byte*)list + 8)) {
                TabContentListReserve(list, 1u);
            }
            TYAKTABCONTENT** slot = *(TYAKTABCONTENT***)((byte*)list + 4);
            if (slot != null) {
                *slot = *value;
            }
        }
        *(TYAKTABCONTENT***)((byte*)list + 4) += 1;
    }

    /// <summary>
    /// Tab items are freed as one block without per-element destruction, then the list is reset to
    /// empty.
    /// </summary>
    internal static unsafe void TidyTabItemList(std.vector_tagTCITEMW* list) {
        if (*(int*)list != 0) {
            orphanAll((std._Container_base0*)list);
            delete(*(void**)list);
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateTabContent(std.allocator_TYAKTABCONTENT_ptr* allocator, TYAKTABCONTENT** pointer, uint count) {
        delete((void*)pointer);
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateTabItem(std.allocator_tagTCITEMW* allocator, tagTCITEMW* pointer, uint count) {
        delete((void*)pointer);
    }

    /// <summary>
    /// Exponentiation by squaring on |y|, taking the reciprocal for negative y. For x=2 and y=5
    /// (binary 101), result becomes 2, x goes to 4 and then 16, and result becomes 32. y=0 gives 1.
    /// </summary>
    internal static float Power(float x, int y) {
        uint exponent = y >= 0 ? (uint)y : (uint)(-y);
        float result = 1f;
        while (true) {
            if ((exponent & 1u) != 0u) {
                result *= x;
            }
            exponent = exponent >> 1;
            if (exponent == 0u) {
                break;
            }
            x *= x;
        }
        return y < 0 ? 1f / result : result;
    }

    /// <summary>
    /// Copies the pointers bytewise with memmove, so overlapping ranges are allowed. Returns
    /// destination advanced past the copied elements: three elements occupy 3 * sizeof(pointer)
    /// bytes.
    /// </summary>
    internal static unsafe TYAKTABCONTENT** CopyTabContents(std.vector_TYAKTABCONTENT_ptr* list, TYAKTABCONTENT** first, TYAKTABCONTENT** last, TYAKTABCONTENT** destination) {
        uint bytes = (uint)((last - first) * sizeof(TYAKTABCONTENT*));
        return (TYAKTABCONTENT**)((byte*)memmove((void*)destination, (void*)first, bytes) + bytes);
    }

    /// <summary>
    /// Copy-constructs tab items into raw storage at destination with the allocator at offset 12.
    /// </summary>
    internal static unsafe tagTCITEMW* CopyTabItems(std.vector_tagTCITEMW* list, tagTCITEMW* first, tagTCITEMW* last, tagTCITEMW* destination) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return TabItemUninitializedCopy(first, last, destination, (std.allocator_tagTCITEMW*)((byte*)list + 12), 0, tag);
    }

    /// <summary>
    /// Reads the int at offset 32, the same field SetImage writes.
    /// </summary>
    internal static unsafe int GetImage(TYAKFILE* file) {
        return *(int*)((byte*)file + 32);
    }

    /// <summary>
    /// Each text getter returns a pointer into the record, not a copy, so it stays valid only as
    /// long as the record does.
    /// </summary>
    internal static unsafe MYSTR* GetText48(TYAKFILE* file) {
        return (MYSTR*)((byte*)file + 48);
    }

    internal static unsafe MYSTR* GetFileType(TYAKFILE* file) {
        return (MYSTR*)((byte*)file + 68);
    }

    /// <summary>
    /// Returns the FILETIME stored in place at offset 88.
    /// </summary>
    internal static unsafe _FILETIME* GetFileTime(TYAKFILE* file) {
        return (_FILETIME*)((byte*)file + 88);
    }

    internal static unsafe MYSTR* GetText96(TYAKFILE* file) {
        return (MYSTR*)((byte*)file + 96);
    }

    internal static unsafe int GetNumber116(TYAKFILE* file) {
        return *(int*)((byte*)file + 116);
    }

    internal static unsafe MYSTR* GetText120(TYAKFILE* file) {
        return (MYSTR*)((byte*)file + 120);
    }

    internal static unsafe MYSTR* GetText144(TYAKFILE* file) {
        return (MYSTR*)((byte*)file + 144);
    }

    internal static unsafe int GetNumber164(TYAKFILE* file) {
        return *(int*)((byte*)file + 164);
    }

    internal static unsafe MYSTR* GetText168(TYAKFILE* file) {
        return (MYSTR*)((byte*)file + 168);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag23(TYAKFILE* file) {
        return *((byte*)file + 23) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag24(TYAKFILE* file) {
        return *((byte*)file + 24) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag25(TYAKFILE* file) {
        return *((byte*)file + 25) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag312(TYAKFILE* file) {
        // Reads the byte that SetFlag312 writes.
        return *((byte*)file + 312) != 0;
    }

    internal static unsafe void RefreshContent(TYAKTABCONTENT* content) {
        // Redraws the list view items of the control whose handle is stored at offset 320.
        RedrawListViewItems(*(int*)((byte*)content + 320));
    }

    internal static unsafe void Login(TYAKTABCONTENT* content, MYSTR* gdemail, MYSTR* gdpass) {
    }

    internal static unsafe void Upload(TYAKTABCONTENT* content, HWND__* hwnd, MYSTR* gdemail, MYSTR* gdpass) {
    }

    internal static unsafe void UploadDroppedFiles(TYAKTABCONTENT* content, HDROP__* hdrop, MYSTR* gdemail, MYSTR* gdpass) {
    }

    /// <summary>
    /// Returns a pointer into the content record, not a copy of the path.
    /// </summary>
    internal static unsafe MYSTR* GetPath(TYAKTABCONTENT* content) {
        return (MYSTR*)((byte*)content + 132);
    }

    /// <summary>
    /// Zeroed begin, end and capacity form an empty list that PushFile and TidyFileList accept.
    /// </summary>
    internal static unsafe std.vector_TYAKFILE* InitializeFileList(std.vector_TYAKFILE* list) {
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
        return list;
    }

    internal static unsafe void PushFile(std.vector_TYAKFILE* list, TYAKFILE* value) {
        TYAKFILE* end = *(TYAKFILE**)((byte*)list + 4);
        TYAKFILE* begin = *(TYAKFILE**)list;
        // The value may point into this list's own storage. Its index is kept before FileListReserve may
        // reallocate, and the source is then looked up again in the new buffer. Copying from the
        // old pointer would read freed memory.
        if (value < end && begin <= value) {
            // Elements are 320 bytes, so a value at begin + 640 has index 2.
            long index = ((byte*)value - (byte*)begin) / 320;
            if (end == *(TYAKFILE**)((byte*)list + 8)) {
                FileListReserve(list, 1u);
            }
            TYAKFILE* source = (TYAKFILE*)(*(byte**)list + index * 320);
            TYAKFILE* slot = *(TYAKFILE**)((byte*)list + 4);
            if (slot != null) {
                FileCopyConstruct(slot, source);
            }
        } else {
            if (end == *(TYAKFILE**)((byte*)list + 8)) {
                FileListReserve(list, 1u);
            }
            TYAKFILE* slot = *(TYAKFILE**)((byte*)list + 4);
            if (slot != null) {
                FileCopyConstruct(slot, value);
            }
        }
        *(byte**)((byte*)list + 4) += 320;
    }

    /// <summary>
    /// Delegates to TidyFileList, which destroys each record and frees the storage.
    /// </summary>
    internal static unsafe void DestroyFileList(std.vector_TYAKFILE* list) {
        TidyFileList(list);
    }

    /// <summary>
    /// Sets the list to empty by zeroing its three pointers.
    /// </summary>
    internal static unsafe std.vector_TYAKFILE_ptr* InitializeFilePointerList(std.vector_TYAKFILE_ptr* list) {
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Frees only the pointer array; the file records it points to are left alone.
    /// </summary>
    internal static unsafe void TidyFilePointerList(std.vector_TYAKFILE_ptr* list) {
        if (*(int*)list != 0) {
            orphanAll((std._Container_base0*)list);
            delete(*(void**)list);
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Returns the address of slot position. position must be below the element count, since
    /// nothing checks it here.
    /// </summary>
    internal static unsafe TYAKFILE** FilePointerAt(std.vector_TYAKFILE_ptr* list, uint position) {
        return *(TYAKFILE***)list + position;
    }

    internal static unsafe void PushFilePointer(std.vector_TYAKFILE_ptr* list, TYAKFILE** value) {
        TYAKFILE** end = *(TYAKFILE***)((byte*)list + 4);
        TYAKFILE** begin = *(TYAKFILE***)list;
        // The index is taken before FilePointerListReserve can move the storage, in case value is in this
        // list.
        if (value < end && begin <= value) {
            long index = value - begin;
            if (end == *(TYAKFILE***)((byte*)list + 8)) {
                FilePointerListReserve(list, 1u);
            }
            TYAKFILE** slot = *(TYAKFILE***)((byte*)list + 4);
            if (slot != null) {
                *slot = (*(TYAKFILE***)list)[index];
            }
        } else {
            if (end == *(TYAKFILE***)((byte*)list + 8)) {
                FilePointerListReserve(list, 1u);
            }
            TYAKFILE** slot = *(TYAKFILE***)((byte*)list + 4);
            if (slot != null) {
                *slot = *value;
            }
        }
        *(TYAKFILE***)((byte*)list + 4) += 1;
    }

    internal static unsafe void TidyFileList(std.vector_TYAKFILE* list) {
        // Each 320-byte element is destroyed by FileDestroy before the block is freed; the pointers
        // are zeroed so the list can be tidied again safely.
        if (*(int*)list != 0) {
            orphanAll((std._Container_base0*)list);
            TYAKFILE* end = *(TYAKFILE**)((byte*)list + 4);
            for (TYAKFILE* item = *(TYAKFILE**)list; item != end; item = (TYAKFILE*)((byte*)item + 320)) {
                FileDestroy(item);
            }
            delete(*(void**)list);
        }
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateFile(std.nq* allocator, TYAKFILE* pointer, uint count) {
        delete((void*)pointer);
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateFilePointer(std.allocator_TYAKFILE_ptr* allocator, TYAKFILE** pointer, uint count) {
        delete((void*)pointer);
    }

    /// <summary>
    /// Copy-constructs into destination only when it is non-null.
    /// </summary>
    internal static unsafe void ConstructFile(std.nq* allocator, TYAKFILE* destination, TYAKFILE* source) {
        if (destination != null) {
            FileCopyConstruct(destination, source);
        }
    }

    /// <summary>
    /// Copy-constructs the file records into raw storage through FileCopyConstruct's counterpart,
    /// using the allocator at offset 12.
    /// </summary>
    internal static unsafe TYAKFILE* CopyFiles(std.vector_TYAKFILE* list, TYAKFILE* first, TYAKFILE* last, TYAKFILE* destination) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return FileUninitializedCopy(first, last, destination, (std.nq*)((byte*)list + 12), 0, tag);
    }

    /// <summary>
    /// Copies pointers bytewise with memmove and returns the end of the written range.
    /// </summary>
    internal static unsafe TYAKFILE** CopyFilePointers(std.vector_TYAKFILE_ptr* list, TYAKFILE** first, TYAKFILE** last, TYAKFILE** destination) {
        uint bytes = (uint)((last - first) * sizeof(TYAKFILE*));
        return (TYAKFILE**)((byte*)memmove((void*)destination, (void*)first, bytes) + bytes);
    }

    internal static unsafe PATH* ConstructPath(PATH* path, WideString* str) {
        *(int*)path = 0;
        int* length = (int*)((byte*)path + 4);
        *length = 0;
        int* capacity = (int*)((byte*)path + 8);
        *capacity = 0;
        // An empty source (length at offset 4 is zero) still gets a 2-byte buffer holding one
        // terminator, so the buffer pointer is never null. Otherwise the contents come from
        // AssignWideString.
        if (*(int*)((byte*)str + 4) == 0) {
            void* buffer = @new(2u);
            *(void**)path = buffer;
            *(short*)buffer = 0;
            *length = 0;
            *capacity = 0;
        } else {
            AssignWideString((WideString*)path, str);
        }
        return path;
    }

    internal static unsafe long MakeTime(tm* time) {
        // _mktime64 treats tm as local time, normalises its fields and returns seconds since the
        // epoch, or -1 when the time cannot be represented.
        return _mktime64(time);
    }

    internal static unsafe void SetName(TYAKFILE* file, MYSTR* name) {
        // The name is the string at offset 0 of the record.
        mystr_assign((MYSTR*)file, name);
    }

    /// <summary>
    /// Writes the byte at offset 20; there is no matching getter here.
    /// </summary>
    internal static unsafe void SetFlag20(TYAKFILE* file, [MarshalAs(UnmanagedType.U1)] bool value) {
        *(bool*)((byte*)file + 20) = value;
    }

    internal static unsafe void SetImage(TYAKFILE* file, int image) {
        *(int*)((byte*)file + 32) = image;
    }

    internal static unsafe void SetFileType(TYAKFILE* file, MYSTR* type) {
        mystr_assign((MYSTR*)((byte*)file + 68), type);
    }

    internal static unsafe void SetFlag25(TYAKFILE* file, [MarshalAs(UnmanagedType.U1)] bool value) {
        *(bool*)((byte*)file + 25) = value;
    }

    internal static unsafe Document GetDocument(TYAKFILE* file) {
        // Offset 228 holds a 32-bit GCHandle value. GCHandle.FromIntPtr throws if that value is
        // zero, so the handle must be allocated before this is called.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)file + 228)));
        return (Document)handle.Target;
    }

    internal static unsafe void SetDocument(TYAKFILE* file, Document document) {
        // Replaces the target of the existing handle instead of allocating a new one, so the
        // record keeps the same handle value.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)file + 228)));
        handle.Target = document;
    }

    internal static unsafe void SetDocumentUri(TYAKFILE* file, MYSTR* uri) {
        // The document address is the string at offset 232.
        mystr_assign((MYSTR*)((byte*)file + 232), uri);
    }

    internal static unsafe void SetContentUri(TYAKFILE* file, MYSTR* uri) {
        // The content address is the string at offset 292.
        mystr_assign((MYSTR*)((byte*)file + 292), uri);
    }

    /// <summary>
    /// Writes the byte read by GetFlag312.
    /// </summary>
    internal static unsafe void SetFlag312(TYAKFILE* file, [MarshalAs(UnmanagedType.U1)] bool value) {
        *(bool*)((byte*)file + 312) = value;
    }
}
