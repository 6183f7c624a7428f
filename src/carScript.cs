/*
 * Drives a car at 8 units per game-time second, scaled by mainScript.speed, to the right when its
 * y rotation is below 180 and to the left otherwise. Its height stays at orgY, and it is destroyed
 * once x leaves -20 to 340. Prewarm(n) moves it as far as n frames at 60 per second would.
 */
using System;
using UnityEngine;

[Serializable]
public class carScript : MonoBehaviour
{
	public mainScript mS_;
	public float orgY;

	public virtual void Update()
	{
		Fahre(Time.deltaTime * mS_.speed);
	}

	public virtual void Prewarm(int n)
	{
		Fahre(n / 60f);
	}

	public virtual void Fahre(float t)
	{
		Vector3 p = transform.position;
		p.x += (transform.eulerAngles.y < 180 ? 8 : -8) * t;
		p.y = orgY;
		transform.position = p;
		if (p.x < -20 || p.x > 340) Destroy(gameObject);
	}
}
