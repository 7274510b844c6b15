/*
 * Checks AppDiagnosticsModel.Create and ContextMenuViewModel. Create is expected to carry over the
 * parameter's values, read the user name and process id of the running process, and supply an
 * empty dictionary when none is given. The view model is expected to raise PropertyChanged only
 * when a value really changes, and to reach its children through Add and an indexer.
 */
using System;
using System.Collections.Generic;
using MAX.Common.Models;
using MAX.Common.WPF.Models;
using MAX.Common.WPF.ViewModels;
using Xunit;

namespace Common.WPF.Tests;

public class ModelTests
{
    [Fact]
    public void AppDiagnosticsCarriesTheParameterAndReadsThisProcess()
    {
        var start = new DateTime(2026, 1, 2, 3, 4, 5);
        var info = new Dictionary<string, string> { ["key"] = "value" };

        var model = AppDiagnosticsModel.Create(new CreateAppDiagnosticsParameter(42, true, "App", "SelfContained", new VersionStruct(1, 2, 3, 4), "App 1.2", "hvm", start, info));

        Assert.Equal("App", model.AppName);
        Assert.Equal("1.2.3.4", model.Version.ToString());
        Assert.Equal(start, model.AppStartTime);
        // Assert.Same expects the very dictionary that was passed in, not a copy of it.
        Assert.Same(info, model.AdditionalInfo);
        Assert.Equal(Environment.UserName, model.UserName);
        Assert.Equal(Environment.ProcessId, model.ProcessId);
    }

    [Fact]
    public void AppDiagnosticsLeavesOutTheUserNameAndFillsAMissingDictionary()
    {
        // No dictionary is passed here, yet AdditionalInfo is still expected to be an empty
        // dictionary and not null.
        var model = AppDiagnosticsModel.Create(new CreateAppDiagnosticsParameter(0, false, "App", null, default, null, null, DateTime.Now));

        Assert.Null(model.UserName);
        Assert.NotNull(model.AdditionalInfo);
        Assert.Empty(model.AdditionalInfo);
    }

    [Fact]
    public void ContextMenuViewModelRaisesPropertyChangedOnlyForANewValue()
    {
        var item = new ContextMenuViewModel();
        var changed = new List<string>();
        item.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        item.Header = "Open";
        // Setting the same text a second time must raise no event, so changed should hold the one
        // name.
        item.Header = "Open";

        Assert.Equal(new[] { nameof(ContextMenuViewModel.Header) }, changed);
    }

    [Fact]
    public void ContextMenuViewModelAddAndIndexerReachChildren()
    {
        var menu = new ContextMenuViewModel();
        var first = new ContextMenuViewModel { Header = "First" };
        var second = new ContextMenuViewModel { Header = "Second" };

        menu.Add(first);
        menu.Add(null);
        // Whatever Add does with the null, setting index 1 must leave Children as first, then
        // second.
        menu[1] = second;

        Assert.Equal(new[] { first, second }, menu.Children);
        Assert.Same(second, menu[1]);
    }
}
