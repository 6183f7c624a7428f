/*
 * Handles a group of menu actions: resetting build-button labels, showing one of two character
 * panels, a debug coroutine that fills the map, refreshing colour scripts, demolishing objects
 * with refunds, upgrading lifts, and the scenario-end screen. A lift upgrade runs from the
 * confirmation buttons through UpdateLift, which picks the next build type and starts
 * BuildUpdatedLift. That coroutine checks space, removes the old lift and optional stairs, then
 * rebuilds floor by floor through Build while forceBuild is set. The scenario-end screen compares
 * the run against the stored bests in settings_ and saves new bests on close.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityScript.Lang;

public partial class menuScript : MonoBehaviour
{
	public virtual void ClearTextBuildButton()
	{
		if (ghostTooltip) UnityEngine.Object.Destroy(ghostTooltip);
		// Reset together with the ghost tooltip; the labels below then get fixed text entries,
		// numbered in reverse order.
		tooltipBuildInfos = -1;
		((Text) guiObjects[199].GetComponent(typeof(Text))).text = tS_.text[16];
		((Text) guiObjects[200].GetComponent(typeof(Text))).text = tS_.text[17];
		((Text) guiObjects[201].GetComponent(typeof(Text))).text = tS_.text[15];
		((Text) guiObjects[202].GetComponent(typeof(Text))).text = tS_.text[14];
		((Text) guiObjects[203].GetComponent(typeof(Text))).text = tS_.text[13];
		((Text) guiObjects[204].GetComponent(typeof(Text))).text = tS_.text[12];
		((Text) guiObjects[205].GetComponent(typeof(Text))).text = tS_.text[11];
		((Text) guiObjects[206].GetComponent(typeof(Text))).text = tS_.text[10];
		((Text) guiObjects[207].GetComponent(typeof(Text))).text = tS_.text[9];
	}

	public virtual void EntsperreAuftragsSlots()
	{
		// Clears the hidden flag on all three slots.
		bufferAuftragHide[0] = false;
		bufferAuftragHide[1] = false;
		bufferAuftragHide[2] = false;
	}

	public virtual void RenderGuiCharacter(int i)
	{
		// Container 209 stays visible; i picks whether panel 210 or 211 is shown, and any other
		// value leaves both as they are.
		if (!guiObjects[209].activeSelf) guiObjects[209].SetActive(true);
		switch (i)
		{
			case 0:
				if (!guiObjects[210].activeSelf) guiObjects[210].SetActive(true);
				if (guiObjects[211].activeSelf) guiObjects[211].SetActive(false);
				break;
			case 1:
				if (guiObjects[210].activeSelf) guiObjects[210].SetActive(false);
				if (!guiObjects[211].activeSelf) guiObjects[211].SetActive(true);
				break;
		}
	}

	public virtual void DisableGuiCharacters()
	{
		guiObjects[209].SetActive(false);
		guiObjects[210].SetActive(false);
		guiObjects[211].SetActive(false);
	}

	public virtual IEnumerator BuildDebugTower()
	{
		int x = 0;
		int y = 0;
		// The first pass places type 1 along row 10 for x = 41..279, one object per frame.
		x = 41;
		while (x < 280)
		{
			mapScript_.CreateObject(1, x, 10, true);
			yield return null;
			x += 1;
		}
		// The second pass covers rows 10..109 and every third column (41, 44, …, 278), and fills
		// only free cells; it yields only after a placement, so occupied cells cost no frame.
		y = 10;
		while (y < 110)
		{
			for (x = 41; x < 280; x += 3)
				if (mapScript_.mapID[x, y] == -1)
				{
					if (!IsLobbyEtage(y)) mapScript_.CreateObject(3, x, y, true);
					else mapScript_.CreateObject(7, x, y, true);
					yield return null;
				}
			y += 1;
		}
	}

	public virtual void TOGGLE_TypColor()
	{
		for (int i = 0; i < mapScript_.arrTypColorScript.length; i++)
		{
			// Destroyed entries test false; one is removed and the method restarts from index 0,
			// so earlier entries update again, and the break ends this loop.
			if ((typColorScript)mapScript_.arrTypColorScript[i])
			{
				typColorScript typColor = (typColorScript) mapScript_.arrTypColorScript[i];
				typColor.UpdateMe();
			}
			else
			{
				Debug.Log("TypColor Objekt exisitiert nicht!");
				mapScript_.arrTypColorScript.RemoveAt(i);
				TOGGLE_TypColor();
				break;
			}
		}
	}

	public virtual bool IsInputFieldFocus()
	{
		// Null entries are skipped; the first focused field returns true.
		for (int i = 0; i < guiInputField.Length; i++)
			if (guiInputField[i] && ((InputField) guiInputField[i].GetComponent(typeof(InputField))).isFocused)
				return true;
		return false;
	}

	public virtual void DemolishObject(int id, bool geldZurueck)
	{
		GameObject bufferObject = GameObject.Find("O_" + id.ToString());
		// A missing object or script returns without a refund or demolition.
		if (!bufferObject) return;
		objectScript bufferObjectScript = (objectScript) bufferObject.GetComponent(typeof(objectScript));
		if (!bufferObjectScript) return;
		if (geldZurueck)
		{
			int kaufpreis = 0;
			// A non-negative constructTimer refunds the full price; a negative one refunds a
			// quarter, e.g. 1000 gives 250.
			if (!(bufferObjectScript.constructTimer < 0)) kaufpreis = bufferObjectScript.GetKaufpreis();
			else kaufpreis = Mathf.RoundToInt(bufferObjectScript.GetKaufpreis() * 0.25f);
			mS_.AddMoney(kaufpreis, 3);
			// The money effect starts at the object's horizontal centre, x + mySize/2.
			CreateFlyingMoney(kaufpreis, bufferObjectScript.GetX() + bufferObjectScript.mySize * 0.5f,
				bufferObjectScript.GetY(), Color.green, 1);
		}
		bufferObjectScript.Demolish();
	}

	public virtual void CloseAllDropdowns()
	{
		((Dropdown) guiObjects[48].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[63].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[75].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[153].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[270].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[356].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[357].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[363].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[364].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[365].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[366].GetComponent(typeof(Dropdown))).Hide();
		((Dropdown) guiObjects[369].GetComponent(typeof(Dropdown))).Hide();
	}

	public virtual void UpdateLift(bool hindernis)
	{
		if (!selected_Update_Panel_Lift) return;
		int x = selected_Update_Panel_Lift.GetX();
		int y = selected_Update_Panel_Lift.GetY();
		// Upgrade chains are 6→113→115 and 35→114→116, plus 34→117; any other typ keeps the
		// current build type.
		switch (selected_Update_Panel_Lift.typ)
		{
			case 6:
				ButtonBuildTyp(113);
				break;
			case 113:
				ButtonBuildTyp(115);
				break;
			case 35:
				ButtonBuildTyp(114);
				break;
			case 114:
				ButtonBuildTyp(116);
				break;
			case 34:
				ButtonBuildTyp(117);
				break;
		}
		int liftMinEtage = selected_Update_Panel_Lift.ErmittleLiftMinEtage();
		int liftMaxEtage = selected_Update_Panel_Lift.ErmittleLiftMaxEtage();
		StartCoroutine(BuildUpdatedLift(x, y, liftMinEtage, liftMaxEtage, hindernis));
	}

	public virtual IEnumerator BuildUpdatedLift(int x, int y, int min, int max, bool hindernis)
	{
		int i = 0;
		int n = 0;
		int k = 0;
		i = min;
		// Every cell of every floor from min to max, across the selected object's size, must be
		// filled; an empty or sand cell aborts with an error before anything is demolished.
		while (i <= max)
		{
			for (n = 0; n < selectedObjectScript_.mySize; n++)
			{
				for (k = 0; k < selectedObjectScript_.myHeight; k++)
					if (!mapScript_.OutOfMap(x + n, i + k) &&
					    mapScript_.IsLeerOrSand(mapScript_.mapTyp[x + n, i + k]))
					{
						ButtonPick();
						EnableBuildMenu(1);
						StartCoroutine(ShowBuildErrorText(tS_.text[26]));
						yield break;
					}
			}
			i += 1;
		}
		// Panel 477 shows during the rebuild and is hidden at the end, even after an early break.
		guiObjects[477].SetActive(true);
		DemolishLift(x, min + 1);
		yield return null;
		if (((Toggle) guiObjects[480].GetComponent(typeof(Toggle))).isOn)
		{
			// Starts one floor below min so that stairs just under the lift are removed too.
			i = min - 1;
			while (i <= max)
			{
				for (n = 0; n < selectedObjectScript_.mySize; n++)
				{
					for (k = 0; k < selectedObjectScript_.myHeight; k++)
						if (!mapScript_.OutOfMap(x + n, i + k) && mapScript_.mapTypTransport[x + n, i + k] != LEER &&
						    mapScript_.mapObjectTransportScript[x + n, i + k].isTreppe)
							mapScript_.mapObjectTransportScript[x + n, i + k].Demolish();
				}
				i += 1;
			}
		}
		// forceBuild stays set only while the floors are rebuilt.
		forceBuild = true;
		i = min;
		while (i <= max)
		{
			mousePos.x = x;
			mousePos.y = i;
			StartCoroutine(Build());
			// With hindernis true, the first floor above min that finds buildFree false ends the
			// rebuild; the bottom floor never stops it.
			if (hindernis && i != min && !buildFree)
			{
				break;
			}
			yield return null;
			i += 1;
		}
		forceBuild = false;
		ButtonPick();
		EnableBuildMenu(1);
		guiObjects[45].SetActive(true);
		// The lift menu reopens on the transport object at the bottom floor.
		selected_Update_Panel_Lift = mapScript_.mapObjectTransportScript[x, min];
		InitLiftMenu(selected_Update_Panel_Lift, false);
		guiObjects[477].SetActive(false);
		mapScript_.updateAllRoomGFX = true;
	}

	public virtual void BUTTON_UpdateLift()
	{
		guiObjects[478].SetActive(true);
	}

	public virtual void BUTTON_UpdateLift_Close()
	{
		guiObjects[478].SetActive(false);
	}

	public virtual void BUTTON_UpdateLift_Ja()
	{
		// Ja passes hindernis = true, so the rebuild may stop at an obstacle; Nein passes false.
		guiObjects[478].SetActive(false);
		UpdateLift(true);
	}

	public virtual void BUTTON_UpdateLift_Nein()
	{
		guiObjects[478].SetActive(false);
		UpdateLift(false);
	}

	public virtual void Init_Menu_ScenarioEnd()
	{
		guiObjects[507].SetActive(true);
		((Text) guiObjects[508].GetComponent(typeof(Text))).text = tS_.scenario[mS_.scenario];
		((Text) guiObjects[509].GetComponent(typeof(Text))).text = mS_.level.ToString();
		int i;
		// All five star icons are hidden first, then icon 510+i is shown when stars exceed i; 3
		// stars shows 510 to 512.
		for (i = 0; i < 5; i++) guiObjects[510 + i].SetActive(false);
		for (i = 0; i < 5; i++)
			if (mS_.stars >= 1 + i)
			{
				if (!guiObjects[510 + i].activeSelf) guiObjects[510 + i].SetActive(true);
			}
			else if (guiObjects[510 + i].activeSelf) guiObjects[510 + i].SetActive(false);
		// The gain over the stored best is clamped at zero: 4 stars against a stored 2 shows "+2",
		// and 1 against 3 shows "+0".
		int bufferStars = mS_.stars - settings_.scenario[mS_.scenario];
		if (bufferStars < 0) bufferStars = 0;
		((Text) guiObjects[515].GetComponent(typeof(Text))).text = "+" + bufferStars.ToString();
		int bufferLevel = mS_.level - settings_.scenarioLevel[mS_.scenario];
		if (bufferLevel < 0) bufferLevel = 0;
		((Text) guiObjects[516].GetComponent(typeof(Text))).text = "+" + bufferLevel.ToString();
	}

	public virtual void BUTTON_ScenarioEnd_Close()
	{
		guiObjects[507].SetActive(false);
		// Only higher values replace the stored bests, and they are saved before the game is left.
		if (mS_.level > settings_.scenarioLevel[mS_.scenario]) settings_.scenarioLevel[mS_.scenario] = mS_.level;
		if (mS_.stars > settings_.scenario[mS_.scenario]) settings_.scenario[mS_.scenario] = mS_.stars;
		settings_.SaveSettings();
		mmS_.BUTTON_LeaveGame_Yes();
	}
}
