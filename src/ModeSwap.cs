/*
 * Menu button that steps its TextSwap label through modesStrings on each touch, then calls
 * EventDispatcherMainMenu.OnShow.
 */
using UnityEngine;

public class ModeSwap : MenuButton
{
    public string[] modesStrings;

    private int id;

    void Start()
    {



        GetComponent<TextSwap>().Swap(modesStrings[id]);

        GetId();

        SetText();
    }

    void Update()
    {

    }

    void IterId()
    {
        // Wraps back to the first string: with 3 strings, id 2 becomes 0. modesStrings must not be
        // empty.
        id = (++id) % modesStrings.Length;
    }

    public int GetId()
    {
        return id = 0;
    }

    public void SetText()
    {
        GetComponent<TextSwap>().Swap(modesStrings[id]);
    }

    public override void OnTouch()
    {
        IterId();

        SetText();

        var levels = FindObjectsOfType(typeof(ChooseLevel)) as ChooseLevel[];

        foreach (var level in levels)
        {

        }

        EventDispatcherMainMenu.Instance.OnShow(666);


    }
}
