/*
 * Resolves a scene name to the asset bundle that holds it, using a fixed static table of names and
 * bundle names. The table is the only state, and GetAssetBundleName is the only way to read it.
 * Three scenes map to "none", the three TownEnvironment scenes each have their own bundle, and
 * every other listed scene maps to "allscenes". Names missing from the table are logged and also
 * get "none".
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All members are static, so callers use the class without an instance; the table is built once,
/// before the type is first used.
/// </summary>
public class SceneBundleHelper
{
    /// <summary>
    /// The map of scenes in this build and their respective scene bundle.
    /// </summary>
    private static readonly Dictionary<string, string> SCENE_BUNDLE_MAP = new Dictionary<string, string>()
    {
        { "Start", "none" },
        { "Services", "none" },
        { "IphoneXOverlay", "none" },
        { "TownEnvironment_0", "scene_townenvironment_0" },
        { "TownEnvironment_1", "scene_townenvironment_1" },
        { "TownEnvironment_2", "scene_townenvironment_2" },
        { "Bank", "allscenes" },
        { "BannerEndOfContent", "allscenes" },
        { "BannerNewArea", "allscenes" },
        { "BannerNewChapter", "allscenes" },
        { "BannerNewCollectable", "allscenes" },
        { "BoostsUi", "allscenes" },
        { "BuildingResourceService", "allscenes" },
        { "Challenge", "allscenes" },
        { "ChallengeInfo", "allscenes" },
        { "ChallengeTeaser", "allscenes" },
        { "DailyGifts", "allscenes" },
        { "DebugInfo", "allscenes" },
        { "DialogueSwitcher", "allscenes" },
        { "Doobers", "allscenes" },
        { "EnterNameDialog", "allscenes" },
        { "EventSystem", "allscenes" },
        { "GameStateSelector", "allscenes" },
        { "GamestateSwitcher", "allscenes" },
        { "IncentivizedInvite", "allscenes" },
        { "IncentivizedInviteMainIcon", "allscenes" },
        { "LivesShop", "allscenes" },
        { "LoadingScreen", "allscenes" },
        { "LoadingSpinner", "allscenes" },
        { "M3_Banners", "allscenes" },
        { "M3_CompletedFailed", "allscenes" },
        { "M3_CompletedWon", "allscenes" },
        { "M3_DebugUi", "allscenes" },
        { "M3_Level", "allscenes" },
        { "M3_LevelOfDaySelection", "allscenes" },
        { "M3_LevelOfDayStart", "allscenes" },
        { "M3_LevelOfDayFailed", "allscenes" },
        { "M3_LevelSelectionUi", "allscenes" },
        { "M3_LevelStart", "allscenes" },
        { "M3_ObjectivesUi", "allscenes" },
        { "M3_Options", "allscenes" },
        { "M3_Won", "allscenes" },
        { "MultiFriendsSelector", "allscenes" },
        { "Overlay", "allscenes" },
        { "PopupCelebration", "allscenes" },
        { "PopupFacebook", "allscenes" },
        { "PopupFacebookConnect", "allscenes" },
        { "PopupFreeGift", "allscenes" },
        { "PopupHowToRankUp", "allscenes" },
        { "PopupJackpotPreview", "allscenes" },
        { "PopupLivesPurchased", "allscenes" },
        { "PopupMissingAssets", "allscenes" },
        { "PopupQuestComplete", "allscenes" },
        { "PopupRankUp", "allscenes" },
        { "PopupRating", "allscenes" },
        { "PopupSeasonalPromo", "allscenes" },
        { "PopupTournamentLevelFail", "allscenes" },
        { "PopupUpdate", "allscenes" },
        { "PopupWheelReward", "allscenes" },
        { "QuestService", "allscenes" },
        { "QuestsPopup", "allscenes" },
        { "QuestsTaskTypes", "allscenes" },
        { "StarterPack", "allscenes" },
        { "StartScreen", "allscenes" },
        { "TournamentQualifying", "allscenes" },
        { "TournamentResults", "allscenes" },
        { "TournamentRewardPreview", "allscenes" },
        { "TournamentRewards", "allscenes" },
        { "TournamentStandings", "allscenes" },
        { "TournamentTeaser", "allscenes" },
        { "TownBottomPanel", "allscenes" },
        { "TownCheats", "allscenes" },
        { "TownDiamondsPanel", "allscenes" },
        { "TownMain", "allscenes" },
        { "TownOptions", "allscenes" },
        { "TownOverheadUi", "allscenes" },
        { "TownResourcePanel", "allscenes" },
        { "TownRewards", "allscenes" },
        { "TownShop", "allscenes" },
        { "TownTropicamUI", "allscenes" },
        { "TownUi", "allscenes" },
        { "TutorialOverlay", "allscenes" },
        { "VillagersController", "allscenes" },
        { "VisitFriends", "allscenes" },
        { "Wheel", "allscenes" },
    };

    /// <summary>
    /// Matching is exact and case-sensitive, because the dictionary uses the default string
    /// comparer: "TownMain" yields "allscenes", while "townmain" falls through to "none". A null
    /// sceneName makes ContainsKey throw ArgumentNullException rather than reaching the fallback.
    /// </summary>
    public static string GetAssetBundleName(string sceneName)
    {
        // Checking for the key first means the indexer below never throws KeyNotFoundException.
        if (!SCENE_BUNDLE_MAP.ContainsKey(sceneName))
        {
            // Only a debug message is written and no exception is raised, so the caller simply
            // receives the fallback value.
            Alsanor.Logging.Log.Debug(string.Format("Scene {0} was not in bundle to scene map", sceneName));
            // This is the same string the table holds for "Start", "Services" and
            // "IphoneXOverlay", so a caller cannot tell a listed scene from an unknown one by the
            // result alone.
            return "none";
        }

        // For example, "TownEnvironment_1" returns "scene_townenvironment_1" and "Bank" returns
        // "allscenes".
        return SCENE_BUNDLE_MAP[sceneName];
    }
}
