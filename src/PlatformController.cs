using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the player "dude" through its CharacterController: sideways from the Horizontal axis, falling
/// under Physics.gravity no faster than fallLimit, with z held at zpos.
/// </summary>
[System.Serializable]
public class PlatformController : MonoBehaviour
{
	public float speed = 8;
	public float jumpBig = 20;
	public float jumpBigHuge = 30;
	public float hopSpeed = 6;
	public float normalFallLimit = 30;
	public float fallLimit = 30;
	public float zpos;
	public bool noMoving;
	public bool facingRight = true;
	public int powerUpType;
	public float fuel;
	public float maxFuel = 100;
	public Vector3 velocity;

	public void Update ()
	{
		velocity.x = 0;
		if (!noMoving)
			velocity.x = Input.GetAxisRaw("Horizontal") * speed;
		if (velocity.x != 0)
			facingRight = velocity.x > 0;
		velocity.y += Physics.gravity.y * Time.deltaTime;
		if (velocity.y < -fallLimit)
			velocity.y = -fallLimit;
		CharacterController controller = GetComponent<CharacterController>();
		controller.Move(velocity * Time.deltaTime);
		if (controller.isGrounded)
			velocity.y = 0;
		transform.position = new Vector3(transform.position.x, transform.position.y, zpos);
	}

	public void cantMove ()
	{
		noMoving = true;
	}

	public void canMove ()
	{
		noMoving = false;
	}

	/// <summary>
	/// A cutscene takes control away and turns the player; scoreKeeper.inCin keeps damage off until
	/// cutsceneEnd.
	/// </summary>
	public void cutsceneLeft ()
	{
		cutscene(false);
	}

	public void cutsceneRight ()
	{
		cutscene(true);
	}

	void cutscene (bool right)
	{
		noMoving = true;
		facingRight = right;
		GetComponent<scoreKeeper>().inCin = true;
	}

	public void cutsceneEnd ()
	{
		noMoving = false;
		GetComponent<scoreKeeper>().inCin = false;
	}

	public void makeJumpBig ()
	{
		velocity.y = jumpBig;
	}

	public void makeJumpBigHuge ()
	{
		velocity.y = jumpBigHuge;
	}

	public IEnumerator hurtHop ()
	{
		velocity.y = hopSpeed;
		yield return null;
	}

	public void powerUp (int type)
	{
		powerUpType = type;
	}

	public void fuelUp ()
	{
		fuel = maxFuel;
	}

	public void waterSpeed (int limit)
	{
		fallLimit = limit;
	}

	public void fallSpeed ()
	{
		fallLimit = normalFallLimit;
	}
}
