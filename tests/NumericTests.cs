/*
 * Checks that Power and pow_int give the reciprocal for a negative exponent, e.g. 2 to the -3 is
 * 0.125, and that IsEqualGUID returns 1 only while all 16 bytes agree.
 */
using Xunit;

// Numeric helpers: powers by squaring and GUID comparison.
public unsafe class NumericTests
{
    [Fact]
    public void PowerSquaresPerExponentBit() => Assert.Equal(243f, Module1.Power(3f, 5));

    [Fact]
    public void PowerOfANegativeExponentIsTheReciprocal() => Assert.Equal(0.125f, Module1.Power(2f, -3));

    [Fact]
    public void PowIntOfANegativeExponentIsTheReciprocal() => Assert.Equal(0.25, Module1.pow_int(2d, -2));

    [Fact]
    public void IsEqualGuidComparesAll16Bytes()
    {
        byte* a = stackalloc byte[16], b = stackalloc byte[16];
        for (int i = 0; i < 16; i++) a[i] = b[i] = (byte)(i * 17);
        Assert.Equal(1, Module1.IsEqualGUID((_GUID*)a, (_GUID*)b));
        // Changing only the last byte shows the comparison reaches byte 15.
        b[15] ^= 1;
        Assert.Equal(0, Module1.IsEqualGUID((_GUID*)a, (_GUID*)b));
    }
}
