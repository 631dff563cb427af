/*
 * Sets _QOffset on the shared material, so every renderer using it gets the curve amount.
 */
using UnityEngine;

public class SetShaderOffsets : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<Renderer>().sharedMaterial.SetVector("_QOffset", GameManager.instance.platformCurveAmount);
	}
}
