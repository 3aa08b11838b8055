/*
 * Runs a boss fight: it plays the boss's animations and attack patterns, tracks its health and
 * health bar, and stages its defeat. Start looks up the camera and the player object and starts
 * the idle loop. faceLeft, faceRight and tauntAction move the boss with iTween events, crossfade
 * animations and start the shootOne, shootTwo or shootThree timers, which spawn a puff and call
 * shooter.shooting(). snowball subtracts damage, rescales and recolours the bar, and on the hit
 * that drops health below 1 starts dead. The attack routines share the "attack" clip's speed and
 * wrap mode, so each one sets them before crossfading.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class spaceBoss : MonoBehaviour
{
	// Attack Type
	public Animation animationTarget;
	public projectileTurret shooter;
	public GameObject shooterLoc;
	public GameObject boltPoof;
	/// <summary>
	/// Set by faceLeft to 1, 2 or 3 to pick the attack pattern.
	/// </summary>
	public int attackType = 1;

	// Setup
	public GameObject tuantTrigger;
	public GameObject faceLeftTrigger;
	public GameObject faceRightTrigger;
	public GameObject cam;
	public GameObject twirkle;

	// Health
	public int health = 100;
	public float maxhealth = 100;
	public GameObject healthBar;
	public GameObject target;
	public GameObject healthSetUp;
	public GameObject poo1;
	public GameObject poo2;
	public GameObject poo3;
	public GameObject poo1a;
	public GameObject poo2a;
	public GameObject poo3a;
	public GameObject actualGuy;
	public AudioSource bossMusic;
	public AudioSource keyMusic;
	public GameObject key;

	//sounds
	public GameObject boom;

	public AudioSource bossHit;
	public AudioSource introSound;
	public AudioSource deathSound;
	/// <summary>
	/// Gate used by hitAudio so that overlapping hits play the hit sound only once in any 3-second
	/// span.
	/// </summary>
	public bool canPlaySound = true;

	// Start
	public virtual IEnumerator Start()
	{
		// Setup
		cam = GameObject.Find("cam2");

		target = GameObject.Find("dude");
		// Idle loops so the boss keeps its rest pose until another clip is crossfaded in.
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget["walk"].speed = 0.7f;
		animationTarget.Play("idle");

		yield return new WaitForSeconds(3);
		// boom is looked up only after the 3-second wait, so it is null until then.
		boom = GameObject.Find("boomSound2");
	}

	public virtual void snowball(int damage)
	{
		StartCoroutine(hitAudio());
		health -= damage;
		GameObject.Instantiate(boltPoof, transform.position, Quaternion.identity);
		
		// The health fraction is float because maxhealth is float, and the width is health times
		// that fraction, so it shrinks faster than health; for example, 50 health gives 50 * 0.5 =
		// 25 and 100 gives 100.
		float hbar = health * (health/maxhealth);
		healthBar.transform.localScale = new Vector3(hbar, healthBar.transform.localScale.y, healthBar.transform.localScale.z);

		// The first matching test wins, so exactly 60 is green and exactly 30 is yellow.
		if (health >= 60)
			healthBar.GetComponent<Renderer>().material.color = Color.green;
		else if (health <= 60 && health >= 30)
			healthBar.GetComponent<Renderer>().material.color = Color.yellow;
		else if (health <= 30)
			healthBar.GetComponent<Renderer>().material.color = Color.red;

		// Only the hit that takes health below 1 starts the defeat; later hits during dead do not
		// start it again.
		if (health < 1 && health + damage >= 1)
		{
			// Setting the bar colour's alpha to 0 hides the bar once the boss is beaten.
			Color renderColor = healthBar.GetComponent<Renderer>().material.color;
			renderColor.a = 0;
			healthBar.GetComponent<Renderer>().material.color = renderColor;
			StartCoroutine(dead());
		}
	}

	public virtual IEnumerator hitAudio()
	{
        // While canPlaySound is false, further calls do nothing and finish at once.
        if (canPlaySound)
        {
            canPlaySound = false;
            bossHit.Play();
            yield return new WaitForSeconds(3);
            canPlaySound = true;
        }
	}

    /// <summary>
    /// Plays the defeat: it tells the player object through SendMessage, stops the music and
    /// animation, turns off both facing triggers, then shakes the boss and sets off timed puffs at
    /// the paired poo points.
    /// </summary>
    public virtual IEnumerator dead()
    {
        deathSound.Play();
        target.SendMessage("beatSpaceBoss");
        target.SendMessage("invince");
        target.SendMessage("cantMove");
        Destroy(bossMusic);
        animationTarget.Stop();
        faceLeftTrigger.SetActive(false);
        faceRightTrigger.SetActive(false);
        // The short wait lets the stopped animation settle before the shake starts.
        yield return new WaitForSeconds(0.1f);
        iTweenEvent.GetEvent(gameObject, "shake").Play();
        yield return new WaitForSeconds(2);
        boom.GetComponent<AudioSource>().Play();
        GameObject.Instantiate(boltPoof,poo2.transform.position,Quaternion.identity);
		GameObject.Instantiate(boltPoof,poo2a.transform.position,Quaternion.identity);
        yield return new WaitForSeconds(.5f);
        boom.GetComponent<AudioSource>().Play();
        GameObject.Instantiate(boltPoof,poo1.transform.position,Quaternion.identity);
		GameObject.Instantiate(boltPoof,poo1a.transform.position,Quaternion.identity);
        yield return new WaitForSeconds(.2f);
        boom.GetComponent<AudioSource>().Play();
        GameObject.Instantiate(boltPoof,poo2.transform.position,Quaternion.identity);
		GameObject.Instantiate(boltPoof,poo2a.transform.position,Quaternion.identity);
        yield return new WaitForSeconds(.3f);
        boom.GetComponent<AudioSource>().Play();
        GameObject.Instantiate(boltPoof,poo3.transform.position,Quaternion.identity);
		GameObject.Instantiate(boltPoof,poo3a.transform.position,Quaternion.identity);
        yield return new WaitForSeconds(.2f);
        GameObject.Instantiate(boltPoof,poo2.transform.position,Quaternion.identity);
        GameObject.Instantiate(boltPoof,poo2a.transform.position,Quaternion.identity);
        yield return new WaitForSeconds(.3f);
        boom.GetComponent<AudioSource>().Play();
        GameObject.Instantiate(boltPoof,poo3.transform.position,Quaternion.identity);
        GameObject.Instantiate(boltPoof,poo3a.transform.position,Quaternion.identity);
        // The boss body is hidden only after the last puffs, and then the key's move tween and key
        // music follow.
        actualGuy.SetActive(false);
        iTweenEvent.GetEvent(key, "keyMove").Play();
        yield return new WaitForSeconds(0.5f);
        keyMusic.Play();
        yield return new WaitForSeconds(0.5f);
        // Turning off the collider and the health setup is the last step, 3.6 seconds after dead
        // begins.
        this.GetComponent<Collider>().enabled = false;
        healthSetUp.SetActive(false);
    }

	public virtual void refillHealth()
	{
		// Waits 2 seconds, then calls healthUp every 0.01 seconds until healthUp cancels it.
		InvokeRepeating("healthUp", 2, 0.01f);
	}

	public virtual void healthUp()
	{
		Debug.Log("healthUp");
		// Each call adds 1 and redraws the bar with the same squared scaling as snowball.
		health += 1;
		
		float hbar = health * (health/maxhealth);
		healthBar.transform.localScale = new Vector3(hbar, healthBar.transform.localScale.y, healthBar.transform.localScale.z);

		// Starting from 1, this stops after 98 calls at 99. The argument-less CancelInvoke also
		// cancels any other Invoke pending on this component.
		if (health >= 99)
			CancelInvoke();
	}

	public virtual void introJump()
	{
		introSound.Play();
		iTweenEvent.GetEvent(gameObject, "jumpIn").Play();
		iTweenEvent.GetEvent(twirkle, "move").Play();
	}

	public virtual void taunt()
	{
		StartCoroutine(tauntAction());
	}

	public virtual IEnumerator tauntAction()
	{
		// The taunt trigger is switched off first so the taunt can start only once from it.
		tuantTrigger.SetActive(false);
		// Uses the fast looping attack setup of pattern 2 for the three-shot volley.
		animationTarget["attack"].speed = 2;
		animationTarget["attack"].wrapMode = WrapMode.Loop;
		iTweenEvent.GetEvent(cam, "Shake").Play();
		yield return new WaitForSeconds(0.6f);
		iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
		yield return new WaitForSeconds(0.6f);
		animationTarget.CrossFade("attack");
		StartCoroutine(shootThree());
		yield return new WaitForSeconds(2.7f);
		animationTarget.CrossFade("idle");
		// Drops health to 1, which gives a bar width of 1 * 0.01 = 0.01, then shows the bar and
		// lets refillHealth fill it.
		health = 1;
		float hbar = health * (health/maxhealth);
		healthBar.transform.localScale = new Vector3(hbar, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
		healthSetUp.SetActive(true);
		refillHealth();
	}

	public virtual IEnumerator faceLeft()
	{
		// The integer overload of Random.Range leaves out its upper bound, so this yields 1, 2 or
		// 3.
		attackType = Random.Range(1, 4);
		yield return new WaitForSeconds(1);
		// Pattern 1 is a single shot with the attack clip played once and then a 2-second wait
		// before walking.
		if (attackType == 1)
		{
			animationTarget["attack"].speed = 1;
			animationTarget["attack"].wrapMode = WrapMode.Once;
			iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
			yield return new WaitForSeconds(0.6f);
			animationTarget.CrossFade("attack");
			StartCoroutine(shootOne());
			yield return new WaitForSeconds(2);
			animationTarget.CrossFade("walk");
			iTweenEvent.GetEvent(gameObject, "runLeft").Play();
			yield return new WaitForSeconds(3);
			animationTarget.CrossFade("idle");
		}

		// Pattern 2 is three shots at double speed. shootThree fires at 0.5, 1.4 and 2.3 seconds,
		// all inside the 2.7-second wait.
		if (attackType == 2)
		{
			animationTarget["attack"].speed = 2;
			animationTarget["attack"].wrapMode = WrapMode.Loop;
			iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
			yield return new WaitForSeconds(0.6f);
			animationTarget.CrossFade("attack");
			StartCoroutine(shootThree());
			yield return new WaitForSeconds(2.7f);
			animationTarget.CrossFade("walk");
			iTweenEvent.GetEvent(gameObject, "runLeft").Play();
			yield return new WaitForSeconds(3);
			animationTarget.CrossFade("idle");
		}

		// Pattern 3 is two shots at normal speed. shootTwo fires at 1 and 2.8 seconds, inside the
		// 3.5-second wait.
		if (attackType == 3)
		{
			animationTarget["attack"].speed = 1;
			animationTarget["attack"].wrapMode = WrapMode.Loop;
			iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
			yield return new WaitForSeconds(0.6f);
			animationTarget.CrossFade("attack");
			StartCoroutine(shootTwo());
			yield return new WaitForSeconds(3.5f);
			animationTarget.CrossFade("walk");
			iTweenEvent.GetEvent(gameObject, "runLeft").Play();
			yield return new WaitForSeconds(3);
			animationTarget.CrossFade("idle");
		}
	}

	public virtual IEnumerator shootOne()
	{
		yield return new WaitForSeconds(1);
		// Each shot first spawns the boltPoof effect at the muzzle point and then asks the turret
		// to fire.
		GameObject.Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
	}

	public virtual IEnumerator shootTwo()
	{
		yield return new WaitForSeconds(1);
		GameObject.Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
		yield return new WaitForSeconds(1.8f);
		GameObject.Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
	}

	public virtual IEnumerator shootThree()
	{
		yield return new WaitForSeconds(.5f);
		GameObject.Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
		yield return new WaitForSeconds(.9f);
		GameObject.Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
		yield return new WaitForSeconds(.9f);
		GameObject.Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
	}

	/// <summary>
	/// Unlike faceLeft, this side always uses the single-shot pattern and runs right.
	/// </summary>
	public virtual IEnumerator faceRight()
	{
		animationTarget["attack"].speed = 1;
		animationTarget["attack"].wrapMode = WrapMode.Once;
		yield return new WaitForSeconds(1);
		iTweenEvent.GetEvent(gameObject, "faceRight").Play();
		yield return new WaitForSeconds(0.6f);
		animationTarget.CrossFade("attack");
		StartCoroutine(shootOne());
		yield return new WaitForSeconds(2);
		animationTarget.CrossFade("walk");
		iTweenEvent.GetEvent(gameObject, "runRight").Play();
		yield return new WaitForSeconds(3);
		animationTarget.CrossFade("idle");
	}

	// Update
	public virtual void Update()
	{
	}
}
