using System;
using UnityEngine;

[Serializable]
public class billboardScript : MonoBehaviour
{
	private GameObject camera_;



	/// <summary>
	/// An object named Camera must exist at Start, or Update throws.
	/// </summary>
	public virtual void Start ()
	{
		//find the camera object
		camera_ = GameObject.Find("Camera");
	}

	public virtual void Update ()
	{
		//rotate this object to always look at the camera.
		transform.LookAt(camera_.transform);
	}
}
