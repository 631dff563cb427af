/*
 * A pool that only grows. GetObject hands back the first inactive copy. Only when every copy is
 * active does it instantiate a new one under this transform. Callers return an object simply by
 * deactivating it.
 */
using UnityEngine;
using System.Collections;

public class ObjectPooling : MonoBehaviour 
{
	public GameObject objectToPool;

	internal ArrayList objectArrayList;

	void Awake()
	{
		// The list is created in Awake so that GetObject calls from other scripts' Start find it
		// ready.
		objectArrayList = new ArrayList();
	}

	internal GameObject GetObject()
	{
		GameObject objectAvailable = null;
		for (int i = 0; i < objectArrayList.Count; i++) 
		{
			if(!((GameObject)objectArrayList[i]).activeSelf)
			{
				objectAvailable = (GameObject)objectArrayList[i];

				break;
			}
		}
		if(objectAvailable != null)
		{
			return objectAvailable;
		}
		objectAvailable = (GameObject)GameObject.Instantiate(objectToPool, Vector3.zero, Quaternion.identity);
		objectAvailable.transform.parent = transform;
		objectArrayList.Add(objectAvailable);

		return objectAvailable;
	}
}
