/*
 * Checks which levels Log writes, which Debug route each level takes, how a line is shaped for
 * players and the editor, and how SafeFormat falls back. Each test starts from the base class's
 * reset and sets only what it varies.
 */
using System;
using System.Threading;
using Alsanor.Logging;
using UnityEngine;
using Xunit;

public class LogTests : LogTestBase
{
    /// <summary>
    /// Matches the clock prefix by shape only, for example 09:05:31.427, since its value changes
    /// from run to run.
    /// </summary>
    private const string TimeOfDay = @"\d\d:\d\d:\d\d\.\d{3}";

    [Fact]
    public void DefaultLevelWritesOnlyErrors()
    {
        Log.Debug("debug");
        Log.Info("info");
        Log.Warn("warn");
        Log.Error("error {0}", 1);

        Assert.Equal(new[] { "Error: error 1" }, Lines());
    }

    [Fact]
    public void EachLevelTakesItsRouteAboveTheLogLevel()
    {
        // At INFO, Debug is dropped and Info goes out through LogWarning, as the Warning: prefix
        // on info shows; raising the level to DEBUG then lets Debug through the unprefixed Log
        // route.
        Log.LogLevel = Log.INFO;

        Log.Debug("debug");
        Log.Info("info");
        Log.Warn("warn");
        Log.Error("error");
        Log.LogLevel = Log.DEBUG;
        Log.Debug("debug");
        Log.Exception(new InvalidOperationException("boom"));

        Assert.Equal(new[]
        {
            "Warning: info",
            "Warning: warn",
            "Error: error",
            "debug",
            "Exception: System.InvalidOperationException: boom",
        }, Lines());
    }

    [Fact]
    public void PlayerGetsTheMessageAlone()
    {
        Log.UseLocationInfo = true;
        Log.UseEditorColorCoding = true;
        Log.MainThread = Thread.CurrentThread;

        Log.Error("bare");

        Assert.Equal(new[] { "Error: bare" }, Lines());
    }

    [Fact]
    public void EditorLineHasTimeFrameAndCaller()
    {
        Application.platform = RuntimePlatform.WindowsEditor;
        Log.LogLevel = Log.DEBUG;
        Log.UseLocationInfo = true;
        Log.MainThread = Thread.CurrentThread;
        Time.frameCount = 42;

        // Townui differs in case from the listed TownUi, so the lookup misses and writes a debug
        // line whose caller is the helper, not this test.
        SceneBundleHelper.GetAssetBundleName("Townui");

        Assert.Matches("^" + TimeOfDay + "-42SceneBundleHelper:GetAssetBundleNameScene Townui was not in bundle to scene map$",
            Assert.Single(Lines()));
    }

    [Fact]
    public void EditorColourCodingWrapsTimeAndCallerAndLeavesOutFrameOffMainThread()
    {
        // MainThread stays null from the base class, so the frame is left out even though
        // frameCount is 42.
        Application.platform = RuntimePlatform.OSXEditor;
        Log.UseLocationInfo = true;
        Log.UseEditorColorCoding = true;
        Time.frameCount = 42;

        Log.Error("coloured");

        Assert.Matches("^Error: <color=orange>\\[" + TimeOfDay + "\\]</color> <color=white>LogTests:" +
            "EditorColourCodingWrapsTimeAndCallerAndLeavesOutFrameOffMainThread </color>coloured$",
            Assert.Single(Lines()));
    }

    [Fact]
    public void SafeFormatFormatsWithArguments()
    {
        Assert.Equal("a 1 b", Log.SafeFormat("a {0} b", 1));
    }

    [Fact]
    public void SafeFormatFallsBackWithoutArgumentsOrMessageOrOnBadFormat()
    {
        Assert.Equal("{x}", Log.SafeFormat("{x}"));
        Assert.Equal("", Log.SafeFormat(null, 1));
        Assert.Equal("", Log.SafeFormat("", 1));
        Assert.Equal("{0", Log.SafeFormat("{0", 1));
    }
}
