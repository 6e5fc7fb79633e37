/*
 * Builds a level from an XML text asset and can write the current layout back to an XML file.
 * LoadXML clears GameManager's avoid list and the old objects, then reads the hints, blocks,
 * fruits and targets, each by the order of child nodes. Every entry is passed to CreateBlock or
 * CreateFruit, which map its name to a prefab index, instantiate it and parent it under the blocks
 * or fruits parent. CreateFruit counts collectibles and registers them with the goal dialog, so
 * goalScript must be fetched first; after parsing, the dialog is set up and each fruit gets its
 * target position. SaveXML walks the same two parents to write every child out again through
 * LevelXMLWriter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;

public class CreateXMLTextFile : MonoBehaviour {
	/// <summary>
	/// Hazards created by CreateFruit send their messages to this object through
	/// RottenFruitCollider.goMessageReceiver.
	/// </summary>
	public GameObject goPlayer;

	private string filePath;

	public string fileName = "level1.xml";											// name of the file to be saved
	public string pathName = "/../Levels";											// the folder to where the file is saved
	public int levelNum;																// level number, causes change of file name
	
	public int targetAppleCount = 2;												// target count of apples for current level
	public int targetOrangeCount = 2;												// target count of oranges for current level
	public int targetBananaCount = 2;												// target count of bananas for current level
	
	public float targetTime1;														// target time for current level
	public float targetTime2;														// target time for current level
	public float targetTime3;														// target time for current level
	
	public TextAsset[] levelXML;													// array of level-xml files
	public GameObject[] blockPrefabs;												// blocks prefabs available for level editing
	public GameObject[] fruitPrefabs;												// fruit prefabs available for level editing

	public Transform goBlocksParent;												// blocks parent for level
	public Transform goFruitsParent;												// fruits parent for level
	public GameObject goFruitMsgReceiver;											// fruit destination message container
	
	/// <summary>
	/// Raised once per collectible made by CreateFruit and reset to zero in ClearLevel, so it
	/// counts only the level loaded last.
	/// </summary>
	public int LvlObjCount;															// total fruit count for current level
	
	/// <summary>
	/// Shared by the switch and the instantiation step in CreateFruit and CreateBlock: it holds the
	/// chosen prefab first and then the new instance.
	/// </summary>
	private GameObject go;															// temporary container
	private bool valid;																// bool value for fruit/block validity
	
	private Vector3 pos;															// temporary vector container
	private float x;
	private float y;
	private float z;
	
	public string LevelInfoTxt1;													// hint for level, shown at level start
	public string LevelInfoTxt2;													// hint for level, shown at level start
	public string LevelInfoTxt3;													// hint for level, shown at level start
	
	private bool bFruitCollider;													// bool to define if item is a fruit
	private bool bRottenFruitCollider;												// bool to define if item is a rotten fruit
	private bool bIsAnimal;															// bool to define if item is an animal
	
	private GoalDialogScript goalScript;											// target script link
	private FruitCollider fruitScript;												// fruit script link
	
	private bool isFood; 
	
	static private Dictionary<string, int> ex;
	static private Dictionary<string, int> ey;
	
	// init variables
	void Start () {
		// Example: levelNum 3 with the default pathName gives Application.dataPath + "/../Levels"
		// + separator + "level3.xml", a folder next to the data folder.
		fileName = "level" + levelNum.ToString() + ".xml";									// get level-xml-name based on levelNum
		filePath= Application.dataPath + pathName + Path.DirectorySeparatorChar + fileName;	// get filepath name for level-xml
	}

	// save level to xml file
	void SaveXML(){
		// determine parameters for xml-level writer-class
		fileName = "level" + levelNum.ToString() + ".xml";
		// The path is rebuilt here because LoadLevel and LoadNextLevel may have changed levelNum
		// since Start.
		filePath= Application.dataPath + pathName + Path.DirectorySeparatorChar + fileName;
		LevelXMLWriter newXMLLevel = new LevelXMLWriter(filePath);
		// define xml root element, level-hints
		newXMLLevel.AddXMLElement("level" + levelNum.ToString(), LevelInfoTxt1, LevelInfoTxt2, LevelInfoTxt3);
		// define targets for level
		newXMLLevel.AddXMLTargets(targetOrangeCount, targetAppleCount, targetBananaCount, targetTime1, targetTime2, targetTime3);
		// write blocks to xml file
		foreach (Transform child in goBlocksParent) {
			// Every child of the blocks parent is written under the tag "block", which LoadXML
			// later selects with //Level/block.
			newXMLLevel.AddXMLElementBlock(child.transform, "block");
		}		
		// write fruits to xml file
		foreach (Transform child in goFruitsParent) {
			// Hazards are parented under the fruits parent as well, so they are also saved as
			// "fruit" and come back through CreateFruit.
			newXMLLevel.AddXMLElementBlock(child.transform, "fruit");
		}
	   	newXMLLevel.SaveXMLFile();
	}
	
	// reset temp variables
	void ClearLevel(){
		// The count has to be zeroed before CreateFruit runs again, or collectibles from the
		// previous level would still be counted.
		LvlObjCount = 0;
		if (goalScript != null) {
			goalScript.Reset();
		}
		ClearBlocks();
		ClearFruits();
	}
	
	// destroy fruits
	void ClearFruits(){
		if(goFruitsParent != null){
			foreach (Transform child in goFruitsParent) {
				// Unity's Destroy takes effect at the end of the frame, so the old children still
				// appear under the parent for the rest of this frame.
				Destroy(child.gameObject);
			}
		}
	}

	// destroy blocks
	void ClearBlocks(){
		if(goBlocksParent != null){
			foreach (Transform child in goBlocksParent) {
				Destroy(child.gameObject);
			}
		}
	}


	// create fruit from prefab
	void CreateFruit(string name, float x, float y, float z){
		// These flags are fields shared across calls, so they are reset first; otherwise a flag
		// left over from the previous entry would apply to this one.
		valid = false;
		bFruitCollider = false;
		bRottenFruitCollider = false;
		bIsAnimal = false;
		isFood = false;
		
		// A name that matches no case leaves valid false, so nothing is created or counted.
		// Collectibles come from fruitPrefabs and raise LvlObjCount; hazards come from
		// blockPrefabs, are not counted, and add their kind to the avoid list.
		switch (name) {
			// new
			case "Coin1":
				LvlObjCount ++;
				go = fruitPrefabs[3];
				bFruitCollider = true;
				valid = true;
				break;
			// new
			case "Bone1":
				LvlObjCount ++;
				go = fruitPrefabs[4];
				bFruitCollider = true;
				// isFood later makes the instance call FruitCollider.SetFood.
				isFood = true;
				valid = true;
				break;
			// new
			case "Steak1":
				LvlObjCount ++;
				go = fruitPrefabs[5];
				bFruitCollider = true;
				isFood = true;
				valid = true;
				break;
			// new
			case "Steak2":
				LvlObjCount ++;
				go = fruitPrefabs[6];
				bFruitCollider = true;
				isFood = true;
				valid = true;
				break;
								
			case "Apple":
				LvlObjCount ++;
				go = fruitPrefabs[0];
				bFruitCollider = true;
				valid = true;
				break;
			case "Banana":
				LvlObjCount ++;
				go = fruitPrefabs[1];
				bFruitCollider = true;
				valid = true;
				break;
			case "Orange":
				LvlObjCount ++;
				go = fruitPrefabs[2];
				bFruitCollider = true;
				valid = true;
				break;
			// new, bowl
			case "Bowl":
				LvlObjCount ++;
				go = fruitPrefabs[7];
				bFruitCollider = true;
				valid = true;
				isFood = true;
				break;
			// new, bone
			case "RottenBone":
				GameManager.Instance.AddAvoidObject("RottenBone");
				go = blockPrefabs[27];
				valid = true;
				bRottenFruitCollider = true;
				break;
			case "RottenApple":
				go = blockPrefabs[14];
				valid = true;
				bRottenFruitCollider = true;
				break;
			case "RottenOrange":
				go = blockPrefabs[15];
				valid = true;
				bRottenFruitCollider = true;
				break;
			case "RottenBanana":
				go = blockPrefabs[16];
				valid = true;
				bRottenFruitCollider = true;
				break;
			// new, monkey1
			case "Monkey1":
				// All four monkey variants add the same "Monkey" entry and differ only in their
				// prefab index.
				GameManager.Instance.AddAvoidObject("Monkey");
				go = blockPrefabs[17];
				valid = true;
				bIsAnimal = true;
				break;
			// new, monkey1.5
			case "Monkey1.5":
				GameManager.Instance.AddAvoidObject("Monkey");
				go = blockPrefabs[18];
				valid = true;
				bIsAnimal = true;
				break;
			// new, monkeyL1
			case "MonkeyL1":
				GameManager.Instance.AddAvoidObject("Monkey");
				go = blockPrefabs[19];
				valid = true;
				bIsAnimal = true;
				break;
			// new, monkeyL1.5
			case "MonkeyL1.5":
				GameManager.Instance.AddAvoidObject("Monkey");
				go = blockPrefabs[20];
				valid = true;
				bIsAnimal = true;
				break;
				
			// new, death fish
			case "DeathFish":
				GameManager.Instance.AddAvoidObject("DeathFish");
				go = blockPrefabs[28];
				valid = true;
				bRottenFruitCollider = true;
				break;
				
			// new, sand storm
			case "Sandstrom":
				GameManager.Instance.AddAvoidObject("Sandstrom");
				go = blockPrefabs[34];
				valid = true;
				bRottenFruitCollider = true;
				break;
			// new, sand storm M left
			case "SandstromML":
				GameManager.Instance.AddAvoidObject("Sandstrom");
				go = blockPrefabs[35];
				valid = true;
				bRottenFruitCollider = true;
				break;
			// new, sand storm M right
			case "SandstromMR":
				GameManager.Instance.AddAvoidObject("Sandstrom");
				go = blockPrefabs[36];
				valid = true;
				bRottenFruitCollider = true;
				break;
		}
		// instantiate fruit from prefab
		if(valid){
			pos.x = x;
			pos.y = y;
			pos.z = z;
			// The instance replaces the prefab in go. The cast with "as" gives null if the result
			// is not a GameObject, and that case is skipped.
			go = Instantiate(go, pos, Quaternion.identity) as GameObject;
			if(go != null){
				go.transform.parent = goFruitsParent;
				// The instance's name is replaced with the XML key, dropping Unity's "(Clone)"
				// suffix, because the goal dialog lookup at the end of LoadXML uses this name.
				go.gameObject.name = name;
				if(bFruitCollider){
					if(goalScript != null){
						// goalScript is only assigned in LoadXML; while it is null, the fruit is
						// not registered as a goal target.
						goalScript.AddTarget(go);
					}
					// Every collectible prefab must carry a FruitCollider, because GetComponent is
					// used here without a null check.
					go.gameObject.GetComponent<FruitCollider>().SetMessageReceiver(goFruitMsgReceiver);
					if(isFood){
						go.gameObject.GetComponent<FruitCollider>().SetFood();
					}
				}
				if(bRottenFruitCollider){
					go.gameObject.GetComponent<RottenFruitCollider>().goMessageReceiver = goPlayer;
				}
				if(bIsAnimal){
					// Animal prefabs must have a child named "RottenFruit" with a
					// RottenFruitCollider; the collider sits on that child and not on the root.
					go.transform.FindChild("RottenFruit").GetComponent<RottenFruitCollider>().goMessageReceiver = goPlayer;
				}	
			}
		}
	}
	

	// create block from prefab
	void CreateBlock(string name, float x, float y, float z){
		valid = false;
		// These indices are mixed in with the hazard indices used by CreateFruit (14 to 20, 27, 28
		// and 34 to 36), so the blockPrefabs array must keep its order.
		switch (name) {
		// new
			case "Block1":
				go = blockPrefabs[0];
				valid = true;
				break;
			// new
			case "Finnish":
				go = blockPrefabs[1];
				valid = true;
				break;

			// new
			case "BlockM":
				go = blockPrefabs[2];
				valid = true;
				break;
			// new
			case "TuiranThree":
				go = blockPrefabs[3];
				valid = true;
				break;
			// new, desert break block
			case "DesertBreakBlock":
				// Breakable desert and dirt blocks are placed as blocks but still add their kind
				// to the avoid list.
				GameManager.Instance.AddAvoidObject("DesertBreakBlock");
				go = blockPrefabs[39];
				valid = true;
				break;
			// new
			case "DirtBlock":
				GameManager.Instance.AddAvoidObject("DirtBlock");
				go = blockPrefabs[4];
				valid = true;
				break;

				// new
			case "DirtBlockM":
				GameManager.Instance.AddAvoidObject("DirtBlock");
				go = blockPrefabs[5];
				valid = true;
				break;
			// new
			case "Palm":
				go = blockPrefabs[6];
				valid = true;
				break;

			// new
			case "JungleBush":
				go = blockPrefabs[7];
				valid = true;
				break;

				// new
			case "JungleBlock1":
				go = blockPrefabs[8];
				valid = true;
				break;
			// new, jungleblock2
			case "JungleBlock2":
				go = blockPrefabs[9];
				valid = true;
				break;
			// new
			case "JungleBlockM":
				go = blockPrefabs[10];
				valid = true;
				break;
			// new, large haystack
			case "Grass1":
				go = blockPrefabs[11];
				valid = true;
				break;
			// new, medium haystack
			case "Grass2":
				go = blockPrefabs[12];
				valid = true;
				break;
			// new, small haystack
			case "Grass3":
				go = blockPrefabs[13];
				valid = true;
				break;
				// new, jungleblocks1small
			case "JungleBlockS1":
				go = blockPrefabs[21];
				valid = true;
				break;
				// new, jungleblocks2small
			case "JungleBlockS2":
				go = blockPrefabs[22];
				valid = true;
				break;
				// new, jungleblockMsmall
			case "JungleBlockSM":
				go = blockPrefabs[23];
				valid = true;
				break;
				// new, jungleblockssmallleft
			case "JungleBSLeft":
				go = blockPrefabs[24];
				valid = true;
				break;
				// new, jungleblockssmallright
			case "JungleBSRight":
				go = blockPrefabs[25];
				valid = true;
				break;
				// new, cactus
			case "Cactus":
				go = blockPrefabs[29];
				valid = true;
				break;
				// new desert1
			case "DesertBlock1":
				go = blockPrefabs[30];
				valid = true;
				break;
				// new desertM
			case "DesertBlockM":
				go = blockPrefabs[31];
				valid = true;
				break;
				// new desertML
			case "DesertBlockML":
				go = blockPrefabs[32];
				valid = true;
				break;
				// new desertMR
			case "DesertBlockMR":
				go = blockPrefabs[33];
				valid = true;
				break;
				// new cactussmall
			case "CactusSmall":
				go = blockPrefabs[37];
				valid = true;
				break;
				// new varpu
			case "Varpu":
				go = blockPrefabs[38];
				valid = true;
				break;
		
		}
		// instantiate block from prefab
		if(valid){
			pos.x = x;
			pos.y = y;
			pos.z = z;
			go = Instantiate(go, pos, Quaternion.identity) as GameObject;
			if(go != null){
				go.transform.parent = goBlocksParent;
				go.gameObject.name = name;
			}
		}
	}
	
	// restart current level
	public void LoadCurrentLevel(){
		// Reloads the same levelNum; LoadXML clears the current objects before it rebuilds them.
		LoadXML(levelNum);
	}

	// load specfied level
	public void LoadLevel(int lvl){
		if (lvl <= levelXML.Length) {
			levelNum = lvl;
			LoadXML(levelNum);
		}
	}	

	// load next level
	public void LoadNextLevel(){
		// Example: with 5 level assets and levelNum 5, levelNum is not increased and level 5 is
		// loaded again.
		if (levelNum < levelXML.Length) {
			levelNum++;
		}
		LoadXML(levelNum);
	}
	
	// load specified level
	void LoadXML(int level){
		// The list is cleared first so that the creation calls below refill it only with this
		// level's hazards.
		GameManager.Instance.avoidObjects.Clear();
		// The goal dialog is fetched before ClearLevel runs, so its Reset and the AddTarget calls
		// reach it even on the first load.
		if(goalScript == null){
			goalScript = goFruitMsgReceiver.GetComponent<GoalDialogScript>();
		}
		// make sure level exists
		if(levelXML.Length >= level){
			// reset variables
			ClearLevel();
			// fetch text from file
			string txt = levelXML[level-1].text;

			// parse Xml file
			XmlDocument newXmlDoc = new XmlDocument();
			newXmlDoc.Load(new StringReader(txt));
			string xmlPathPattern = "//Level/LevelData";
			// parse level-hints
			XmlNodeList newXmlNode = newXmlDoc.SelectNodes(xmlPathPattern);	
			// The hints are read by position: the first child of LevelData is skipped, and the
			// next three children become hints 1 to 3. Element names are not checked.
			foreach (XmlNode node in newXmlNode) {
				XmlNode nameNode = node.FirstChild;
				XmlNode info1Node = nameNode.NextSibling;
				LevelInfoTxt1 = info1Node.InnerXml;
				XmlNode info2Node = info1Node.NextSibling;
				LevelInfoTxt2 = info2Node.InnerXml;
				XmlNode info3Node = info2Node.NextSibling;
				LevelInfoTxt3 = info3Node.InnerXml;

			}
			// parse blocks
			xmlPathPattern = "//Level/block";
			newXmlNode = newXmlDoc.SelectNodes(xmlPathPattern);	
			// create blocks based on coordinates
			foreach (XmlNode node in newXmlNode) {
				// Each block is read as four children in a fixed order: name, x, y, z.
				XmlNode nameNode = node.FirstChild;
				XmlNode xPosNode = nameNode.NextSibling;
				XmlNode yPosNode = xPosNode.NextSibling;
				XmlNode zPosNode = yPosNode.NextSibling;
				// If any coordinate fails to parse, the entry is skipped silently; the empty catch
				// also swallows exceptions thrown while the block is created.
				try {
					// InvariantCulture makes a value such as "1.5" parse with a dot on any system
					// locale.
					pos.x = float.Parse(xPosNode.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					pos.y = float.Parse(yPosNode.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					pos.z = float.Parse(zPosNode.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					CreateBlock(nameNode.InnerXml, pos.x, pos.y, pos.z);
				}
				catch {
				}
			}
			// parse fruits
			xmlPathPattern = "//Level/fruit";
			newXmlNode = newXmlDoc.SelectNodes(xmlPathPattern);	
			// create fruits based on coordinates
			foreach (XmlNode node in newXmlNode) {
				XmlNode nameNode = node.FirstChild;
				XmlNode xPosNode = nameNode.NextSibling;
				XmlNode yPosNode = xPosNode.NextSibling;
				XmlNode zPosNode = yPosNode.NextSibling;
				try {
					pos.x = float.Parse(xPosNode.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					pos.y = float.Parse(yPosNode.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					pos.z = float.Parse(zPosNode.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					CreateFruit(nameNode.InnerXml, pos.x, pos.y, pos.z);
				}
				catch {
				}
			}
			// parse level targets
			xmlPathPattern = "//Level/targets";
			newXmlNode = newXmlDoc.SelectNodes(xmlPathPattern);	
			foreach (XmlNode node in newXmlNode) {
				// Read in the order orange, apple, banana, then time1 to time3, which matches the
				// argument order of AddXMLTargets in SaveXML.
				XmlNode orangeNode = node.FirstChild;
				XmlNode appleNode = orangeNode.NextSibling;
				XmlNode bananaNode = appleNode.NextSibling;
				XmlNode time1Node = bananaNode.NextSibling;
				XmlNode time2Node = time1Node.NextSibling;
				XmlNode time3Node = time2Node.NextSibling;
				try {
					// The counts use the current culture, while the times below use
					// InvariantCulture.
					targetOrangeCount = int.Parse(orangeNode.InnerXml);
					targetAppleCount = int.Parse(appleNode.InnerXml);
					targetBananaCount = int.Parse(bananaNode.InnerXml);
					
					targetTime1 = float.Parse(time1Node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					targetTime2 = float.Parse(time2Node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					targetTime3 = float.Parse(time3Node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
					
					goFruitMsgReceiver.GetComponent<GoalDialogScript>().SetTargetTimes(targetTime1, targetTime2, targetTime3);
				}
				catch {
					// Values parsed before a failure keep their new values; the later ones keep
					// the previous level's values.
					continue;
				}
			}
		}
		// Set up target dialog
		if(goalScript != null){
			// Runs after every fruit has been registered with AddTarget, so the dialog is built
			// from the complete set.
			goalScript.SetupGoalDialog();
		}
		// Update fruit targets
		foreach (Transform child in goFruitsParent.transform) {
			fruitScript = child.GetComponent<FruitCollider>();
			if(fruitScript != null){
				fruitScript.targetPos = goalScript.GetPosition(child.name);
			}
		}
	}
}
