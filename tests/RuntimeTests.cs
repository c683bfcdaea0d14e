/*
 * Asserts 4-byte pointers, which the tests' int-sized pointer reads need.
 */
using System;
using Xunit;

public class RuntimeTests
{
    [Fact]
    public void RunsAsA32BitProcess() => Assert.Equal(4, IntPtr.Size);
}
