// Stand-in for NGUI: the sprite's fill amount that the HUD sets.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}
