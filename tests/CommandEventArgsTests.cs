/*
 * Checks how CommandEventArgs hands back its parts as typed tuples: TryGet reports whether every
 * requested part has that type, and Get fills defaults where one does not.
 */
using MAX.Common.WPF.Models;
using Xunit;

namespace Common.WPF.Tests;

public class CommandEventArgsTests
{
    [Fact]
    public void TryGetAndGetHandBackThePartsOfTheirTypes()
    {
        var args = new CommandEventArgs("sender", 5, 2.5);

        Assert.True(args.TryGet<string, int, double>(out var all));
        Assert.Equal(("sender", 5, 2.5), all);
        // Two type arguments match the last two parts here, 5 and 2.5, not the first two.
        Assert.True(args.TryGet<int, double>(out var pair));
        Assert.Equal((5, 2.5), pair);
        Assert.Equal(("sender", 5, 2.5), args.Get<string, int, double>());
    }

    [Fact]
    public void ANullPartFailsTryGetAndGivesDefaultsFromGet()
    {
        var args = new CommandEventArgs("sender", null, 2.5);

        Assert.False(args.TryGet<string, int, double>(out var all));
        Assert.Equal(default, all);
        Assert.False(args.TryGet<int, double>(out _));
        // The null part comes back as 0, the default of int, while the other parts keep their
        // values.
        Assert.Equal(("sender", 0, 2.5), args.Get<string, int, double>());
        Assert.Equal((0, 2.5), args.Get<int, double>());
    }
}
