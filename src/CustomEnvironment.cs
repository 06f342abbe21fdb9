using UnityEngine;

/// <summary>
/// The environment the game is set to.
/// </summary>
public class CustomEnvironment : MonoBehaviour
{
	#region public memebers
	public static int	_type;
	#endregion
}
