/*
 * Defines integer-backed enums for gameplay, menus, store items, ads, controls and car tuning,
 * with one placed inside the NativeDialogModes namespace. Most members carry explicit values, so
 * casting between these enums and int gives the numbers written here rather than ones implied by
 * declaration order.
 */
using Stuff;

public enum DifficultyLevel : int {
	LEVEL_EASY = 0,
	LEVEL_MEDIUM = 1,
	LEVEL_DIFFICULT = 2
}
#region GameplayScoreText
public enum GameplayScoreTextType : int {
	DRIFT = 0,
	SPIN = 1,
	PARKING = 2,
	CASH = 3,
	TIMESHIFT = 4,
	TIRES = 5
}
#endregion
#region spoots
public enum SpootType : int {
	CIRCLE_MEDIUM = 0,
	BLOCK_MEDIUM = 1
}
#endregion
#region levels progression
public enum LevelType : int {
	DriftBurner = 0,
	DriftParking = 1,
	/// <summary>
	/// Values jump from 1 to 3, so no member has the value 2, and casting 2 to LevelType gives an
	/// unnamed value.
	/// </summary>
	Track = 3,
	Tutorial = 4
}
#endregion
#region events
/// <summary>
/// Values start at 111, so default(EventMainMenuId), which is 0, matches no member.
/// </summary>
public enum EventMainMenuId : int {
	SCORE = 111,
	TIMESHIFT = 112,
	CASH = 113
}
/// <summary>
/// No explicit values here, so DRIFT is 0 and PARKING is 1 by position, and reordering the members
/// changes their numbers.
/// </summary>
public enum AllertType : int {
	DRIFT,
	PARKING
}
#endregion
#region state matchin game
public enum ItemType : int {
	CARPAINT = 0,
	RIMS = 1,
	RIM_MATERIAL = 2,
	CAR_UPGRADE = 3,
	CAR = 4,
	RIM_GROUP = 5,
	RIM_SIZE = 6,
	SPOILER = 7
}

public enum ItemInStoreType : int {
	CASH = 0,
	FACEBOOK = 1
}
public enum ItemAmountType : int {
	AVAILABLE = 0,
	TOSPEND = 1,
	TOGET = 2
}
#endregion
#region notifications
public enum NotificationTypeInMenu : int {
	ONLOW_TIMESHIFT = 0,
	DEFAULT = 1,
	MOREGAMES = 2,
	QUALIFICATION = 3,
	WEAPON = 4
}
#endregion
#region Select type
public enum SelectType : int {
	NEXT = 0,
	PREVIOUS = 1,
	SET_CURRENT_SELECTOR = 2
}
#endregion
#region LeaderBoardTextType
public enum LeaderBoardTextType : int {
	CURRENT = 0,
	NEW = 1,
	SPECIFIED = 2,
	RECORD = 3,
	DEAL = 4,
	FIRST_STAR = 5,
	SECOND_STAR = 6,
	THIRD_STAR = 7,
	FIRST_REWARD = 8,
	SECOND_REWARD = 9,
	THIRD_REWARD = 10
}
#endregion
#region GameplayButtonType
public enum GameplayButtonType : int {
	PLAY_AND_TUTORIAL = 0,
	PLAY = 1,
	DONTSHOW = 2,
	PAUSE = 3,
	EXIT = 4,
	SUMMARY = 5
}
#endregion
#region Ad
public enum ADCVideoZoneType : int {
  None = 0,
  Interstitial = 1,
  V4VC = 2,
}
#endregion
#region ContinueMenu
public enum ChangeContinueMenuButtonType : int {
  NEXT = 0,
  BACK = 1,
  SKIP = 2
}
#endregion
#region ControlType
public enum ControlType : int {
	ACCEL = 0,
	BUTTONS = 1
}
#endregion
#region NativeDialogModes
namespace NativeDialogModes {
	/// <summary>
	/// Because it sits inside a namespace, other code must write NativeDialogModes.eModes or add a
	/// using directive for that namespace.
	/// </summary>
	public enum eModes : int {
		WEBVIEW_DIALOG_MODE = 0,
		FAST_APP_SWITCH_SHARE_DIALOG = 1
	}
}
#endregion
#region ChooseLevelInMenu
public enum ChooseLevelType : int {
	PREVIOUS = 0,
	NEXT = 1,
	PARTICULAR = 2
}
#endregion
#region NextPreviousChooser
public enum NextPreviousChooserType : int {
	NEXT = 0,
	PREVIOUS = 1
}
#endregion
#region CarStateType
/// <summary>
/// Values run without gaps from 0 to 7, so all eight members fit the indices of an eight-element
/// array.
/// </summary>
public enum CarStatEnum : int {
	NegativeComber = 0,
	SteerMax = 1,
	Brakes = 2,
	FrontGrip = 3,
	RearGrip = 4,
	EnginePower = 5,
	Motor = 6,
	AxisWidth = 7
}
#endregion
#region Car Parametrs Chooser
public enum CarParametrsButtonType : int {
	Increse = 0,
	Decrese = 1,
	Reset = 2
}
#endregion
