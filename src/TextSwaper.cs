/*
 * Menu button that cycles its text through swapStrings on each touch; subclasses can pick the
 * starting id and react after each step.
 */
using UnityEngine;

public class TextSwaper : MenuButton
{
	public string[] swapStrings;
	
	protected int id =0;

	// Use this for initialization
	void Start ()
	{
        SetUpStartSwap();
        UpdateSwap();
	}

    public virtual void SetUpStartSwap()
    {
    }
	
	void UpdateSwap()
	{
		GetComponent<TextSwap>().Swap(swapStrings[id]);
	}
	
	public virtual void OnIter()
	{
		
	}
	
	void IterId ()
	{
		// Wraps around: with three strings, id 2 becomes 0.
		id=(++id)%swapStrings.Length;
		
		UpdateSwap();
		OnIter();
	}
	
	public override void OnTouch()
	{
		IterId();
	}
}
