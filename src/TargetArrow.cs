using UnityEngine;

/// <summary>
/// The arrow that points from the player's car to the current target; its colour goes from the
/// near colour to the far one with the distance.
/// </summary>
public class TargetArrow : MonoBehaviour
{
    public static TargetArrow Instance;

    [SerializeField] float height = 3f;
    [SerializeField] float farDistance = 100f;

    GameObject _target;
    Color _near = Color.green, _far = Color.red;

    void Awake()
    {
        Instance = this;
    }

    void LateUpdate()
    {
        GameObject car = ControlScript.Instance.newVehicle;
        if (!_target || !car)
            return;
        transform.position = car.transform.position + Vector3.up * height;
        Vector3 to = _target.transform.position - transform.position;
        if (to != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(to);
        renderer.material.color = Color.Lerp(_near, _far, to.magnitude / farDistance);
    }

    /// <summary>
    /// A colour with no alpha (new Color()) keeps the near and far colours.
    /// </summary>
    public void ChangeTarget(GameObject target, Color colour)
    {
        _target = target;
        if (colour.a > 0f)
            _near = _far = colour;
        renderer.enabled = true;
    }

    public void SetColors(Color near, Color far)
    {
        _near = near;
        _far = far;
    }

    public void RemoveTarget()
    {
        _target = null;
        renderer.enabled = false;
    }
}
