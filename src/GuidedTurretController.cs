/*
 * Unity component that turns its object about the vertical axis on request and starts a coroutine
 * whenever fire is called.
 */
using UnityEngine;
using System.Collections;

public class GuidedTurretController : MonoBehaviour {
	public float turretDamage = 10.0f;
	public float delayBetweenFires = 0.2f;

	// Use this for initialization
	void Start () {
	
	}

	public void fire(){
		StartCoroutine (fireCorutine ());
	}

	IEnumerator fireCorutine(){
		yield return null;
	}

	public void turnTurret(float turretTorque){
		// Rotate uses degrees in local space by default, so each call adds turretTorque degrees
		// about the object's own Y axis.
		gameObject.transform.Rotate (new Vector3 (0, turretTorque, 0));
	}
}
