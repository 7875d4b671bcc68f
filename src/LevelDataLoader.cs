/*
 * Keeps level data reachable through a static Instance that Awake sets and preserves across scene
 * loads.
 */
using UnityEngine;

public class LevelDataLoader : MonoBehaviour
{
    public LevelData[] ep1;

	// Use this for initialization
	void Awake () {
        Instance = this;
        DontDestroyOnLoad(this);
    }

    public static LevelDataLoader Instance { get; private set; }

    public LevelData getLevelData(int ep, int lvl)
    {
        // Every episode value reads ep1, and an out-of-range lvl throws.
        switch (ep)
        {
            case 1:
                {
                    return ep1[lvl];
                }
            default:
                return ep1[lvl];
        }
    }
}
