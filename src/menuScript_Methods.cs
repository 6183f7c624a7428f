/*
 * Part of a Unity MonoBehaviour menu controller that shows, hides and fills HUD panels, which it
 * reaches by fixed indices into the guiObjects array. Update_Achtung_Buttons, Update_WetterIcons
 * and Update_AuftragsSlots add Time.deltaTime to their own timer fields and only do work once it
 * passes their interval, so they expect to be called every frame. AddUnlock queues unlocked room
 * types in unlockArray, and ShowUnlock shows them one popup at a time. The warning icons and
 * BUTTON_KeinMieter test rooms in mapScript_.arrayObjectScripts with largely the same filters. The
 * button remembers the last room it jumped to in button_KeinMieter_ID so that repeated clicks step
 * through the matches.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;

public partial class menuScript : MonoBehaviour
{
    /// <summary>
    /// Removes every direct child named "Balken" under guiObjects[i]. Object.Destroy only takes
    /// effect at the end of the frame, so childCount does not drop inside the loop. The loop ends
    /// when Find no longer finds a "Balken", when there are no children at all, or on the 101st
    /// pass, so one call destroys at most 100 children.
    /// </summary>
    public virtual void DestroyOldBalken(int i)
    {
        GameObject gameObject = null;
        int num = 0;
        while (guiObjects[i].transform.childCount > 0)
        {
            num++;
            Transform transform;
            transform = guiObjects[i].transform.Find("Balken");
            if (!transform)
            {
                break;
            }
            if (num > 100)
            {
                break;
            }
            gameObject = transform.gameObject;
            // The rename is what moves the loop forward: without it the object about to be
            // destroyed keeps its name, and the next Find returns it again until the pass cap is
            // hit.
            gameObject.name = "Removed";
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Instantiates guiPrefabs[1] under guiObjects[i] and names it "Balken", so that
    /// DestroyOldBalken on the same index can later find and remove it.
    /// </summary>
    public virtual GameObject CreateBalken(int i)
    {
        GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.guiPrefabs[1], new Vector3(0f, 0f, 0f), Quaternion.identity);
        gameObject.name = "Balken";
        gameObject.transform.parent = this.guiObjects[i].transform;
        return gameObject;
    }

    /// <summary>
    /// Stores the lift coordinates for the Yes handler and opens the confirmation dialog 359. The
    /// coordinates stay stored until the next call overwrites them.
    /// </summary>
    public virtual void Open_Wirklich_LiftAbreissen(int x, int y)
    {
        this.guiObjects[359].SetActive(true);
        xLiftAbreissen = x;
        yLiftAbreissen = y;
    }

    public virtual void BUTTON_Wirklich_LiftAbreissen_No()
    {
        this.guiObjects[359].SetActive(false);
    }

    public virtual void BUTTON_Wirklich_LiftAbreissen_Yes()
    {
        // The dialog is hidden first, then the lift at the coordinates saved by
        // Open_Wirklich_LiftAbreissen is demolished.
        this.guiObjects[359].SetActive(false);
        DemolishLift(xLiftAbreissen, yLiftAbreissen);
    }

    public virtual void BUTTON_Open_Skills()
    {
        PlaySound(11, true);
        this.guiObjects[96].SetActive(true);
        // Opening the skills panel 96 also hides panel 98.
        this.guiObjects[98].SetActive(false);
    }

    public virtual void BUTTON_Open_Statistics()
    {
        PlaySound(11, true);
        this.guiObjects[104].SetActive(true);
    }

    public virtual void BUTTON_Close_Skills()
    {
        PlaySound(11, true);
        this.guiObjects[96].SetActive(false);
        // Clears mouseOverGUI because the panel is hidden without the pointer leaving it. Then has
        // mapScript_ rerun UpdateRoomAuswirkungen once the panel closes.
        this.mouseOverGUI = false;
        mapScript_.UpdateRoomAuswirkungen();
    }

    /// <summary>
    /// Each Close_Statistics_* handler reopens the main statistics panel 104, with the click sound,
    /// and then hides its own detail panel. Closing a detail view therefore always lands back on
    /// the overview.
    /// </summary>
    public virtual void BUTTON_Close_Statistics_Besucher()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[106].SetActive(false);
    }

    public virtual void BUTTON_Close_Statistics_Zufriedenheit()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[128].SetActive(false);
    }

    public virtual void BUTTON_Close_Statistics_Unterhaltungskosten()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[110].SetActive(false);
    }

    public virtual void BUTTON_Close_Statistics_Miete()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[112].SetActive(false);
    }

    public virtual void BUTTON_Close_Statistics_Attraktion()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[114].SetActive(false);
    }

    public virtual void BUTTON_Close_Statistics_TagesBilanz()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[123].SetActive(false);
    }

    public virtual void BUTTON_Close_Statistics_Bilanz()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[124].SetActive(false);
    }

    public virtual void BUTTON_Close_Statistics_Aufteilung()
    {
        BUTTON_Open_Statistics();
        this.guiObjects[212].SetActive(false);
    }

    /// <summary>
    /// Room types that the scenario marks as not unlockable are ignored. Any other index is queued
    /// for a popup and flagged in mS_.unlock. Calling it twice with the same index queues two
    /// popups.
    /// </summary>
    public virtual void AddUnlock(int i)
    {
        if (!mS_.scenario_cant_unlock[i])
        {
            this.unlockArray.Add(i);
            this.mS_.unlock[i] = true;
        }
    }

    /// <summary>
    /// Shows at most one queued unlock per call and does nothing while popup 40 is still open, so
    /// the queue drains one popup at a time if this is called repeatedly. Entries are taken
    /// first-in, first-out through RemoveAt(0).
    /// </summary>
    public virtual void ShowUnlock()
    {
        if (guiObjects[40].activeSelf)
        {
            return;
        }
        if (this.unlockArray.length <= 0)
        {
            return;
        }
        int typ = (int)this.unlockArray[0];
        this.unlockArray.RemoveAt(0);
        PlaySound(9, true);
        this.guiObjects[40].SetActive(true);
        string text;
        text = this.tS_.text[120];
        // The localized template 120 gets its <NAME> placeholder replaced with the room's name.
        // The icon sprite is copied from objectPics at the same type index.
        text = text.Replace("<NAME>", mS_.RoomName(typ, true));
        ((Text)guiObjects[40].transform.Find("Text_Unlock").GetComponent(typeof(Text))).text = text;
        ((Image)guiObjects[40].transform.Find("Image").transform.Find("Icon_ObjectPic")
            .GetComponent(typeof(Image))).sprite = ((Image)objectPics[typ].GetComponent(typeof(Image))).sprite;
    }

    /// <summary>
    /// Does nothing while star panel 62 is already open. Otherwise it hides star images 57–61,
    /// shows as many as mS_.stars, and plays "starUnlock" on the newest one. For example, stars = 3
    /// shows 57, 58 and 59 and animates 59. With 0 stars none are shown, and with more than 5 all
    /// five show but none is animated.
    /// </summary>
    public virtual void ShowNewStar()
    {
        if (guiObjects[62].activeSelf)
        {
            return;
        }
        PlaySound(10, true);
        this.guiObjects[62].SetActive(true);
        this.guiObjects[57].SetActive(false);
        this.guiObjects[58].SetActive(false);
        this.guiObjects[59].SetActive(false);
        this.guiObjects[60].SetActive(false);
        this.guiObjects[61].SetActive(false);
        if (mS_.stars >= 1)
        {
            guiObjects[57].SetActive(true);
        }
        if (mS_.stars >= 2)
        {
            guiObjects[58].SetActive(true);
        }
        if (mS_.stars >= 3)
        {
            guiObjects[59].SetActive(true);
        }
        if (mS_.stars >= 4)
        {
            guiObjects[60].SetActive(true);
        }
        if (mS_.stars >= 5)
        {
            guiObjects[61].SetActive(true);
        }
        if (mS_.stars == 1)
        {
            ((Animation)guiObjects[57].GetComponent(typeof(Animation))).Play("starUnlock");
        }
        if (mS_.stars == 2)
        {
            ((Animation)guiObjects[58].GetComponent(typeof(Animation))).Play("starUnlock");
        }
        if (mS_.stars == 3)
        {
            ((Animation)guiObjects[59].GetComponent(typeof(Animation))).Play("starUnlock");
        }
        if (mS_.stars == 4)
        {
            ((Animation)guiObjects[60].GetComponent(typeof(Animation))).Play("starUnlock");
        }
        if (mS_.stars == 5)
        {
            ((Animation)guiObjects[61].GetComponent(typeof(Animation))).Play("starUnlock");
        }
    }

    /// <summary>
    /// Keeps debug panel 41 in step with mS_.DEBUG, calling SetActive only when the current state
    /// differs.
    /// </summary>
    public virtual void Update_Debug()
    {
        if (mS_.DEBUG)
        {
            if (!this.guiObjects[41].activeSelf)
            {
                this.guiObjects[41].SetActive(true);
            }
        }
        else if (guiObjects[41].activeSelf)
        {
            this.guiObjects[41].SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the stars tooltip text only while it is visible. The text is made of three parts:
    /// the thresholds for the next star, the required room types still missing for the current star
    /// tier and below, and a fixed table of six rows. Finally &lt;br&gt; markers are converted to
    /// newlines.
    /// </summary>
    public virtual void Update_StarsTooltip()
    {
        tooltipScript tooltipScript;
        tooltipScript = (tooltipScript)guiObjects[56].GetComponent(typeof(tooltipScript));
        if (!tooltipScript.IsOn())
        {
            return;
        }
        tooltipScript.c = string.Empty;
        tooltipScript.c += tS_.text[145];
        // Fills template 145 with the prestige threshold (<N1>) and the amount threshold (<N2>),
        // both taken at index stars. For example, stars = 2 uses starUnlockAmountPrestige[2] and
        // starUnlockAmount[2]. At 5 stars the part is emptied. A value outside 0–5 leaves the
        // placeholders unreplaced.
        switch (mS_.stars)
        {
            case 0:
                tooltipScript.c = tooltipScript.c.Replace("<N1>", "<color=blue>" + mS_.starUnlockAmountPrestige[0].ToString() + "</color>");
                tooltipScript.c = tooltipScript.c.Replace("<N2>", "<color=blue>" + mS_.starUnlockAmount[0].ToString() + "</color>");
                break;
            case 1:
                tooltipScript.c = tooltipScript.c.Replace("<N1>", "<color=blue>" + mS_.starUnlockAmountPrestige[1].ToString() + "</color>");
                tooltipScript.c = tooltipScript.c.Replace("<N2>", "<color=blue>" + mS_.starUnlockAmount[1].ToString() + "</color>");
                break;
            case 2:
                tooltipScript.c = tooltipScript.c.Replace("<N1>", "<color=blue>" + mS_.starUnlockAmountPrestige[2].ToString() + "</color>");
                tooltipScript.c = tooltipScript.c.Replace("<N2>", "<color=blue>" + mS_.starUnlockAmount[2].ToString() + "</color>");
                break;
            case 3:
                tooltipScript.c = tooltipScript.c.Replace("<N1>", "<color=blue>" + mS_.starUnlockAmountPrestige[3].ToString() + "</color>");
                tooltipScript.c = tooltipScript.c.Replace("<N2>", "<color=blue>" + mS_.starUnlockAmount[3].ToString() + "</color>");
                break;
            case 4:
                tooltipScript.c = tooltipScript.c.Replace("<N1>", "<color=blue>" + mS_.starUnlockAmountPrestige[4].ToString() + "</color>");
                tooltipScript.c = tooltipScript.c.Replace("<N2>", "<color=blue>" + mS_.starUnlockAmount[4].ToString() + "</color>");
                break;
            case 5:
                tooltipScript.c = string.Empty;
                break;
        }
        bool flag2;
        flag2 = false;
        bool flag3;
        flag3 = false;
        bool flag4;
        flag4 = false;
        bool flag5;
        flag5 = false;
        bool flag6;
        flag6 = false;
        bool flag7;
        flag7 = false;
        bool flag8;
        flag8 = false;
        bool flag9;
        flag9 = false;
        bool flag10;
        flag10 = false;
        bool flag11;
        flag11 = false;
        bool flag12;
        flag12 = false;
        bool flag13;
        flag13 = false;
        bool flag14;
        flag14 = false;
        bool flag15;
        flag15 = false;
        bool flag16;
        flag16 = false;
        // One pass over all rooms sets a flag for each of the fifteen checked types that has at
        // least one room. Null entries in the array are skipped here.
        for (int i = 0; i < mapScript_.arrayObjectScripts.Length; i++)
        {
            if (mapScript_.arrayObjectScripts[i])
            {
                if (mapScript_.arrayObjectScripts[i].typ == 14)
                {
                    flag2 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 60)
                {
                    flag3 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 57)
                {
                    flag4 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 26)
                {
                    flag5 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 31)
                {
                    flag6 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 33)
                {
                    flag7 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 24)
                {
                    flag8 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 19)
                {
                    flag9 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 129)
                {
                    flag10 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 27)
                {
                    flag11 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 12)
                {
                    flag12 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 58)
                {
                    flag13 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 139)
                {
                    flag14 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 28)
                {
                    flag15 = true;
                }
                if (mapScript_.arrayObjectScripts[i].typ == 136)
                {
                    flag16 = true;
                }
            }
        }
        string text;
        text = this.tS_.text[588] + "\n<color=blue>";
        // Becomes false as soon as any required type is missing. If nothing is missing, text 589
        // is shown instead of a list.
        bool nothingMissing = true;
        // The groups are cumulative: each tier up to mS_.stars is checked. For example, with stars
        // = 1 both the types 14/60/57 and 26/31/33 are checked, and a map without a type 26 room
        // lists rooms[26].
        if (mS_.stars >= 0)
        {
            if (!flag2)
            {
                text += this.tS_.rooms[14] + "\n";
                nothingMissing = false;
            }
            if (!flag3)
            {
                text += this.tS_.rooms[60] + "\n";
                nothingMissing = false;
            }
            if (!flag4)
            {
                text += this.tS_.rooms[57] + "\n";
                nothingMissing = false;
            }
        }
        if (mS_.stars >= 1)
        {
            if (!flag5)
            {
                text += this.tS_.rooms[26] + "\n";
                nothingMissing = false;
            }
            if (!flag6)
            {
                text += this.tS_.rooms[31] + "\n";
                nothingMissing = false;
            }
            if (!flag7)
            {
                text += this.tS_.rooms[33] + "\n";
                nothingMissing = false;
            }
        }
        if (mS_.stars >= 2)
        {
            if (!flag8)
            {
                text += this.tS_.rooms[24] + "\n";
                nothingMissing = false;
            }
            if (!flag9)
            {
                text += this.tS_.rooms[19] + "\n";
                nothingMissing = false;
            }
            if (!flag10)
            {
                text += this.tS_.rooms[129] + "\n";
                nothingMissing = false;
            }
        }
        if (mS_.stars >= 3)
        {
            if (!flag11)
            {
                text += this.tS_.rooms[27] + "\n";
                nothingMissing = false;
            }
            if (!flag12)
            {
                text += this.tS_.rooms[12] + "\n";
                nothingMissing = false;
            }
            if (!flag13)
            {
                text += this.tS_.rooms[58] + "\n";
                nothingMissing = false;
            }
        }
        if (mS_.stars >= 4)
        {
            if (!flag14)
            {
                text += this.tS_.rooms[139] + "\n";
                nothingMissing = false;
            }
            if (!flag15)
            {
                text += this.tS_.rooms[28] + "\n";
                nothingMissing = false;
            }
            if (!flag16)
            {
                text += this.tS_.rooms[136] + "\n";
                nothingMissing = false;
            }
        }
        if (nothingMissing)
        {
            text += this.tS_.text[589];
        }
        // Closes the blue colour tag that was opened with the header text 588, so the listed room
        // names, or text 589, appear in blue.
        tooltipScript.c += "\n" + text + "\n</color>";
        string text2;
        // Appends six rows, each built from template 150 with a bullet or star symbol in <N1> and
        // a fixed number in <N2>. Every row except the last ends with a newline.
        text2 = this.tS_.text[150];
        text2 = text2.Replace("<N1>", "<size=20>•</size>");
        text2 = text2.Replace("<N2>", "15");
        tooltipScript.c += text2 + "\n";
        text2 = this.tS_.text[150];
        text2 = text2.Replace("<N1>", "<size=16><color=olive>★</color></size>");
        text2 = text2.Replace("<N2>", "30");
        tooltipScript.c += text2 + "\n";
        text2 = this.tS_.text[150];
        text2 = text2.Replace("<N1>", "<size=16><color=olive>★★</color></size>");
        text2 = text2.Replace("<N2>", "45");
        tooltipScript.c += text2 + "\n";
        text2 = this.tS_.text[150];
        text2 = text2.Replace("<N1>", "<size=16><color=olive>★★★</color></size>");
        text2 = text2.Replace("<N2>", "60");
        tooltipScript.c += text2 + "\n";
        text2 = this.tS_.text[150];
        text2 = text2.Replace("<N1>", "<size=16><color=olive>★★★★</color></size>");
        text2 = text2.Replace("<N2>", "75");
        tooltipScript.c += text2 + "\n";
        text2 = this.tS_.text[150];
        text2 = text2.Replace("<N1>", "<size=16><color=olive>★★★★★</color></size>");
        text2 = text2.Replace("<N2>", "100");
        tooltipScript.c += text2;
        // Runs last so that <br> markers from any of the localized pieces above become line
        // breaks.
        tooltipScript.c = tooltipScript.c.Replace("<br>", "\n");
    }

    /// <summary>
    /// Every 0.3 s updates three warning icons, 291, 71 and 147. The first matching room tints the
    /// icon with colors[7] and starts "iconKeinMieter". If no room matches and the animation is
    /// running, the icon is reset to black, stopped, and set back to scale 1, since stopping can
    /// leave the scale somewhere mid-animation. Unlike the tooltip scan, this loop does not skip
    /// null entries.
    /// </summary>
    public virtual void Update_Achtung_Buttons()
    {
        timerUpdate_Achtung_Buttons += Time.deltaTime;
        if (!(timerUpdate_Achtung_Buttons >= 0.3f))
        {
            return;
        }
        timerUpdate_Achtung_Buttons = 0f;
        int i;
        i = 0;
        bool found = false;
        i = 0;
        while (i < mapScript_.arrayObjectScripts.Length)
        {
            // Icon 291 matches any room whose constructTimer is not negative and that is not a
            // transport object.
            if (!(mapScript_.arrayObjectScripts[i].constructTimer < 0) && !mapScript_.arrayObjectScripts[i].IsTransport())
            {
                ((Image)guiObjects[291].GetComponent(typeof(Image))).color = colors[7];
                ((Animation)guiObjects[291].GetComponent(typeof(Animation))).Play("iconKeinMieter");
                found = true;
                break;
            }
            i++;
        }
        if (!found && ((Animation)guiObjects[291].GetComponent(typeof(Animation))).isPlaying)
        {
            ((Image)guiObjects[291].GetComponent(typeof(Image))).color = Color.black;
            ((Animation)guiObjects[291].GetComponent(typeof(Animation))).Stop();
            ((RectTransform)guiObjects[291].GetComponent(typeof(RectTransform))).localScale = new Vector3(1f, 1f, 1f);
        }
        found = false;
        i = 0;
        while (i < mapScript_.arrayObjectScripts.Length)
        {
            // Icon 71 matches a room that has rent above zero, is not flagged keinMieter, is not
            // in renovation, has a negative constructTimer, and has no myMieter.
            if (!mapScript_.arrayObjectScripts[i].keinMieter && mapScript_.arrayObjectScripts[i].miete > 0 && !mapScript_.arrayObjectScripts[i].isOnRenovierung && !(mapScript_.arrayObjectScripts[i].constructTimer >= 0) && !mapScript_.arrayObjectScripts[i].myMieter)
            {
                ((Image)guiObjects[71].GetComponent(typeof(Image))).color = colors[7];
                ((Animation)guiObjects[71].GetComponent(typeof(Animation))).Play("iconKeinMieter");
                found = true;
                break;
            }
            i++;
        }
        if (!found && ((Animation)guiObjects[71].GetComponent(typeof(Animation))).isPlaying)
        {
            ((Image)guiObjects[71].GetComponent(typeof(Image))).color = Color.black;
            ((Animation)guiObjects[71].GetComponent(typeof(Animation))).Stop();
            ((RectTransform)guiObjects[71].GetComponent(typeof(RectTransform))).localScale = new Vector3(1f, 1f, 1f);
        }
        found = false;
        i = 0;
        while (i < mapScript_.arrayObjectScripts.Length)
        {
            // Icon 147 matches a room that is in renovation, burnt down, without power, water or
            // multimedia, or without hotel cleaning.
            if (mapScript_.arrayObjectScripts[i].isOnRenovierung || mapScript_.arrayObjectScripts[i].isAbgebrannt || mapScript_.arrayObjectScripts[i].keinStrom || mapScript_.arrayObjectScripts[i].keinWasser || mapScript_.arrayObjectScripts[i].keinMultimedia || !mapScript_.arrayObjectScripts[i].HasHotelreinigung())
            {
                ((Image)guiObjects[147].GetComponent(typeof(Image))).color = colors[7];
                ((Animation)guiObjects[147].GetComponent(typeof(Animation))).Play("iconKeinMieter");
                found = true;
                // With autoRenovierung on, only the first matching room is renovated on each 0.3 s
                // tick, and only if its match comes from isOnRenovierung.
                if (mapScript_.arrayObjectScripts[i].isOnRenovierung && settings_.autoRenovierung)
                {
                    mapScript_.arrayObjectScripts[i].Renoviere(true, false);
                }
                break;
            }
            i++;
        }
        if (!found && ((Animation)guiObjects[147].GetComponent(typeof(Animation))).isPlaying)
        {
            ((Image)guiObjects[147].GetComponent(typeof(Image))).color = Color.black;
            ((Animation)guiObjects[147].GetComponent(typeof(Animation))).Stop();
            ((RectTransform)guiObjects[147].GetComponent(typeof(RectTransform))).localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Steps to the next room matching filter m and jumps the camera to it. m = 0 is the rent
    /// filter of icon 71, m = 1 the problem filter of icon 147, and m = 2 the construction filter
    /// of icon 291. With no match, button_KeinMieter_ID becomes -1 and nothing else happens.
    /// </summary>
    public virtual void BUTTON_KeinMieter(int m)
    {
        PlaySound(11, true);
        UnityScript.Lang.Array array;
        array = new UnityScript.Lang.Array();
        for (int i = 0; i < mapScript_.arrayObjectScripts.Length; i++)
        {
            // Unlike the icon 71 test, this one does not check keinMieter, so the cycle can
            // include rooms that the icon ignores.
            if (m == 0 && mapScript_.arrayObjectScripts[i].miete > 0 && !mapScript_.arrayObjectScripts[i].isOnRenovierung && !(mapScript_.arrayObjectScripts[i].constructTimer >= 0) && !mapScript_.arrayObjectScripts[i].myMieter)
            {
                array.Add(mapScript_.arrayObjectScripts[i].ID);
            }
            if (m == 1 && (mapScript_.arrayObjectScripts[i].isOnRenovierung || mapScript_.arrayObjectScripts[i].isAbgebrannt || mapScript_.arrayObjectScripts[i].keinStrom || mapScript_.arrayObjectScripts[i].keinWasser || mapScript_.arrayObjectScripts[i].keinMultimedia || !mapScript_.arrayObjectScripts[i].HasHotelreinigung()))
            {
                array.Add(mapScript_.arrayObjectScripts[i].ID);
            }
            if (m == 2 && !(mapScript_.arrayObjectScripts[i].constructTimer < 0) && !mapScript_.arrayObjectScripts[i].IsTransport())
            {
                array.Add(mapScript_.arrayObjectScripts[i].ID);
            }
        }
        if (array.length <= 0)
        {
            button_KeinMieter_ID = -1;
            return;
        }
        // Sorting the IDs in ascending order gives a fixed cycle order between clicks.
        array.Sort();
        bool found = false;
        for (int i = 0; i < array.length; i++)
        {
            // Picks the ID after the previous one. For example, with IDs [3, 7, 12]: previous 7
            // gives 12, previous 12 (the last one) gives 3, and a previous ID that is not in the
            // list gives 3. The i < length-1 guard sends the last entry to the wrap-around below.
            if ((int)array[i] == this.button_KeinMieter_ID && i < array.length - 1)
            {
                this.button_KeinMieter_ID = (int)array[i + 1];
                found = true;
                break;
            }
        }
        if (!found)
        {
            this.button_KeinMieter_ID = (int)array[0];
        }
        // Closes every room, lift, person and stair detail panel before the new room is selected.
        BUTTON_Close_RoomMiete();
        BUTTON_Close_RoomEigener();
        BUTTON_Close_RoomEigentumswohnung();
        BUTTON_Close_Lift();
        BUTTON_Close_Person();
        BUTTON_Close_Treppe();
        GameObject gameObject;
        // The room's scene object is looked up by its name, "O_" followed by the ID.
        gameObject = GameObject.Find("O_" + this.button_KeinMieter_ID.ToString());
        objectScript component;
        component = (objectScript)gameObject.GetComponent(typeof(objectScript));
        // The room's coordinates are written into mousePos before Pick(true) and the camera jump
        // run, in that order.
        this.mousePos.x = component.GetX();
        this.mousePos.y = component.GetY();
        Pick(true);
        cameraScript_.JumpToRoom(component);
    }

    /// <summary>
    /// Plays sound i with the forcing flag set, using a signature that takes only one parameter.
    /// </summary>
    public virtual void PlaySoundForce(int i)
    {
        PlaySound(i, true);
    }

    /// <summary>
    /// Once per second shows exactly one of three weather icons: night (167) takes priority over
    /// rain (166), and the default is 165. Each object is toggled only when its state has to
    /// change.
    /// </summary>
    public virtual void Update_WetterIcons()
    {
        timerWetterIcon += Time.deltaTime;
        if (!(timerWetterIcon >= 1f))
        {
            return;
        }
        timerWetterIcon = 0f;
        if (mS_.IsNight())
        {
            if (guiObjects[165].activeSelf)
            {
                guiObjects[165].SetActive(false);
            }
            if (guiObjects[166].activeSelf)
            {
                guiObjects[166].SetActive(false);
            }
            if (!guiObjects[167].activeSelf)
            {
                guiObjects[167].SetActive(true);
            }
        }
        else if (mS_.weatherS_.IsRain())
        {
            if (guiObjects[165].activeSelf)
            {
                guiObjects[165].SetActive(false);
            }
            if (!guiObjects[166].activeSelf)
            {
                guiObjects[166].SetActive(true);
            }
            if (guiObjects[167].activeSelf)
            {
                guiObjects[167].SetActive(false);
            }
        }
        else
        {
            if (!guiObjects[165].activeSelf)
            {
                guiObjects[165].SetActive(true);
            }
            if (guiObjects[166].activeSelf)
            {
                guiObjects[166].SetActive(false);
            }
            if (guiObjects[167].activeSelf)
            {
                guiObjects[167].SetActive(false);
            }
        }
    }

    public virtual void BUTTON_KaufeGrundstueck(int i)
    {
        // The land-purchase coroutine from mS_ is started on this MonoBehaviour, so it runs as
        // long as this component's GameObject stays active.
        StartCoroutine(this.mS_.KaufeGrundstueck(i, false));
    }

    /// <summary>
    /// Every 0.1 s refreshes three order slots. Slot k is shown while auftragID[k] is not -1 and is
    /// hidden otherwise. The slot panel is 181+k, its description text 178+k, its XP text 184+k and
    /// its money text 351+k. Both numbers are formatted with GetMoney.
    /// </summary>
    public virtual void Update_AuftragsSlots()
    {
        Update_AuftragsSlotsTimer += Time.deltaTime;
        if (!(Update_AuftragsSlotsTimer >= 0.1f))
        {
            return;
        }
        Update_AuftragsSlotsTimer = 0f;
        if (auftragsS_.auftragID[0] != -1)
        {
            if (!guiObjects[181].activeSelf)
            {
                guiObjects[181].SetActive(true);
            }
            ((Text)guiObjects[178].GetComponent(typeof(Text))).text = auftragsS_.Auftrag(0, true, false, false);
            ((Text)guiObjects[184].GetComponent(typeof(Text))).text = mS_.GetMoney(auftragsS_.auftragXP[0]);
            ((Text)guiObjects[351].GetComponent(typeof(Text))).text = mS_.GetMoney(auftragsS_.GetAuftragMoney(0));
        }
        else if (guiObjects[181].activeSelf)
        {
            guiObjects[181].SetActive(false);
        }
        if (auftragsS_.auftragID[1] != -1)
        {
            if (!guiObjects[182].activeSelf)
            {
                guiObjects[182].SetActive(true);
            }
            ((Text)guiObjects[179].GetComponent(typeof(Text))).text = auftragsS_.Auftrag(1, true, false, false);
            ((Text)guiObjects[185].GetComponent(typeof(Text))).text = mS_.GetMoney(auftragsS_.auftragXP[1]);
            ((Text)guiObjects[352].GetComponent(typeof(Text))).text = mS_.GetMoney(auftragsS_.GetAuftragMoney(1));
        }
        else if (guiObjects[182].activeSelf)
        {
            guiObjects[182].SetActive(false);
        }
        if (auftragsS_.auftragID[2] != -1)
        {
            if (!guiObjects[183].activeSelf)
            {
                guiObjects[183].SetActive(true);
            }
            ((Text)guiObjects[180].GetComponent(typeof(Text))).text = auftragsS_.Auftrag(2, true, false, false);
            ((Text)guiObjects[186].GetComponent(typeof(Text))).text = mS_.GetMoney(auftragsS_.auftragXP[2]);
            ((Text)guiObjects[353].GetComponent(typeof(Text))).text = mS_.GetMoney(auftragsS_.GetAuftragMoney(2));
        }
        else if (guiObjects[183].activeSelf)
        {
            guiObjects[183].SetActive(false);
        }
    }

    /// <summary>
    /// Plays the slot's show animation only if the slot holds an order, no animation is running on
    /// it, and it is marked as hidden. bufferAuftragHide then marks it as shown so that repeated
    /// enter events do not replay the animation.
    /// </summary>
    public virtual void PointerEnter_Auftrag(int i)
    {
        if (this.auftragsS_.auftragID[i] != -1 && !((Animation)this.guiObjects[181 + i].GetComponent(typeof(Animation))).isPlaying && this.bufferAuftragHide[i])
        {
            ((Animation)guiObjects[181 + i].GetComponent(typeof(Animation))).Play("auftrag");
            this.bufferAuftragHide[i] = false;
        }
    }

    public virtual void PointerExit_Auftrag(int i)
    {
        Toggle component;
        component = (Toggle)guiObjects[187 + i].GetComponent(typeof(Toggle));
        // A slot whose toggle (187+i) is on stays shown. Otherwise the hide animation plays once
        // and the slot is marked hidden again, so the next pointer enter can show it.
        if (!component.isOn && !this.bufferAuftragHide[i])
        {
            ((Animation)guiObjects[181 + i].GetComponent(typeof(Animation))).Play("auftragHide");
            this.bufferAuftragHide[i] = true;
        }
    }
}
