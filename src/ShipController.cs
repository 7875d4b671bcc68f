/*
 * Spawns a copy of the rocket or guided-rocket prefab at the ship's current position and rotation.
 */
using UnityEngine;

public class ShipController : MonoBehaviour
{
    public GameObject rocket;
    public GameObject guidedRocket;

    public void fireRocket()
    {
        Instantiate(rocket, transform.position, transform.rotation);
    }

    public void fireGuidedRocket()
    {
        Instantiate(guidedRocket, transform.position, transform.rotation);
    }
}
