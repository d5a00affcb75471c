/*
 * Connects to Google Play Games, reports leaderboard scores and unlocks achievements, and keeps a
 * saved "true"/"false" flag for each achievement. Start loads the flags from PlayerPrefs,
 * activates the platform and signs in; on success it reports total winnings and cases opened.
 * Callers elsewhere use the static members in the order shown by OpenPanels: flip a flag, call
 * SaveAchivments, then GiveAchivment with the matching ID.
 */
using UnityEngine;
using GooglePlayGames;

public class OpenPlayServices : MonoBehaviour
{
    private const string leaderboard = "LEADERBOARD_TOTAL_WON_ID";
    private const string leaderboardOpenNum = "LEADERBOARD_CASES_OPENED_ID";

    /// <summary>
    /// Achievement IDs for GiveAchivment; each b_ field below tracks the same achievement, in the
    /// same order.
    /// </summary>
    public static string achive100Case = "ACHIEVEMENT_100_CASES_ID";
    public static string achive500Case = "ACHIEVEMENT_500_CASES_ID";
    public static string achive1000Case = "ACHIEVEMENT_1000_CASES_ID";
    public static string achiveIphoneX = "ACHIEVEMENT_IPHONE_X_ID";
    public static string achive100000Money = "ACHIEVEMENT_100000_MONEY_ID";
    public static string achive1000000Money = "ACHIEVEMENT_1000000_MONEY_ID";
    public static string achive10000000Money = "ACHIEVEMENT_10000000_MONEY_ID";
    public static string achiveOpenVK = "ACHIEVEMENT_OPEN_VK_ID";
    public static string achiveWinHouse = "ACHIEVEMENT_WIN_HOUSE_ID";
    public static string achiveOpen100Major = "ACHIEVEMENT_OPEN_100_MAJOR_ID";

    /// <summary>
    /// Flags are kept as the strings "true" and "false", start as "false", and are stored with
    /// PlayerPrefs.SetString under their own field names.
    /// </summary>
    public static string b_achive100Case="false";
    public static string b_achive500Case="false";
    public static string b_achive1000Case="false";
    public static string b_achiveIphoneX="false";
    public static string b_achive100000Money="false";
    public static string b_achive1000000Money="false";
    public static string b_achive10000000Money="false";
    public static string b_achiveOpenVK="false";
    public static string b_achiveWinHouse="false";
    public static string b_achiveOpen100Major="false";

    void Start()
    {
        LoadAchivments();

        // Activate makes Play Games the platform behind Unity's Social API, so it has to run
        // before Authenticate and the Social calls in this class.
        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {                
                Debug.Log("success");
                // The scores are reported once sign-in has finished, as reports sent before it fail.
                LeaderboardAdd();
                LeaderboardAddCaseOpened();
            }
            else
            {
                Debug.Log("no success");
            }
        });
    }
    public static void LeaderboardAdd()
    {
        // Social.ReportScore takes a long score, so the total passes without conversion; the
        // callback logs the same message whether or not the report succeeded.
        Social.ReportScore(MoneyNums.TotalMoney, leaderboard, (bool success) => {
            Debug.Log("Удачно добавлено");
        });
    }

    public static void LeaderboardAddCaseOpened()
    {
        Social.ReportScore(CaseOpenedNums.CaseOpened, leaderboardOpenNum, (bool success) => {
            Debug.Log("Удачно добавлено");
        });
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    public void ShowAchivments()
    {
        Social.ShowAchievementsUI();
    }

    public static void GiveAchivment(string achivID)
    {
        // A progress of 100 reports the achievement as complete; the callback ignores the result.
        Social.ReportProgress(achivID, 100.0f, (bool success) => { });
    }

    /// <summary>
    /// Writes all ten flags under keys equal to their field names, and LoadAchivments reads the
    /// same keys back.
    /// </summary>
    public static void SaveAchivments()
    {
        
        PlayerPrefs.SetString("b_achive100Case", b_achive100Case);
        PlayerPrefs.SetString("b_achive500Case", b_achive500Case);
        PlayerPrefs.SetString("b_achive1000Case", b_achive1000Case);
        PlayerPrefs.SetString("b_achiveIphoneX", b_achiveIphoneX);
        PlayerPrefs.SetString("b_achive100000Money", b_achive100000Money);
        PlayerPrefs.SetString("b_achive1000000Money", b_achive1000000Money);
        PlayerPrefs.SetString("b_achive10000000Money", b_achive10000000Money);
        PlayerPrefs.SetString("b_achiveOpenVK", b_achiveOpenVK);
        PlayerPrefs.SetString("b_achiveWinHouse", b_achiveWinHouse);
        PlayerPrefs.SetString("b_achiveOpen100Major", b_achiveOpen100Major);
    }

    /// <summary>
    /// Each key is read only if present, so a missing key leaves that flag at its "false" default.
    /// </summary>
    void LoadAchivments()
    {
        if(PlayerPrefs.HasKey("b_achive100Case"))
        {
            b_achive100Case = PlayerPrefs.GetString("b_achive100Case");
        }

        if (PlayerPrefs.HasKey("b_achive500Case"))
        {
            b_achive500Case = PlayerPrefs.GetString("b_achive500Case");
        }

        if (PlayerPrefs.HasKey("b_achive1000Case"))
        {
            b_achive1000Case = PlayerPrefs.GetString("b_achive1000Case");
        }

        if (PlayerPrefs.HasKey("b_achiveIphoneX"))
        {
            b_achiveIphoneX = PlayerPrefs.GetString("b_achiveIphoneX");
        }

        if (PlayerPrefs.HasKey("b_achive100000Money"))
        {
            b_achive100000Money = PlayerPrefs.GetString("b_achive100000Money");
        }

        if (PlayerPrefs.HasKey("b_achive1000000Money"))
        {
            b_achive1000000Money = PlayerPrefs.GetString("b_achive1000000Money");
        }

        if (PlayerPrefs.HasKey("b_achive10000000Money"))
        {
            b_achive10000000Money = PlayerPrefs.GetString("b_achive10000000Money");
        }

        if (PlayerPrefs.HasKey("b_achiveOpenVK"))
        {
            b_achiveOpenVK = PlayerPrefs.GetString("b_achiveOpenVK");
        }

        if (PlayerPrefs.HasKey("b_achiveWinHouse"))
        {
            b_achiveWinHouse = PlayerPrefs.GetString("b_achiveWinHouse");
        }

        if (PlayerPrefs.HasKey("b_achiveOpen100Major"))
        {
            b_achiveOpen100Major = PlayerPrefs.GetString("b_achiveOpen100Major");
        }
    }
}
