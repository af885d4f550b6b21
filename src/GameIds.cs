/*
 * Holds static string identifiers for two leaderboards, five achievements and two AdMob ad units,
 * read by the rest of the game.
 */
using UnityEngine;

public class GameIds
{
    public static string LeaderBoard = "YOUR_LEADERBOARD_ID_1";

    public static string LeaderBoard2 = "YOUR_LEADERBOARD_ID_2";


    public static string Achiev1 = "YOUR_ACHIEVEMENT_ID_1";

    public static string Achiev2 = "YOUR_ACHIEVEMENT_ID_2";

    public static string Achiev3 = "YOUR_ACHIEVEMENT_ID_3";

    public static string Achiev4 = "YOUR_ACHIEVEMENT_ID_4";

    public static string Achiev5 = "YOUR_ACHIEVEMENT_ID_5";

    public static string AdmobBanner = "YOUR_ADMOB_BANNER_UNIT_ID";

    public static string Admob2 = "YOUR_ADMOB_UNIT_ID_2";
}
