/*
 * A touch calls Next or Previous according to type; if the matching delegate is unassigned, the
 * touch does nothing.
 */
using UnityEngine;

public class NextPreviousChooser : MenuButton
{
	public NextPreviousChooserType type;
	
	public System.Action Next;
	public System.Action Previous;
	
	public override void OnTouch ()
	{
		if(type == NextPreviousChooserType.NEXT)
		{
			if(Next != null)
				Next();
		}
		if(type == NextPreviousChooserType.PREVIOUS)
		{
			if(Previous != null)
				Previous();
		}
	}
}
