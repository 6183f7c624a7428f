/*
 * Empty component with no-op Start and Update methods.
 */
using System;
using UnityEngine;

[Serializable]
public class auftragSlotScript : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
