/*
 * Tracks tire condition between 1 after Buy and 0, stored in PlayerPrefs; Use wears it by
 * friction, and Update shifts both smoke colours toward the flame colour as it drops.
 */
using UnityEngine;

public class TiresManager : SingletonBehaviour<TiresManager> {

public Color normalSmokeColor;
public Color secondNormalSmokeColor;

public Color flameSmokeColor;

public ParticleAnimator particles;

public float tiresCondition = 1.0f;
public float tiresConditionInGame {
	get {
		          return 1;
	}
}
public void Save(){
	PlayerPrefs.SetFloat("TiresCondition", tiresCondition);
}
public void Load(){
	
	tiresCondition = PlayerPrefs.GetFloat("TiresCondition", 1f);
	
}
public void Buy() {
	tiresCondition = 1;
	Save();
}

							
public void Use(float friction){
	
	// Wear is friction times 0.0033 per second; friction 10 drains a full set in about 30 s.
	float tiresConditionTemp = Mathf.Clamp01(tiresCondition - friction*Time.deltaTime*0.0033f);
	tiresCondition = tiresConditionTemp;
}
				// Update is called once per frame
				void Update () {

	particles.colorAnimation[0] = Color.Lerp(normalSmokeColor,flameSmokeColor ,1 - tiresCondition);
	particles.colorAnimation[1] = Color.Lerp(secondNormalSmokeColor,flameSmokeColor ,1 - tiresCondition);
				}
}
