/*
 * A single-player mode contract: lifecycle calls, a scoreboard, an activity check and three
 * descriptive strings.
 */
using UnityEngine;

public interface ISinglePlayerGameMode
{
    void InitialiseMode();
    void ModeReset();
    void ModeFinish();
    void ModeQuit();
    void ShowScoreBoard();
    bool IsActive();
    string GetModeDescription();
    string GetModeScore();
    string GetModeName();
}
