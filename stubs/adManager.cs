// Stand-in for the ad service, on the object named "adManager": it shows no ad and tells the caller at
// once that the ad is over. It never sets the ad-free key.
using UnityEngine;

public class adManager : MonoBehaviour
{
	public void ShowAdThenLoad(GameObject caller)
	{
		caller.SendMessage("finishedAd");
	}
}
