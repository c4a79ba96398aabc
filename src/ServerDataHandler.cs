using UnityEngine;

public class ServerDataHandler : MonoBehaviour
{
	// Null until the game's server has given it.
	public CommonData CommonData;

	public static ServerDataHandler Instance;

	void Awake()
	{
		Instance = this;
	}
}

[System.Serializable]
public class CommonData
{
	public Discount Discount = new Discount();
}

[System.Serializable]
public class Discount
{
	public bool isAvailable;
}
