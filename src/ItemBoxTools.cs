/*
 * Empty MonoBehaviour; its Start and Update bodies do nothing.
 */
using Data.Beans;

using UnityEngine;

public class ItemBoxTools : MonoBehaviour
{
	void Start()
	{
	    
	}
	
	
	void Update()
	{

	}
}
