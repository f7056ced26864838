/*
 * Raycast target for the input manager, which sets point to the hit before OnTouch. The positional
 * overloads forward to the plain ones, with OnTouch playing the checkpoint sound first.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Touchable : MonoBehaviour
{
	public Vector3 point;

	public bool Locked;

	public virtual void OnHold()
	{
	}

	public virtual void OnHold(Vector3 position)
	{
		this.OnHold();
	}

	public virtual void OnTouch()
	{
	}

	public virtual void OnTouch(Vector3 position)
	{
		SoundManager.Play.Checkpoint();
		this.OnTouch();
	}

	public virtual void OnTouchDelegate()
	{
	}

	public virtual void OnTouchEnd()
	{
	}
}
