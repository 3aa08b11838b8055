/*
 * On contact, type 10 sends fuelUp and removes this pickup; any other type sends powerUp with its
 * number and stays.
 */
using UnityEngine;

[System.Serializable]
public class powerUps : MonoBehaviour
{

	public int powerUpType = 1;
	
	
	void Start()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			if(powerUpType != 10)
			other.gameObject.SendMessage("powerUp",powerUpType);
			
			if(powerUpType == 10)//watch your ass
			{
			other.gameObject.SendMessage("fuelUp");
			Destroy(this.gameObject);//pickup
			}
		}
	}
}
