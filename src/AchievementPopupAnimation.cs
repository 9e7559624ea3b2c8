using UnityEngine;

/// <summary>
/// Shows queued achievements one after another, then tells the panel and destroys itself.
/// </summary>
public class AchievementPopupAnimation : MonoBehaviour
{
    public void QueueNewAchievement(Achievement achievement, bool queued) { throw new System.NotImplementedException(); }
    public void QueueNewAchievement(Achievement achievement, NotificationPannel pannel) { throw new System.NotImplementedException(); }
}
