/*
 * Declares no members; Scene.Build puts it under DieWindow.
 */
using UnityEngine;

[System.Serializable]
public class LeaderBoardDieWin : MonoBehaviour
{
}
