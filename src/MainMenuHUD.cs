/*
 * Builds the main menu: a logo stretched to screen width plus play, more and credits buttons
 * placed from the centre, each button scaled by MenuLogic's screen_size. The buttons switch the
 * menu UI to other layers through setActiveLayer or open a web page. Play also resets
 * ProgressManager._helpViewed before moving to map selection. setVisibility covers the logo and
 * the three created buttons, so init must run before it.
 */
using UnityEngine;
	
public class MainMenuHUD : MonoBehaviour
{
	#region public memebers
	public MenuLogic		_menuLogic;
	public AudioClip		_au_dailyRewardSound;
	#endregion
	private float screen_size;
	#region private members
	private UISprite		_gameLogo;
	private UIZoomButton	_playButton;
	private UIZoomButton	_shopButton;
	private UIZoomButton	_creditsButton;
	private UIZoomButton	_moreButton;
	private UIZoomButton	_achievementsButton;
	private UIZoomButton	_highScoreButton;
	#endregion
	
	
	public void init(ref UIText text, ref UIToolkit mainToolkit)
	{
		screen_size = _menuLogic.screen_size;
		_gameLogo = mainToolkit.addSprite("game_name_v2.png", 0, 0);
		// Both scales are Screen.width divided by the logo width, with x 0.05 larger. A 1080-wide
		// screen and a 540-wide logo give 2.05 by 2.
		_gameLogo.scale = new Vector3(Screen.width/_gameLogo.width + 0.05f, Screen.width/_gameLogo.width, 1f);
		_gameLogo.positionFromTop(0.1f, 0);
		
		_playButton = UIZoomButton.create(mainToolkit, "btn_play.png", "btn_play.png", 0,0);
		_playButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_playButton.scale = new Vector3(screen_size, screen_size, 1f);
		_playButton.positionFromCenter(0f, 0);
		_playButton.onTouchUpInside += playButtonClick;
		
		_creditsButton = UIZoomButton.create(mainToolkit, "btn_credits.png", "btn_credits.png", 0, 0);
		_creditsButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_creditsButton.scale = new Vector3(screen_size, screen_size, 1f);
		_creditsButton.positionFromCenter(0.2f, 0);
		_creditsButton.onTouchUpInside += creditsButtonClick;
		
		_moreButton = UIZoomButton.create(mainToolkit, "btn_more.png", "btn_more.png", 0, 0); 
		_moreButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_moreButton.scale = new Vector3(screen_size, screen_size, 1f);
		// Play, more and credits sit at 0, 0.1 and 0.2 in the first centre offset, so more falls
		// between the other two.
		_moreButton.positionFromCenter(0.1f, 0);
		_moreButton.onTouchUpInside += moreButtonClick;
		
	}
	
	#region public methods
	
	public void showGKButtons()
	{
	}
	
	void achievementsButtonClick (UIButton sender)
	{
		UnityEngine.Social.ShowAchievementsUI();
	}
	
	void highScoreButtonClick (UIButton sender)
	{
		UnityEngine.Social.ShowLeaderboardUI();
	}
	
	void playButtonClick (UIButton sender)
	{
		// Resets the flag on every press of play, before switching to map selection.
		ProgressManager._helpViewed = false;
		_menuLogic._menuUI.setActiveLayer(  (int)CanvasNames.MAP_SELECT );
	}
	
	void shopButtonClick (UIButton sender)
	{		
		_menuLogic._menuUI.setActiveLayer(  (int)CanvasNames.SHOP );
	}
	
	void creditsButtonClick (UIButton sender)
	{
		_menuLogic._menuUI.setActiveLayer(  (int)CanvasNames.CREDITS );
	}
	
	void moreButtonClick (UIButton sender)
	{
		Application.OpenURL("http://studio.example/?utm_source=Android&utm_medium=Reskin");
	}
	
	/// <summary>
	/// Switches only the logo and the three buttons built in init.
	/// </summary>
	public void setVisibility (bool visible)
	{
		_playButton.hidden = !visible;
		_creditsButton.hidden = !visible;
		_moreButton.hidden = !visible;
		_gameLogo.hidden = !visible;
	}
	#endregion
}
