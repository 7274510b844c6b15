/*
 * Checks helper rules against worked cases: spreadsheet column letters from
 * StringHelper.IndexToColumn, EnumItem lists read from enum types, and EnumDisplayManagerBase
 * lookups. The lookups go through a ResourceManager backed by a dictionary, so no resource file is
 * needed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using LANREVEX.Common.Helpers;
using LANREVEX.Common.Utilities;
using MAX.Common.Models;
using MAX.Common.WPF.Enums;
using Xunit;

namespace Common.WPF.Tests;

public class RuleTests
{
    [Theory]
    [InlineData(1, "A")]
    [InlineData(26, "Z")]
    [InlineData(27, "AA")]
    [InlineData(28, "AB")]
    [InlineData(702, "ZZ")]
    [InlineData(703, "AAA")]
    public void IndexToColumnGivesSpreadsheetLetters(int index, string column)
    {
        // For 28 the loop first takes 27, and 27 % 26 = 1 gives B, leaving 27 / 26 = 1. It then
        // takes 0, which gives A in front, so the result is AB.
        Assert.Equal(column, StringHelper.IndexToColumn(index));
    }

    [Fact]
    public void EnumItemsFollowTheDeclarationWithNumbersAndDescriptions()
    {
        var items = EnumItem.GetEnumItems(typeof(WindowsVersion));

        Assert.Equal(Enum.GetNames<WindowsVersion>(), items.Select(i => i.Name));
        // The values are the raw constants of the enum's underlying type. Here they are boxed
        // ints, so they compare equal to these int literals.
        Assert.Equal(new object[] { 1, 2, 4, 8, 16, 32 }, items.Select(i => i.Value));
        Assert.Equal(WindowsVersion.Windows8_1, Enum.ToObject(typeof(WindowsVersion), items[3].Value));
        Assert.Equal("Windows 8.1", items[3].Description);
        Assert.Equal("Windows 8.1", items[3].ToolTip);
    }

    [Fact]
    public void EnumItemWithoutADescriptionHasNone()
    {
        Assert.All(EnumItem.GetEnumItems(typeof(TitlePlacementType)), item => Assert.Null(item.Description));
    }

    [Fact]
    public void EnumDisplayManagerLooksUpTypeAndMemberAndFallsBackToTheName()
    {
        // Only the key for Left has a text, so Top falls back to its own member name.
        var manager = new DisplayManager(new Dictionary<string, string> { ["TitlePlacementType_Left"] = "On the left" });

        Assert.Equal("On the left", manager.GetDisplayText(TitlePlacementType.Left));
        Assert.Equal("Top", manager.GetDisplayText(TitlePlacementType.Top));
    }

    private class DisplayManager(Dictionary<string, string> texts) : EnumDisplayManagerBase
    {
        protected override ResourceManager ResourceManager { get; } = new DictionaryResourceManager(texts);
    }

    private class DictionaryResourceManager(Dictionary<string, string> texts) : ResourceManager
    {
        /// <summary>
        /// GetValueOrDefault gives null for a missing key, and that null is what makes
        /// GetDisplayText fall back to the name.
        /// </summary>
        public override string GetString(string name, CultureInfo culture) => texts.GetValueOrDefault(name);
    }
}
