using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows queued achievements one after another, then tells the panel and destroys itself.
/// </summary>
public class AchievementPopupAnimation : MonoBehaviour
{
    [SerializeField] private UILabel NameLabel;
    [SerializeField] private float ShowTime = 3f;

    private readonly Queue<Achievement> queue = new Queue<Achievement>();
    private NotificationPannel pannel;

    public void QueueNewAchievement(Achievement achievement, bool queued)
    {
        queue.Enqueue(achievement);
    }

    /// <summary>
    /// The first achievement: starts showing, and tells the panel once the queue is empty.
    /// </summary>
    public void QueueNewAchievement(Achievement achievement, NotificationPannel pannel)
    {
        this.pannel = pannel;
        queue.Enqueue(achievement);
        StartCoroutine(ShowQueue());
    }

    private IEnumerator ShowQueue()
    {
        while (queue.Count > 0)
        {
            NameLabel.text = "Achievement Unlocked:\n" + queue.Dequeue().name;
            yield return new WaitForSeconds(ShowTime);
        }
        NameLabel.text = string.Empty;
        pannel.AchievementDone();
        Destroy(gameObject);
    }
}
