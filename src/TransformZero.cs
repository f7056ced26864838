/*
 * Sets an object's local transform when enabled during play and provides inspector checkbox tools
 * in edit mode. In play, OnEnable zeroes position and rotation, or applies the stored local
 * values, with scale only when scale is set. In the editor, Get keeps reading the transform into
 * the stored fields, Set keeps writing them back, Zero resets once, and Copy and Paste use a
 * static clipboard.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TransformZero : MonoBehaviour
{
	/// <summary>
	/// This clipboard is shared by every instance, so Copy on one object and Paste on another moves
	/// values between them.
	/// </summary>
	private static Vector3 copiedlocalPosition;

	private static Quaternion copiedlocalRotation;

	private static Vector3 copiedScale;

	public bool transformZero = true;

	public Vector3 localPosition;

	public Quaternion localRotation;

	public Vector3 localScale;

	public bool scale;

	public bool GetInEditMode;

	public bool SetInEditMode;

	public bool ZeroInEditMode;

	public bool CopyInEditMode;

	public bool PasteInEditMode;

	private bool lastGetInEditMode;

	private bool lastSetInEditMode;

	private bool lastZeroInEditMode;

	private void OnEnable()
	{
		// Recording the current flag states here stops Update from reading them as fresh changes.
		this.lastGetInEditMode = this.GetInEditMode;
		this.lastSetInEditMode = this.SetInEditMode;
		this.lastZeroInEditMode = this.ZeroInEditMode;
		if (UnityEngine.Application.isPlaying)
		{
			this.GetInEditMode = false;
			this.SetInEditMode = false;
			this.ZeroInEditMode = false;
			if (this.transformZero)
			{
				base.transform.localPosition = Vector3.zero;
				base.transform.localRotation = Quaternion.identity;
			}
			else
			{
				base.transform.localPosition = this.localPosition;
				base.transform.localRotation = this.localRotation;
				if (this.scale)
				{
					base.transform.localScale = this.localScale;
				}
			}
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (UnityEngine.Application.isPlaying)
		{
			return;
		}
		// The first changed flag, tested in the order Get, Set, Zero, clears the other two, so
		// ticking Set while Get is on turns Get off; unticking also counts as a change.
		if (this.lastGetInEditMode != this.GetInEditMode)
		{
			this.SetInEditMode = false;
			this.ZeroInEditMode = false;
			this.lastGetInEditMode = this.GetInEditMode;
			this.lastSetInEditMode = this.SetInEditMode;
			this.lastZeroInEditMode = this.ZeroInEditMode;
		}
		else if (this.lastSetInEditMode != this.SetInEditMode)
		{
			this.GetInEditMode = false;
			this.ZeroInEditMode = false;
			this.lastGetInEditMode = this.GetInEditMode;
			this.lastSetInEditMode = this.SetInEditMode;
			this.lastZeroInEditMode = this.ZeroInEditMode;
		}
		else if (this.lastZeroInEditMode != this.ZeroInEditMode)
		{
			this.GetInEditMode = false;
			this.SetInEditMode = false;
			this.lastGetInEditMode = this.GetInEditMode;
			this.lastSetInEditMode = this.SetInEditMode;
			this.lastZeroInEditMode = this.ZeroInEditMode;
		}
		// Paste and Copy act on every edit-mode Update while ticked and never untick themselves;
		// with both ticked, Paste runs first and Copy reads the pasted values back.
		if (this.PasteInEditMode)
		{
			base.transform.localPosition = copiedlocalPosition;
			base.transform.localRotation = copiedlocalRotation;
			if (this.scale)
			{
				base.transform.localScale = copiedScale;
			}
		}
		if (this.CopyInEditMode)
		{
			copiedlocalPosition = base.transform.localPosition;
			copiedlocalRotation = base.transform.localRotation;
			copiedScale = base.transform.localScale;
		}
		if (this.GetInEditMode)
		{
			this.localPosition = base.transform.localPosition;
			this.localRotation = base.transform.localRotation;
			if (this.scale)
			{
				this.localScale = base.transform.localScale;
			}
		}
		else if (this.SetInEditMode)
		{
			base.transform.localPosition = this.localPosition;
			base.transform.localRotation = this.localRotation;
			if (this.scale)
			{
				base.transform.localScale = this.localScale;
			}
		}
		else if (this.ZeroInEditMode)
		{
			// Zero unticks itself and records that, so the change check above does not fire on the
			// next Update.
			this.ZeroInEditMode = false;
			base.transform.localPosition = Vector3.zero;
			base.transform.localRotation = Quaternion.identity;
			this.lastZeroInEditMode = this.ZeroInEditMode;
		}
	}
}
