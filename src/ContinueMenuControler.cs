/*
 * Shows a series of continue-menu pages one at a time, and switches to the cameraOnEnd menu when
 * the sequence is finished or skipped. OnShow restarts from the first page; Next, Back and Skip
 * are driven by ChangeContinueMenuButton.
 */
using System;
using UnityEngine;

public class ContinueMenuControler : MenuObjectListener
{
    public ObjectOfContinueMenu[] Menus;

    public CameraMenuParametrs cameraOnEnd;

    private int menu_id;

    private void Awake()
    {
        // Starts inactive with every page hidden; the main-menu Show and Hide events go to the
        // base-class handlers.
        base.gameObject.SetActive(false);
        this.GetIdFromCamera();
        EventDispatcherMainMenu.Show += new EventDispatcherMainMenu.EventHandler(this.Show);
        EventDispatcherMainMenu.Hide += new EventDispatcherMainMenu.EventHandler(this.Hide);
        for (int i = 0; i < this.Menus.Length; i++)
        {
            this.Menus[i].gameObject.SetActive(false);
        }
    }

    public void Back()
    {
        // Adding the page count keeps the index non-negative: with 3 pages, Back from page 0 goes
        // to page 2.
        this.menu_id = (this.menu_id - 1 + this.Menus.Length) % this.Menus.Length;
        this.ShowMenus();
    }

    public void CloseAll()
    {
        for (int i = 0; i < this.Menus.Length; i++)
        {
            this.Menus[i].gameObject.SetActive(false);
        }
    }

    public void Next()
    {
        this.menu_id = (this.menu_id + 1) % this.Menus.Length;
        // Stepping past the last page wraps to 0. Instead of showing page 0 again, the menu
        // switches to cameraOnEnd if one is set, leaving the pages as they were.
        if (this.menu_id != 0)
        {
            this.ShowMenus();
            return;
        }
        if (this.cameraOnEnd)
        {
            SingletonBehaviour<MainMenuManager>.Instance.ChangeMenu(this.cameraOnEnd.id);
        }
    }

    public override void OnShow()
    {
        this.menu_id = 0;
        this.ShowMenus();
    }

    public void ShowMenus()
    {
        for (int i = 0; i < this.Menus.Length; i++)
        {
            ObjectOfContinueMenu page = this.Menus[i];
            if (page != this.Menus[this.menu_id])
            {
                page.gameObject.SetActive(false);
            }
        }
        this.Menus[this.menu_id].TurnOn();
    }

    public void Skip()
    {
        this.menu_id = 0;
        this.CloseAll();
        if (this.cameraOnEnd)
        {
            SingletonBehaviour<MainMenuManager>.Instance.ChangeMenu(this.cameraOnEnd.id);
        }
    }
}
