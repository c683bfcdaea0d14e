using System.Linq;
using Xunit;

// The main window's menus and toolbar, the list buttons, tool tips and the idler.
public unsafe class MainWindowTests
{
    // File menu: 40015 needs exactly one item, 40013 at least one, 40030 always grayed; the
    // edit menu's commands are always grayed. Toolbar buttons follow, 40002 and 40017 disabled.
    static readonly uint[] FileIds = { 40015, 40013, 40030 };
    static readonly uint[] EditIds = { 40002, 40029, 40024, 40031, 40032, 40033, 40017 };
    static readonly uint[] ButtonIds = { 40002, 40015, 40017, 40013 };

    static bool Grayed(uint id, int items) =>
        id == 40015 ? items != 1 : id == 40013 ? items == 0 : true;

    static HMENU__* Menu(uint[] ids, int items)
    {
        HMENU__* menu = Module1.CreatePopupMenu();
        foreach (uint id in ids)
            Insert(menu, id, null, Grayed(id, items) ? 0u : 1u); // the opposite of what is due
        return menu;
    }

    static void Insert(HMENU__* menu, uint id, HMENU__* sub, uint state)
    {
        int* info = stackalloc int[12]; // MENUITEMINFOW
        info[0] = 48;
        info[1] = 1 | 2 | 4; // MIIM_STATE | MIIM_ID | MIIM_SUBMENU
        info[3] = (int)state;
        info[4] = (int)id;
        info[5] = (int)sub;
        Module1.InsertMenuItemW(menu, 99, 1, (tagMENUITEMINFOW*)info);
    }

    static HWND__* Toolbar(int items)
    {
        HWND__* toolbar = Win.Create("ToolbarWindow32");
        byte* buttons = stackalloc byte[20 * ButtonIds.Length]; // TBBUTTON
        for (int i = 0; i < ButtonIds.Length; i++)
        {
            *(uint*)(buttons + 20 * i + 4) = ButtonIds[i];
            buttons[20 * i + 8] = (byte)(Grayed(ButtonIds[i], items) ? 4 : 0); // TBSTATE_ENABLED
        }
        Win.Send(toolbar, 1092, (uint)ButtonIds.Length, (int)buttons); // TB_ADDBUTTONSW
        return toolbar;
    }

    // TYAKUMOTO: main window at 4, toolbar at 32, idler at 48: a vector of item pointers.
    // Without a menu bar with file and edit menus, nothing is touched.
    [Theory]
    [InlineData(false, 2, 0)]
    [InlineData(false, 2, 1)]
    [InlineData(false, 2, 2)]
    [InlineData(false, 0, 1)]
    [InlineData(true, 2, 0)]
    [InlineData(true, 2, 1)]
    [InlineData(true, 2, 2)]
    [InlineData(true, 1, 1)]
    public void MenusAndButtonsFollowTheItemCount(bool refresh, int subMenus, int items)
    {
        HMENU__* bar = subMenus == 0 ? null : Module1.CreatePopupMenu();
        if (subMenus > 0) Insert(bar, 0, Menu(FileIds, items), 0);
        if (subMenus > 1) Insert(bar, 0, Menu(EditIds, items), 0);
        HWND__* toolbar = Toolbar(items), main = Win.Create("TyakumotoMain", null, (int)bar, 0);
        int* app = stackalloc int[13], idler = stackalloc int[3], list = stackalloc int[2];
        app[1] = (int)main;
        app[8] = (int)toolbar;
        app[12] = (int)idler;
        idler[0] = (int)list;
        idler[1] = idler[2] = (int)(list + items);
        if (refresh)
            Module1.RefreshMenus((TYAKUMOTO*)app);
        else
            Module1.UpdateMenus((TYAKUMOTO*)app);
        bool run = subMenus == 2;
        foreach (uint id in FileIds.Concat(EditIds).Take(new[] { 0, 3, 10 }[subMenus]))
            Assert.Equal(Grayed(id, items) == run ? 1 : 0, Win.StubMenuItemState(bar, id));
        foreach (uint id in ButtonIds)
            Assert.Equal(Grayed(id, items) != run, Win.Send(toolbar, 1033, id) != 0); // TB_ISBUTTONENABLED
        Module1.DestroyMenu(bar);
        Module1.DestroyWindow(toolbar);
        Module1.DestroyWindow(main);
    }

    // Per function: the list box, the buttons needing a selection, move up, move down.
    static readonly int[][] Lists =
    {
        new[] { 1046, 1050, 1051, 1048, 1049, 1091 },
        new[] { 1052, 1056, 1057, 1054, 1055 },
        new[] { 1058, 1062, 1063, 1060, 1061 },
    };

    [Theory]
    [InlineData(0, 3, -1)]
    [InlineData(0, 3, 0)]
    [InlineData(0, 3, 1)]
    [InlineData(0, 3, 2)]
    [InlineData(0, 1, 0)] // the only item is first and last
    [InlineData(1, 3, -1)]
    [InlineData(1, 3, 0)]
    [InlineData(1, 3, 1)]
    [InlineData(1, 3, 2)]
    [InlineData(2, 3, -1)]
    [InlineData(2, 3, 0)]
    [InlineData(2, 3, 1)]
    [InlineData(2, 3, 2)]
    public void ListButtonsFollowTheSelection(int which, int count, int selected)
    {
        int[] ids = Lists[which];
        bool[] due = ids.Skip(1).Select((id, i) =>
            i == 0 ? selected > 0 : i == 1 ? selected != -1 && selected < count - 1 : selected != -1).ToArray();
        HWND__* dialog = Win.Create("#32770", null, 0, 0);
        HWND__* list = Win.Create("ListBox", dialog, ids[0]);
        for (int i = 0; i < count; i++)
            Win.Send(list, 384); // LB_ADDSTRING
        Win.Send(list, 390, (uint)selected); // LB_SETCURSEL
        var buttons = new int[due.Length];
        for (int i = 0; i < due.Length; i++)
            buttons[i] = (int)Win.Create("Button", dialog, ids[i + 1], Win.Child | (due[i] ? Win.Disabled : 0));
        var main = (TYAKUMOTO*)0;
        if (which == 0) Module1.UpdateFirstListButtons(main, dialog);
        if (which == 1) Module1.UpdateSecondListButtons(main, dialog);
        if (which == 2) Module1.UpdateThirdListButtons(main, dialog);
        Assert.Equal(due, buttons.Select(b => (Win.Style((HWND__*)b) & Win.Disabled) == 0).ToArray());
        Module1.DestroyWindow(dialog);
    }

    [Theory]
    [InlineData(40004u, 1)]
    [InlineData(40002u, 2)]
    [InlineData(40017u, 13)]
    [InlineData(40015u, 5)]
    [InlineData(40013u, 6)]
    [InlineData(40001u, 0)] // unlisted: the control's text stays
    public void ToolTipsLoadTheCommandsString(uint command, int stringId)
    {
        int* info = stackalloc int[47]; // NMTTDISPINFOW: idFrom at 4, lpszText at 12, hinst at 176
        info[1] = (int)command;
        info[3] = 777;
        Module1.SetToolTipText(null, (HINSTANCE__*)0x400000, (tagNMTTDISPINFOW*)info);
        Assert.Equal(stringId == 0 ? 777 : stringId, info[3]);
        Assert.Equal(stringId == 0 ? 0 : 0x400000, info[44]);
    }

    // The idler and its list get blocks larger than any free chunk a heap keeps, so each is mapped
    // alone and freeing it unmaps it: the mapped bytes drop by both sizes.
    [Fact]
    public void ReleasingTheIdlerFreesItsListAndItself()
    {
        int* app = stackalloc int[13];
        int* idler = (int*)Module1.@new(16 << 20);
        idler[0] = (int)Module1.@new(32 << 20);
        app[12] = (int)idler;
        uint before = EncodingTests.Mapped();
        Module1.TyakumotoReleaseIdler((TYAKUMOTO*)app);
        Assert.InRange(before - EncodingTests.Mapped(), 40u << 20, 56u << 20); // either alone is 32 MiB at most
    }
}
