/*
 * Keeps reusable GameObjects in per-type stacks. pop returns the most recently pushed instance for
 * a type, or instantiates the prefab when none is stored; push creates a type's stack on first
 * use.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SamplePool {

	private Dictionary<int, Stack<GameObject>> mMap;

	public SamplePool (){
		mMap = new Dictionary<int, Stack<GameObject>>();
	}

	public GameObject pop(int type, GameObject prefab){
		if( mMap.ContainsKey(type) && mMap[type].Count > 0){
			return mMap[type].Pop();
		}
		return GameObject.Instantiate(prefab) as GameObject;
	}

	public void push(int type, GameObject instance){
		if( !mMap.ContainsKey(type) ){
			mMap.Add(type, new Stack<GameObject>());
		}
		mMap[type].Push(instance);
	}
}
