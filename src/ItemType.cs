/*
 * Item kinds a cell can hold, with None meaning empty.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ItemType 
{
	None,
	Train,
	SlantTrain,
	Barigade,
}
