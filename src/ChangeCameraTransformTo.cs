/*
 * Copies _to's local position and rotation onto _from when Change runs, but only if enable is set.
 */
using UnityEngine;


[System.Serializable]
public class ChangeCameraTransformTo
{
	public Transform _from;
	public Transform _to;
	public bool enable;
	
	public void Change()
	{
	    if (enable)
	    {
			_from.localPosition = _to.localPosition;
			_from.localRotation = _to.localRotation;
		}
	}
}
