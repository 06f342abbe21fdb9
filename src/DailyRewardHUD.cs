/*
 * Builds the daily reward screen and a horizontally scrolling strip with one card per entry in
 * ProgressManager._dailyRewards. init creates the static logo, lines, captions, next button and an
 * empty layout. fillRewardsLayout must follow it to add the cards; each card is a background
 * sprite with a day label, reward amount, coin icon and ribbon parented to it. The card at
 * ProgressManager._rewardCounter gets a different background, and the cards up to and including it
 * get a different ribbon. Every card element is kept in the two lists so that setVisibility can
 * switch them along with the rest of the screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyRewardHUD : MonoBehaviour
{
	#region public memebers
	public MenuLogic		_menuLogic;
	#endregion
	
	#region private members
	private UISprite			_gameLogo;
	private UIZoomButton		_nextButton;
	private UISprite			_lines1;
	private UISprite			_lines2;
	
	private UITextInstance		_dailyRewardText;
	private UITextInstance		_rewardInfoText;
	
	private UIScrollableHorizontalLayout	_rewardsLayout;
	/// <summary>
	/// Three sprites per card, in the order card, coin, ribbon, so Count is three times the number
	/// of rewards.
	/// </summary>
	private List<UISprite>					_rewardsSprites;
	/// <summary>
	/// Two texts per card: the day label, then the amount.
	/// </summary>
	private List<UITextInstance>			_rewardsTexts;
		
	#endregion
	
	
	public void init(ref UIText text, ref UIToolkit mainToolkit)
	{
		_gameLogo = mainToolkit.addSprite("game_name_v2.png", 0,0);
		_gameLogo.positionFromTop(0.1f,0);
		
		_lines1 = mainToolkit.addSprite("menu_line.png", 0, 0);
		_lines1.positionFromBottom(0.33f);
		_lines2 = mainToolkit.addSprite("menu_line.png", 0, 0);
		// Turned 180 degrees about x so the second line mirrors the first.
		_lines2.eulerAngles = new Vector3( 180, 0, 0 );
		_lines2.positionFromTop(0.36f);
		
		_dailyRewardText = text.addTextInstance("DAILY REWARD", 0,0);
		_dailyRewardText.positionFromTop(0.365f);
		
		_rewardInfoText = text.addTextInstance("COME TOMORROW AND EARN MORE", 0,0);
		_rewardInfoText.textScale = 0.5f;
		_rewardInfoText.positionFromBottom(0.38f);
		
		_nextButton = UIZoomButton.create(mainToolkit, "btn_next.png", "btn_next.png", 0,0);
		_nextButton.positionFromBottom(0.05f);
		_nextButton.onTouchUpInside +=nextButtonClick;
		
		_rewardsSprites = new List<UISprite>();
		_rewardsTexts = new List<UITextInstance>();
		// The same 40 appears per card in the scroll offset at the end of fillRewardsLayout.
		_rewardsLayout = new UIScrollableHorizontalLayout(40);
		_rewardsLayout.setSize(Screen.width, 115f);
		_rewardsLayout.positionCenter();
	}
	
	public void fillRewardsLayout(ref UIText text, ref UIToolkit mainToolkit)
	{
		for(int i = 0; i < ProgressManager._dailyRewards.Length; i++)
		{
			UISprite sprite = null;
			// Only the card whose index equals _rewardCounter gets menu_ach_2; every other card
			// gets menu_ach_1.
			if(i == ProgressManager._rewardCounter)
				sprite = mainToolkit.addSprite("menu_ach_2.png",0,0);
			else
				sprite = mainToolkit.addSprite("menu_ach_1.png",0,0);
			// Days are labelled from 1, so index 0 shows DAY 1.
			UITextInstance countText = text.addTextInstance("DAY "+(i+1),0,0);
			countText.textScale = 0.5f;
			countText.parentUIObject = sprite;
			countText.positionFromTop(0.1f);
			
			// Created with a placeholder and then given the reward value as its text.
			UITextInstance rewardText = text.addTextInstance("0",0,0);
			rewardText.textScale = 1f;
			rewardText.text = ProgressManager._dailyRewards[i].ToString();
			rewardText.parentUIObject = sprite;
			rewardText.positionCenter();
			
			UISprite coin = mainToolkit.addSprite("hud_coin.png", 0,0);
			coin.parentUIObject = sprite;
			coin.pixelsFromRight(15);
			
			UISprite ribbon = null;
			// Cards after the current index get rew_1, while the current card and earlier ones get
			// rew_2. With _rewardCounter 2, days 1 to 3 get rew_2 and later days get rew_1.
			if(i > ProgressManager._rewardCounter)
				ribbon = mainToolkit.addSprite("rew_1.png",0,0);
			else
				ribbon = mainToolkit.addSprite("rew_2.png",0,0);
			ribbon.parentUIObject = sprite;
			ribbon.pixelsFromLeft(-5);
			
			// A 160 by 115 spacer goes before the first card, and another goes after the last
			// card, padding both ends of the strip.
			if(i==0)
			{
				_rewardsLayout.addChild ( new UISpacer(160,115) );
			}
			// Only the card sprite joins the layout; the coin, ribbon and texts are attached to it
			// through parentUIObject.
			_rewardsLayout.addChild(sprite);
			_rewardsSprites.Add(sprite);
			_rewardsSprites.Add(coin);
			_rewardsSprites.Add(ribbon);
			
			_rewardsTexts.Add(countText);
			_rewardsTexts.Add(rewardText);
		}
		
		_rewardsLayout.addChild ( new UISpacer(160,115) );
		
		_rewardsLayout.positionCenter();
		
		// Scrolls by 360 units per card (320 plus 40) times the current index. With _rewardCounter
		// 3 the offset is -1080, and with index 0 the strip stays at its start.
		_rewardsLayout.scrollTo( -320*ProgressManager._rewardCounter - 40*ProgressManager._rewardCounter, true);
	}
	#region public methods

	void nextButtonClick (UIButton sender)
	{
		_menuLogic._menuUI.setActiveLayer( (int)CanvasNames.MAP_SELECT );
	}
	
	/// <summary>
	/// Needs init to have run. Before fillRewardsLayout the lists are empty, so only the static
	/// elements change.
	/// </summary>
	public void setVisibility (bool visible)
	{
		_gameLogo.hidden = !visible;
		_nextButton.hidden = !visible;
		_dailyRewardText.hidden = !visible;
		_rewardInfoText.hidden = !visible;
		_lines1.hidden = !visible;
		_lines2.hidden = !visible;
		
		for(int i = 0; i < _rewardsSprites.Count; i++)
		{
			_rewardsSprites[i].hidden=!visible;
		}
		
		for(int i = 0; i < _rewardsTexts.Count; i++)
		{
			_rewardsTexts[i].hidden=!visible;
		}
		
		_rewardsLayout.hidden = !visible;
	}
	#endregion
}
