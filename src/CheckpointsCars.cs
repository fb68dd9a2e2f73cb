using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The courier's course: Points in order from a random first one, wrapping round. The car waits at
/// the first point; MainCheckPoint then moves on from point to point, and Finish is raised when the
/// car enters the last.
/// </summary>
public class CheckpointsCars : MonoBehaviour
{
    public static CheckpointsCars I;
    public event UnityAction Finish;

    public TriggerZone MainCheckPoint;
    public Transform[] Points;
    /// <summary>
    /// Metres a second that the timer allows for a leg.
    /// </summary>
    public float Speed = 10f;

    private int first;
    private int current;

    private void Awake()
    {
        I = this;
        MainCheckPoint.Enter += OnEnterCheckPoint;
        GetNewCourse();
    }

    private Vector3 Point(int index)
    {
        return Points[(first + index) % Points.Length].position;
    }

    private void MoveCheckPoint()
    {
        MainCheckPoint.transform.position = Point(current);
        Debug.Log("Checkpoint at " + Point(current));
    }

    public void GetNewCourse()
    {
        DeactivateMainCheckPoint();
        first = Random.Range(0, Points.Length);
        MainCheckPoint.transform.position = Point(0);
        current = 1;
    }

    public void ActivateMainCheckPoint()
    {
        MoveCheckPoint();
        MainCheckPoint.gameObject.SetActive(true);
        CheckPointArrow.Instance.AddTarget(MainCheckPoint.transform);
    }

    public void DeactivateMainCheckPoint()
    {
        MainCheckPoint.gameObject.SetActive(false);
    }

    public void ReachedActiveMainCheckPoint()
    {
        current++;
        MoveCheckPoint();
    }

    /// <summary>
    /// Seconds for the leg that ends at the checkpoint.
    /// </summary>
    public float GetTimeToNextCheckPoint()
    {
        return Vector3.Distance(Point(current - 1), Point(current)) / Speed;
    }

    /// <summary>
    /// True while the checkpoint stands at the course's last point.
    /// </summary>
    public bool IsFinish()
    {
        return current == Points.Length - 1;
    }

    private void OnEnterCheckPoint()
    {
        if (IsFinish() && Finish != null) Finish();
    }
}
