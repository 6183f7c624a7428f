/*
 * Each physics step, hides this icon when its root objectScript is invisible, under construction,
 * in renovation, without myMieter or amountBeschwerden, or when a fixed menu toggle is on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class beschwerdeIconScript : MonoBehaviour
{
	private objectScript oS_;



	public virtual void Start()
	{
		oS_ = (objectScript)this.transform.root.gameObject.GetComponent(typeof(objectScript));
	}

	public virtual void FixedUpdate()
	{
		if (!oS_.IsVisible() || oS_.constructTimer >= 0 || oS_.isOnRenovierung || !oS_.myMieter || oS_.amountBeschwerden <= 0 || ((Toggle)oS_.menuScript_.guiObjects[419].GetComponent(typeof(Toggle))).isOn) 
		{
			// Nothing here reactivates the icon.
			if(this.gameObject.activeSelf)
				gameObject.SetActive(false);
		}
	}
}
