/*
 * Holds fixed-size string tables: 700 texts, 152 room entries, and small arrays for scenarios,
 * ambience and backgrounds.
 */
using System;
using UnityEngine;

[Serializable]
public class textScript : MonoBehaviour
{
	public string[] text = new string[700];
	public string[] rooms = new string[152];
	public string[] scenario = new string[2];
	public string[] scenarioDesc = new string[2];
	public string[] scenarioParam = new string[2];
	public string[] ambience = new string[3];
	public string[] backgrounds = new string[3];
}
