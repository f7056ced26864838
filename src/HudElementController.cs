/*
 * Positions an overlay element in world space from a camera's view. It either pins the element to
 * a screen edge or corner just past the camera's near clip plane, or pins it to another object's
 * position, shifted by that object's rendered size. Nothing runs per frame: a caller must invoke
 * UpdateElement, and it needs parentCamera to be set.
 */
using UnityEngine;

[ExecuteInEditMode()]
[AddComponentMenu("Utilities/HudElementController")]
public class HudElementController : MonoBehaviour {

	public Transform ParentObject;
	public Camera parentCamera;
	
	public bool IsHeightRelative;
	public bool IsWidthRelative;
	public bool IsScreenAligned;
	public BorderPart AlignPosition;
	
	public float ZdistanceOffset;
	public bool Updated;

	public Vector3 ObjectRelativeOffset=Vector3.zero;
	public Vector3 ScreenPositionOffset=Vector3.zero;
	public float WidthScale=1.0f;
	public float HeightScale=1.0f;
	/// <summary>
	/// Depth in front of the camera; UpdateElement overwrites it, so this initial 0.8 only lasts
	/// until the first call.
	/// </summary>
	public float Zdistance=0.8f;

	void Start() {
	}
	
	void Update() {
	}
	
	public void UpdateElement() {
		// With a near plane of 0.3 and an offset of 0.05, the element sits 0.35 units from the
		// camera, which keeps it from being clipped.
		Zdistance = parentCamera.nearClipPlane + ZdistanceOffset;
		
		if(IsScreenAligned)
		{
			transform.position = AlignToScreen();
		}
		else if(ParentObject != null)
		{
			transform.position = PinToObject();
		}
	}
	
	Vector3 AlignToScreen() {
		var position=Vector3.zero;
				
		switch(AlignPosition)
		{
		case BorderPart.LeftBottom:
			position = new Vector3(0.0f,0.0f,Zdistance);
			break;
		case BorderPart.LeftMiddle:
			position = new Vector3(0.0f,0.5f,Zdistance);
			break;
		case BorderPart.LeftTop:
			position = new Vector3(0.0f,1.0f,Zdistance);
			break;
		case BorderPart.TopMiddle:
			position = new Vector3(0.5f,1.0f,Zdistance);
			break;
		case BorderPart.RightTop:
			position = new Vector3(1.0f,1.0f,Zdistance);
			break;
		case BorderPart.RightMiddle:
			position = new Vector3(1.0f,0.5f,Zdistance);
			break;
		case BorderPart.RightBottom:
			position = new Vector3(1.0f,0.0f,Zdistance);
			break;
		case BorderPart.BottomMiddle:
			position = new Vector3(0.5f,0.0f,Zdistance);
			break;
		}
		
		// The x and y of ScreenPositionOffset are viewport fractions, where (0.1, 0) moves the
		// anchor a tenth of the screen width, and its z adds world depth. For example, RightTop
		// with z 0.35 maps (1, 1, 0.35) to the top-right corner 0.35 units out.
		return parentCamera.ViewportToWorldPoint(position+ScreenPositionOffset);
	}
	
	Vector3 PinToObject() {
		var position=Vector3.zero;
		
		// Without a renderer, the base position stays at the world origin and only the offset
		// below applies.
		if(ParentObject.renderer != null)
		{
			var bounds = ParentObject.renderer.bounds;
			
			var width = bounds.size.x;
			var height = bounds.size.y;
			
			position = ParentObject.position;
			
			if(IsWidthRelative)
			{
				// Bounds are world axis-aligned, but the shift follows the object's own right
				// axis. A width of 2 with a WidthScale of 0.5 moves the element 1 unit to the
				// object's right.
				position += ParentObject.transform.right*width*WidthScale;
			}
			
			if(IsHeightRelative)
			{
				position += ParentObject.transform.up*height*HeightScale;
			}
		}
		// MultiplyVector applies this element's own rotation and scale to the offset but not its
		// translation.
		return position+transform.localToWorldMatrix.MultiplyVector(ObjectRelativeOffset);
	}

	public enum BorderPart {
		LeftBottom,
		LeftMiddle,
		LeftTop,
		TopMiddle,
		RightTop,
		RightMiddle,
		RightBottom,
		BottomMiddle
	}
}
