/*
 * Startup screen that applies saved fullscreen and resolution from settings.txt through ES2, or
 * native fullscreen if no file exists. It then loads scene s001 on any key, left click, or after
 * 2.5 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class splashScript : MonoBehaviour
{
	private float timer;
	private bool fullscreen;




	private ES2Reader reader;

	public virtual void Start () {

		PlayerPrefs.SetInt("LoadSavegame", -1);

		Application.targetFrameRate = 60;

		const String tag = "settings.txt";

		if (ES2.Exists(tag))
		{
			reader = ES2Reader.Create(tag);

			if (reader != null)
			{
				fullscreen = reader.Read<bool>("fullscreen");
				int screenX = reader.Read<int>("screenX");
				int screenY = reader.Read<int>("screenY");

				reader.Dispose();

				Screen.SetResolution(screenX, screenY, fullscreen);
			}
		}
		else
		{
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
	}

	public virtual void Update () {
		timer += Time.deltaTime;

		if (Input.GetKeyDown(KeyCode.F12))
		{
			// Deleting the file makes the next launch fall back to native fullscreen.
			ES2.Delete("settings.txt");
		}

		// !(timer <= 2.5f) is true once more than 2.5 seconds have passed.
		if (Input.anyKey || Input.GetMouseButton(0) || !(timer <= 2.5f))
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("s001");
		}
	}

}
