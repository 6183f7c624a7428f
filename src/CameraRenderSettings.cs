/*
 * Overrides the scene's global ambient light only while this camera renders. Update picks the
 * color each frame, OnPreRender saves the global value and applies this camera's color, and
 * OnPostRender puts the saved value back. The dirty flag makes sure the restore happens only after
 * a swap.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Rendering/Per Camera Render Settings")]
[RequireComponent(typeof(Camera))]
public class CameraRenderSettings : MonoBehaviour
{
	public bool blink;
	public Color ambientLight;
	public Color ambientLight2;



	private Color ambientLightIs;
	private Color _global_ambientLight;
	private bool dirty;

	public CameraRenderSettings()
	{
		this.ambientLight = Color.white;
		this.ambientLight2 = Color.white;
		this.ambientLightIs = Color.white;
		this._global_ambientLight = Color.white;
	}

	public virtual void Start()
	{
		this._global_ambientLight = RenderSettings.ambientLight;
	}

	public virtual void Update()
	{
		if (!blink)
		{
			ambientLightIs = ambientLight;
		}
		else
		{
			// PingPong(Time.time, 1) runs 0→1→0 every two seconds. For example, at t=1.5 it
			// returns 0.5, which is halfway between the two colors.
			ambientLightIs = Color.Lerp(ambientLight, ambientLight2, Mathf.PingPong(Time.time, 1));
		}
	}

	public virtual void OnPreRender()
	{
		if (!this.enabled)
		{
			return;
		}

		this._global_ambientLight = RenderSettings.ambientLight;

		RenderSettings.ambientLight = ambientLightIs;
		// Tells OnPostRender that the global value was replaced and must be restored.
		dirty = true;
	}

	public virtual void OnPostRender()
	{
		if (!this.dirty)
		{
			return;
		}

		RenderSettings.ambientLight = this._global_ambientLight;
		dirty = false;
	}

	/// <summary>
	/// Unity calls Reset in the editor, so a newly added component starts with the scene's current
	/// ambient color.
	/// </summary>
	public virtual void Reset()
	{
		ambientLight = RenderSettings.ambientLight;
	}
}
