/*
 * While the pointer is over the element, each Update shows the tooltip object and sets its Text to
 * c; leaving hides it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class tooltipScript : MonoBehaviour
{
	public string c = "";
	public GameObject tooltip;
	private bool on;

	public virtual bool IsOn()
	{
		return on;
	}

	public virtual void PointerEnter()
	{
		on = true;
	}

	public virtual void PointerExit()
	{
		on = false;
		tooltip.SetActive(false);
	}

	public virtual void Update()
	{
		if (!on) return;
		tooltip.SetActive(true);
		((Text)tooltip.GetComponent(typeof(Text))).text = c;
	}
}
