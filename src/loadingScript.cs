/*
 * Loading-screen card that survives scene loads. At start it shows the level name and picks a
 * picture for the level code read from the PlayerPrefs key gotoLevel. When action runs, it tweens
 * its parts away, drops its light and removes itself a second later. The codes map to slots in
 * textures through a fixed table, so the array must be filled in the inspector in that order.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class loadingScript : MonoBehaviour
{
	public string levelName;
	public TextMesh levelNameGUI;
	public GameObject guy;
	public GameObject textThing;
	public GameObject loaderthing;
	public GameObject lightObject;
	/// <summary>
	/// This array must hold at least 33 entries, since the table below reads index 32. A shorter
	/// array throws an index error when a code mapped past its end arrives.
	/// </summary>
	public Texture[] textures;
	public string level;
	public GameObject imageArt;
	
	// Use this for initialization
	public void Start ()
	{
		// Reads the level code and display name that earlier scenes saved under these keys.
		level = PlayerPrefs.GetString("gotoLevel");
		levelName = PlayerPrefs.GetString("onLevelName");
		levelNameGUI.text = levelName;
		// Keeps the card alive through the next scene load so it stays visible until action
		// destroys it.
		DontDestroyOnLoad(transform.gameObject);
		
		// The checks are separate ifs, but the codes are distinct, so at most one assigns. A code
		// that is not listed leaves the material's texture as the scene set it. Codes do not map
		// one-to-one: 501 to 506 all share slot 28, 605 reuses slot 19 with 601, 000 and 1000
		// share slot 32, the 600s and 700s take slots 19 to 27, and 801 to 803 use slots 29 to 31.
		if(level == "101")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[0];
		if(level == "102")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[1];
		if(level == "103")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[2];
		if(level == "104")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[3];
		if(level == "105")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[4];
		if(level == "201")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[5];
		if(level == "202")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[6];
		if(level == "203")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[7];
		if(level == "204")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[8];
		if(level == "205")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[9];
		if(level == "301")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[10];
		if(level == "302")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[11];
		if(level == "303")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[12];
		if(level == "304")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[13];
		if(level == "305")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[14];
		if(level == "401")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[15];
		if(level == "402")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[16];
		if(level == "403")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[17];
		if(level == "404")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[18];
		if(level == "501")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[28];
		if(level == "502")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[28];
		if(level == "503")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[28];
		if(level == "504")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[28];
		if(level == "505")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[28];
		if(level == "506")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[28];
		if(level == "601")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[19];
		if(level == "602")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[20];
		if(level == "603")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[21];
		if(level == "604")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[22];
		if(level == "605")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[19];
		if(level == "701")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[23];
		if(level == "702")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[24];
		if(level == "703")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[25];
		if(level == "704")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[26];
		if(level == "705")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[27];
		if(level == "801")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[29];
		if(level == "802")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[30];
		if(level == "803")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[31];
		if(level == "000")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[32];
		if(level == "1000")
		imageArt.gameObject.GetComponent<Renderer>().material.mainTexture = textures[32];
	}
	
	/// <summary>
	/// Plays the move tween on each of the three parts and removes this object's Light component.
	/// It then waits a second so the tweens can run before the whole card is destroyed.
	/// </summary>
	public IEnumerator action ()
	{
		iTweenEvent.GetEvent(guy, "move").Play();
		iTweenEvent.GetEvent(textThing, "move").Play();
		iTweenEvent.GetEvent(loaderthing, "move").Play();
		Destroy(GetComponent<Light>());
		yield return new WaitForSeconds (1);
		Destroy(gameObject);
		
	}
}
