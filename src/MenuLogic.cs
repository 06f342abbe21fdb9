using System;
using UnityEngine;

/// <summary>
/// The menu's start: builds the toolkits and the four HUDs, gives the daily reward and opens the
/// first layer. It also keeps the selected environment and the menu's bikes.
/// </summary>
public class MenuLogic : MonoBehaviour
{
	#region public memebers
	public MenuUI					_menuUI;
	public MainMenuHUD				_mainMenuHUD;
	public CreditsHUD				_creditsHUD;
	public DailyRewardHUD			_dailyRewardHUD;
	public EnvironmentSelectHUD		_environmentSelectHUD;
	public GameObject[]				_bikes;
	
	public UIToolkit				_mainToolkit;
	public UIText					_text;
	public UIToolkit				_environmentToolkit;
	public UIToolkit				_environmentToolkit2;
	
	public float					screen_size;
	public bool						isMainMenu = true;
	#endregion
	
	#region private members
	private int						_currentSelectedEnvironmentIndex;
	#endregion
	
	/// <summary>
	/// The setter wraps the index round the environments, sets the game to it and slides the picker.
	/// </summary>
	public int currentSelectedEnvironmentIndex
	{
		get { return _currentSelectedEnvironmentIndex; }
		set
		{
			int count = ProgressManager._environmentStatus.Length;
			_currentSelectedEnvironmentIndex = (value % count + count) % count;
			CustomEnvironment._type = _currentSelectedEnvironmentIndex;
			_environmentSelectHUD.setNewIndex(_currentSelectedEnvironmentIndex);
		}
	}
	
	public void Start()
	{
		// The layout was made for a short screen side of 480 pixels.
		screen_size = Math.Min(Screen.width, Screen.height) / 480f;
		ProgressManager.load();
		
		_mainToolkit = new UIToolkit();
		_text = new UIText(_mainToolkit);
		_environmentToolkit = new UIToolkit();
		_environmentToolkit2 = new UIToolkit();
		
		_mainMenuHUD.init(ref _text, ref _mainToolkit);
		_creditsHUD.init(ref _text, ref _mainToolkit);
		_dailyRewardHUD.init(ref _text, ref _mainToolkit);
		_environmentSelectHUD.init(ref _text, ref _mainToolkit, ref _environmentToolkit, ref _environmentToolkit2);
		
		bool rewarded = ProgressManager.checkDailyReward(DateTime.Today);
		_dailyRewardHUD.fillRewardsLayout(ref _text, ref _mainToolkit);
		_menuUI.setActiveLayer((int)(rewarded ? CanvasNames.DAILY_REWARD : CanvasNames.MAIN_MENU));
	}
	
	#region public methods
	/// <summary>
	/// The bikes show only in the menu and not behind the environment pictures.
	/// </summary>
	public void updateBikesVisibility()
	{
		foreach(GameObject bike in _bikes)
		{
			bike.SetActive(isMainMenu && !_environmentSelectHUD._visible);
		}
	}
	#endregion
}
