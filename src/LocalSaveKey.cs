/*
 * Holds the string keys used with PlayerPrefs for settings, endings and progress, plus levelAmount
 * and a helper that builds the level key names. GetAllLevel reuses one static list, clearing it
 * and refilling it with Level1 through Level24 on each call.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalSaveKey
{
    // 保存额外的信息。不随游戏开始改变的储存信息。如设置。
    // 设置key
    // 是否是第一次开始
    public const string EndIntro = "EndIntro";

    // 难度
    public const string Difficulty = "Difficulty";

    // 障碍颜色
    public const string ObstacleColor = "ObstacleColor";
    // 无尽分数
    public const string ScoreInUnlimit = "scoreInUnlimit";



    // 音乐
    public const string ifMusic = "ifMusic";

    // 关卡数目
    public const int levelAmount = 24;


    // -------结局值-----------

    // 无尽失败次数
    public const string FailAmount = "FailAmount";

    // 走一段路值
    public const string Walking = "Walking";
    public const string WalkingFail = "WalkingFail";

    // 暗夜结局
    public const string DarkNight = "DarkNight";
    // 球会变换形态去寻找出口
    public const string Change = "Change";
    // 隐藏谜题把
    
    public const string Cookie = "Cookie";
    public const string CookieFail = "CookieFail";
    public const string Cookie2 = "Cookie2";
    
    public const string DarkNight2 = "DarkNight2";
   
    public const string ReverseWorld = "ReverseWorld";
    public const string ReverseWorld2 = "ReverseWorld2";
    
    // 颜色选择
    public const string ColorChoose = "ColorChoose";
    // 通关地图数
    public const string PassUp = "PassUp";


    // 键控制
    public const string ReverseMove = "ReverseMove";

    // 电梯存储
    public const string StartGameBtnCount = "StartGameBtnCount";

    // 音量开关
    public const string Volum = "Volum";
    

    // 24个地图名字给存储起来
    static List<string> allLevel = new List<string>();
    /// <summary>
    /// Returns the same shared list every time. A caller still holding an earlier result sees it
    /// cleared and rebuilt, and any change a caller makes lasts until the next call.
    /// </summary>
    public static List<string> GetAllLevel()
    {

        allLevel.Clear();
        for (int i = 1; i <= levelAmount; i++)
        {
            // These names must match the level button object names that LocalSaveControll.Start
            // reads.
            allLevel.Add("Level"+ i.ToString());
        }
        return allLevel;
    }

}
