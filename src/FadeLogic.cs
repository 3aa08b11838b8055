using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the fader's cover in and out through its renderer's colour alpha: 1 covers the screen, 0 clears it.
/// </summary>
[System.Serializable]
public class FadeLogic : MonoBehaviour
{
	public float fadeTime = 1;

	public IEnumerator fadeIn ()
	{
		return fade(0, fadeTime);
	}

	public void quickFadeOut ()
	{
		setAlpha(1);
	}

	public IEnumerator quickFadeIn ()
	{
		return fade(0.5f, 0.5f);
	}

	/// <summary>
	/// Holds the cover for hold seconds, then clears it over the given seconds.
	/// </summary>
	IEnumerator fade (float hold, float seconds)
	{
		setAlpha(1);
		yield return new WaitForSeconds(hold);
		for (float passed = 0; passed < seconds; passed += Time.deltaTime)
		{
			setAlpha(1 - passed / seconds);
			yield return null;
		}
		setAlpha(0);
	}

	void setAlpha (float alpha)
	{
		Color cover = GetComponent<Renderer>().material.color;
		cover.a = alpha;
		GetComponent<Renderer>().material.color = cover;
	}
}
