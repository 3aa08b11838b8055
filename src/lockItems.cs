/*
 * Shop entry for a purchasable item, owned when the PlayerPrefs key "item" plus its number holds
 * 1. Once owned, it hides its own renderer if needsReset is set. Selecting it either applies the
 * item through the costume selector or opens a purchase popup. The popup carries its own lockItems
 * (puConfirm), which receives the item number and cost. Its unlockItem spends currency, saves
 * ownership and has every other instance reload its state.
 */
using UnityEngine;
[System.Serializable]
public class lockItems : MonoBehaviour
{
	public costumeselector selector;
	public int locked;
	public int itemNumber;
	public int cost;
	public GameObject popupConfirm;
	public TextMesh confirmText;
	public lockItems puConfirm;
	public faceAnimations guyFace;
	public GameObject pricetag;
	public int currency;
	public TextMesh currencyGUI;
	lockItems[] lockScripts;
	
	public bool needsReset = true;

	
	// Use this for initialization
	public void Start ()
	{
		// A missing key reads 0, which is the locked state.
		locked = PlayerPrefs.GetInt("item"+itemNumber);
		currency = PlayerPrefs.GetInt("currency");
		if(needsReset && locked == 1){
		gameObject.GetComponent<Renderer>().enabled = false;
		}
	}
	
	public void causeReset(){
		lockScripts = (lockItems[])Object.FindObjectsOfType(typeof(lockItems));
		foreach(lockItems script in lockScripts){
			if(script != this)
			script.resetLocks();
		}
	}
	public void resetLocks(){
		if(needsReset){
		currency = PlayerPrefs.GetInt("currency");
		locked = PlayerPrefs.GetInt("item"+itemNumber);
			if(locked == 1){
			gameObject.GetComponent<Renderer>().enabled = false;
			}
		}
	}
	
	
	/// <summary>
	/// Items come in pairs: odd numbers call the s methods and even numbers the h methods, with 27
	/// and 28 going to s15 and h15. Numbers outside 1–28 do nothing once owned.
	/// </summary>
	public void selecyItem()
	{
	if(locked == 1){
	if(itemNumber == 1)
	selector.s1();
	if(itemNumber == 2)
	selector.h1();
	if(itemNumber == 3)
	selector.s2();
	if(itemNumber == 4)
	selector.h2();
	if(itemNumber == 5)
	selector.s3();
	if(itemNumber == 6)
	selector.h3();
	if(itemNumber == 7)
	selector.s4();
	if(itemNumber == 8)
	selector.h4();
	if(itemNumber == 9)
	selector.s5();
	if(itemNumber == 10)
	selector.h5();
	if(itemNumber == 11)
	selector.s6();
	if(itemNumber == 12)
	selector.h6();
	if(itemNumber == 13)
	selector.s7();
	if(itemNumber == 14)
	selector.h7();
	if(itemNumber == 15)
	selector.s8();
	if(itemNumber == 16)
	selector.h8();
	if(itemNumber == 17)
	selector.s9();
	if(itemNumber == 18)
	selector.h9();
	if(itemNumber == 19)
	selector.s10();
	if(itemNumber == 20)
	selector.h10();
	if(itemNumber == 21)
	selector.s11();
	if(itemNumber == 22)
	selector.h11();
	if(itemNumber == 23)
	selector.s12();
	if(itemNumber == 24)
	selector.h12();
	if(itemNumber == 25)
	selector.s13();
	if(itemNumber == 26)
	selector.h13();
	if(itemNumber == 27)
	selector.s15();
	if(itemNumber == 28)
	selector.h15();
	}
			
	if(locked == 0)
	isLocked();
	}

	
	public void isLocked()
	{
	popupConfirm.gameObject.SetActiveRecursively(true);
	iTweenEvent.GetEvent(popupConfirm, "pop").Play();
	confirmText.text = ""+cost;
	puConfirm.itemNumber = itemNumber;
	puConfirm.cost = cost;
	Debug.Log ("this item is locked dude!");
	}
	
	public void unlockItem()
	{
	// Reads the saved balance rather than the cached field, because another purchase may have
	// changed it since Start. For example, a balance of 50 and a cost of 30 leaves 20 saved and
	// shown.
	currency = PlayerPrefs.GetInt("currency");
	if(currency >= cost){
	currency = currency - cost;
	currencyGUI.text = ""+currency;
	PlayerPrefs.SetInt("currency", currency);
	PlayerPrefs.SetInt("item"+itemNumber, 1);
	locked = 1;
	popupConfirm.gameObject.SetActiveRecursively(false);
	guyFace.oooh();
	// Brings the other instances' cached currency and owned state in line with the new save.
	causeReset();
	}
	else if(currency < cost)
	{
	guyFace.StartCoroutine(guyFace.frown());
	Debug.Log ("not enough cash there little dude!");
	}
	}
	
	public void closePUConfrim()
	{
	popupConfirm.gameObject.SetActiveRecursively(false);
	}
}
