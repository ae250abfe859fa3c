/*
 * Lazily builds a shared GameGlobal asset on the first GetInstance call, finds the scene object
 * tagged GameGlobal or spawns it from the 00_GameGlobal prefab in Resources, and caches that
 * object's Translate component for later callers.
 */
using UnityEngine;

[System.Serializable]
public class GameGlobal : ScriptableObject
{
    [System.NonSerialized]
    public static GameGlobal Instance;

    public GameObject singletonObject;

    public Translate translate;

    private GameGlobal()
    {
        if (Instance != null)
            Debug.LogError("This is a singleton class!  Use GameGlobal.GetInstance() instead!");
    }

    public static GameGlobal GetInstance()
    {
        if (Instance == null)
        {
            Instance = ScriptableObject.CreateInstance<GameGlobal>();
            Instance.singletonObject = GameObject.FindGameObjectWithTag("GameGlobal");
            if (Instance.singletonObject == null)
            {
                // The spawned copy gets the name and tag so later tag lookups find it rather than
                // spawning another.
                Instance.singletonObject = Object.Instantiate(Resources.Load("00_GameGlobal", typeof(GameObject))) as GameObject;
                Instance.singletonObject.name = "00_GameGlobal";
                Instance.singletonObject.tag = "GameGlobal";
                Instance.singletonObject.transform.position = new Vector3(0, 0, 0);
            }

            // Stays null if the object lacks a Translate component.
            Instance.translate = Instance.singletonObject.GetComponent(typeof(Translate)) as Translate;
        }
        return Instance;
    }
}
