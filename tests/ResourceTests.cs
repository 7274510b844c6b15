using System.Collections;
using System.Linq;
using System.Resources;
using MAX.Common.Models;
using Xunit;

namespace Common.WPF.Tests;

/// <summary>
/// Reads the embedded resources straight from the assembly: a ResourceManager would read the
/// assembly's attributes, and its ThemeInfo attribute is a WPF type that cannot load here.
/// </summary>
public class ResourceTests
{
    private static Hashtable Read(string name)
    {
        using var stream = typeof(EnumItem).Assembly.GetManifestResourceStream(name);
        using var reader = new ResourceReader(stream);
        var entries = new Hashtable();
        foreach (DictionaryEntry entry in reader)
        {
            entries[entry.Key] = entry.Value;
        }
        return entries;
    }

    [Fact]
    public void StringsStandUnderTheNameTheDesignerReads()
    {
        var strings = Read("MAX.Common.WPF.Properties.Resources.resources");

        Assert.Equal("Information", strings["Info"]);
        Assert.Equal("Warning", strings["Warning"]);
        Assert.Equal("Error", strings["Error"]);
        Assert.Equal("Question", strings["Question"]);
        Assert.Equal("UndefinedString", strings["UndefinedString"]);
    }

    [Fact]
    public void TheThemeIsCompiledWhereWpfLooksForIt()
    {
        Assert.Contains("themes/generic.baml", Read(typeof(EnumItem).Assembly.GetName().Name + ".g.resources").Keys.Cast<string>());
    }
}
