using UnityEngine;

public class HUDController : MonoBehaviour
{
    // Sent by the pause button (tempEvent.OnClick).
    void OnPausePressed()
    {
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
    }
}
