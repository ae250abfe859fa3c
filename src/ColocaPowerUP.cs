/*
 * Declares no members; Scene.Build puts it beside RandomLevel02.
 */
using UnityEngine;

[System.Serializable]
public class ColocaPowerUP : MonoBehaviour
{
}
