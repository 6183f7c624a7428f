/*
 * Scrolls the credits text upward by 30 units a second, keeping its own count in yPos.
 */
using System;
using UnityEngine;

[Serializable]
public class creditsScroll : MonoBehaviour
{
	public float yPos;

	public virtual void Update()
	{
		yPos += Time.deltaTime * 30;
		Vector3 p = transform.localPosition;
		p.y = yPos;
		transform.localPosition = p;
	}
}
