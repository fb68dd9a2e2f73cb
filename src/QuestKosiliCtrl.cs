using UnityEngine;
using UnityEngine.UI;
using OSM;

/// <summary>
/// The task panel of the running mission, and the panels of its end, shown until the next mission
/// starts. The task panel's button 0 cancels the mission and button 1 restarts it.
/// </summary>
public class QuestKosiliCtrl : MonoBehaviour
{
    public static QuestKosiliCtrl I;

    public QuestMissionUI MissionUI;
    public GameObject TaskPanel;
    public Text NameText;
    public Text DescriptionText;
    public Text RewardText;
    public Text ProgressText;
    public Text TimerText;
    public UIPointerDownUpElements TaskButtons;

    private void Awake()
    {
        I = this;
        TaskButtons.Callback += OnClickButtons;
        TaskPanel.SetActive(false);
    }

    private void Start()
    {
        // Multicast order matters here: the old result panels are hidden before the new task is
        // shown.
        OSMMissionControl.MissionStart += HideResults;
        OSMMissionControl.MissionStart += ShowTask;
        OSMMissionControl.MissionUpdate += ShowTask;
        OSMMissionControl.MissionEnd += HideTask;
    }

    private void OnClickButtons(int id, bool state)
    {
        // Acts on release only. Any id other than 0 restarts the mission.
        if (state) return;
        if (id == 0) OSMMissionControl.CancelMission();
        else OSMMissionControl.RestartMission();
    }

    private void ShowTask(OSMMissionInfo info)
    {
        MissionTaskInfo task = new MissionTaskInfo();
        // Without task info, the panel is left as it was.
        if (!OSMMissionControl.GetTaskInfo(ref task)) return;

        NameText.text = task.Name;
        DescriptionText.text = task.Description;
        RewardText.text = string.Join(", ", task.Reward);
        // Progress is a fraction: 0.25 shows "25%".
        ProgressText.text = Mathf.RoundToInt(task.Progress * 100) + "%";
        // Disabled when the mission is untimed, so a previous mission's time doesn't show.
        TimerText.enabled = task.Timed;
        if (task.Timed) TimerText.text = task.Timer;
        TaskPanel.SetActive(true);
    }

    private void HideResults(OSMMissionInfo info)
    {
        MissionUI.Completed.Panel.SetActive(false);
        MissionUI.Failed.Panel.SetActive(false);
    }

    private void HideTask()
    {
        TaskPanel.SetActive(false);
    }
}
