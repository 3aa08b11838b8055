/*
 * Sets the scene's ambient light from one of three inspector-set colour presets, chosen from the
 * PlayerPrefs keys overworld and lighting at start.
 */
using UnityEngine;
[System.Serializable]
public class lightControl : MonoBehaviour
{
	public int whichLighting = 1;
	
	//sun
	public int r = 1;
	public int g = 1;
	public int b = 1;
	public int a = 1;
	public int rsun = 1;
	public int gsun = 1;
	public int bsun = 1;
	public int asun = 1;
	
	//night
	public int rnight = 1;
	public int gnight = 1;
	public int bnight = 1;
	public int anight = 1;
	
	//lightfx3
	public int rlightfx3 = 1;
	public int glightfx3 = 1;
	public int blightfx3 = 1;
	public int alightfx3 = 1;
	
	public int overWorld;

	// Use this for initialization
	public void Start ()
	{
	overWorld = PlayerPrefs.GetInt("overworld");
	whichLighting = PlayerPrefs.GetInt("lighting");
	// The overworld always uses the night preset. Any other overworld or lighting value leaves the
	// ambient settings untouched.
	if(overWorld == 1){
	night();
	Debug.Log("over world light");
	}
	if(overWorld == 0){
	if(whichLighting == 1)
	sun();
	if(whichLighting == 2)
	night();
	if(whichLighting == 3)
	lightfx3();
	}
	}
	
	public void sun()
	{
	r = rsun;
	g = gsun;
	b = bsun;
	a = asun;
	RenderSettings.ambientIntensity = 0.7f;
	light ();
	}
	
	public void night()
	{
	r = rnight;
	g = gnight;
	b = bnight;
	a = anight;
	RenderSettings.ambientIntensity = 0.8f;
	light ();
	}
	
	public void lightfx3()
	{
	r = rlightfx3;
	g = glightfx3;
	b = blightfx3;
	a = alightfx3;
	RenderSettings.ambientIntensity = 0.8f;
	light ();
	}
	
	public void light()
	{
	// Channels are 0–255 integers scaled to 0–1. For example, 255 gives 1.0, while the default of
	// 1 gives about 0.004, close to black.
	RenderSettings.ambientLight = new Color(r/255f,g/255f,b/255f,a/255f);
	}
}
