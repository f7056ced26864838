/*
 * Runs a tutorial round of collectable spoots. StartGameplay resets the bonus and the tutorial
 * dummies, then spawns one spoot per dummy. Each Collect removes a spoot, awards drift score and
 * ends gameplay once the list is empty. StopGameplay destroys every tracked spoot and HUD arrow
 * and empties both lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Stuff;

public interface ICollectorManager {
	void Collect(Spoot spootToColect);
}


public class TutorialManager : SingletonBehaviour<TutorialManager>, ICollectorManager {
	public Spoot spootPrefab;
	public List<Spoot> spoots; 
	float bonus;
	
	public SpootArrowOnHud spootArrowOnHudPrefab;
	public List<SpootArrowOnHud> spootArrowsOnHud;
	
	void Generate () {
		Spoot spoot = Instantiate(spootPrefab) as Spoot;
		
		if (!LevelsManager.CurrentLevel.dummies.useSerializedPositionAndRotationList){
			SceneDummy dummy = SingletonBehaviour<LevelsManager>.Instance.tutorial.dummies.GetDummy();
			// Only spoots placed under a dummy get this coin flip, so about half of them get
			// positive set to false.
			if (Random.value < 0.5f){
				spoot.positive = false;
			}
			spoot.gameObject.SetParentAndResetTransform(dummy.gameObject);
		}
		else {
			// Here the spoot is not reparented; its transform goes to the dummies' SetTransform,
			// and positive keeps its prefab value.
			SingletonBehaviour<LevelsManager>.Instance.tutorial.dummies.SetTransform(spoot.gameObject.transform);
		}
		
		spoots.Add(spoot);
	}
	
	public void Collect(Spoot spootToRemove){
		spoots.Remove(spootToRemove);
		
		bonus += 0.1f;
		// The bonus rises by 0.1 per collect and the cast truncates it, so the first nine collects
		// pass 0.
		SingletonBehaviour<GameplayScore>.Instance.DriftBurnerScore(1, (int)bonus);
		
		if (spoots.Count == 0){
			AchievementsManager.FinishTutorial.Achieve();
			SingletonBehaviour<GameplayManager>.Instance.EndGameplay();
		}
	}
	
	public void NewSpootArrow(){}
	
	public void ArrangeSpootArrows () {}
	
	public void StartGameplay () {
		bonus = 0;
		SingletonBehaviour<LevelsManager>.Instance.tutorial.dummies.Reset();
		for (int i = 0; i < SingletonBehaviour<LevelsManager>.Instance.tutorial.dummies.DummiesCount; i++) Generate();
	}
	
	public void StopGameplay () {
		foreach (Spoot spoot in spoots) Destroy(spoot.gameObject);
		foreach (SpootArrowOnHud i in spootArrowsOnHud) Destroy(i.gameObject);
		// Destroy does not remove entries from the lists, so they are cleared explicitly to drop
		// the references to destroyed objects.
		spoots.Clear();
		spootArrowsOnHud.Clear();
	}
}
