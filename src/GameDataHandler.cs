/*
 * Awake makes each new handler the static Instance holding the multiplayer-unlock flag.
 */
using UnityEngine;

public class GameDataHandler : MonoBehaviour
{
	public GameData GameData = new GameData();

	public static GameDataHandler Instance;

	void Awake()
	{
		Instance = this;
	}
}

[System.Serializable]
public class GameData
{
	public bool IsMultiplayerModeUnlocked;
}
