/*
 * Runs a screenshot-sharing overlay. A take-photo touch hides the layout and asks
 * FacebookController to capture, and OnScreenCaptured shows the shot with a caption edited through
 * the on-screen keyboard. A share touch then posts it with that caption. OnFaceBookSharePhotoEnd,
 * handed to PostScreenshot, saves the caption on success and shows a success or failure panel.
 * Update edits the caption only while windowEnabled is set, and sharingScreenshot lets a single
 * post through until the callback clears it.
 */
using System;
using UnityEngine;

public class CaptureScreenLayout : SingletonBehaviour<CaptureScreenLayout>
{
    public GameObject object_to_hide;

    public GameObject success;

    public GameObject failure;

    public GameObject default_info;

    public GameObject window_with_custom_message;

    public TextMesh custom_text_line0;

    public TextMesh custom_text_line1;

    private string _lastScreenCaption = string.Empty;

    public ButtonWithDelegate share_photo_button;

    public ButtonWithDelegate textAreaButton;

    public ButtonWithDelegate cancel_button;

    public ButtonWithDelegate take_photo_button;

    public Renderer screenshot;

    private bool sharingScreenshot;

    private bool windowEnabled;

    private string message = string.Empty;

    private TouchScreenKeyboard touchKeyboard;

    /// <summary>
    /// The caption persists between sessions in PlayerPrefs under one key; the getter reads
    /// PlayerPrefs and gives an empty string when nothing was saved.
    /// </summary>
    private string lastScreenCaption
    {
        get
        {
            return PlayerPrefs.GetString("FB_Screenshot_Caption", string.Empty);
        }
        set
        {
            this._lastScreenCaption = value;
            PlayerPrefs.SetString("FB_Screenshot_Caption", value);
        }
    }

    private void Start()
    {
        this.take_photo_button.OnTouchAction += new Action(this.OnTakePhotoClicked);
        this.share_photo_button.OnTouchAction += new Action(this.OnFaceBookSharePhotoTouch);
        // Handlers run in subscription order, so a cancel touch first resets the panels through
        // OnEnable and then cancels the pending post.
        this.cancel_button.OnTouchAction += new Action(this.OnEnable);
        this.cancel_button.OnTouchAction += new Action(this.CancelPostScreenshot);
        this.textAreaButton.OnTouchAction += new Action(this.OpenKeyboard);
    }

    private void OnEnable()
    {
        // Sets the window's scale to (aspect, 1, 0) from the ExtraNotification camera; a 16:9
        // camera gives about (1.78, 1, 0), so the width follows the screen shape.
        this.window_with_custom_message.transform.localScale = Vector3.right * SingletonBehaviour<ExtraNotification>.Instance.GetComponent<Camera>().aspect + Vector3.up;
        this.default_info.SetActive(true);
        this.success.SetActive(false);
        this.failure.SetActive(false);
        this.window_with_custom_message.SetActive(false);
        this.object_to_hide.SetActive(true);
    }

    public void OnFaceBookSharePhotoTouch()
    {
        this.windowEnabled = false;
        if (!this.sharingScreenshot)
        {
            this.object_to_hide.SetActive(false);
            this.window_with_custom_message.SetActive(false);
            this.share_photo_button.gameObject.SetActive(false);
            this.sharingScreenshot = true;
            SingletonBehaviour<FacebookController>.Instance.FinishScreenPost(this.message);
        }
    }

    private void CancelPostScreenshot()
    {
        this.windowEnabled = false;
        SingletonBehaviour<FacebookController>.Instance.CancelScreenPost();
    }

    public void OnTakePhotoClicked()
    {
        this.object_to_hide.SetActive(false);
        this.window_with_custom_message.SetActive(false);
        this.share_photo_button.gameObject.SetActive(false);
        SingletonBehaviour<FacebookController>.Instance.captureScreenLayout = this;
        SingletonBehaviour<FacebookController>.Instance.PostScreenshot(this.OnFaceBookSharePhotoEnd);
    }

    public void OnScreenCaptured(Texture2D screenshot)
    {
        this.window_with_custom_message.SetActive(true);
        this.share_photo_button.gameObject.SetActive(true);
        this.screenshot.material.mainTexture = screenshot;
        this.windowEnabled = true;
        // The caption starts from the last one saved after a successful share, and the keyboard
        // opens prefilled with it.
        this.message = this.lastScreenCaption;
        this.OpenKeyboard();
        // Both lines are cleared here and refilled by Update on the next frame, since
        // windowEnabled is now true.
        this.custom_text_line0.text = string.Empty;
        this.custom_text_line1.text = string.Empty;
    }

    public void OnFaceBookSharePhotoEnd(bool result)
    {
        if (result)
        {
            this.lastScreenCaption = this.message;
        }
        this.sharingScreenshot = false;
        this.windowEnabled = false;
        this.object_to_hide.SetActive(true);
        this.window_with_custom_message.SetActive(false);
        this.share_photo_button.gameObject.SetActive(true);
        this.default_info.SetActive(false);
        this.success.SetActive(result);
        this.failure.SetActive(!result);
        // Both achievements are granted whether or not the share succeeded.
        AchievementsManager.Selfie.Achieve(false);
        AchievementsManager.Social.Achieve(false);
    }

    private void OpenKeyboard()
    {
        this.touchKeyboard = TouchScreenKeyboard.Open(this.message);
    }

    private void Update()
    {
        if (this.windowEnabled)
        {
            if (this.touchKeyboard != null)
            {
                // The message is copied only once the keyboard closes, confirmed or cancelled, so
                // text still being typed does not reach the lines.
                if (this.touchKeyboard.done || this.touchKeyboard.wasCanceled)
                {
                    this.message = this.touchKeyboard.text;
                }
            }
            // Splits the caption at 30 characters. A 45-character message puts characters 0 to 29
            // on the first line and the last 15 on the second. A message of exactly 30 stays on
            // one line, and everything past the 30th character goes to the second line, however
            // long.
            if (this.message.Length > 30)
            {
                this.custom_text_line0.text = this.message.Substring(0, 30);
                this.custom_text_line1.text = this.message.Substring(30, this.message.Length - 30);
            }
            else
            {
                this.custom_text_line0.text = this.message;
                this.custom_text_line1.text = string.Empty;
            }
        }
    }
}
