/// <summary>
/// Values shared by every screen and the drive: the screen number, one-shot ad and drive flags,
/// the stops of each level (one a minute of its time limit) and the promo server's addresses.
/// </summary>
public static class Constant {
    public static int GameScreen;

    public static bool is_InterstitalShow;
    public static bool is_RewardShow;

    public static bool isGameStart;
    public static bool isDoorOpen;
    public static bool isSoundOn;
    public static bool GreenCross;
    public static bool GetPlusPoint;
    public static bool GetMinusPoint;

    public static int Totatl_Stop;
    public static int Current_Stop;

    public static int Level_Stop_1 = 3;
    public static int Level_Stop_2 = 4;
    public static int Level_Stop_3 = 5;
    public static int Level_Stop_4 = 4;
    public static int Level_Stop_5 = 6;
    public static int Level_Stop_6 = 8;
    public static int Level_Stop_7 = 6;
    public static int Level_Stop_8 = 7;
    public static int Level_Stop_9 = 5;
    public static int Level_Stop_10 = 9;
    public static int Level_Stop_11 = 8;
    public static int Level_Stop_12 = 8;
    public static int Level_Stop_13 = 9;
    public static int Level_Stop_14 = 7;
    public static int Level_Stop_15 = 6;
    public static int Level_Stop_16 = 9;
    public static int Level_Stop_17 = 10;
    public static int Level_Stop_18 = 10;
    public static int Level_Stop_19 = 10;
    public static int Level_Stop_20 = 10;
    public static int Level_Stop_21 = 10;

    // Each answers "imageUrl&linkUrl"; the offline pages open when nothing has loaded.
    public static string SPLASH_URL = "http://localhost:8090/splash.txt";
    public static string EXIT_URL = "http://localhost:8090/exit.txt";
    public static string OFFLINE_SPLASH_URL = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static string OFFLINE_EXIT_URL = "https://play.google.com/store/apps/developer?id=Example+Studio";
}
