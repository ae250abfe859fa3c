using UnityEngine;

/// <summary>
/// On the object tagged RailCam: the metres run in this race.
/// </summary>
[System.Serializable]
public class CameraRunnerUnl : MonoBehaviour
{
	public float distanceRunned;
}
