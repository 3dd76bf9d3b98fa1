using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelLoadingMenuStart : MonoBehaviour 
{
	public Text loadingTxt;
	private int tick;
	void StepLoadingText()
	{
		tick = tick + 1;

		switch (tick)
		{
			case 3:
			{
				loadingTxt.text = "Loading . .  ";
				break;
			}
			case 6:
			{
				loadingTxt.text = "Loading . . .";
				break;
			}
			case 9:
			{
				loadingTxt.text = "Loading .    ";
				// Restarting the count keeps tick between 1 and 9.
				tick = 0;
				break;
			}
		}
	}

	void OnEnable()
	{
		// Invoked by name every 0.07 s, so the string must match the method's name. The text
		// changes every third tick, giving a full cycle of 0.63 s.
		InvokeRepeating("StepLoadingText", 0f, 0.07f);
	}

	void OnDisable()
	{
		// Stops the repeat started in OnEnable, so enabling again runs only one.
		CancelInvoke("StepLoadingText");
	}
}
