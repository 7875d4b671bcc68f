/*
 * Toggles the main camera between its own field of view and zoomedFieldOfView. It saves the
 * current value on each zoom-in, so zooming out restores whatever was there before.
 */
using UnityEngine;

public class CameraEffects : MonoBehaviour
{
    public float zoomedFieldOfView = 30f;
    private float normalFieldOfView;
    private bool zoomed = false;

    public void changeZoom()
    {
        if (!zoomed)
        {
            normalFieldOfView = Camera.main.fieldOfView;
            Camera.main.fieldOfView = zoomedFieldOfView;
        }
        else
        {
            Camera.main.fieldOfView = normalFieldOfView;
        }
        zoomed = !zoomed;
    }
}
