using UnityEngine;

/// <summary>
/// One slot of the Facebook friends panel: the player's name and score texts, the player id, and
/// the state of the profile picture download. FriendsPanel fills it; the downloaded picture is
/// put on the picture renderer.
/// </summary>
public class FbProfileAndScore : MonoBehaviour
{
    public TextMesh playerNameMesh;
    public TextMesh score;
    public Renderer picture;

    public string playerId;

    /// <summary>
    /// The slot holds a friend.
    /// </summary>
    public bool isActive;
    public bool downloadingImage;
    public bool imageDownloaded;

    /// <summary>
    /// Receives the picture of playerId. A failed download (null) leaves the slot free to ask
    /// again.
    /// </summary>
    public void DownloadPictureCallback(Texture2D texture)
    {
        downloadingImage = false;
        if (texture == null)
        {
            imageDownloaded = false;
            return;
        }
        imageDownloaded = true;
        if (picture != null)
        {
            picture.material.mainTexture = texture;
        }
    }
}
