/*
 * Spawns a track block at each requested position and parents it under one "All Blocks" container
 * made in Awake. A non-empty testBlocks array overrides everything else. Otherwise firstBlock is
 * placed once and every later block is a random pick from blockPrefabs.
 */
using UnityEngine;

public class BlockManager : MonoBehaviour {

	public	static BlockManager instance;
	
	public	GameObject		firstBlock;
	public	GameObject[]	blockPrefabs, testBlocks;

	GameObject	blockContainer;
	bool	isFirstBlock = true;
	GameObject tempBlock;
	
	void Awake ()
	{
		instance = this;
		blockContainer = new GameObject("All Blocks");
	}
	
	/// <summary>
	/// Index of the next test block. It wraps around, so with three test blocks the order is 0, 1,
	/// 2, 0, and so on.
	/// </summary>
	int count = 0;
	internal void GenerateBlock (Vector3 pos)
	{
		if(testBlocks.Length != 0)
		{
			tempBlock = Instantiate(testBlocks[count], pos, Quaternion.identity) as GameObject;
			tempBlock.transform.parent = blockContainer.transform;
			count++;
			count = count % testBlocks.Length;
			return;
		}
		if(isFirstBlock == true)
		{
			tempBlock = Instantiate(firstBlock, pos, Quaternion.identity) as GameObject;
			tempBlock.transform.parent = blockContainer.transform;
			isFirstBlock = false;
			return;
		}
		
		// Random.Range with int bounds excludes the upper bound, so every prefab index can be
		// picked.
		int i = Random.Range(0, blockPrefabs.Length);		
		
		tempBlock = Instantiate(blockPrefabs[i], pos, Quaternion.identity) as GameObject;
		tempBlock.transform.parent = blockContainer.transform;
	}
}
