// Stand-in for the Upsight plug-in: its manager component, which the game only looks up.
using UnityEngine;

public class UpsightAdmanager : MonoBehaviour { }
