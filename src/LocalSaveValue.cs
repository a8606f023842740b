using UnityEngine;

/// <summary>
/// Values stored under the LocalSaveKey keys.
/// </summary>
public class LocalSaveValue
{
    // 记录无尽摔死次数
     public static int FailAmount = 0;
    // FirstPlayer
    public const int NewPlayer = 0;
    // Method M1 EndIntro
    public const int EndIntro = 1;
    // scene one's over
    public const int EndNewArea = 2;


    // Difficulty
    public const int Easy = 1;
    public const int Normal = 2;
    public const int Difficult = 3;


    // Method M2 Level 
    public const int LevelPassEasy = 1;
    /// <summary>
    /// Not passed is 0, the same value GetInt returns for a missing key, so an unseeded level reads
    /// as not passed.
    /// </summary>
    public const int LevelNotPass = 0;
    public const int LevelPassNormal = 2;
    public const int LevelPassDifficult = 3;



    // Method M3 Over 结局值
    public const int WalkingPass = 1;
    /// <summary>
    /// Each ending is a 0/1 flag.
    /// </summary>
    public const int DarkNightPass = 1;
    public const int ChangePass = 1;
    public const int CookiePass = 1;
    public const int Cookie2Pass = 1;
    public const int DarkNight2Pass = 1;
    public const int ReverseWorldPass = 1;
    public const int ReverseWorld2Pass = 1;


    // Method M3 Over 结局值
    public const int WalkingNotPass = 0;
    public const int DarkNightNotPass = 0;
    public const int ChangeNotPass = 0;
    public const int CookieNotPass = 0;
    public const int Cookie2NotPass = 0;
    public const int DarkNight2NotPass = 0;
    public const int ReverseWorldNotPass = 0;
    public const int ReverseWorld2NotPass = 0;


    // Method M4 red\black
    public const string ObstacleColorValue = "Black";

    // method M5 normalMove\reverseMove
    public const int NormalMove = 1;
    /// <summary>
    /// The menu checks only NormalMove, so any other saved value counts as reversed there.
    /// </summary>
    public const int ReverseMove = -1;


    // Method M6 Volum
    public const int VolumOn = 1;
    public const int VolumOff = 0;
}
