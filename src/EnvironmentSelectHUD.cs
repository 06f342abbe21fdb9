/*
 * Runs the environment picker: four environment images sit in a row and slide so the current one
 * lands at mid-screen. Around them are prev and next arrows, a lock overlay, coin and cost
 * readouts, and buy or go buttons sharing one slot. The arrows only change
 * MenuLogic.currentSelectedEnvironmentIndex. setNewIndex records the index and, while the screen
 * is visible, refreshes the buttons, texts and slide. setVisibility remembers the environment in
 * use on entry and, on leaving, restores it if the chosen one is still locked. init must run first
 * because it creates every element.
 */
using UnityEngine;

public class EnvironmentSelectHUD : MonoBehaviour
{
	#region public memebers
	public MenuLogic		_menuLogic;
	#endregion
	
	#region private members
	private UITextInstance	_coinsText;
	private UITextInstance	_costText;
	private UITextInstance	_chooseYourEnvironmentText;
	
	private UIZoomButton	_prevButton;
	private UIZoomButton	_nextButton;
	private UIZoomButton	_backButton;
	private UIZoomButton	_goButton;
	private UIZoomButton	_buyButton;
	
	private UISprite		_environmentLock;
	private UISprite[]		_environmentSprites;
	private UISprite		_lines1;
	private UISprite		_lines2;
	
	/// <summary>
	/// Index into _environmentSprites and into the ProgressManager environment lookups. It is
	/// written only by setNewIndex.
	/// </summary>
	private int			_currentEnvironment;
	/// <summary>
	/// Value of CustomEnvironment._type when the screen opened, put back on close if the selected
	/// environment is still locked.
	/// </summary>
	private int			_tempEnvironment;
	/// <summary>
	/// setNewIndex refreshes the widgets only while this is true.
	/// </summary>
	public bool			_visible = false;
	private float screen_size;
	#endregion
	
	
	public void init(ref UIText text, ref UIToolkit mainToolkit, ref UIToolkit additionalEnvironmentToolkit,ref UIToolkit additionalEnvironmentToolkit2)
	{
		screen_size = _menuLogic.screen_size;
		Vector3 new_position = new Vector3(0,0,0);
		new_position.y = StoreManager.instance.padding * screen_size;
		
		_lines1 = mainToolkit.addSprite("menu_line.png", 0, 0);
		_lines1.positionFromTop(0.1f);
		
		_lines2 = mainToolkit.addSprite("menu_line.png", 0, 0);
		_lines2.eulerAngles = new Vector3( 180, 0, 0 );
		_lines2.positionFromBottom(0.24f);
		
		_chooseYourEnvironmentText = text.addTextInstance( "CHOOSE YOUR\nENVIRONMENT", 0, 0);
		_chooseYourEnvironmentText.textScale = 0.8f * screen_size;
		_chooseYourEnvironmentText.positionFromTop(0.01f);
		_chooseYourEnvironmentText.position +=new_position;
		
		_coinsText =  text.addTextInstance( "COINS:", 0, 0);
		_coinsText.textScale = 0.6f * screen_size;
		 _coinsText.positionFromBottomLeft(0.25f, 0.025f);
		
		_costText = text.addTextInstance( "COST:", 0, 0);
		_costText.textScale =0.6f * screen_size;
		_costText.positionFromBottomRight(0.25f, 0.025f);
		
		_environmentLock = mainToolkit.addSprite("padlock.png", 0,0);
		_environmentLock.scale = new Vector3(screen_size, screen_size, 1f);
		_environmentLock.positionFromCenter(-0.1f, 0);
		
		_prevButton = UIZoomButton.create(mainToolkit, "btn_arrow_select_moto.png", "btn_arrow_select_moto.png", 0,0);
		_prevButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_prevButton.scale= new Vector3(screen_size, screen_size, 1f);
		_prevButton.eulerAngles = new Vector3(0, 180, 0);
		_prevButton.positionFromBottomLeft( 0.32f, 0.05f);
		_prevButton.onTouchUpInside+=prevButtonClick;
		
		_nextButton = UIZoomButton.create(mainToolkit, "btn_arrow_select_moto.png", "btn_arrow_select_moto.png", 0,0);
		_nextButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_nextButton.scale= new Vector3(screen_size, screen_size, 1f);
		_nextButton.positionFromBottomRight(0.32f, 0.05f);
		_nextButton.onTouchUpInside+=nextButtonClick;
		
		_backButton = UIZoomButton.create(mainToolkit, "btn_back.png", "btn_back.png",0,0);
		_backButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_backButton.scale= new Vector3(screen_size, screen_size, 1f);
		_backButton.positionFromBottomLeft(0.01f, 0.01f);
		_backButton.onTouchUpInside+=backButtonClick;
		
		_goButton = UIZoomButton.create(mainToolkit, "btn_next.png", "btn_next.png",0,0);
		_goButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_goButton.scale= new Vector3(screen_size, screen_size, 1f);
		_goButton.positionFromBottomRight(0.01f, 0.01f);
		_goButton.onTouchUpInside+=goButtonClick;
		
		_buyButton = UIZoomButton.create(mainToolkit, "btn_buy.png", "btn_buy.png",0,0);
		_buyButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_buyButton.scale= new Vector3(screen_size, screen_size, 1f);
		// Buy and go share the bottom-right slot; when visible, setNewIndex shows exactly one of
		// them.
		_buyButton.positionFromBottomRight(0.01f, 0.01f);
		_buyButton.onTouchUpInside+=buyButtonClick;
		
		UISprite bg = new UISprite();
		additionalEnvironmentToolkit.addSprite(bg);
		
		_environmentSprites = new UISprite[4];
		
		// Slot 0 comes from the second extra toolkit and slots 1 to 3 from the first. The slot
		// position, not the file number, is the environment index used everywhere else.
		_environmentSprites[0] = additionalEnvironmentToolkit2.addSprite("env_img_4.png", 0,0);
		_environmentSprites[1] = additionalEnvironmentToolkit.addSprite("env_img_2.png", 0,0);
		_environmentSprites[2] = additionalEnvironmentToolkit.addSprite("env_img_3.png", 0,0);
		_environmentSprites[3] = additionalEnvironmentToolkit.addSprite("env_img_1.png", 0,0);
		
		for(int i = 0; i < _environmentSprites.Length; i++)
		{
			// Every anchor is set to centre, so the centre-relative positioning below places the
			// middle of each image.
			UIAnchorInfo ai = new UIAnchorInfo();
			ai.OriginUIxAnchor = UIxAnchor.Center;
			ai.OriginUIyAnchor = UIyAnchor.Center;
			ai.ParentUIxAnchor = UIxAnchor.Center;
			ai.ParentUIyAnchor = UIyAnchor.Center;
			ai.UIxAnchor = UIxAnchor.Center;
			ai.UIyAnchor = UIyAnchor.Center;
			_environmentSprites[i].anchorInfo = ai;
			
			_environmentSprites[i].gameObjectOriginInCenter = true;
			_environmentSprites[i].beginUpdates();
			// The second argument grows by 1 per image, spacing the images one step apart.
			// scrollEnvironmentSprites later uses the same one-step spacing, measured from the
			// left edge.
			_environmentSprites[i].positionFromCenter( -0.1f, 0.5f+ 1f*i);	
			// Scales by the shorter screen side divided by 800, so on a 1080 by 1920 screen the
			// images get a scale of 1.35.
			int minValue = Screen.width > Screen.height ? Screen.height : Screen.width;
			_environmentSprites[i].scale = new Vector3(minValue/800f, minValue/800f, 1);
			// Only image 1 is rotated, by 90 degrees about z.
			if(i == 1)
			{
				    _environmentSprites[i].eulerAngles = new Vector3(0, 0, 90);
			}
			
			_environmentSprites[i].updateTransform();
			_environmentSprites[i].endUpdates();
		}
		
		// _visible is still false here, so this call stores the index and only asks MenuLogic to
		// update bike visibility.
		setNewIndex(_currentEnvironment);
	}
	
	public void setNewIndex( int index)
	{
		_currentEnvironment = index;
		// When the screen is hidden, the index is still stored and bike visibility still updated,
		// but the widgets wait for setVisibility(true) to refresh them.
		if(_visible)
		{
			bool unlockStatus = ProgressManager.getEnvironmentUnlockedStatus(index);
	
				if(unlockStatus)
				{
					_buyButton.hidden = true;
					_goButton.hidden = false;
				} else
				{
					_buyButton.hidden = false;
					_goButton.hidden = true;
				}
			
			_costText.text = "COST: "+ProgressManager.getEnvironmentCost( _currentEnvironment);
			// Cost and padlock appear only for locked environments.
			_costText.hidden = unlockStatus;
			_environmentLock.hidden = unlockStatus;
			
			// Coins are re-read on every refresh, which is how a successful purchase shows the new
			// balance.
			_coinsText.text = "COINS: "+ProgressManager._coins;
			
			scrollEnvironmentSprites();
		}
		_menuLogic.updateBikesVisibility();
	}
	
	
	private void scrollEnvironmentSprites()
	{
		for(int i = 0; i < _environmentSprites.Length; i++)
		{
			// Each image moves over 0.36 to x = (0.5 + i - current) screen widths from the left
			// edge, keeping its y and z. With current 2, image 2 lands at half width and image 3
			// at 1.5 widths.
			_environmentSprites[i].positionTo(0.36f, new Vector3( UIRelative.xPercentFrom(UIxAnchor.Left, Screen.width, 0.5f + 1 * (i - _currentEnvironment) ),_environmentSprites[i].position.y,_environmentSprites[i].position.z ),Easing.Sinusoidal.easeInOut);
		}
	}
	
	#region public methods

	void backButtonClick (UIButton sender)
	{
		_menuLogic._menuUI.setActiveLayer((int)CanvasNames.MAIN_MENU);
	}
	
	void buyButtonClick (UIButton sender)
	{
		// On success, the refresh swaps buy for go and updates the coin count. On failure, the daily
		// reward screen is opened instead.
		bool isBought = ProgressManager.buyEnvironment(_currentEnvironment	);
		
		if(isBought)
		{
			setNewIndex(_currentEnvironment);
		}
		else
		{
			_menuLogic._menuUI.setActiveLayer((int)CanvasNames.DAILY_REWARD);
		}
	}
	
	void prevButtonClick (UIButton sender)
	{
		// Changes the selection held by MenuLogic, not this HUD's own index.
		_menuLogic.currentSelectedEnvironmentIndex --;
	}
	
	void nextButtonClick (UIButton sender)
	{
		_menuLogic.currentSelectedEnvironmentIndex ++;
	}
	
	void goButtonClick (UIButton sender)
	{
		_menuLogic.isMainMenu = false;
		_menuLogic._menuUI.setActiveLayer((int)CanvasNames.GAME_OVER);
	}
	
	public void setVisibility (bool visible)
	{
		// Stored first because setNewIndex below checks it.
		_visible = visible;
		 
		foreach (UISprite sprite in _environmentSprites)
		{
			sprite.hidden = !visible;
		}
		
		_lines1.hidden = !visible;
		_lines2.hidden = !visible;
		
		_environmentLock.hidden = !visible;
		
		_coinsText.hidden = !visible;
		_costText.hidden = !visible;
		
		_prevButton.hidden = !visible;
		_nextButton.hidden = !visible;
		
		_goButton.hidden = !visible;
		_backButton.hidden = !visible;
		_buyButton.hidden = !visible;
		
		_chooseYourEnvironmentText.hidden = !visible;
		
		if(visible)
		{
			// Remembers the environment type in use on entry, for the locked-exit case below.
			_tempEnvironment = CustomEnvironment._type;
			setNewIndex(_currentEnvironment);
		}
		else
		{
			_menuLogic._menuUI.startFadingVisible();
			
			// Leaving while a locked environment is selected puts MenuLogic's index back to the
			// remembered type and resets the memory to 0.
			if(!ProgressManager._environmentStatus[ _currentEnvironment])
			{
				_menuLogic.currentSelectedEnvironmentIndex = _tempEnvironment;
				_tempEnvironment = 0;
			}
		}
	}
	#endregion
}
