/*
 * Centres the camera on a room by moving only its x and y to the room's middle.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraScript : MonoBehaviour
{
	public virtual void JumpToRoom(objectScript o)
	{
		Vector3 p = transform.position;
		p.x = o.GetX() + o.mySize * 0.5f;
		p.y = o.GetY() + o.myHeight * 0.5f;
		transform.position = p;
	}
}
