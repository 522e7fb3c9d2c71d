/*
 * Turns four corner markers into an axis-aligned rectangle on the x-z plane and reports whether a
 * point lies inside it; y is ignored.
 */
using UnityEngine;

public class Level_Bounds : MonoBehaviour {

	public Transform topLeft;
	public Transform topRight;
	public Transform bottomRight;
	public Transform bottomLeft;
	
	public float leftBound;
	public float rightBound;
	public float upperBound;
	public float lowerBound;
	private bool boundsSet;

	void Start () {
		SetBounds();
	}
	
	/// <summary>
	/// Takes the minimum and maximum of the corners' x and z values, so the corners may be placed
	/// in any order. For example, x values -10, 10, 12 and -8 give leftBound -10 and rightBound 12.
	/// All four transforms must be assigned.
	/// </summary>
	public void SetBounds(){
		Transform[] cornerArray = new Transform[]{topLeft, topRight, bottomRight, bottomLeft};
		float[] xCoordinates = new float[cornerArray.Length];
		float[] zCoordinates = new float[cornerArray.Length];
		for(int i = 0; i < cornerArray.Length; i ++){
			Vector3 extractedPosition = cornerArray[i].position;
			xCoordinates[i] = extractedPosition.x;
			zCoordinates[i] = extractedPosition.z;
		}
		leftBound = WillUtils.GetLowestNumber(xCoordinates);
		rightBound = WillUtils.GetHighestNumber(xCoordinates);
		upperBound = WillUtils.GetHighestNumber(zCoordinates);
		lowerBound = WillUtils.GetLowestNumber(zCoordinates);
		boundsSet = true;
	}
	
	public bool IsBoundsSet(){
		return boundsSet;
	}
	
	public bool IsWithinBounds(Vector3 position){
		float thisX = position.x;
		float thisZ = position.z;
		// Points on an edge count as inside.
		if(thisX < leftBound || thisX > rightBound){return false;}
		if(thisZ < lowerBound || thisZ > upperBound){return false;}
		return true;
	}

}
