/*
 * Lays a trail of pooled coins at jetpack height. The trail starts 100 units ahead in the player's
 * lane, adds one coin every 0.01 s spaced by gapBetweenCoins, and stops after numberOfUpperCoins.
 * Every tenth coin shifts the trail's lane.
 */
using UnityEngine;
using System.Collections;

public class UpperCoinsScript : MonoBehaviour 
{
	public static UpperCoinsScript instance;

	void Awake()
	{
		instance = this;
	}
		
	public IEnumerator CreateJetpackCoins()
	{
		int count = 0;
		
		float xPos = GameManager.instance.lanePositions[PlayerScript.instance.currentLane];
		float zPos = PlayerScript.instance.transform.position.z+100;
		
		while(count < GameManager.instance.numberOfUpperCoins)
		{
			count ++;
			
			if(count % 10 == 0)
			{
				xPos = getCoinXPos(xPos);
			}
			 
			float yPos = GameManager.instance.jetPackHeight;
			zPos += GameManager.instance.gapBetweenCoins;
			Vector3 pos = new Vector3(xPos, yPos, zPos);
			
			GameObject temp = ObjectPoolingManager.instance.coinPool.GetObject();
			temp.transform.position = pos;
			temp.SetActive(true);

			yield return new WaitForSeconds(.01f);
		}
	}

	/// <summary>
	/// Any x other than 0 goes back to lanePositions[1], and x 0 picks lane 0 or 2 at random. With
	/// lanes -2, 0, 2 and a start at 2, coin 10 moves to 0 and coin 20 to -2 or 2.
	/// </summary>
	float getCoinXPos(float pos)
	{
		if(pos < 0)
		{
			return GameManager.instance.lanePositions[1];
		}
		else if(pos > 0)
		{
			return GameManager.instance.lanePositions[1];
		}
		else
		{
			if(Random.Range(0, 2) == 0)
			{
				return GameManager.instance.lanePositions[0];
			}
			else
			{
				return GameManager.instance.lanePositions[2];
			}
		}
	}
}
