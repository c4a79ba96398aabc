/*
 * Awake makes each new instance the static Instance; Open activates its page object.
 */
using UnityEngine;

public class LevelCompletePage : MonoBehaviour
{
	public GameObject levelCompletePage;

	public static LevelCompletePage Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Open()
	{
		levelCompletePage.SetActive(true);
	}
}
