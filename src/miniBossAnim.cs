/*
 * Starts the looping idle animation and the buzz tween, and offers calls that switch between the
 * far, reset, facing and buzz tweens.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class miniBossAnim : MonoBehaviour
{
	
	public Animation animationTarget;
	public Transform thisTransform;
	
	// Use this for initialization
	 public void Start()
	{
	iTweenEvent.GetEvent(gameObject, "buzz").Play();
	thisTransform = transform;
	animationTarget["idle"].wrapMode = WrapMode.Loop;
	animationTarget.Play("idle");
	}
	
	public void Buzz(){
	iTweenEvent.GetEvent(gameObject, "buzz").Play();
	}
	
	public void far(){
	iTweenEvent.GetEvent(gameObject, "facePlayer").Play();
	iTweenEvent.GetEvent(gameObject, "far").Play();
	}
	
	 /// <summary>
	 /// Waits 0.2 seconds after the reset tween before turning right and buzzing again.
	 /// </summary>
	 public IEnumerator reset(){
	iTweenEvent.GetEvent(gameObject, "reset").Play();
	yield return new WaitForSeconds(.2f);
	iTweenEvent.GetEvent(gameObject, "faceRight").Play();
	iTweenEvent.GetEvent(gameObject, "buzz").Play();
	}
}
