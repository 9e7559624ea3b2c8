/*
 * Shows a floating "+text" label over a world position. TriggerScorePopup places the label and
 * arms it. Update then fades it and raises it each frame until it has risen 0.1 units, and then
 * disarms it and parks it far along x.
 */
using UnityEngine;

public class BumperScore : MonoBehaviour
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
    }

    public void TriggerScorePopup(Transform pos, string text)
    {
        labelText.alpha = 1;
        labelText.text = "+" + text;
        // NGUIMath.OverlayPosition moves this transform so it sits over pos as Camera.main sees
        // it, expressed in the UI camera's space.
        NGUIMath.OverlayPosition(transform, pos.position, Camera.main, UICamera.mainCamera);

        _transformCache = transform;
        _screenSpaceBase = _transformCache.position;
        // z is zeroed so the label lies flat in the UI plane.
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
            // At 0.1 × deltaTime / tweenTime per frame the 0.1 rise takes about tweenTime seconds,
            // the same time alpha takes to fall from 1 to 0.
            _screenSpacePos.y += 0.1f * Time.deltaTime / tweenTime;
            _transformCache.position = _screenSpacePos;

            if (_screenSpacePos.y > _screenSpaceBase.y + 0.1f)
            {
                _initialised = false;
                // The label is moved 62000 units along x rather than deactivated, so a later
                // TriggerScorePopup can reuse it directly.
                _screenSpacePos.x -= 62000;
                _transformCache.position = _screenSpacePos;
            }
        }
    }
}
