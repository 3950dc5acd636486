/*
 * Holds game-wide values in one static class: constant counts and texts, enums for scenes,
 * preference keys and play state, mutable statics for the current selection, coins and unlocks,
 * and per-level and per-vehicle tables.
 */
using UnityEngine;

public static class GameContants
{
    public static bool isPrefInitialized = false;
    public const string MoreGames = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public const string RateUS = "com.examplestudio.offraod.tourbus.driver2018.tour.adventure.coach";

    public enum SceneNames { MainMenu = 0, GamePlay = 1, Loading = 2 };

    /// <summary>
    /// Leading zeros do not make C# literals octal, so these keys are simply 0, 1000 and 2000.
    /// </summary>
    public enum PlayPrefNames { UNLOCK_LEVEL = 0000, UNLOCK_VEHICLE = 1000, COINS_IN_HAND = 2000,  };

    public const int Total_Levels = 10;
    public const int Total_Vehicles = 4;

    public static int currentLevel = 0;
    public static int currentVehicle = 0;
    public static int currentScene = 0;

    public static GameStates currentGameState = GameStates.Started;
    public enum GameStates { Paused, Started };

    public const int FModelevels = 1;

    public const int Default_Coins_In_Hand = 0;
    public static int coinsInHand = Default_Coins_In_Hand;

    public static int vehicleControls = 3;

    public static int UnlockedLevel = 0;


    /// <summary>
    /// Indexed by vehicle, four entries to match Total_Vehicles; only vehicle 0 starts unlocked.
    /// </summary>
    public static bool[] UnlockedVehiclesStatus = {true, false, false, false};

    /// <summary>
    /// One time per level, ten entries to match Total_Levels.
    /// </summary>
    public static float[] LevelTimeArray = { 500f, 500f, 500f, 500f, 500f, 500f, 500f, 500f, 500f, 500f };

    public static string[] objectivesText = {  "Obj 01", "Obj 02", "Obj 03", "Obj 04", "Obj 05", "Obj 06", "Obj 07", "Obj 08" , "Obj 09", "Obj 10"};

    /// <summary>
    /// Prices are kept as display text, so "2,500" includes its comma.
    /// </summary>
    public static string[] vehiclePrices = { "0","200", "2,500", "400"};

    public static int[] numberOfPassengers = { 1, 1, 2, 2, 3, 2, 2, 3, 3, 4 };

    public const string rateUsText = "Give us Yours Valuable Reviews...";

}
