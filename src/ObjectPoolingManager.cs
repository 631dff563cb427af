/*
 * Publishes the scene's pools for coins, trains and barricades through one static instance that is
 * set in Awake.
 */
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour
{
	public static ObjectPoolingManager instance;

	public ObjectPooling coinPool;
	public ObjectPooling redTrainPool;
	public ObjectPooling greenTrainPool;
	public ObjectPooling slantTrainPool;
	public ObjectPooling smallBarigadePool;
	public ObjectPooling largeBarigadePool;

	void Awake()
	{
		instance = this;
	}
}
