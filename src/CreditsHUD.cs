/*
 * Builds the credits screen: a title, two staff text blocks, a logo button, a back button and a
 * second link button, with text and button scales multiplied by MenuLogic's screen_size factor.
 * init must run before setVisibility, because setVisibility touches every element init creates.
 * The two link buttons open web pages through Application.OpenURL, and the back button asks the
 * menu UI to activate the main menu layer. The screen is shown and hidden as one unit by
 * setVisibility rather than being created and destroyed.
 */
using UnityEngine;

public class CreditsHUD : MonoBehaviour
{
	
	#region public memebers
	public MenuLogic		_menuLogic;
	
	#endregion
	
	#region private members
	private UIButton 		_freesLogo;
	private UITextInstance 	_creditsText;
	private UITextInstance	_staffText1;
	private UITextInstance	_staffText2;
	private UIZoomButton	_backButton;
	private UIButton		_beetleButton;
	/// <summary>
	/// Copied from MenuLogic in init and used to multiply text scales and button scales.
	/// </summary>
	private float screen_size;
	#endregion
	
	
	public void init(ref UIText text, ref UIToolkit mainToolkit)
	{
		screen_size = _menuLogic.screen_size;
		Vector3 new_position = new Vector3(0,0,0);
		// Vertical offset taken from the store's padding and scaled like everything else. Each
		// element adds a fraction of it: 0.3 for the title and 0.2 for the rest. With padding 100
		// and screen_size 1, the title moves 30 units and the staff blocks move 20.
		new_position.y = StoreManager.instance.padding * screen_size;
		
		_creditsText = text.addTextInstance("CREDITS", 0,0);
		_creditsText.textScale = 1f * screen_size;
		_creditsText.alignMode = UITextAlignMode.Center;	
		_creditsText.positionFromTop(0.075f);
		_creditsText.position+=new_position * 0.3f;
		
		_staffText1 = text.addTextInstance("GAME DESIGN &\nDEVELOPMENT\nAlex Morgan", 0,0);
		 _staffText1.textScale = 0.75f * screen_size;
		_staffText1.alignMode = UITextAlignMode.Center;	
		_staffText1.positionFromTop( 0.15f);
		_staffText1.position+=new_position * 0.2f;
		
		_staffText2 = text.addTextInstance("PROGRAMMING\nSam Carter\n\n3D ARTIST\nJordan Lee", 0,0);
		_staffText2.textScale = 0.75f * screen_size;
		_staffText2.alignMode = UITextAlignMode.Center;	
		 _staffText2.positionFromTop( 0.4f, 0);
		_staffText2.position+=new_position * 0.2f;
		
		_freesLogo = UIButton.create(mainToolkit, "btn_fs.png", "btn_fs.png", 0,0);
		_freesLogo.scale = new Vector3(screen_size, screen_size, 1f);
		 _freesLogo.positionFromTop( 0.25f,0);
		_freesLogo.onTouchUpInside += logoButtonClick;
		_freesLogo.position +=new_position * 0.2f;
		
		_backButton = UIZoomButton.create(mainToolkit, "btn_back.png", "btn_back.png", 0, 0); 
		 _backButton.initialScale = new Vector3(screen_size, screen_size, 1f);
		_backButton.scale= new Vector3(screen_size, screen_size, 1f);
		_backButton.positionFromBottom(0.05f);
		_backButton.onTouchUpInside += backButtonClick;
		
		{
			_beetleButton = UIButton.create(mainToolkit, "sylelia_btn.png", "sylelia_btn.png", 0,0);
			_beetleButton.scale = new Vector3(screen_size, screen_size, 1f);
			_beetleButton.positionFromBottom( 0.15f);
			// This shift is a fixed 50 units to the right, not multiplied by screen_size, and it
			// is applied after the bottom anchoring.
			_beetleButton.position+=new Vector3(50,0,0);
			_beetleButton.onTouchUpInside+=beetleButtonClick;
		}
	}
	
	#region public methods
	void beetleButtonClick (UIButton sender)
	{
		Application.OpenURL("http://publisher.example/?utm_source=Android&utm_medium=Reskin");
	}
	
	void logoButtonClick (UIButton sender)
	{
		Application.OpenURL("http://studio.example/?utm_source=Android&utm_medium=Reskin");
	}
	
	void backButtonClick (UIButton sender)
	{
		_menuLogic._menuUI.setActiveLayer(  (int)CanvasNames.MAIN_MENU );
	}
	
	/// <summary>
	/// Flips every element created in init, so calling it before init would reach null fields.
	/// </summary>
	public void setVisibility (bool visible)
	{
		_backButton.hidden = !visible;
		_freesLogo.hidden = !visible;
		_staffText1.hidden = !visible;
		_creditsText.hidden = !visible;
		_staffText2.hidden = !visible;
		_beetleButton.hidden = !visible;
	}
	#endregion
}
