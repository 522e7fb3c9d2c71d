using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates poolSize instances up front, all inactive. An object counts as free whenever it is
/// inactive.
/// </summary>
public class Generic_Pool : MonoBehaviour {

	public GameObject pooledObject;
	public GameObject secondPooledObject;
	public GameObject thirdPooledObject;
	public GameObject fourthPooledObject;
	public GameObject fifthPooledObject;
	public GameObject sixthPooledObject;
	public GameObject seventhPooledObject;
	public GameObject eighthPooledObject;
	public GameObject ninthPooledObject;
	public GameObject tenthPooledObject;
	
	public bool isParented = true;
	public int poolSize = 100;
	
	private GameObject[] objectArray;
	private Transform thisTransform;
	private int lastObjectNumber = -1;
	
	
	void Start () {
		thisTransform = transform;
		// Without pooledObject the array is never built, so every other member needs pooledObject
		// set.
		if(pooledObject == null) {return;}// exit out before start if no pooled object is specified
		objectArray = new GameObject[poolSize];
		
		// Each pass places one of every assigned prefab in order. With two prefabs the slots
		// alternate A, B, A, B, and the even slots hold pooledObject.
		for(int i = 0; i < objectArray.Length; i++){
			objectArray[i] = Instantiate(pooledObject) as GameObject;
			if(isParented){
				objectArray[i].transform.parent = thisTransform;
			}
			objectArray[i].SetActive(false);
			if(secondPooledObject != null){
				i++;
				// The last pass may be partial. With poolSize 100 and three prefabs, 33 passes
				// fill slots 0 to 98, then slot 99 takes pooledObject and Start returns.
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(secondPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(thirdPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(thirdPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(fourthPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(fourthPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(fifthPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(fifthPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(sixthPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(sixthPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(seventhPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(seventhPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(eighthPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(eighthPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(ninthPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(ninthPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
			if(tenthPooledObject != null){
				i++;
				if(i >= poolSize) {return;}// exit out before start if poolsize was reached
				objectArray[i] = Instantiate(tenthPooledObject) as GameObject;
				if(isParented){
					objectArray[i].transform.parent = thisTransform;
				}
				objectArray[i].SetActive(false);
			}
		}
	}
	
	public GameObject requestObject(){
		GameObject thisObject = GetNextAvailableObject();
		if(thisObject == null){
			// Callers get null when no free slot is found.
			Debug.Log ("Object pool exhausted: "+gameObject);
		}
		return thisObject;
	}
	
	public GameObject requestObject(int objectIndex){
		// Returns the slot as it is, active or not. An index past the end gives null.
		if(objectIndex >= objectArray.Length){return null;}
		return (objectArray[objectIndex]);
	}
	
	private GameObject GetNextAvailableObject(){
		//Find the next available object, checking every second slot.
		lastObjectNumber ++;
		if(lastObjectNumber > poolSize-1){lastObjectNumber = 0;}
		for(int i = lastObjectNumber; i < poolSize; i+=2){
			if(objectArray[i].activeSelf == false){
				return objectArray[i];
			}
		}
		//Check for any available objects below lastObjectNumber.
		for(int i = 0; i < lastObjectNumber; i+=2){
			if(objectArray[i].activeSelf == false){
				return objectArray[i];
			}
		}
		return null;//no availabe object found
	}
	
	public GameObject[] GetAllActiveObjects(){
		List<GameObject> activeObjectList = new List<GameObject>();
		foreach (GameObject thisObject in objectArray){
			if(thisObject.activeSelf){
				activeObjectList.Add(thisObject);
			}
		}
		return activeObjectList.ToArray();
	}
	
	private int CountActiveObjects(){
		int activeObjectCount = 0;
		for(int i = 0; i < objectArray.Length; i++){
			GameObject thisObject = objectArray[i];
			if(thisObject.activeSelf){
				activeObjectCount ++;
			}
		}
		return activeObjectCount;
	}
	
	public void DisableAllObjects(){
		foreach(GameObject clone in objectArray){
			clone.SetActive(false);
		}
	}
	
}
