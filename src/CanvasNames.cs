/// <summary>
/// The menu's layers, as MenuUI.setActiveLayer takes them. SHOP and GAME_OVER have no HUD in the
/// menu; DAILY_REWARD is layer 8, which the environment picker opens when the player can't pay.
/// </summary>
public enum CanvasNames
{
	MAIN_MENU,
	MAP_SELECT,
	SHOP,
	CREDITS,
	GAME_OVER,
	DAILY_REWARD = 8
}
