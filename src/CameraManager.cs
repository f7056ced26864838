/*
 * Moves the main camera between menu viewpoints and hands it over to the gameplay follow
 * components. Awake sorts the viewpoint list and numbers each entry by its sorted position, so
 * every id is an index into cameras. ChangeCamera and QuickCamera set the shared state (id, prev,
 * currentCamera, speed, super_fast), and Update glides the camera toward currentCamera while
 * mainMenuOn is set. GameplayTurnOn enables CameraControl and CamSmoothFollow and disables this
 * component, so Update stops steering the camera. GameplayTurnOff reverses this.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// With this attribute Awake and Update also run in the editor, so Start checks
/// Application.isPlaying before changing scene objects.
/// </summary>
[ExecuteInEditMode]
public class CameraManager : MonoBehaviour
{

    public List<CameraMenuParametrs> cameras = new List<CameraMenuParametrs>();
    private static CameraManager _instance;
    public Camera MainMenuGuiCamera;
    public GameObject gamePlayControl;
    public GameObject allerts;
    public Transform main_menu_home;
    public CameraMenuParametrs tutorial;
    public Transform currentCamera;
    public Transform loadingCamera;
    public float speed = 1f;
    public bool mainMenuOn = false;
    public Camera camera;
    public CameraMenuParametrs summaryScreen;

    /// <summary>
    /// Ids of viewpoints left by forward navigation. Back takes the last one left first.
    /// </summary>
    Stack<int> backList = new Stack<int>();

    public static CameraManager instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Only meaningful when summaryScreen is an entry of cameras, because Awake assigns ids only to
    /// those entries.
    /// </summary>
    int summaryScreenId
    {
        get { return summaryScreen.id; }
    }

    void Awake()
    {
        _instance = this;
        camera = GetComponent<Camera>();

        // The list is sorted with CameraMenuParametrs' default comparer. The ids below follow that
        // sorted order, not the order the entries were assigned in the inspector.
        cameras.Sort();
        int i = 0;
        foreach (var el in cameras)
        {
            el.id = i++;
        }
    }

    public void GameplayTurnOn()
    {
        EventDispatcherGameplayHelp.Instance.OnShow(0);
        SingletonBehaviour<GuiManager>.Instance.TurnOn();

        ((CameraControl)GetComponent("CameraControl")).enabled = true;
        ((CamSmoothFollow)GetComponent("CamSmoothFollow")).enabled = true;
        // Reapplies the saved view mode each time gameplay resumes.
        GetComponent<CamSmoothFollow>().Load();

        // The menu panel for the current viewpoint is hidden before this component is disabled,
        // which stops the menu glide in Update.
        EventDispatcherMainMenu.Instance.OnHide(id);
        enabled = false;
        
    }

    public void GameplayTurnOff()
    {
        EventDispatcherGameplayHelp.Instance.OnHide(0);
        SingletonBehaviour<GuiManager>.Instance.TurnOff();
        SingletonBehaviour<GameplayManager>.Instance.TurnOffTutorial();
        ((CameraControl)GetComponent("CameraControl")).enabled = false;
        ((CamSmoothFollow)GetComponent("CamSmoothFollow")).enabled = false;
        EventDispatcherMainMenu.Instance.OnHide(id);
        // Re-enabling this component lets Update drive the camera again.
        enabled = true;
    }

    int id;
    int prev;

    /// <summary>
    /// Moves or holds the car only when neither the new viewpoint (id) nor the previous one (prev)
    /// has dontTouchCar set.
    /// </summary>
    public void SetupCar()
    {
        CameraMenuParametrs cmpNew = cameras[id].GetComponent<CameraMenuParametrs>();
        CameraMenuParametrs cmpOld = cameras[prev].GetComponent<CameraMenuParametrs>();
        if (!cmpOld.dontTouchCar && !cmpNew.dontTouchCar)
        {
            if (cmpNew.DefaultStartPosition)
            {
                SingletonBehaviour<CarMain>.Instance.SetStartPosition(cmpNew.StartPoint);
                if (cmpNew.constantBrake)
                {
                    // Gives the car a small push: 0.3 toward its left and 0.1 forward.
                    CurrentCar.rigidBody.velocity = -CurrentCar.transform.right * 0.3f + CurrentCar.transform.forward * 0.1f;
                    CarMain.constantBrake = true;
                    CarMain.inMenuCarMove = false;
                }
                else
                {
                    CarMain.inMenuCarMove = true;
                    CarMain.constantBrake = false;
                }
                if(cmpNew.constantStearMax)
                {
                    CarMain.constantMaxStear = true;
                }
                else
                {
                    CarMain.constantMaxStear = false;
                }
            }
            else
            {
                CarMain.constantBrake = false;
                CarMain.constantMaxStear = false;
            }
        }
    }

    /// <summary>
    /// Pop throws InvalidOperationException when the stack is empty. A back move is not pushed
    /// again.
    /// </summary>
    public void Back()
    {
        ChangeCamera(backList.Pop(), true);
    }

    public void ChangeCamera(int _id, bool back = false)
    {
        BloonOnCameraMove.intensity = 1f;
        if(!back)
        {
            backList.Push(id);
        }
        id = _id;
        // The viewpoint's flags are read after id is set, so super_fast and speed come from the
        // new entry.
        CameraMenuParametrs cmp = cameras[id].GetComponent<CameraMenuParametrs>();
        super_fast = cmp.super_fast_camera;

        ChangeCameraPerCar(id);

        currentCamera = cameras[id].transform;
        // When the new or the previous viewpoint is a sub-menu, the glide speed is fixed at 4 and
        // car setup is skipped. prev is still updated, so the next change is compared against this
        // one.
        if (cmp.podMenu || cameras[prev].GetComponent<CameraMenuParametrs>().podMenu)
        {
            speed = 4;
            prev = id;
            return;
        }
        speed = cmp.speed;
        prev = id;
        SetupCar();
    }

    private void MenuSetup()
    {
        mainMenuOn = true;
    }

    /// <summary>
    /// The order matters. GameplayTurnOff hides the panel of the old id and re-enables this
    /// component before QuickCamera changes id and snaps the camera to viewpoint 0.
    /// </summary>
    public void SetupForMainMenu()
    {
        for (int i = 0; i < cameras.Count; i++)
            EventDispatcherMainMenu.Instance.OnHide(cameras[i].id);
        GameplayTurnOff();
        MenuSetup();
        QuickCamera(0);
        EventDispatcherMainMenu.Instance.OnShow(0);
    }

    /// <summary>
    /// Copies the local pose of the entry that matches the car's id_prefs onto the viewpoint. If
    /// that index is out of range or null, entry 0 is used. For example, id_prefs 5 with three
    /// entries uses entry 0.
    /// </summary>
    public void ChangeCameraPerCar(int i)
    {
        CameraMenuParametrs cmp = cameras[i].GetComponent<CameraMenuParametrs>();
        CameraPerCar cpc = cmp.GetComponent<CameraPerCar>();
        if (cpc != null)
        {

            if (CurrentCar.car.id_prefs < cpc.Cameras.Length && cpc.Cameras[CurrentCar.car.id_prefs] != null)
            {

                cameras[i].transform.localPosition = cpc.Cameras[CurrentCar.car.id_prefs].localPosition;
                cameras[i].transform.localRotation = cpc.Cameras[CurrentCar.car.id_prefs].localRotation;
            }
            else
            {

                cameras[i].transform.localPosition = cpc.Cameras[0].localPosition;
                cameras[i].transform.localRotation = cpc.Cameras[0].localRotation;
            }
        }
    }

    public bool super_fast;

    /// <summary>
    /// The per-car placement is applied first, so the camera copies the final pose and does not
    /// glide. ChangeCamera then queues the id and sets the speed.
    /// </summary>
    public void QuickCamera(int i)
    {
        CameraMenuParametrs cmp = cameras[i].GetComponent<CameraMenuParametrs>();
        ChangeCameraPerCar(i);
        transform.position = cameras[i].transform.position;
        transform.rotation = cameras[i].transform.rotation;
        ChangeCamera(i);
    }

    public void SetupForSummaryScreen()
    {
        GameplayTurnOff();
        MenuSetup();
        QuickCamera(summaryScreenId);
        EventDispatcherMainMenu.Instance.OnShow(summaryScreenId);
    }

    public void ChangeToTutorialCamera()
    {
        QuickCamera(tutorial.id);
        EventDispatcherMainMenu.Instance.OnShow(tutorial.id);
    }

    void Start()
    {
        if (Application.isPlaying)
        {
            // Turns every viewpoint object on when play starts.
            cameras.ForEach(obj => obj.gameObject.SetActive(true));

            MainMenuGuiCamera.transform.localPosition = Vector3.zero;
            MainMenuGuiCamera.transform.localRotation = Quaternion.identity;
        }
    }

    void Update()
    {
        if (mainMenuOn)
        {
            if (super_fast)
            {
                // A lerp factor of 1 places the camera exactly on the viewpoint.
                transform.position = Vector3.Lerp(transform.position, currentCamera.position, 1f);
                transform.rotation = Quaternion.Slerp(transform.rotation, currentCamera.rotation, 1f);
            }
            else
            {
                // Each frame covers a fixed fraction of the remaining gap. With speed 1 and
                // deltaTime 0.02 that is 0.08 for position and 0.2 for rotation. Lerp clamps
                // factors above 1, so large speeds snap.
                transform.position = Vector3.Lerp(transform.position, currentCamera.position, speed * 4 * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(transform.rotation, currentCamera.rotation, speed * 20 * 0.5f * Time.deltaTime);
            }
        }
    }
}
