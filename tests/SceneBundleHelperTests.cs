/*
 * Checks that scene names map to bundle names by exact, case-sensitive match, that an unlisted
 * name gives none and writes one debug line, and that a null name throws.
 */
using System;
using Alsanor.Logging;
using Xunit;

public class SceneBundleHelperTests : LogTestBase
{
    [Fact]
    public void ListedScenesGiveTheirBundle()
    {
        Assert.Equal("none", SceneBundleHelper.GetAssetBundleName("Start"));
        Assert.Equal("scene_townenvironment_1", SceneBundleHelper.GetAssetBundleName("TownEnvironment_1"));
        Assert.Equal("allscenes", SceneBundleHelper.GetAssetBundleName("TownUi"));
        // At the default ERROR level debug lines are not written, so this holds whether or not a
        // lookup missed.
        Assert.Empty(Lines());
    }

    [Fact]
    public void UnlistedOrWrongCaseNamesGiveNoneAndAreLogged()
    {
        Log.LogLevel = Log.DEBUG;

        Assert.Equal("none", SceneBundleHelper.GetAssetBundleName("Townui"));
        Assert.Equal("none", SceneBundleHelper.GetAssetBundleName("Nowhere"));

        Assert.Equal(new[]
        {
            "Scene Townui was not in bundle to scene map",
            "Scene Nowhere was not in bundle to scene map",
        }, Lines());
    }

    [Fact]
    public void NullNameThrows()
    {
        Assert.Throws<ArgumentNullException>(() => SceneBundleHelper.GetAssetBundleName(null));
    }
}
