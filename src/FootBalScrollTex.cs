/*
 * Scrolls the renderer's main texture by an offset of elapsed time times speed; DoActivateTrigger
 * toggles this, and resuming jumps to the time-based offset.
 */
using UnityEngine;

public class FootBalScrollTex : MonoBehaviour
{
	public float horizontalScrollSpeed = 0.25f;
	public float verticalScrollSpeed = 0.25f;
	bool scroll = true;

	public void FixedUpdate()
	{
		if (scroll == true)
		{
			float offset = Time.time * verticalScrollSpeed;
			float offsetH = Time.time * horizontalScrollSpeed;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetH, offset);
		}
	}

	public void DoActivateTrigger()
	{
		scroll = !scroll;
	}
}
