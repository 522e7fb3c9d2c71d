/*
 * Static helpers for random placement, directions and rotations, rays between points, float array
 * extremes, string truncation, number formatting, a sine wave over game time and gamepad
 * detection.
 */
using UnityEngine;

public static class WillUtils {

	public static Transform GetParentTransform(Transform thisTransform){
		// A transform with no parent returns itself.
		if(thisTransform.parent == null){return thisTransform;}
		return thisTransform.parent;
	}
	
	public static Vector3 GetNewPositionNearPlayer(Transform playerTransform, float minDistance, float maxDistance){
		// Picks a random heading on the horizontal plane and scales it by a random distance
		// between the minimum and maximum.
		Vector3 offset = Quaternion.Euler(0, Random.Range(0f, 360f), 0) * Vector3.forward;
		return playerTransform.position + offset * Random.Range(minDistance, maxDistance);
	}
	
	public static int GetRandomPositiveNegative(){
		if(GetRandomBoolean()){return 1;}
		return -1;
	}
	
	public static bool GetRandomBoolean(){
		// The integer Random.Range excludes its upper bound, so it returns 0 or 1 and gives true
		// half the time.
		return Random.Range(0, 2) == 0;
	}
	
	public static Ray DrawNormalizedRay(Transform fromTransform, Transform toTransform){
		return DrawNormalizedRay(fromTransform.position, toTransform.position);
	}
	
	public static Ray DrawNormalizedRay(Vector3 fromPosition, Vector3 toPosition){
		return new Ray(fromPosition, (toPosition - fromPosition).normalized);
	}
	
	public static Ray DrawRayFromTransform(Transform thisTransform, Vector3 direction){
		return new Ray(thisTransform.position, thisTransform.rotation * direction);
	}
	
	public static float GetLowestNumber(float[] numbers){
		// The array must have at least one element, because the first element seeds the search.
		float lowest = numbers[0];
		foreach(float number in numbers){
			if(number < lowest){lowest = number;}
		}
		return lowest;
	}
	
	public static float GetHighestNumber(float[] numbers){
		float highest = numbers[0];
		foreach(float number in numbers){
			if(number > highest){highest = number;}
		}
		return highest;
	}
	
	public static string TruncateString(string thisString, int length){
		// Strings no longer than the given length come back unchanged.
		if(thisString.Length <= length){return thisString;}
		return thisString.Substring(0, length);
	}
	
	public static string ConvertFloatToCommaString(float thisFloat){
		// The fraction is cut toward zero before formatting with group separators. Under the
		// invariant culture, 1234567.8 prints as 1,234,567.
		return string.Format("{0:n0}", (long)thisFloat);
	}
	
	public static Vector3 GetRandomDirection(){
		return Random.rotation * Vector3.forward;
	}
	
	public static Quaternion GetRandomRotation(){
		return Random.rotation;
	}
	
	public static float GetSineWaveFloat(float speed, float height){
		// The value follows game time, so it swings between -height and +height.
		return Mathf.Sin(Time.time * speed) * height;
	}
	
	public static bool IsGamepadPresent(){
		foreach(string joystickName in Input.GetJoystickNames()){
			// Only a non-empty joystick name counts, so an empty entry in the list is not taken as
			// a gamepad.
			if(!string.IsNullOrEmpty(joystickName)){return true;}
		}
		return false;
	}
}
