/*
 * Once, at Start, scatters coin rows over the lanes of the block it sits on. It reads the three
 * lane item arrays from the sibling BlockScript, and for each slot holding no item or a barricade
 * it may place a row of pooled coins.
 */
using UnityEngine;

public class GenerateCoinsInBlock : MonoBehaviour
{
	BlockScript myBlockScript;
	ItemType[] leftLaneItem;
	ItemType[] centerLaneItem;
	ItemType[] rightLaneItem;

	int noOfCoinInOneRow = 3;

	void Start () 
	{
		myBlockScript = GetComponent<BlockScript>();

		leftLaneItem = myBlockScript.leftLaneItem;
		centerLaneItem = myBlockScript.centerLaneItem;
		rightLaneItem = myBlockScript.rightLaneItem;

		GenerateCoins();
	}

	void GenerateCoins()
	{
		// The center and right arrays are indexed with the same i, so they must be at least as
		// long as the left one.
		for(int i = 0; i < myBlockScript.leftLaneItem.Length; i++)
		{
			// no item is there
			if(leftLaneItem[i] == ItemType.None || leftLaneItem[i] == ItemType.Barigade)
			{
				GenerateCoins(0, i);
			}
			// no item is there
			if(centerLaneItem[i] == ItemType.None || centerLaneItem[i] == ItemType.Barigade)
			{
				GenerateCoins(1, i);
			}
			// no item is there
			if(rightLaneItem[i] == ItemType.None || rightLaneItem[i] == ItemType.Barigade)
			{
				GenerateCoins(2, i);
			}
		}
	}

	void GenerateCoins(int laneIndex, int positionIndex)
	{
		// Half of the eligible slots get no coins.
		if(Random.value < .5f)
		{
			return;
		}

		float xPos = GameManager.instance.lanePositions[laneIndex];
		float yPos = 0;
		float zPos = 0;

		for(int count = 0; count < noOfCoinInOneRow; count++)
		{
			// With the block at z 0, positionIndex 2, trainLength 10, initialTrainGap 5 and
			// gapBetweenCoins 2, the three coins land at z 28, 30 and 32.
			zPos = transform.position.z + positionIndex * myBlockScript.trainLength + myBlockScript.initialTrainGap + 3;
			zPos += count*GameManager.instance.gapBetweenCoins;

			GameObject coin = ObjectPoolingManager.instance.coinPool.GetObject();
			coin.transform.position = new Vector3(xPos, yPos, zPos);
			coin.SetActive(true);
		}
	}
}
