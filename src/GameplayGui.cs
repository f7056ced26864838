/*
 * Singleton holding a reference to the time-shift button; its OnEnable does nothing.
 */
using UnityEngine;

public class GameplayGui : SingletonBehaviour<GameplayGui>
{
    public GameObject TimeShiftButton;
    void OnEnable()
    {
        
    }
}
