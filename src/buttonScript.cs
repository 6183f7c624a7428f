/*
 * Colors a button's optional Text and Striche children on hover and exit and plays a shared click
 * sound. It uses settingsScript colors from Main, or its own colors when overwriteColor is set.
 * CheckInteractable runs every frame and after each recolor, because the color assignments reset
 * alpha.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class buttonScript : MonoBehaviour
{
	private Button myButton;

	private settingsScript settings_;

	private Text myText;

	private Image myStriche;

	private Color colorEnter;

	private Color colorExit;

	private AudioSource sfx_click;

	public bool overwriteColor;

	public Color colorNormal;

	public Color colorHover;

	public virtual void Start ()
	{
		FindObjects();
	}

	public virtual void Update()
	{
		CheckInteractable();
	}

	public virtual void FindObjects()
	{
		myButton = (Button)GetComponent(typeof(Button));

		settings_ = (settingsScript)GameObject.Find("Main").GetComponent(typeof(settingsScript));

		// Either child may be absent, so every later use checks for null.
		if(transform.Find("Text"))
		myText = (Text)transform.Find("Text").gameObject.GetComponent(typeof(Text));

		if(transform.Find("Striche"))
		myStriche = (Image)transform.Find("Striche").gameObject.GetComponent(typeof(Image));
	}

	public virtual void CheckInteractable()
	{
		if(!myStriche) return;

		if(!myButton.interactable)
		{
			// Dims the Striche image to 30% opacity while the button is not interactable.
			float a = 0.3f;
			Color c = myStriche.color;
			c.a = a;
			myStriche.color = c;
		}
		else
		{
			float a = 1;
			Color c = myStriche.color;
			c.a = a;
			myStriche.color = c;
		}
	}

	/// <summary>
	/// Resets to exit colors, so a button disabled while hovered does not come back highlighted.
	/// </summary>
	public virtual void OnEnable()
	{
		ButtonExit();
	}

	public virtual void ButtonEnter ()
	{


			if(!overwriteColor)
			{
			if (myText)
				myText.color = settings_.buttonTextcolorEnter;

			if (myStriche)
				myStriche.color = settings_.buttonTextcolorEnter;			

			}
			else
			{
			if (myText)
				myText.color = colorHover;

			if (myStriche)
				myStriche.color = colorHover;
			}

			CheckInteractable();
	}

	public virtual void ButtonExit ()
	{
		// OnEnable can run before Start, so references are looked up here when they are still
		// unset.
		if(!myText)
		FindObjects();

			if(!overwriteColor)
			{
			if (myText)
				myText.color = settings_.buttonTextcolorExit;

			if (myStriche)
				myStriche.color = settings_.buttonTextcolorExit;	

			}
			else
			{
			if (myText)
				myText.color = colorNormal;

			if (myStriche)
				myStriche.color = colorNormal;
			}

			CheckInteractable();
	}

	public virtual void ButtonClick()
	{


			if(!myButton.interactable) return;

			// The click sound source is found on the first click and then cached.
			if(!sfx_click)
			sfx_click = (AudioSource)GameObject.Find("SFX_Click").GetComponent(typeof(AudioSource));

			sfx_click.Play();



	}
}
