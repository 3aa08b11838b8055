/*
 * Declares an empty serializable component with no fields or methods.
 */
using UnityEngine;

[System.Serializable]
public class beatLevel : MonoBehaviour
{
}
