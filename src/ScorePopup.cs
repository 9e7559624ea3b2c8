/*
 * Shows a floating label over a world position. It fades the label and raises it 0.1 units, then
 * moves it far along x. The text is shown as given, and the world point can be raised by yadjust
 * before it is projected.
 */
using UnityEngine;

public class ScorePopup : MonoBehaviour
{
    public UILabel labelText;

    public float tweenTime = 1;

    private Transform _transformCache;
    private Vector3 _screenSpaceBase;
    private Vector3 _screenSpacePos;

    private bool _initialised;

    void Start()
    {
        _transformCache = transform;
        // tweenTime is doubled once at start, so an Inspector value of 1 makes the fade and rise
        // last about 2 seconds.
        tweenTime *= 2;
    }

    public void TriggerScorePopup(Transform pos, string text, float yadjust = 0)
    {
        labelText.alpha = 1;
        labelText.text = text;
		Vector3 adjustedPos = pos.position;
		adjustedPos.y += yadjust;
        // OverlayPosition maps the adjusted world point from Camera.main into the UI camera's
        // space and places this transform there.
        NGUIMath.OverlayPosition(transform, adjustedPos, Camera.main, UICamera.mainCamera);

        _transformCache = transform;
        _screenSpaceBase = _transformCache.position;
        _screenSpaceBase.z = 0;
        _transformCache.position = _screenSpaceBase;

        _screenSpacePos = _screenSpaceBase;


        _initialised = true;

    }

    void Update()
    {
        if (_initialised)
        {
            labelText.alpha -= Time.deltaTime / tweenTime;
            _screenSpacePos.y += 0.1f * Time.deltaTime / tweenTime;
            _transformCache.position = _screenSpacePos;

            if (_screenSpacePos.y > _screenSpaceBase.y + 0.1f)
            {
                _initialised = false;
                // The label is moved 62000 units along x instead of being deactivated, ready for
                // the next trigger.
                _screenSpacePos.x -= 62000;
                _transformCache.position = _screenSpacePos;
            }
        }
    }
}
