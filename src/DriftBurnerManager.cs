/*
 * Runs the drift-burner mode, keeping a fixed number of spoots on the level. StartGameplay places
 * DriftBurnerSpootCount of them. Each Collect removes one, raises the bonus, scores, cuts the
 * shared Timer and spawns a replacement, so the count stays constant. StopGameplay destroys every
 * spoot and HUD arrow and empties both lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Stuff;

public class DriftBurnerManager : SingletonBehaviour<DriftBurnerManager>, ICollectorManager {

    public Spoot spootPrefab;
    public List<Spoot> spoots;

    public SpootArrowOnHud spootArrowOnHudPrefab;
    public List<SpootArrowOnHud> spootArrowsOnHud;

    /// <summary>
    /// Places a new spoot from the level's dummies. With the serialized list it takes the next
    /// stored position and rotation. Otherwise it is parented to a dummy from GetDummy and is made
    /// negative half of the time.
    /// </summary>
    private void Generate() {
        Spoot spoot = Instantiate(spootPrefab) as Spoot;
        if (!LevelsManager.CurrentLevel.dummies.useSerializedPositionAndRotationList) {
            SceneDummy dummy = LevelsManager.CurrentLevel.dummies.GetDummy();
            if (Random.value < 0.5f) {
                spoot.positive = false;
            }
            spoot.gameObject.SetParentAndResetTransform(dummy.gameObject);
        } else {
            LevelsManager.CurrentLevel.dummies.SetTransform(spoot.gameObject.transform);
        }
        spoots.Add(spoot);
    }

    public void Collect(Spoot spootToCollect) {
        spoots.Remove(spootToCollect);
        // Each pickup adds 0.1, so the int passed to the score stays 0 until about ten pickups.
        bonus += 0.1f;
        GameplayScore.Instance.DriftBurnerScore(1 * ResourcesData.scoreScale.value * LevelsManager.CurrentLevel.scoreScale, (int)bonus);
        // The reduction factor 0.25 + 0.8 / bonus^pow shrinks toward 0.25 as the bonus grows. With
        // pow 1 it is 8.25 at bonus 0.1, 1.05 at 1 and 0.65 at 2. Clamp01 keeps the time in 0..1.
        Timer.Instance.time = Mathf.Clamp01(Timer.Instance.time - ResourcesData.levelTimeReductionMul.value * LevelsManager.CurrentLevel.DriftBurnerTimeScale / LevelsManager.CurrentLevel.DriftBurnerSpootCount * (0.25f + 0.8f / Mathf.Pow(bonus, ResourcesData.levelTimeReductionPow.value)));
        Generate();
        ArrangeSpootArrows();
    }

    public void NewSpootArrow() {
    }

    public void ArrangeSpootArrows() {
    }

    private float bonus;

    public void StartGameplay() {
        bonus = 0;
        // Resetting the dummies first restarts SetTransform's cycle and GetDummy's sequence for
        // the new run.
        LevelsManager.CurrentLevel.dummies.Reset();
        for (int i = 0; i < LevelsManager.CurrentLevel.DriftBurnerSpootCount; i++) {
            Generate();
            NewSpootArrow();
        }
        ArrangeSpootArrows();
    }

    public void StopGameplay() {
        foreach (Spoot spoot in spoots) {
            // The null checks skip entries whose objects were already destroyed elsewhere.
            if (spoot != null) {
                Destroy(spoot.gameObject);
            }
        }
        foreach (SpootArrowOnHud spootArrowOnHud in spootArrowsOnHud) {
            if (spootArrowOnHud != null) {
                Destroy(spootArrowOnHud.gameObject);
            }
        }
        spoots.Clear();
        spootArrowsOnHud.Clear();
    }
}
