/*
 * Keeps one level-progress record that lives across scenes and mirrors it in a binary file under
 * the persistent data path. The first instance to wake becomes the shared static instance and
 * loads the file. When no file exists, or clearFile is set, it creates a fresh one with only the
 * first level open. The file holds an int count followed by one int per level, where 0 means
 * unlocked and any other value means locked. UnlockNextLevel rewrites the whole file each time it
 * opens a level, and other scripts read progress through getLevel and selectedLevel.
 */
using UnityEngine;
using System;
using System.IO;

public class LevelController : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake; later duplicates destroy themselves, so scripts in every scene reach
	/// the same record through this field.
	/// </summary>
	public static LevelController control;

	public int selectedLevel;
	public bool clearFile;

	public int highestUnlockedLevel;

	public int totalLevels = 33;
	
	private Levels levels = new Levels();
	
	void Awake () {
		if (control == null) {
			DontDestroyOnLoad(gameObject);
			control = this;
			Load();

		}else if (control != this) {
			Destroy (gameObject);
		}
	}
	
	public void Load() {
		if(File.Exists(Application.persistentDataPath + "/levelInfo.dat") && !clearFile) {
			FileStream file = File.Open(Application.persistentDataPath + "/levelInfo.dat", FileMode.Open);
			try {
				levels = ReadLevels(file);
			} catch (EndOfStreamException) {
				// A save cut short, e.g. by a kill during its write, is dropped and made afresh.
				file.Close();
				File.Delete(Application.persistentDataPath + "/levelInfo.dat");
				Load();
				return;
			}
			
			// Keeps the last index whose entry is 0, so entries 0,0,0,1 give highestUnlockedLevel
			// 2; if no entry is 0 the field keeps its prior value.
			for(int i = 0; i < levels.level.Length; i++) { 
				if(levels.level[i] == 0) {
					highestUnlockedLevel = i ;
				}
			}
			
			file.Close();
		} else {
			FileStream file = File.Create(Application.persistentDataPath + "/levelInfo.dat");
			
			// Fresh record: index 0 holds 0 (unlocked) and every other index holds 1 (locked),
			// giving 33 entries with the default totalLevels.
			levels.level = new int[totalLevels];
			
			for(int i = 0; i < levels.level.Length; i ++) {
				if(i == 0) {
					levels.level[i] = 0;
				} else {
					levels.level[i] = 1;
				}
			}		
			
			highestUnlockedLevel = 0;
			
			WriteLevels(file,levels);
			file.Close ();
		}
		
		Debug.Log ("Highest Level : " + highestUnlockedLevel);
	}
	
	public void Save() {
		
	}
	
	public void UnlockNextLevel () {
		// Level numbers are 1-based while entries are 0-based, so winning level n writes index n,
		// which is level n+1; at n equal to totalLevels there is no next entry.
		if (selectedLevel == totalLevels) {
			return;
		}
		// An already unlocked entry leaves the record and the file untouched.
		if (levels.level[selectedLevel] == 0) {
			return;
		}
		
		levels.level[selectedLevel] = 0;
		highestUnlockedLevel = selectedLevel;
		
		// File.Create truncates, so the whole record is written again from the start.
		FileStream file = File.Create(Application.persistentDataPath + "/levelInfo.dat");
		WriteLevels (file,levels);
		file.Close();
	}
	
	public int getLevel (int index) {
		return levels.level[index];
	}
		

	
	/// <summary>
	/// Maps a 1-based level to a belt label that ends in a space, using inclusive upper bounds; for
	/// example 10 passes 3, 6 and 8 and stops at 11, giving Green, and anything above 28 is Black.
	/// </summary>
	public string getLevelName (int level) {
		
		if (level <= 3) {
			return "White Belt ";	
		}
		
		if (level <= 6) {
			return "Yellow Belt ";	
		}
		
		if (level <= 8) {	
			return "Orange Belt ";	
		}
		
		if (level <= 11) {			
			return "Green Belt ";	
		}
		
		if (level <= 15) {			
			return "Purple Belt ";	
		}
		
		if (level <= 19) {
			return "Blue Belt ";
		}
		
		if (level <= 23) {			
			return "Brown Belt ";	
		}
		
		if (level <= 28) {	
			return "Red Belt ";	
		}
		
		return "Black Belt ";
	}

	/// <summary>
	/// Reads the count first and then that many ints; a file shorter than its count claims throws
	/// EndOfStreamException, which Load handles by recreating the file.
	/// </summary>
	static Levels ReadLevels (Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		Levels result = new Levels();
		result.level = new int[reader.ReadInt32()];
		
		for(int i = 0; i < result.level.Length; i++) {
			result.level[i] = reader.ReadInt32();
		}
		
		return result;
	}
	
	/// <summary>
	/// Writes the same layout that ReadLevels expects, then flushes before the caller closes the
	/// stream.
	/// </summary>
	static void WriteLevels (Stream stream, Levels data) {
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(data.level.Length);
		
		for(int i = 0; i < data.level.Length; i++) {
			writer.Write(data.level[i]);
		}
		
		writer.Flush();
	}
	
}

[Serializable]
class Levels {
	public int[] level;	
}
