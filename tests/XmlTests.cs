using Xunit;

// The XML reader's end-element callback. The handler interface sits 8 bytes into its owner,
// whose mode (+24) picks the handler; depth is at +28, finished items at +32.
public unsafe class XmlTests
{
    [Theory]
    [InlineData(0, 0, 2)] // default: one level up
    [InlineData(1, 0, 3)] // an item ends
    [InlineData(2, 1, 2)] // a field of it ends
    [InlineData(3, 2, 2)] // a nested field ends
    public void EndElementGoesToTheHandlerOfTheMode(int mode, int nextMode, int items)
    {
        int* owner = stackalloc int[10];
        owner[6] = mode; owner[7] = 5; owner[8] = 2;
        fixed (char* name = "entry")
            Module1.TyakXmlEndElement((TYAKXML_Full_Handlers*)(owner + 2), null, name, name);
        Assert.Equal((nextMode, 4, items), (owner[6], owner[7], owner[8]));
    }
}
