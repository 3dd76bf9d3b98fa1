/*
 * Each frame, sets a UI text to one of two strings saying whether RankObject is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class DScript : MonoBehaviour 
{
	public GameObject RankObject;
	public Text DTextObject;

    void Start()
    {
	
    }

    // Update is called once per frame
    void Update()
    {
	if (RankObject.activeInHierarchy) 
	{
		DTextObject.text = "RankObjectActive";
	}
	else
	{
		DTextObject.text = "RankObjectDisable";
	}
    }
}
