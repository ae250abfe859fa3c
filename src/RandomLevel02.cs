/*
 * Declares no members; Scene.Build adds it to the generator object.
 */
using UnityEngine;

[System.Serializable]
public class RandomLevel02 : MonoBehaviour
{
}
