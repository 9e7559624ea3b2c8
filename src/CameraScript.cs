using UnityEngine;

/// <summary>
/// The chase camera and its views: each view is an offset from the player's car, in the car's
/// own frame.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public static CameraScript Instatnce;

    [SerializeField] Vector3[] views = { new Vector3(0f, 3f, -7f), new Vector3(0f, 1.5f, -4f), new Vector3(0f, 15f, -1f) };
    int _view;

    void Awake()
    {
        Instatnce = this;
    }

    void LateUpdate()
    {
        GameObject car = ControlScript.Instance.newVehicle;
        if (!car)
            return;
        transform.position = car.transform.position + car.transform.rotation * views[_view];
        transform.rotation = Quaternion.LookRotation(car.transform.position - transform.position);
    }

    public void ChangeCamera()
    {
        _view = (_view + 1) % views.Length;
    }
}
