// Stand-in for PackedSprite, a sprite-animation library's component: it draws nothing and keeps the name
// of the animation playing.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	public string playing;

	public void DoAnim(string name)
	{
		playing = name;
	}
}
