/*
 * Checkpoint that the current car collects by coming within size × 5.8 / 4.5 units, which is 5.8
 * for the default size. Collection happens once: it plays a sound, tints the sign green and tells
 * the level's manager. It then hides the flag and destroys the object after about one second.
 * Spoots sort by id.
 */
using UnityEngine;
using System;

public class Spoot : MonoBehaviour, IComparable<Spoot>
{
	public GameObject choragiew;
	public SpootType type;
	public int id;
	
	private bool achieved = false;
	
    public GameObject sign;
    public bool positive = true;
    public float size = 4.5f;
	
	void Start()
	{
            // Non-positive checkpoints start tinted blue.
            if (!positive)
            {
                sign.renderer.material.SetColor("_TintColor", new Color(0, 0.29411766f, 1, 1));
                choragiew.renderer.material.SetColor("_TintColor", new Color(0, 0.29411766f, 1, 1));
            }
	}
	
    private float time = 1;

	void Update()
	{
		if((!achieved)&&(Vector3.Distance(CurrentCar.transform.position,transform.position)<size*5.8f/4.5f))
		{
			achieved=true;
			SoundManager.Play.Checkpoint();
			sign.renderer.material.SetColor("_TintColor",new Color(0.1f,1,0.33f,1));
			if(choragiew)
				choragiew.renderer.material.SetColor("_TintColor",new Color(0.1f,1,0.33f,1));
			if(LevelsManager.CurrentLevel.type==LevelType.DriftBurner)
				DriftBurnerManager.Instance.Collect (this);
			if(LevelsManager.CurrentLevel.type==LevelType.Tutorial)
				TutorialManager.Instance.Collect (this);
		}
		if(achieved)
		{
			// Runs every frame after collection, counting time down from 1.
			sign.GetComponent<MeshSpoot>().achieved = true;
			if(choragiew)
				choragiew.gameObject.SetActive(false);
			time-=Time.deltaTime*1;
			if(time<0)
				Destroy(this.gameObject);
		}
		
	}

    public int CompareTo(Spoot other)
    {
        return id.CompareTo(other.id);
    }
}
