/*
 * Spawns a random car prefab at this transform on a timer scaled by mainScript.speed. The car is
 * set to offsetY height and turned to rotation degrees around Y, then given mainScript and its
 * base height. At night, a prefabMisc[5] light is attached as a child.
 */
using System;
using UnityEngine;

[Serializable]
public class carSpawn : MonoBehaviour
{
	private mainScript mS_;



	public GameObject[] carPrefabs;

	public float offsetY;

	public float rotation;

	private float timer;

	private bool init;

	public virtual void Start()
	{
		mS_ = (mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));

		// A random 0–10 second first delay keeps spawners out of sync.
		timer = UnityEngine.Random.Range(0f, 10f);
	}

	//----------------------------UpdateRegion Start-------------------------
	public virtual void Update()
	{
		if(mS_.DEMOMODE) return;

		UpdateSpawn(-1);
	}
	//----------------------------UpdateRegion Ende-------------------------



	public virtual void UpdateSpawn(int i)
	{
		// Any i other than -1 forces an immediate spawn and prewarms the car by i*50 (i=3 gives
		// Prewarm(150)). Update passes -1, so there only the timer triggers a spawn.
		timer -= Time.deltaTime * mS_.speed;

		if(timer <= 0 || i != -1)
		{
			timer = UnityEngine.Random.Range(4f, 10f);



			int x = UnityEngine.Random.Range(0, carPrefabs.Length);
			GameObject sc;
			sc = (GameObject)GameObject.Instantiate(carPrefabs[x], this.transform.position, Quaternion.identity);



			Vector3 b = sc.transform.position;
			b.y = offsetY;
			sc.transform.position = b;


			float temp = rotation;
			Vector3 euler = sc.transform.eulerAngles;

			euler.y = temp;

			sc.transform.eulerAngles = euler;


			carScript carScript_;

			carScript_ = (carScript)sc.GetComponent(typeof(carScript));

			carScript_.mS_ = mS_;
			carScript_.orgY = offsetY;

			if(mS_.IsNight())
			{
				GameObject light = (GameObject)GameObject.Instantiate(mS_.prefabMisc[5]);
				// Parenting with false keeps local values, which are then zeroed so the light sits
				// at the car's origin.
				light.transform.SetParent(sc.transform, false);
				light.transform.localPosition = new Vector3(0,0,0);
				light.transform.localEulerAngles = new Vector3(0,0,0);
			}

			if(i != -1)
				carScript_.Prewarm(i * 50);
		}
	}
}
