using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

// Reads the saved level's file (Resources/Levels/LevelN.xml) in Awake and keeps its values for the level's scripts.
public class XmlBossScript : MonoBehaviour 
{
	public bool IsLevelDataBeenLoaded;

	public Vector3 PlayerStartPosition1;
	public Vector3 PlayerStartPosition2;

	public Vector3 ArenaFreeSpace1Min;
	public Vector3 ArenaFreeSpace1Max;
	public Vector3 ArenaFreeSpace2Min;
	public Vector3 ArenaFreeSpace2Max;
	public Vector3 ArenaFreeSpace3Min;
	public Vector3 ArenaFreeSpace3Max;

	public int NoOfDiamondsPresent;
	public int NoOfEnemiesPresent;

	// Borders of the walk area; the Y pair bounds world z.
	public float PlayerPosMinX;
	public float PlayerPosMaxX;
	public float PlayerPosMinY;
	public float PlayerPosMaxY;

	public List<bool> lstSingleBirthFlags = new List<bool>();
	public List<Vector3> lstLevelBlockVectors = new List<Vector3>();

	public Vector3 GameCageLocation;
	public Vector3 GameProp1Location;

	void Awake()
	{
		IsLevelDataBeenLoaded = false;

		int localCurrentLevel = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		TextAsset levelFile = (TextAsset)Resources.Load("Levels/Level" + localCurrentLevel, typeof(TextAsset));

		LevelInfo levelInfo = (LevelInfo)new XmlSerializer(typeof(LevelInfo)).Deserialize(new StringReader(levelFile.text));
		BasicSet basicSet = levelInfo.basicSetOne;

		PlayerStartPosition1 = GetVectorFromText(basicSet.playerposition1);
		PlayerStartPosition2 = GetVectorFromText(basicSet.playerposition2);

		GetFreeSpaceFromText(basicSet.freespaces1, out ArenaFreeSpace1Min, out ArenaFreeSpace1Max);
		GetFreeSpaceFromText(basicSet.freespaces2, out ArenaFreeSpace2Min, out ArenaFreeSpace2Max);
		GetFreeSpaceFromText(basicSet.freespaces3, out ArenaFreeSpace3Min, out ArenaFreeSpace3Max);

		NoOfDiamondsPresent = basicSet.diamondnum;
		NoOfEnemiesPresent = basicSet.enemynum;

		// Borders read minX,maxX,minY,maxY.
		string[] borders = basicSet.borders.Split(',');
		PlayerPosMinX = float.Parse(borders[0], CultureInfo.InvariantCulture);
		PlayerPosMaxX = float.Parse(borders[1], CultureInfo.InvariantCulture);
		PlayerPosMinY = float.Parse(borders[2], CultureInfo.InvariantCulture);
		PlayerPosMaxY = float.Parse(borders[3], CultureInfo.InvariantCulture);

		lstSingleBirthFlags.Clear();
		lstLevelBlockVectors.Clear();
		for (int i = 0; i < levelInfo.OneSingleSet.lstPositions.Length; i++)
		{
			lstLevelBlockVectors.Add(GetVectorFromText(levelInfo.OneSingleSet.lstPositions[i]));
			// BlockType holds one digit per position; 1 means that block stands.
			lstSingleBirthFlags.Add(basicSet.blocktype[i] == '1');
		}

		GameCageLocation = GetVectorFromText(basicSet.cageposition1);
		GameProp1Location = GetVectorFromText(basicSet.propposition1);

		IsLevelDataBeenLoaded = true;
	}

	// A point reads x,y,z.
	Vector3 GetVectorFromText(string pointText)
	{
		string[] parts = pointText.Split(',');
		return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture),
		                   float.Parse(parts[1], CultureInfo.InvariantCulture),
		                   float.Parse(parts[2], CultureInfo.InvariantCulture));
	}

	// A free space reads minX,minY,minZ;maxX,maxY,maxZ.
	void GetFreeSpaceFromText(string spaceText, out Vector3 spaceMin, out Vector3 spaceMax)
	{
		string[] corners = spaceText.Split(';');
		spaceMin = GetVectorFromText(corners[0]);
		spaceMax = GetVectorFromText(corners[1]);
	}
}
