/*
 * Declares an empty component that adds no fields or behaviour to the object it sits on.
 */
using UnityEngine;
[System.Serializable]
public class loadthing : MonoBehaviour
{
}
