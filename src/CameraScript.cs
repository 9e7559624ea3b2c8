using UnityEngine;

/// <summary>
/// The chase camera and its views.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public static CameraScript Instatnce;

    void Awake()
    {
        Instatnce = this;
    }

    public void ChangeCamera() { throw new System.NotImplementedException(); }
}
