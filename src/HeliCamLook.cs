/*
 * Turns this object every frame to face the target transform.
 */
using UnityEngine;

public class HeliCamLook : MonoBehaviour {
    public Transform target;
	void OnEnable () {
	}
	
	void Update () {
        transform.LookAt(target);
    }
}
