/*
 * Tween_In activates its object and grows it from zero to its current scale over 0.5 seconds.
 */
using UnityEngine;

public class Tween_Packs : MonoBehaviour
{
	public void Tween_In()
	{
		gameObject.SetActive(true);
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero,
		                                         "time", 0.5f,
		                                         "easetype", iTween.EaseType.easeOutBack));
	}
}
