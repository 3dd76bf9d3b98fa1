using UnityEngine;

public class GmeObjecFALSECheck : MonoBehaviour {

   public GameObject GmeObjectttEnableee;


	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Runs when this object is deactivated or destroyed, and re-enables the assigned object.
    /// </summary>
    void OnDisable()
    {
        if (GmeObjectttEnableee != null)
        {
            GmeObjectttEnableee.SetActive(true);
        }
        
    }
}
