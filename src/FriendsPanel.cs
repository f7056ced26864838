/*
 * Shows the Facebook friends leaderboard as a row of profile panels centred between two anchors,
 * with paging buttons. Login and leaderboard events from FacebookController lead to OnPanelEnabled
 * and OnFbFriendsDownloaded, which copy names, scores and ids from leaderboardsList into panels
 * and start picture downloads. The listInitilized flag separates the first fill, shown behind a
 * loading panel, from later refreshes that rewrite only slots whose id changed. Picture downloads
 * for a hidden panel are deferred by clearing their flags, and OnPanelEnabled starts them once it
 * is shown.
 */
using UnityEngine;
using Facebook;

/// <summary>
/// Friends leaderboard: slot 0 is the local player, later slots follow leaderboardsList in order,
/// a page of them at a time.
/// </summary>
public class FriendsPanel : MonoBehaviour
{
    public Transform Center, Offset;
    public FbProfileAndScore[] panels;
    public GameObject CantFindFriends, CanFindFriends;
    public GameObject notLoggedInPanel, loggedInPanel, loadingPanel;
    public SocialButton loginButton;
    public int N;

    public ButtonWithDelegate NextButton, PreviousButton;

    /// <summary>
    /// Events are hooked in Awake/OnDestroy rather than on enable, so leaderboard results that
    /// arrive while the panel is hidden still update the slots.
    /// </summary>
    void Awake()
    {
        FacebookController.OnLogIn += OnFbLogin;
        FacebookController.OnLeaderBoardsDownloaded += OnFbFriendsDownloaded;
    }

    void OnDestroy()
    {
        FacebookController.OnLogIn -= OnFbLogin;
        FacebookController.OnLeaderBoardsDownloaded -= OnFbFriendsDownloaded;
    }

    void OnEnable()
    {
        OnPanelEnabled();
        NextButton.OnTouchAction += Next;
        PreviousButton.OnTouchAction += Previous;
    }

    void OnFbLogin(bool succedded)
    {
        OnPanelEnabled();
    }

    /// <summary>
    /// Picks one of three views: the login prompt when logged out, the cached list plus a fresh
    /// request once a list was filled, or the loading panel while the first fetch runs.
    /// </summary>
    void OnPanelEnabled()
    {
        if(!FB.IsLoggedIn)
        {
            notLoggedInPanel.SetActive(true);
            loggedInPanel.SetActive(false);
            loginButton.Reset();
        }
        else
        {
            notLoggedInPanel.SetActive(false);
            if(listInitilized)
            {
                loggedInPanel.SetActive(true);
                loadingPanel.SetActive(false);
                for(int i = 0; i < panels.Length; ++i)
                {
                    // Only slots holding a player with no download running and no picture yet get
                    // a request, which picks up downloads deferred while hidden.
                    if(panels[i].isActive && !panels[i].downloadingImage && !panels[i].imageDownloaded)
                    {
                        
                        panels[i].downloadingImage = true;
                        SingletonBehaviour<FacebookController>.Instance.DownloadPlayerPicture(panels[i].playerId,panels[i].DownloadPictureCallback);
                    }
                    
                }
                // Requests fresh leaderboards while the cached list stays visible;
                // OnFbFriendsDownloaded, hooked to OnLeaderBoardsDownloaded in Awake, fills the
                // panels.
                SingletonBehaviour<FacebookController>.Instance.GetLeaderBoards();
            }
            else
            {
                // First showing after login: force a score and leaderboard update and keep the
                // list behind the loading panel until OnFbFriendsDownloaded swaps them.
                SingletonBehaviour<FacebookController>.Instance.ForceUpdateScoreWithLeaderboards();
                loggedInPanel.SetActive(false);
                loadingPanel.SetActive(true);
            }
        }
    }

    bool listInitilized = false;
    void OnFbFriendsDownloaded()
    {
        loadingPanel.SetActive(false);
        loggedInPanel.SetActive(true);
        if (SingletonBehaviour<FacebookController>.Instance.leaderboardsList.Count > 0)
        {

            // One extra slot for the local player, capped by panels.Length: 3 friends from the page's
            // first and 8 panels gives 4.
            int count = SingletonBehaviour<FacebookController>.Instance.leaderboardsList.Count - first + 1 >= panels.Length ? panels.Length : SingletonBehaviour<FacebookController>.Instance.leaderboardsList.Count - first + 1;
            SetupNPanels(count);
            panels[0].playerNameMesh.text = SingletonBehaviour<FacebookController>.Instance.localPlayerStats.name;
            panels[0].score.text = SingletonBehaviour<FacebookController>.Instance.localPlayerStats.score.ToString();
            panels[0].playerId = SingletonBehaviour<FacebookController>.Instance.localPlayerStats.id;
            // The local player's picture is requested only on the first fill.
            if(!listInitilized && !panels[0].downloadingImage)
            {
               
                panels[0].downloadingImage = true;
                SingletonBehaviour<FacebookController>.Instance.DownloadPlayerPicture(panels[0].playerId, panels[0].DownloadPictureCallback);
            }
            
            for (int i = 1; i < count; ++i)
            {
                // Friend slots are shifted by one against the page because slot 0 holds the local
                // player.
                int j = i - 1 + first;
                // After the first fill a slot is rewritten only when its id differs from the list
                // entry, so paging starts picture downloads just for the slots that changed.
                if(listInitilized)
                {
                    if(panels[i].playerId != SingletonBehaviour<FacebookController>.Instance.leaderboardsList[j].id)
                    {
                        if(SingletonBehaviour<FacebookController>.Instance.showDebug)
                        {
                            Debug.Log("Updating friends list entry");
                        }

                        panels[i].playerNameMesh.text = SingletonBehaviour<FacebookController>.Instance.leaderboardsList[j].name;
                        panels[i].score.text = SingletonBehaviour<FacebookController>.Instance.leaderboardsList[j].score.ToString();
                        panels[i].playerId = SingletonBehaviour<FacebookController>.Instance.leaderboardsList[j].id;
                        panels[i].isActive = true;
                        // With the panel hidden, no download starts; both flags are cleared so
                        // OnPanelEnabled requests the picture when shown.
                        if(gameObject.activeInHierarchy)
                        {
                            
                            panels[i].downloadingImage = true;
                            SingletonBehaviour<FacebookController>.Instance.DownloadPlayerPicture(panels[i].playerId, panels[i].DownloadPictureCallback);
                        }
                        else
                        {
                            
                            panels[i].downloadingImage = false;
                            panels[i].imageDownloaded = false;
                        }
                    }
                }
                else
                {
                    panels[i].playerNameMesh.text = SingletonBehaviour<FacebookController>.Instance.leaderboardsList[j].name;
                    panels[i].score.text = SingletonBehaviour<FacebookController>.Instance.leaderboardsList[j].score.ToString();
                    panels[i].playerId = SingletonBehaviour<FacebookController>.Instance.leaderboardsList[j].id;
                    panels[i].isActive = true;
                    if(gameObject.activeInHierarchy && !panels[i].downloadingImage)
                    {
                        panels[i].downloadingImage = true;
                        SingletonBehaviour<FacebookController>.Instance.DownloadPlayerPicture(panels[i].playerId,panels[i].DownloadPictureCallback);
                    }
                }
            }
        }
        else
        {
            SetupNPanels(0);
        }

        if(!listInitilized)
        {
            listInitilized = true;
        }
    }

    void OnDisable()
    {
        NextButton.OnTouchAction -= Next;
        PreviousButton.OnTouchAction -= Previous;
    }

    /// <summary>
    /// Shows the first n slots, capped at panels.Length, spaced by the Center-to-Offset vector; n
    /// of 0 shows the no-friends object instead.
    /// </summary>
    void SetupNPanels(int n)
    {
        CantFindFriends.SetActive(n == 0);
        CanFindFriends.SetActive(n != 0);
        Vector3 offset = Offset.localPosition - Center.localPosition;
        n = n > panels.Length ? panels.Length : n;


        // Position is Center + offset*(i - (n-1)/2): for n = 3 the shown slots sit at Center -
        // offset, Center and Center + offset.
        for (int i = 0; i < panels.Length; ++i)
        {
            (panels[i]).gameObject.SetActive(i < n);
            (panels[i]).transform.localPosition = Center.localPosition + offset * i - offset * (n - 1) / 2.0f;
        }

    }

    /// <summary>
    /// The index in leaderboardsList of the page's first friend; a page fills the slots after the
    /// player's own.
    /// </summary>
    int first = 0;

    /// <summary>
    /// Pages forward by panels.Length - 1, since slot 0 stays the local player, only if the next
    /// page has a friend: with 8 panels and 10 friends, first goes from 0 to 7, showing 3 friends.
    /// </summary>
    void Next()
    {
        if (first + panels.Length - 1 < SingletonBehaviour<FacebookController>.Instance.leaderboardsList.Count)
        {
            first += panels.Length - 1;
            OnFbFriendsDownloaded();
        }
    }

    /// <summary>
    /// Pages back by the same step, clamped at 0: with 8 panels, first 14 becomes 7 and first 7
    /// becomes 0.
    /// </summary>
    void Previous()
    {
        if (first > 0)
        {
            first = first > panels.Length - 1 ? first - (panels.Length - 1) : 0;
            OnFbFriendsDownloaded();
        }
    }
}
