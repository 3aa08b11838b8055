/*
 * Scrolls this object's main texture over time.
 */
using System;
using UnityEngine;
using InControl;

[Serializable]
public class UVScrollerAnimation2 : MonoBehaviour
{
    public float scrollSpeed = 0.1f;
    public float offset;
    public Renderer rend;
    
    public void Start(){
	rend = GetComponent<Renderer>();
	}
    
    public void Update()
    {
       offset = Time.time * scrollSpeed;
       // With scrollSpeed 0.1 at 10 seconds, offset is 1, so the texture shifts by (0.1, 1):
       // vertical runs ten times faster.
       rend.material.SetTextureOffset("_MainTex", new Vector2(offset/10, offset));
    }
}
