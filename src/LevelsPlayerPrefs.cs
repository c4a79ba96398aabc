/*
 * Declares a serializable popup configuration struct with level list, message, coin amount and
 * flag, plus two enums.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public struct RatePopUp
{
    public List<int> levelNumbers;
    public string message;
    public int Coins;
    public bool isEnabled;
}

public enum SelectedMode {Easy, Medium, Hard};
public enum RewardType_BigCode {Revive, DoubleReward, SpecialRewardCoins};
