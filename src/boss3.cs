using UnityEngine;
using System.Collections;

/// <summary>
/// The third boss: its intro, its health bar filling up, and its attacks through its turret while it has
/// health.
/// </summary>
[System.Serializable]
public class boss3 : MonoBehaviour
{
	public AudioSource introSound;
	public GameObject healthBar;
	public int health;
	public int maxHealth = 100;
	public projectileTurret shooter;
	public float attackTime = 2;

	public void introScene ()
	{
		introSound.Play();
		iTweenEvent.GetEvent(gameObject, "intro").Play();
	}

	public IEnumerator startHealth ()
	{
		healthBar.SetActive(true);
		while (health < maxHealth)
		{
			health++;
			healthBar.transform.localScale = new Vector3(health, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
			yield return null;
		}
	}

	public IEnumerator MainAttack ()
	{
		while (health > 0)
		{
			shooter.shooting();
			yield return new WaitForSeconds(attackTime);
		}
	}
}
