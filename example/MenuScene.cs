using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Unity player's part: loads the menu scene and starts it, prints the screen and turns typed
/// numbers into touches on the visible buttons.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Builds the scene as the menu scene links it, starts the menu and returns its start.
	/// </summary>
	public static MenuLogic load()
	{
		MenuLogic menuLogic = new MenuLogic();
		menuLogic._menuUI = new MenuUI { _menuLogic = menuLogic };
		menuLogic._mainMenuHUD = new MainMenuHUD { _menuLogic = menuLogic };
		menuLogic._creditsHUD = new CreditsHUD { _menuLogic = menuLogic };
		menuLogic._dailyRewardHUD = new DailyRewardHUD { _menuLogic = menuLogic };
		menuLogic._environmentSelectHUD = new EnvironmentSelectHUD { _menuLogic = menuLogic };
		menuLogic._bikes = new[] { new GameObject() };
		menuLogic.Start();
		return menuLogic;
	}
	
	/// <summary>
	/// The visible widgets of the three toolkits, in creation order.
	/// </summary>
	public static List<UIObject> visibleWidgets(MenuLogic menuLogic)
	{
		return new[] { menuLogic._mainToolkit, menuLogic._environmentToolkit, menuLogic._environmentToolkit2 }
			.SelectMany(toolkit => toolkit.widgets).Where(widget => !widget.hidden).ToList();
	}
	
	public static string label(UIObject widget)
	{
		return widget is UITextInstance textInstance ? textInstance.text : ((UISprite)widget).fileName;
	}
	
	private static Vector3 screenPosition(UIObject widget)
	{
		return widget.parentUIObject == null ? widget.position : screenPosition(widget.parentUIObject) + widget.position;
	}
	
	public static void Main()
	{
		MenuLogic menuLogic = load();
		while(true)
		{
			List<UIButton> buttons = new List<UIButton>();
			Console.WriteLine();
			foreach(UIObject widget in visibleWidgets(menuLogic))
			{
				string number = "";
				if(widget is UIButton button)
				{
					buttons.Add(button);
					number = "[" + buttons.Count + "] ";
				}
				Vector3 position = screenPosition(widget);
				Console.WriteLine(number + (label(widget) ?? "(blank)").Replace("\n", " / ") + " at " + Math.Round(position.x) + ", " + Math.Round(position.y));
			}
			
			int touched;
			string line;
			while(!int.TryParse(line = Console.ReadLine(), out touched) || touched < 1 || touched > buttons.Count)
			{
				if(line == null)
					return;
				Console.WriteLine(line + " is no visible button's number");
			}
			buttons[touched - 1].touch();
		}
	}
}
