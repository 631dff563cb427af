/*
 * Fills one track block with obstacles from three per-lane arrays, where each array index is one
 * slot further along z. On Start it may mirror the left and right lanes, then walks each lane and
 * takes trains, slant trains and barricades from the object pools. It positions each pooled object
 * before activating it. The lane x coordinates come from GameManager.lanePositions.
 */
using UnityEngine;

public class BlockScript : MonoBehaviour {

	public	static BlockScript instance;
	
	public	ItemType[]	leftLaneItem;
	public	ItemType[]	centerLaneItem;
	public	ItemType[]	rightLaneItem;
	
	internal float	initialTrainGap = 20;
	internal float	trainLength = 20;
	
	/// <summary>
	/// Colour of the train run being built in the current lane. An empty value means the next Train
	/// slot picks a new random colour.
	/// </summary>
	string		currentTrainType = string.Empty;
	
	void Awake ()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Swapping must happen before populating so the mirrored arrays are the ones that get
		// spawned.
		SwapLanes ();
		PopulateBlocks ();
	}
	
	void SwapLanes ()
	{
		// Half the time the left and right lane layouts are exchanged, mirroring the block. The
		// center lane is never changed.
		float r = Random.value;
		if(r < 0.5f)
		{
			var temp = leftLaneItem;
			leftLaneItem = rightLaneItem;
			rightLaneItem = temp;
		}
	}
	
	internal void PopulateBlocks ()
	{
		PopulateAColumn (leftLaneItem, 0);
		PopulateAColumn (centerLaneItem, 1);
		PopulateAColumn (rightLaneItem, 2);
	}
	
	void PopulateAColumn (ItemType[] data, int lanePos)
	{
		// Reset per lane so a run of trains never carries its colour into the next lane.
		currentTrainType = string.Empty;
		for(int i = 0; i < data.Length; i++)
		{
			if(data[i] != ItemType.Train)
			{
				// Any non-Train slot, None included, ends the current run. The check runs before
				// the None skip, so an empty gap also breaks a run and the next train gets a fresh
				// colour.
				currentTrainType = string.Empty;
			}
			
			if(data[i] == ItemType.None)
				continue;
			
			if(data[i] == ItemType.Train)
			{
				CreateTrain(i, lanePos);
			}
			
			if(data[i] == ItemType.SlantTrain)
			{
				CreateSlantTrain(i, lanePos);
			}
			
			if(data[i] == ItemType.Barigade)
			{
				CreateBarigade(i, lanePos);
			}
			
		}
	}
	
	void CreateTrain (int i, int lanePos)
	{
		float xPos = GameManager.instance.lanePositions[lanePos];
		float yPos = 0;
		// Slot i sits trainLength units apart after an initial gap. With the defaults, slot 2 is
		// 20 + 2 * 20 = 60 units ahead of the block's origin.
		float zPos = initialTrainGap + (i * trainLength);
		
		var pos = new Vector3(xPos, yPos, zPos) + transform.position;
		
		GameObject go;
		// Only the first train of a run rolls a colour. Later consecutive Train slots reuse it, so
		// a multi-slot train is drawn in one colour.
		if(currentTrainType ==  string.Empty)
		{
			int val = Random.Range(0, 2);
			if(val == 0)	//0 means red, 1 means green
			{
				go = ObjectPoolingManager.instance.redTrainPool.GetObject();
				currentTrainType = "Red";
			}
			else
			{
				go = ObjectPoolingManager.instance.greenTrainPool.GetObject();
				currentTrainType = "Green";
			}
		}
		else if(currentTrainType ==  "Red")
		{
			go = ObjectPoolingManager.instance.redTrainPool.GetObject();
		}
		else if(currentTrainType ==  "Green")
		{
			go = ObjectPoolingManager.instance.greenTrainPool.GetObject();
		}
		else
		{
			go = ObjectPoolingManager.instance.greenTrainPool.GetObject();
		}
		
		go.transform.position = pos;
		go.SetActive(true);
	}
	
	void CreateSlantTrain (int i, int lanePos)
	{
		float xPos = GameManager.instance.lanePositions[lanePos];
		float yPos = 0;
		float zPos = initialTrainGap + (i * trainLength);
		
		
		var pos = new Vector3(xPos, yPos, zPos) + transform.position;
		
		GameObject go;
		
		go = ObjectPoolingManager.instance.slantTrainPool.GetObject();
		
		go.transform.position = pos;
		go.SetActive(true);
	}
	
	void CreateBarigade (int i, int lanePos)
	{
		float xPos = GameManager.instance.lanePositions[lanePos];
		float yPos = 0;
		float zPos = initialTrainGap + (i * trainLength);
		
		var pos = new Vector3(xPos, yPos, zPos) + transform.position;
		
		GameObject go;
		
		// Even odds between the small and large barricade pools.
		if(Random.value < 0.5f)
		{
			go = ObjectPoolingManager.instance.smallBarigadePool.GetObject();
		}
		else
		{
			go = ObjectPoolingManager.instance.largeBarigadePool.GetObject();			
		}
				
		go.transform.position = pos;
		go.SetActive(true);
	}
}
