/*
 * Asset holding a level list; SetData applies prefs for levels whose LevelID matches.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Levels", menuName = "LevelsData")]
public class LevelData : ScriptableObject
{
    [SerializeField]
	public List<Level> levels;
	
	public void SetData(int levelID)
	{
		// Every match is applied, not just the first; no match does nothing.
		foreach(Level level in levels)
		{
			if(levelID == level.LevelID)
			{
				level.SetLevelPrefs();
			}
		}
	}

	public void AddLevel(Level level)
	{
		levels.Add(level);
	}
}
