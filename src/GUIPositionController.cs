/*
 * Places this object one unit in front of a parent object, optionally shifted by an offset along
 * the parent's right, up and forward axes. It turns to face back toward the parent and then
 * becomes its child so that it follows the parent. Start positions it first, refreshes every child
 * HudElementController at that point, and then applies the offset.
 */
using UnityEngine;

[AddComponentMenu("GUI/GUIPositionController")]
[ExecuteInEditMode()]
public class GUIPositionController : MonoBehaviour {
	public GameObject parent;
	public Vector3 PositionOffset=Vector3.zero;
	
	void Start() {
		// Without a parent there is nothing to place against, as in UpdateController.
		if(parent == null)
			return;
		var position = parent.transform.position;
		// For this first placement PositionOffset is ignored, so the children's UpdateElement
		// calls run while this object is exactly one unit along parent.forward.
		position += parent.transform.forward;
		transform.position = position;
		
		var elements = GetComponentsInChildren<HudElementController>();
		
		foreach(var element in elements)
		{
			element.UpdateElement();
		}
		
		SetControllerPosition();
	}
	
	void Update() {
	}
	
	public void SetControllerPosition() {
		UpdateController();
		
		// Parenting happens after positioning, so the current world pose becomes the local pose
		// that the object keeps relative to the parent.
		transform.parent=parent.transform;
	}
	
	public void UpdateController() {
		if(parent != null)
		{
			var position = parent.transform.position;
			position += parent.transform.forward;
			// For example, an offset of (0.2, 0, 0) leaves the object one unit ahead and 0.2 units
			// to the parent's right.
			position += PositionOffset.x*parent.transform.right + PositionOffset.y*parent.transform.up + PositionOffset.z*parent.transform.forward;
			transform.position = position;
			// The look target lies behind this object along the parent's forward axis, so this
			// object's forward axis points back at the parent with the parent's up axis kept.
			transform.LookAt(transform.position - parent.transform.forward, parent.transform.up);
		}
	}
}
