using UnityEngine;
using System.Xml;

//not a monobehavior!
public class LevelInfo :System.IEquatable<LevelInfo> {


	//number of total blocks
	public int blockCount {get; private set;}
	
	public string originalName;

	public float length;  //offseted by deltaDistance for every block (60)
	public System.Collections.Generic.List<MetaBlock> metablocks;
	public System.Collections.Generic.List<string> bridges;
	
	public Options options;
	
	public string introDescription;
	public string outroDescription;

	
	
	//constructor from xml file
	public LevelInfo(string path ) {
		
		metablocks = new System.Collections.Generic.List<MetaBlock> ();
		bridges = new System.Collections.Generic.List<string>();
		
		//loading xml from path
		TextAsset textAsset = Resources.Load (path) as TextAsset;
		// Only logs; textAsset.text on the next line then throws on a null asset.
		if (textAsset == null) {
			Debug.LogError("failed miserably to load xml, path: " + path);
		}
		string xmlText = textAsset.text;
		
		
		
		
		//load xml
		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		// A null resolver stops the parser from fetching external entities or DTDs.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlText); // load the file.
		
		//getting and setting description...
		XmlNode descrNode = xmlDoc.SelectSingleNode ("/level/descriptions");
		XmlNode introNode = descrNode.SelectSingleNode ("intro");
		XmlNode outroNode = descrNode.SelectSingleNode ("outro");
		
		introDescription = introNode.InnerText;
		outroDescription = outroNode.InnerText;
		
		//getting and settig options
		XmlNode optionsNode = xmlDoc.SelectSingleNode("/level/options"); 
		XmlNode numMovLvlsNode = optionsNode.SelectSingleNode("numMovementLevels");
		string valueS = numMovLvlsNode.InnerText;
		int numMovLvls = XmlConvert.ToInt32 (valueS);
		
		XmlNode shootEnableNode = optionsNode.SelectSingleNode("shootingEnabled");
		string valueB = shootEnableNode.InnerText;
		bool shootEnable = XmlConvert.ToBoolean (valueB);
		
		
		this.options = new Options(numMovLvls, shootEnable);
		
		//n is number of bridge1(o) or  bridge2 (v)
		System.Xml.XmlNodeList bridgesNodes = xmlDoc.SelectNodes ("/level/bridges/bridge");
		foreach (System.Xml.XmlNode bridgeNode in bridgesNodes) {
			bridges.Add(bridgeNode.InnerText);
		}
		
		//for every metablock
		blockCount = 0;
		System.Xml.XmlNodeList metablocksNodes = xmlDoc.SelectNodes("/level/metablocks/metablock");
		foreach (System.Xml.XmlNode metablockNode in metablocksNodes) {
			
			//get count n of blocks in this meatblock
			string blockCountStr = metablockNode.SelectSingleNode("@blockCount").Value;
			int blockCount = XmlConvert.ToInt32(blockCountStr);
			
			this.blockCount += blockCount; //overall block count
			//-----------------
			
			//bridge difficulty - bridge after every block in metablock
			//bridges difficulty is same for every bridge in one metablock (just for simplicity)
			string bridgeDiffStr = metablockNode.SelectSingleNode("@bridgeDifficulty").Value; //value is in stadard 0-1 difficulty in xml
			int bridgeDifficulty = XmlConvert.ToInt32(bridgeDiffStr);
			
			
			MetaBlock metablock = new MetaBlock(blockCount, bridgeDifficulty );
			
			//for every block (type1, type2, ....) in metablock get block difficulty and block type
			System.Xml.XmlNodeList children = metablockNode.ChildNodes;
			// Only element children are blocks; comments and other nodes are skipped.
			foreach (System.Xml.XmlNode childNode in children) {
				if (childNode.NodeType != System.Xml.XmlNodeType.Element) continue;
				//parse difficulty in xml
				string diffStr = childNode.SelectSingleNode("@difficulty").Value;
				int diffInt = XmlConvert.ToInt32(diffStr);
				
				//parse type
				BlockEl block = new BlockEl(childNode.InnerText, diffInt );
				metablock.addBLock(block);
			}
			metablocks.Add (metablock);
			//----------------
		}
		
		string sep = "Levels/";
		// Assumes path starts with "Levels/", so "Levels/level1" gives the name "level1".
		originalName = path.Substring (sep.Length);
		
		
		//length calculation
		int overallSegments = 0;
		foreach(MetaBlock m in metablocks) {
			overallSegments += m.blockCount;
		}
		// 80 units per segment, the same steps the generator takes; 10 segments give 800.
		length = overallSegments * Block.blockLength + overallSegments * Block.bridgeLength; //block lenght + bridgelenght...
		
	}
	
	//for comparison on levelLock
	public bool Equals(LevelInfo l)
	{
		// Levels are equal when their names match; a null argument throws.
		if (l.originalName == originalName) {
			return true;
		}
		
		return false;
	}
	
	//for debug
	public string getString() {
		
		string s = "<name:" + originalName + " length:"+ length;
		
		s += " " + options.getString ();
		
		//bridge names appended!
		s += " (bridges:";
		foreach (string b in bridges) {
			s += b + ",";
		}
		s += ")";
		
		foreach (MetaBlock m in metablocks) {
			s += m.getString ();
		}
		
		s += ">";
		
		return s;
	}
	
	
	//Options, data container class
	public class Options {
		//single type generation options
		public int numMovementLevels;
		
		public bool shootingEnabled;
		
		//commom Constructor
		public Options(int movLevels, bool shootEnable) {
			numMovementLevels = movLevels;
			shootingEnabled = shootEnable;
		}
		
		
		//for debug
		public string getString() {
			
			string s = "[options ";
			s += "numMovLvls:" + numMovementLevels;
			s += " shootEnable:" + shootingEnabled;
			s +="]";
			
			return s;
		}
		
		
	} //end nested class Options
	
	
	//MetaBlock data container class
	public class MetaBlock {
		//containing min. 1 block and 1 bridge

		public int blockCount; //n of blocks in metablock
		public int bridgeDifficulty; //bridge difficulty after every block til end of metablocks
		
		public System.Collections.Generic.List<BlockEl> blocks; //List of BlockEls (blockEl has id and difficulty)
		
		
		public MetaBlock(int blockCount, int diff) {
			this.blockCount = blockCount;
			bridgeDifficulty = diff;
			
			blocks = new System.Collections.Generic.List<BlockEl>();
		}
		
		public void addBLock (BlockEl block) {
			blocks.Add ( block );
		}
		
		//for debug
		public string getString() {
			string s = "|Metablock blockCount:" + blockCount + " bridgeDifficulty: " +bridgeDifficulty + " ";
			
			foreach (BlockEl b in blocks) {
				s+=b.getString();
			}
			s += "|";
			return s;
		}
		
	} //end nested class metablock
	
	//BlockEl data container class
	public class BlockEl {
		//actual structure
		public int difficulty;
		public string id; // bloccks/"blockName"
		
		public BlockEl(string id, int difficulty) {
			this.id = id;
			this.difficulty = difficulty;
		}
		
		
		//for debug
		public string getString() {
			return "(" + id + " diff:" + difficulty + ")";
		}
		
	} //end nested class BlockEl
} //end class
