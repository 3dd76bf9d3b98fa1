/*
 * Each frame, keeps BGMusic active only while the saved "Sound Status" preference is exactly
 * "True"; any other value deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayMusic : MonoBehaviour
{
	
	public GameObject BGMusic;

	void Start ()
    {
	}
	

    void LateUpdate()
    {
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            BGMusic.SetActive(true);          
        }
        else
        {
            BGMusic.SetActive(false);            
        }
      
    }
}
