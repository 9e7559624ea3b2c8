/*
 * Holds the pinball UI objects and cycles through a fixed pool of ScorePopup labels. Each
 * InitScoreNotifier call fires the next popup in bumperValues and wraps back to index 0 after the
 * last, so a popup that is still animating is reused once the pool has cycled round.
 */
using UnityEngine;

public class PinballModeGUI : MonoBehaviour
{

    public GameObject inGameUI;
    public GameObject roundEndUI;
    public GameObject guiCam;
    public GameObject scoreboardButton;

    public UILabel turnsLeft;
    public UILabel bumpersHit;
    public UILabel finalScore;
    public UILabel highScore;

    public ScorePopup[] bumperValues;
    int _scoreNotifier;

    void Start()
    {
    }

    void Update()
    {
    }

    public void InitScoreNotifier(Transform pos, string value)
    {
        bumperValues[_scoreNotifier].TriggerScorePopup(pos, value);
        _scoreNotifier++;
        if (_scoreNotifier == bumperValues.Length)
            _scoreNotifier = 0;


    }

}
