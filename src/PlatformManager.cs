/*
 * Lays the track as a chain of platform pieces, with spawnPoint always holding where the next
 * piece goes. Start spawns minNoOfPlatform copies of the first prefab, one every 0.1 s. Each copy
 * is placed at the "Spwan Point" child of the one before, gets its landmarks set for the current
 * GameGate and has a block generated at its position. RePosition recycles an existing piece the
 * same way and may add a power-up.
 */
using UnityEngine;
using System.Collections;

public class PlatformManager : MonoBehaviour 
{
	public static PlatformManager instance;
	
	public Vector3 startPos;
	public GameObject[] platform;

	internal Vector3 spawnPoint;
	public ArrayList platformArrayList;

	int Count = 0;

	public int minNoOfPlatform = 4;

	private int repositionCount = 2;

	void Awake()
	{
		instance = this;
	}

	void Start() 
	{
		// Both the list and spawnPoint must exist before the coroutine starts, because its first
		// step reads and writes them.
		platformArrayList = new ArrayList();
		spawnPoint = startPos;

		StartCoroutine(GenerateInitialPlatforms());
	}

	IEnumerator GenerateInitialPlatforms () 
	{
		for(int i = 0; i < minNoOfPlatform; i++)
		{
			Count ++;

			GameObject temp = Instantiate(platform[0], spawnPoint, Quaternion.identity) as GameObject;
			
			// spawnPoint advances to the child of the piece just made, so the pieces join end to
			// end. A piece without that child makes FindChild return null, and reading position
			// then throws.
			spawnPoint = temp.transform.FindChild("Spwan Point").position;
			platformArrayList.Add(temp);
			hideAllBuild(temp.transform, GameManager.GameGate);
			
			BlockManager.instance.GenerateBlock(temp.transform.position);
			
			yield return new WaitForSeconds(.1f);
		}
	}
	
	/// <summary>
	/// Activates only the landmark child whose number (1 to 10) equals gate. For any other gate all
	/// ten are hidden. setShow gets the same flag, so only the visible landmark later raises its
	/// name toast.
	/// </summary>
	void hideAllBuild(Transform temp,int gate)
	{
		temp.FindChild("sanjiaotang").gameObject.SetActive(1 == gate);
		temp.FindChild("sanjiaotang").gameObject.GetComponent<UpdateToShow>().setShow(1 == gate);
		temp.FindChild("dachengdao").gameObject.SetActive(2 == gate);
		temp.FindChild("dachengdao").gameObject.GetComponent<UpdateToShow>().setShow(2 == gate);
		temp.FindChild("fazhizaixian").gameObject.SetActive(3 == gate);
		temp.FindChild("fazhizaixian").gameObject.GetComponent<UpdateToShow>().setShow(3 == gate);
		temp.FindChild("lianjingyuan").gameObject.SetActive(4 == gate);
		temp.FindChild("lianjingyuan").gameObject.GetComponent<UpdateToShow>().setShow(4 == gate);
		temp.FindChild("qinglianshuyuan").gameObject.SetActive(5 == gate);
		temp.FindChild("qinglianshuyuan").gameObject.GetComponent<UpdateToShow>().setShow(5 == gate);
		temp.FindChild("songjiang").gameObject.SetActive(6 == gate);
		temp.FindChild("songjiang").gameObject.GetComponent<UpdateToShow>().setShow(6 == gate);
		temp.FindChild("xiamendaxue").gameObject.SetActive(7 == gate);
		temp.FindChild("xiamendaxue").gameObject.GetComponent<UpdateToShow>().setShow(7 == gate);
		temp.FindChild("quzhengfu").gameObject.SetActive(8 == gate);
		temp.FindChild("quzhengfu").gameObject.GetComponent<UpdateToShow>().setShow(8 == gate);
		temp.FindChild("suidao").gameObject.SetActive(9 == gate);
		temp.FindChild("suidao").gameObject.GetComponent<UpdateToShow>().setShow(9 == gate);
		temp.FindChild("xiangshan").gameObject.SetActive(10 == gate);
		temp.FindChild("xiangshan").gameObject.GetComponent<UpdateToShow>().setShow(10 == gate);
	}

	internal void RePosition(Transform temp)
	{
		repositionCount--;
		
		// The piece must be moved before its spawn child is read. Otherwise spawnPoint would point
		// back at the piece's old place.
		temp.position = spawnPoint;

		spawnPoint = temp.FindChild("Spwan Point").position;
		

		BlockManager.instance.GenerateBlock(temp.transform.position);

		// The power-up goes at the far end of the piece just moved. PowerUpGenerator ignores the
		// call while another power-up is on screen.
		PowerUpGenerator.instance.GenerateRandomPower(spawnPoint);
	}
}
