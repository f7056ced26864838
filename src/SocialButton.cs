/*
 * Menu button that runs a Facebook action chosen by type and shows its progress by toggling
 * ButtonGFX, LoadGFX, SuccessGFX and InfoGFX. OnTouch first shows the loading state, then passes
 * OnResult as the callback for liking, score sharing and app sharing, and OnResult routes to
 * OnSucces or Faild. LogIn passes no callback, so nothing in this class restores its graphics
 * afterwards. Reset restores the white idle state each time the button is enabled.
 */
using UnityEngine;

public class SocialButton : MenuButton
{
	public enum SocialButtonType
	{
        LikePage,
        ShareScore,
        LogIn,
        ShareApp
	}

	public GameObject  LoadGFX;
    public GameObject ButtonGFX;
    public GameObject SuccessGFX;
    public GameObject InfoGFX;
	
    public SocialButtonType type;
	
	void Load()
    {        
		ButtonGFX.SetActive(false);
		LoadGFX.SetActive(true);
		if (SuccessGFX!=null)
			SuccessGFX.SetActive(false);
		InfoGFX.SetActive(true);
	}
	
	void Faild()
    {
		// A red tint marks failure; Reset turns it white again.
		Stuff.MaterialUtilities.MainColor(ButtonGFX, new Color(1,0,0));
		
		ButtonGFX.SetActive(true);
		LoadGFX.SetActive(false);
		if (SuccessGFX!=null)
			SuccessGFX.SetActive(false);
		InfoGFX.SetActive(false);
		
	}
	
	public void Reset()
    {
		Stuff.MaterialUtilities.MainColor(ButtonGFX, Color.white);
		ButtonGFX.SetActive(true);
		LoadGFX.SetActive(false);
		if (SuccessGFX!=null)
			SuccessGFX.SetActive(false);
		InfoGFX.SetActive(true);
	}
	
	void OnSucces()
    {
        // Every success except LogIn pays 100 cash.
        if (type != SocialButtonType.LogIn)
            Score.cash += 100;
		if (SuccessGFX)
			SuccessGFX.SetActive(true);
		ButtonGFX.SetActive(false);
		LoadGFX.SetActive(false);
		InfoGFX.SetActive(false);
        // Also records the like in GameSettings.
        if (type == SocialButtonType.LikePage)
            GameSettings.FACEBOOK_LIKED = true;
        if(type == SocialButtonType.ShareScore)
            AchievementsManager.ShareScore.Achieve(false);

        AchievementsManager.Social.Achieve(false);
	} 
	
	void OnResult(bool success)
    {
		if (success)
			OnSucces();
		else
			Faild();
	}

	void OnEnable()
    {
        // LikePage buttons hide themselves on every enable, before Reset can run.
        if (type == SocialButtonType.LikePage)
        {
            gameObject.SetActive(false);
            return;
        }

		Reset();
	}
	
	public override void OnTouch()
    {
        
        Load();
        if (type == SocialButtonType.LikePage)
        {
            SingletonBehaviour<FacebookController>.Instance.LikeFanPage(OnResult);
        }
        else if (type == SocialButtonType.ShareScore)
        {
            // Hides the loading and info graphics that Load just showed, so with ButtonGFX already
            // off nothing is visible until OnResult.
            LoadGFX.SetActive(false);
            InfoGFX.SetActive(false);
            SingletonBehaviour<FacebookController>.Instance.PostScore(OnResult);
        }
        else if (type == SocialButtonType.ShareApp)
        {
            LoadGFX.SetActive(false);
            InfoGFX.SetActive(false);
            SingletonBehaviour<FacebookController>.Instance.ShareApplication(OnResult);
        }
        else if (type == SocialButtonType.LogIn)
        {
            LoadGFX.SetActive(false);
            InfoGFX.SetActive(false);
            SingletonBehaviour<FacebookController>.Instance.LogIn();
        }
	}
}
