/*
 * Handles HUD buttons: firing rockets or guided rockets from each object tagged PlayerTank,
 * pausing, reloading the level and zooming. Each fire button starts its own cooldown, and Update
 * counts both cooldowns up every frame, refilling one shared reload bar and re-enabling the button
 * once its timer reaches its limit.
 */
using UnityEngine;

public class tempEvent : MonoBehaviour {

    [SerializeField]
    private UISprite reloadBar;

    public float rateOfFire = 3f;
    private float reloadTime = 3f;
    private float reloadTimeGuided = 10f;
    private bool canFire = true;
    private bool canFireGuided = true;

    /// <summary>
    /// Starts as an empty delegate, so invoking it with no subscribers does not throw.
    /// </summary>
    public static event System.Action OnGuidedFire = () => { };

	void OnClick () {
	    GameObject.Find("HUDCamera").SendMessage("OnPausePressed");
	}
	
    public void fireButton()
    {
        if (!canFire) return;

        canFire = false;

        reloadTime = 0f;
        reloadBar.fillAmount = 0f;

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("PlayerTank"))
        {
            go.GetComponent<ShipController>().fireRocket();
        }
    }

    public void fireGuidedButton()
    {
        if (!canFireGuided) return;

        canFireGuided = false;

        reloadTimeGuided = 0f;

        reloadBar.fillAmount = 0f;

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("PlayerTank"))
        {
            go.GetComponent<ShipController>().fireGuidedRocket();
        }

        OnGuidedFire();
    }
	// Update is called once per frame
	void Update () {
        if (!canFire)
        {
            reloadTime += Time.deltaTime;
            if (reloadTime >= rateOfFire)
            {
                reloadTime = rateOfFire;
                canFire = true;
            }
            // Fill is elapsed over limit, so with rateOfFire 3 and 1.5 seconds elapsed the bar
            // shows 0.5.
            reloadBar.fillAmount = reloadTime / rateOfFire;
        }
        if (!canFireGuided)
        {
            reloadTimeGuided += Time.deltaTime;
            if (reloadTimeGuided >= 10f)
            {
                reloadTimeGuided = 10f;
                canFireGuided = true;
            }
            // When both cooldowns run, this write comes last, so the bar shows guided progress.
            reloadBar.fillAmount = reloadTimeGuided / 10f;
        }
	}

    public void reset()
    {
        Application.LoadLevel("ShipLevel");
    }

    public void zoom()
    {
        GameObject.FindGameObjectWithTag("cameraholder").GetComponent<CameraEffects>().changeZoom();
    }
}
