/*
 * Moves this object under parent at Start; a null parent moves it to the scene root.
 */
using UnityEngine;

public class ParentToInStart : MonoBehaviour {
	
	public Transform parent;
	
	void Start()
	{
		transform.parent = parent;
	}
}
