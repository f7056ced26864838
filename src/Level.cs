/*
 * Holds one playable level's setup: star thresholds, matching cash rewards, spawn point,
 * environment and the `Spoot` children. It builds the `PlayerPrefs` keys its best score lives
 * under. In play mode it gathers and sorts its spoots and picks a gameplay manager by `type`. In
 * edit mode it marks the start point and draws its facing. Levels compare by `id`.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[ExecuteInEditMode]
public class Level : MonoBehaviour,System.IComparable<Level>
{
	public int id;
    public LevelType type;
	public DummiesForSpoots dummies;
	public Transform startPoint;
	public int[] stars;
	public int[] revenue;
	public int scoreNeeded;
	public GameObject enviro;
	public float scoreScale = 1;
    public List<Spoot> spoots = new List<Spoot>();

	public int DriftBurnerSpootCount = 1;
    public float DriftBurnerTimeScale = 1;

    public Season season;

	public ICollectorManager collectorManager;


	public GameObject GetEnviro()
	{
		// A level without its own environment uses its season's.
		if (enviro == null)
			return season.enviro;
		return enviro;
	}
    public string OldPlayerPreffsString
    {
        get
        {
			return season.id.ToString()+"."+id.ToString();
        }
    }
	public string PlayerPreffsString
	{
		get
		{
			// Gives "v2.{leaderboard}.{id}". With the "leaderboards" prefix it is the same key
			// `LeaderBoards` reads and writes, so both see one best score.
			return "v2." + season.leaderboard.ToString() + "." + id.ToString();
        }
    }

	void Awake()
	{
		if (Application.isPlaying)
		{
            spoots  = gameObject.GetComponentsInChildren<Spoot>().Cast<Spoot>().ToList();
            // The order comes from `Spoot`'s own comparison.
            spoots.Sort();
			SetCollector();
		}

	}
    public int LeaderBoardScore
    {
        get
        {
            return PlayerPrefs.GetInt("leaderboards" + this.PlayerPreffsString, 0);
        }

        set
        {
            PlayerPrefs.SetInt("leaderboards" + this.PlayerPreffsString, value);
        }
    }
    public int OldLeaderBoardScore
    {
        get
        {
            return PlayerPrefs.GetInt("leaderboards" + this.OldPlayerPreffsString, 0);
        }
    }
	void SetCollector()
	{
		// Any other level type leaves `collectorManager` as it was.
		switch (type) {
		case LevelType.DriftBurner:
			collectorManager = DriftBurnerManager.Instance;
			break;
		case LevelType.Tutorial:
			collectorManager = TutorialManager.Instance;
			break;
		}
	}
	void Start()
	{
		if (this.startPoint != null)
		{
			// Drops the start point to y = 0, keeping its x and z.
			startPoint.transform.position = startPoint.transform.position.x * Vector3.right + startPoint.transform.position.z * Vector3.forward;
		}
	}
	void Update()
	{
		// Edit-mode only: the start point needs a `SceneDummy` component, and the blue ray shows
		// 10 units along its facing.
		if (!Application.isPlaying)
			if (startPoint)
            {
				startPoint.GetComponent<SceneDummy>().special = true;
                Debug.DrawRay(startPoint.transform.position, startPoint.transform.forward * 10, Color.blue);
            }
	}

	public bool Available
	{
		get
		{
			bool seasonAvailable = season.Availabe;
			if (!seasonAvailable)
				return false;
			// In TIME_ATACK every unlocked season's level is available; other modes also need
			// AvailableFreeRide.
			if (GameplayManager.Instance.type == GameplayManager.GameplayMode.TIME_ATACK)
				return true;
			return season.AvailableFreeRide;
		}
	}

	public void Show()
	{
		// The parent season is activated too, since an inactive parent would keep the level
		// hidden.
		season.gameObject.SetActive (true);
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public int CompareTo(Level other)
	{
		return this.id.CompareTo(other.id);
	}
}
