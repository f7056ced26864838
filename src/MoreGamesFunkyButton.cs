/*
 * Drives a promo button with three looks: a more-games slideshow, a single new-game icon at 1.2
 * scale, or hidden. StateGoal is the wanted look, and Update passes it to ChangeState each frame.
 * Any change restarts a countdown, so the content T stays hidden at first, then grows in, then
 * cycles its slides. Download results, enable and the setup calls pick the goal from ResourcesData
 * settings and a random roll, and a touch runs the action that matches the current look.
 */
using UnityEngine;
using Stuff;

public class MoreGamesFunkyButton : MonoBehaviour
{
	public enum State
	{
		MOREGAMES,
		NEWGAME,
		NONE,
		UNSET
	}
	
	/// <summary>
	/// Countdown that falls by speed per second: above 1 is the hidden delay, 1 down to 0 is the
	/// grow-in, and 0 or less is the slideshow. With delay 1 and speed 1 it starts at 2, giving 1 s
	/// hidden and then 1 s of growth.
	/// </summary>
	float time = 1;
	public Transform T;
	public float speed = 1;
	public float delay = 1;
	public float hill = 10;
	
	/// <summary>
	/// -2 means not yet set, -1 off, 0 hidden delay, 1 growing, 2 slideshow; Update returns early
	/// while it is negative.
	/// </summary>
	int current_animation_state = - 2;
	public State StateGoal = State.NONE;
	/// <summary>
	/// UNSET never equals a real goal, so setting it makes the next ChangeState apply the goal.
	/// </summary>
	State stateCurrent = State.UNSET;
	
	public ButtonWithDelegate button;

	/// <summary>
	/// Refers to NewGameObjects or MoreGamesObjects, as chosen by ChangeState; ChangeSlide shows
	/// one entry of it at a time.
	/// </summary>
	System.Collections.Generic.List<Transform> SlideShowObjects = new System.Collections.Generic.List<Transform> ();
	public System.Collections.Generic.List<Transform> NewGameObjects = new System.Collections.Generic.List<Transform> ();
	public System.Collections.Generic.List<Transform> MoreGamesObjects = new System.Collections.Generic.List<Transform> ();
	int current_slide = -2;
	float slide_time;
	public float slideIntervalTime;
	
	public Texture texture;
	public GameObject NewGameObject;
	
	private System.Action ShowMoreGames;
	private System.Action ShowNewGame;

    /// <summary>
    /// Static, so once any instance gets a successful download, every instance, including later
    /// ones, may offer the new-game look in OnEnable.
    /// </summary>
    private static bool moreGamesPossibility = false; //stores if there are available more games

    /// <summary>
    /// When the more-games setting is off, the button is hidden and OnClickAction is not stored.
    /// </summary>
    public void SetupMoreGames(System.Action OnClickAction, bool setup_state = true)
    {
		if(!ResourcesData.moreGamesOn.value)
		{
			ForcedChangeState(State.NONE);
			return;
		}
        
        ShowMoreGames = OnClickAction;

        if (setup_state)
        {
			SetupNewGame(MoreGamesController.instance.gameIcon, MoreGamesController.instance.link);
            ForcedChangeState(State.NEWGAME);
        }
    }

	public void SetupNewGame(Texture texture,string url, bool setup_state = true)
	{
		this.texture = texture;
		// The lambda captures url, so later clicks open this url even if the controller's link
		// changes.
		ShowNewGame = delegate() {Application.OpenURL(url); };

		if(ResourcesData.moreGamesOn.value && setup_state)
			ForcedChangeState(State.NEWGAME);
	}

    public void TurnOff()
    {
        ForcedChangeState(State.NONE);
    }
    void RefreshTexture()
    {
		this.NewGameObject.renderer.material.SetTexture ("_MainTex", this.texture);
    }

    /// <summary>
    /// Runs when the more-games download finishes; success is whether it succeeded.
    /// </summary>
    private void OnDownloadedAction(bool success)
    {
        if(!success)
        {
			// A failed download hides the button only when more games are off or fewer sessions
			// have passed than the configured minimum; otherwise the current look stays.
			if(!ResourcesData.moreGamesOn.value || GameSettings.NUMBER_OF_SESSIONS < ResourcesData.moreGamesButtonMinSession.value)
                ForcedChangeState(State.NONE);
        }
        else
        {
            moreGamesPossibility = true;

            // With no finished gameplay yet, a successful download leaves the look unchanged.
            if(GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS > 0)
                {
				// With a probability of 0.3, about three in ten successful downloads switch to the
				// new-game icon, and the rest hide the button.
				if(Random.value < ResourcesData.moreGamesButtonProbability.value)
                    {
						SetupNewGame(MoreGamesController.instance.gameIcon,MoreGamesController.instance.link);
                    }
                else
                    ForcedChangeState(State.NONE);
                }
        }
    }
    void Awake()
    {
		
		// Subscribing to a static event keeps this instance referenced, which is why OnDestroy
		// removes the handler.
		MoreGamesController.MoreGamesDownloaded += OnDownloadedAction;

        // These default actions read MoreGamesController.instance.link when clicked, not when
        // assigned.
        ShowMoreGames = delegate()
        {
            Application.OpenURL(MoreGamesController.instance.link);
        };

		ShowNewGame = delegate() {Application.OpenURL(MoreGamesController.instance.link); };
    }

    void OnDestroy()
    {
        MoreGamesController.MoreGamesDownloaded -= OnDownloadedAction;
    }

    void OnEnable()
    {

		// After a successful download, each enable with a goal other than NONE rerolls: a win
		// forces the new-game look, and a loss hides the button.
		if (StateGoal != State.NONE && moreGamesPossibility)
        {
			if (ResourcesData.moreGamesOn.value && GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS > 0 &&UnityEngine.Random.value < ResourcesData.moreGamesButtonProbability.value)
            {
                ForcedChangeState(State.NEWGAME);
				SetupNewGame(MoreGamesController.instance.gameIcon,MoreGamesController.instance.link);
            }
        else
            ForcedChangeState(State.NONE);
        }
        // Reapplies StateGoal with stateCurrent reset, so every enable replays the hidden delay
        // and the grow-in.
        ForcedChangeState(StateGoal);
        // Paired with the removal in OnDisable, so the handler is attached once per enabled
        // period.
        button.OnTouchAction += OnClick;

    }
    void OnDisable()
    {
        button.OnTouchAction -= OnClick;
    }
    void OnClick()
    {
        // T is inactive during the delay and while hidden, so touches at those times do nothing.
        if (!T.gameObject.activeSelf)
            return;

        if (stateCurrent == State.MOREGAMES)
        {
            if (this.ShowMoreGames == null)
                Debug.LogError("WTF");
            else
                this.ShowMoreGames();
        }
        else if (stateCurrent == State.NEWGAME)
        {
            if (this.ShowNewGame == null)
                Debug.LogError("WTF");
            else
                this.ShowNewGame();
        }
    }

    void ForcedChangeState(State newState)
    {
        // Clearing stateCurrent forces ChangeState to restart the animation even when newState
        // equals the current look.
        this.stateCurrent = State.UNSET;
        this.StateGoal = newState;

        ChangeState(StateGoal);
    }


    void ChangeState(State state)
    {
        if (stateCurrent != state)
        {
            // Resetting to -2 makes the next ChangeAnimationState call differ from the stored
            // state, so its setup is applied.
            current_animation_state = -2;
            time = 1 + delay / speed;

            if (state == State.MOREGAMES)
            {
                transform.localScale = Vector3.one * 1;
                SlideShowObjects = MoreGamesObjects;

                foreach (Transform T in NewGameObjects)
                    T.gameObject.SetActive(false);

                ChangeAnimationState(0);
            }
            else if (state == State.NEWGAME)
            {
                transform.localScale = Vector3.one * 1.2f;
                SlideShowObjects = NewGameObjects;

                foreach (Transform T in MoreGamesObjects)
                    T.gameObject.SetActive(false);

                ChangeAnimationState(0);
                // Pushes the stored texture into NewGameObject's "_MainTex", so a texture given to
                // SetupNewGame shows on the next switch to NEWGAME.
                RefreshTexture();
            }
            else
            {
                // Any other state, including NONE, hides T at zero scale; Update then stops at its
                // negative check.
                ChangeAnimationState(-1);
            }
            stateCurrent = state;
        }
    }

    void ChangeSlide(int slide)
    {
        // Wraps the index, so with 3 slides ChangeSlide(3) shows slide 0; an empty list makes the
        // modulo throw DivideByZeroException.
        slide %= SlideShowObjects.Count;

        if (slide != current_slide)
        {
            int i = 0;
            foreach (Transform T in SlideShowObjects)
            {
                T.gameObject.SetActive(i == slide);
                i++;
            }


        }
        current_slide = slide;
    }

    void ChangeAnimationState(int state)
    {
        if (state != current_animation_state)
        {
            if (state < 1)
            {
                T.gameObject.SetActive(false);
                T.localScale = Vector3.zero;
            }
            else if (state == 1)
            {
                // -2 never equals a wrapped index, so ChangeSlide(0) always activates only the
                // first slide.
                current_slide = -2;
                slide_time = 0;
                ChangeSlide(0);
                T.gameObject.SetActive(true);
                T.localScale = Vector3.zero;
            }
        }

        current_animation_state = state;

        if (current_animation_state == 1)
        {
			// Runs on each growing frame as the progress 1 - time goes from 0 to 1; the hill curve
			// is weighted by hill and added to the end curve.
			T.localScale = Vector3.one  * (hill * MathfUtilities.SmoothHill((1 - time)) + MathfUtilities.SmoothEnd01((1 - time)));
        }
        if (current_animation_state == 2)
        {

            slide_time += Time.deltaTime;
            // Advances one slide each time slideIntervalTime elapses, counted from entry into the
            // slideshow.
            if (slide_time > slideIntervalTime)
            {
                ChangeSlide(current_slide + 1);
                slide_time = 0;
            }
        }

    }

    void Update()
    {
        ChangeState(StateGoal);

        if (current_animation_state < 0)
            return;

        if (time > 1)
        {
            time -= Time.deltaTime * speed;
            ChangeAnimationState(0);
        }
        else if (time > 0)
        {
            time -= Time.deltaTime * speed;
            ChangeAnimationState(1);
        }
        else
        {
            ChangeAnimationState(2);
        }

    }

}
