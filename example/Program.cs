using System;
using System.Runtime.InteropServices;
using System.Text;

// Uses the library on input made here: a MYSTR widened from UTF-8, name patterns, Power.
unsafe class Example
{
    static void Main()
    {
        // MYSTR is 20 bytes: wide text at 0, UTF-8 text at 4 (both freed by mystr_destroy).
        byte* name = (byte*)Module1.@new(20);
        for (int i = 0; i < 20; i++) name[i] = 0;
        byte[] utf8 = Encoding.UTF8.GetBytes("Grüße 7F.mp3\0");
        byte* text = (byte*)Module1.@new((uint)utf8.Length);
        Marshal.Copy(utf8, 0, (IntPtr)text, utf8.Length);
        *(int*)(name + 4) = (int)text;
        Module1.mystr_make_unicode_from_utf8((MYSTR*)name);
        string wide = new string(*(char**)name);
        Console.WriteLine($"from UTF-8: {wide} ({utf8.Length - 1} bytes, {wide.Length} UTF-16 units)");

        foreach (string pattern in new[] { @"grüße \d\x.mp3", @"grüße \d\d.mp3", @"grüße \d" })
            fixed (char* p = pattern)
            {
                int* format = stackalloc int[5];
                format[0] = (int)p;
                Console.WriteLine($"MatchPattern({pattern}) = {Module1.MatchPattern((MYSTR*)format, (MYSTR*)name)}");
            }
        Module1.mystr_destroy((MYSTR*)name);
        Module1.delete(name);

        Console.WriteLine($"Power(1.5, 4) = {Module1.Power(1.5f, 4)}, Power(2, -3) = {Module1.Power(2f, -3)}");
    }
}
