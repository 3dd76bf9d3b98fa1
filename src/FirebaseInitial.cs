/*
 * Runs a Firebase dependency check and fix when the object starts. An Available status needs no
 * further step; any other status is logged together with its value.
 */
using UnityEngine;
using Firebase;

public class FirebaseInitial : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Debug.LogError("FirebaseApp FirebaseInitial");

        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            var dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
            }
            else
            {
                Debug.LogError("FirebaseApp is Not to use");
                Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });

    }
}
