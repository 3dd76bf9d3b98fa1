using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelLoadingMenuStart : MonoBehaviour 
{
	public Text loadingTxt;
	private int n;
	void a()
	{
		n = n + 1;

		switch (n)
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
				// Restarting the count keeps n between 1 and 9.
				n = 0;
				break;
			}
		}
	}

	void OnEnable()
	{
		// Invoked by name every 0.07 s, so renaming a breaks it. The text changes every third
		// tick, giving a full cycle of 0.63 s.
		InvokeRepeating("a", 0f, 0.07f);
	}

	void OnDisable()
	{
		// Stops the repeat started in OnEnable, so enabling again runs only one.
		CancelInvoke("a");
	}
}
