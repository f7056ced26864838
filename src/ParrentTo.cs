/*
 * On Start, moves this object under the _parent object's transform.
 */
using UnityEngine;

public class ParrentTo : MonoBehaviour
{
	public GameObject _parent;

	private void Start()
	{
		base.transform.parent = this._parent.transform;
	}

	private void Update()
	{
	}
}
