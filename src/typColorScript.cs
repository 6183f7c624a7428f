/*
 * Matches this object's active state to the toggle in guiObjects[51], reached through the
 * objectScript on its root, both at Start and whenever UpdateMe is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class typColorScript : MonoBehaviour
{
	public virtual void Start()
	{
		UpdateMe();
	}

	public virtual void UpdateMe()
	{
		menuScript menuS_ = ((objectScript)transform.root.gameObject.GetComponent(typeof(objectScript))).menuScript_;
		gameObject.SetActive(((Toggle)menuS_.guiObjects[51].GetComponent(typeof(Toggle))).isOn);
	}
}
