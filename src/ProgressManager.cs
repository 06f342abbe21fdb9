using System;
using UnityEngine;

/// <summary>
/// The player's progress: coins, unlocked environments and the daily reward streak, kept through
/// PlayerPrefs.
/// </summary>
public static class ProgressManager
{
	#region public memebers
	public static int[]		_dailyRewards = { 100, 200, 300, 400, 500 };
	public static int		_rewardCounter;
	public static int		_coins;
	public static bool		_helpViewed;
	public static bool[]	_environmentStatus = { true, false, false, false };
	#endregion
	
	#region private members
	private static int[]	_environmentCosts = { 0, 500, 1000, 1500 };
	private const string	DAY_FORMAT = "yyyy-MM-dd";
	#endregion
	
	#region public methods
	public static bool getEnvironmentUnlockedStatus(int index)
	{
		return _environmentStatus[index];
	}
	
	public static int getEnvironmentCost(int index)
	{
		return _environmentCosts[index];
	}
	
	/// <summary>
	/// Pays for the environment and unlocks it when the coins cover its cost; else nothing changes.
	/// </summary>
	public static bool buyEnvironment(int index)
	{
		if(_coins < _environmentCosts[index])
			return false;
		_coins -= _environmentCosts[index];
		_environmentStatus[index] = true;
		save();
		return true;
	}
	
	/// <summary>
	/// The first environment is always unlocked; the others as saved.
	/// </summary>
	public static void load()
	{
		_coins = PlayerPrefs.GetInt("coins", 0);
		_rewardCounter = PlayerPrefs.GetInt("rewardCounter", 0);
		for(int i = 1; i < _environmentStatus.Length; i++)
		{
			_environmentStatus[i] = PlayerPrefs.GetInt("environment" + i, 0) == 1;
		}
	}
	
	public static void save()
	{
		PlayerPrefs.SetInt("coins", _coins);
		PlayerPrefs.SetInt("rewardCounter", _rewardCounter);
		for(int i = 1; i < _environmentStatus.Length; i++)
		{
			PlayerPrefs.SetInt("environment" + i, _environmentStatus[i] ? 1 : 0);
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Gives the day's reward once a day. The streak moves on one day after yesterday's reward and
	/// stays on the last day; after a gap, or on the first launch, it starts over at day 1.
	/// </summary>
	public static bool checkDailyReward(DateTime today)
	{
		string lastRewardDay = PlayerPrefs.GetString("lastRewardDay", "");
		string todayText = today.ToString(DAY_FORMAT);
		if(lastRewardDay == todayText)
			return false;
		
		if(lastRewardDay == today.AddDays(-1).ToString(DAY_FORMAT))
			_rewardCounter = Math.Min(_rewardCounter + 1, _dailyRewards.Length - 1);
		else
			_rewardCounter = 0;
		
		_coins += _dailyRewards[_rewardCounter];
		PlayerPrefs.SetString("lastRewardDay", todayText);
		save();
		return true;
	}
	#endregion
}
