using Xunit;

// MatchPattern matches the whole text, ignoring case; \d is a digit, \x a hex digit.
public unsafe class PatternTests
{
    static bool Match(string pattern, string text)
    {
        fixed (char* p = pattern, t = text)
        {
            int* format = stackalloc int[5], str = stackalloc int[5]; // MYSTR: wide text at 0
            format[0] = (int)p;
            str[0] = (int)t;
            return Module1.MatchPattern((MYSTR*)format, (MYSTR*)str);
        }
    }

    [Theory]
    [InlineData(@"v\d\x", "V3f", true)]
    [InlineData(@"v\d\x", "V3g", false)]   // not a hex digit
    [InlineData(@"v\d\x", "Vaf", false)]   // not a decimal digit
    [InlineData(@"v\d\x", "V3", false)]    // text too short
    [InlineData(@"v\d\x", "V3f0", false)]  // leftover text
    [InlineData(@"v\d\x", "V\u01FFf", false)] // a letter above U+00FF is no digit
    public void MatchesTheWholeText(string pattern, string text, bool expected) =>
        Assert.Equal(expected, Match(pattern, text));
}
