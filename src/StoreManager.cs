using UnityEngine;

/// <summary>
/// The store: its padding shifts the credits and the environment picker down.
/// </summary>
public class StoreManager : MonoBehaviour
{
	#region public memebers
	public static StoreManager	instance = new StoreManager();
	public float				padding;
	#endregion
}
