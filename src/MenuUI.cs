using UnityEngine;

/// <summary>
/// Switches the menu's layers: only the HUD of the active layer is shown.
/// </summary>
public class MenuUI : MonoBehaviour
{
	#region public memebers
	public MenuLogic		_menuLogic;
	#endregion
	
	#region public methods
	/// <summary>
	/// Shows the HUD of the given CanvasNames layer and hides the others. SHOP and GAME_OVER have
	/// no HUD here, so they hide all four.
	/// </summary>
	public void setActiveLayer(int layer)
	{
		_menuLogic._mainMenuHUD.setVisibility(layer == (int)CanvasNames.MAIN_MENU);
		_menuLogic._creditsHUD.setVisibility(layer == (int)CanvasNames.CREDITS);
		_menuLogic._dailyRewardHUD.setVisibility(layer == (int)CanvasNames.DAILY_REWARD);
		_menuLogic._environmentSelectHUD.setVisibility(layer == (int)CanvasNames.MAP_SELECT);
	}
	
	/// <summary>
	/// The menu's bikes come back once the environment pictures are gone.
	/// </summary>
	public void startFadingVisible()
	{
		_menuLogic.updateBikesVisibility();
	}
	#endregion
}
