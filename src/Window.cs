using UnityEngine;

/// <summary>
/// The shop's list. While its camera is on and shouldActive is not 0, a tap released on a
/// tier's collider starts that tier's doClick; the tiers set shouldActive to 0 while a purchase runs.
/// </summary>
[System.Serializable]
public class Window : MonoBehaviour
{
	public int shouldActive = 1;
	public Camera mCamera;
	public GenericTier[] tiers;

	public virtual void Update()
	{
		if (!mCamera.enabled || shouldActive == 0 || !Input.GetMouseButtonUp(0))
			return;
		Ray ray = mCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		foreach (GenericTier tier in tiers)
		{
			Collider collider = (Collider)tier.GetComponent(typeof(Collider));
			if (collider && collider.Raycast(ray, out hit, 100.0f))
				tier.StartCoroutine_Auto(tier.doClick());
		}
	}
}
