using UnityEngine;

public class LevelGenerator  {
	
	//generates level based on levelInfo
	//main class for level generation
	public static void generateLevel(LevelInfo levelInfo) {
		
		GameObject levelO = new GameObject ();
		levelO.name = "Level";
		
		//initial block position
		float zDistance = 0.0f;
		
		//angle of turn based on blockwidth 90/30 - four left, four right, stright path
		float alfaAngle = 0.0f;
		
		
		//generate metablocks
		int i = 0; //counter for names
		foreach (LevelInfo.MetaBlock metablock in levelInfo.metablocks ) {
			

			
			//generate level from metablockInfo
			GameObject metablockO = new GameObject ();
			metablockO.transform.position = new Vector3 (0.0f, 0.0f, zDistance); 
			metablockO.name = "Metablock" + i;


			//setting box collider of metablockO over its whole length
			float metablockLength = metablock.blockCount * 80f;
			setMetaBlockBoxCollider(metablockO, metablockLength);
			
			for (int j=0; j<metablock.blockCount; j++) {
				
				//random block index from metablock blocks
				int blockIndex = getRandomBlockIndex (metablock.blocks.Count);
				LevelInfo.BlockEl block = metablock.blocks[blockIndex];
				
				//random angle
				alfaAngle = Random.Range (1, 12) * 30.0f;
				
				//create block
				GameObject blockO = createBlock (block, alfaAngle, zDistance);
				
				//set it as parrent of metablock
				blockO.transform.parent = metablockO.transform; 
				
				
				//set name - for debugging purposes
				blockO.name = "block" + j + " - " + block.id + " (d:" +block.difficulty+")";
				
				//moving zDistance
				zDistance += Block.blockLength;
				
				//add bridge with same alfaAngle
				GameObject bridgeO = createBridge( alfaAngle , zDistance, metablock.bridgeDifficulty, levelInfo.bridges);
				bridgeO.transform.parent = metablockO.transform;
				
				
				//moving zDistance by length of bridge
				zDistance += Block.bridgeLength;
				
			}	//end for every block in metablock
			
			i++ ;//ad index
			

			//set parent to level object
			metablockO.transform.parent = levelO.transform;
			
		} //end for every metablock in list
		

		
		
		
	}
	
	
	private static int getRandomBlockIndex(int max) {
		// Throws if the metablock lists no blocks, since Range(0, 0) returns 0.
		return Random.Range (0, max); //max is not included...
	}
	
	
	private static void setMetaBlockBoxCollider(GameObject metablockObj, float metaBlockLength) {
		//box collider
		metablockObj.AddComponent ("BoxCollider");
		BoxCollider metablockCollider = metablockObj.collider as BoxCollider;
		metablockCollider.isTrigger = true;
		metablockCollider.size = new Vector3 (30.0f, 30.0f, metaBlockLength);	//z size is metablock length...
		// The center is moved by half the length, so the box runs from the metablock origin to its
		// end.
		metablockCollider.center = new Vector3 (0, 0, metaBlockLength / 2); //moving it by its roundtrip - to form up with size...
	}
	
	




	private static GameObject createBlock(LevelInfo.BlockEl block, float alfaAngle, float zDistance) {
		
		//object in which is Block object(script)
		GameObject blockObj = new GameObject();
		blockObj.transform.position = new Vector3 (0.0f, 0.0f, zDistance); 
		blockObj.transform.eulerAngles = new Vector3 (0.0f, 0.0f, alfaAngle);
		
		//adding Block object to object
		Component blockComponent = blockObj.AddComponent(block.id);
		Block b = (Block)blockComponent;
		b.difficulty = block.difficulty;
		
		//box collider
		blockObj.AddComponent("BoxCollider");
		BoxCollider blockCollider = blockObj.collider as BoxCollider;
		blockCollider.isTrigger = true;
		blockCollider.size = new Vector3 (10.0f,10.0f,Block.blockLength);
		blockCollider.center = new Vector3 (0,0,30);
		
		
		return blockObj;
	}

	
	private static GameObject createBridge(float alfaAngle, float zDistance, int bridgeDifficulty, System.Collections.Generic.List<string> bridges) {
		//create bridge
		//adding bridge and setting ittypeAndDifficulty to Bridge object
		
		//random bridge from list of loaded bridges
		int randomIndex = UnityEngine.Random.Range (0, bridges.Count);
		string bridgeScriptName = bridges[randomIndex];
		
		//object in which is Block object(script)
		GameObject bridgeObj = new GameObject();
		bridgeObj.transform.position = new Vector3 (0.0f, 0.0f, zDistance); 
		bridgeObj.transform.eulerAngles = new Vector3 (0.0f, 0.0f, alfaAngle);
		
		//adding Block object to object
		Component bridgeComponent = bridgeObj.AddComponent (bridgeScriptName);
		Block b = (Block)bridgeComponent;
		b.difficulty = bridgeDifficulty;
		
		bridgeObj.name = bridgeScriptName; //type is shortcut name
		
		//box collider
		bridgeObj.AddComponent("BoxCollider");
		BoxCollider bridgeCollider = bridgeObj.collider as BoxCollider;
		bridgeCollider.isTrigger = true;
		bridgeCollider.size = new Vector3 (10.0f,10.0f,Block.bridgeLength);
		bridgeCollider.center = new Vector3 (0,0,10);
		
		
		return bridgeObj;
	}
	
	
	
	
	
}
