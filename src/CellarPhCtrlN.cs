/*
 * Queues callers passed in through CondContrlScr.ConditionDoneEvent and, after a 30-second pause,
 * rings the front one by raising ViewPanel with its name. The UI replies through the static
 * AnswerToCall and RejectCall, which raise events handled here. Answering shows the caller's
 * dialog; when the dialog viewer reports it shown, the caller is removed and the timer restarts
 * for the next one. Rejecting sends the caller to the back of the queue when others wait and
 * restarts the timer. While a dialog runs, inAction blocks both ringing and timer restarts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CellarPhCtrlN : MonoBehaviour
{
    public static CellarPhCtrlN I;
    public static event UnityEngine.Events.UnityAction<string> ViewPanel;
    public static event UnityEngine.Events.UnityAction AnswerToCallEvent;
    public static event UnityEngine.Events.UnityAction RejectCallEvent;

    /// <summary>
    /// Callers in order; index 0 is the one that rings next, and names are unique because
    /// AddCallerToList skips known names.
    /// </summary>
    private List<Caller> CallersList;
    private Caller currentCaller;
    private bool hasCaller;
    private bool inAction;
    /// <summary>
    /// The setter discards the assigned value, so inAction changes only inside this class.
    /// </summary>
    public bool InAction {
        get { return inAction; }
        set { }
    }

    private Coroutine BetweenCallsCoroutine;

    void Awake() {
        I = this;
        CallersList = new List<Caller>();
        // Subscribed in Awake and removed only in OnDestroy, so the handler stays attached while
        // the object is disabled.
        CondContrlScr.ConditionDoneEvent += AddCallerToList;
    }

    void Start(){
        AnswerToCallEvent += CallerAction;
        RejectCallEvent += RejectAction;
        PlScrN.Info.LifeControl.OnDeath += PlayerDeath;
    }

    void OnDestroy() {
        StopAllCoroutines();
        CondContrlScr.ConditionDoneEvent -= AddCallerToList;
        AnswerToCallEvent -= CallerAction;
        RejectCallEvent -= RejectAction;
    }

    void OnEnable() {
        RestartQueue();
    }

    void OnDisable(){
        // Only the pending ring is stopped; the queue is kept and OnEnable restarts the pause from
        // the front.
        if(BetweenCallsCoroutine != null) StopCoroutine(BetweenCallsCoroutine);
    }

    /// <summary>
    /// The caller in front of the queue rings after the pause.
    /// </summary>
    void RestartQueue(){
        // Always resets to the front of the list, so after a reject or an end the first caller in
        // order is the one that rings.
        currentCaller = CallersList.Count > 0 ? CallersList[0] : null;
        ResetTimer();
    }

    void ClearCallers()
    {
        currentCaller = null;
        CallersList.Clear();
    }

    private void PlayerDeath(GameObject sender)
    {
        // RejectAction itself restarts the timer, so the coroutine is stopped afterwards to cancel
        // that ring.
        RejectAction();
        if (BetweenCallsCoroutine != null) StopCoroutine(BetweenCallsCoroutine);
    }

    public static void RejectCall(){if(RejectCallEvent != null) RejectCallEvent();}
    public static void AnswerToCall(){
        if (AnswerToCallEvent != null) AnswerToCallEvent();}

    void CallerAction() {
        if (currentCaller != null)
        {
            // Задаём диалог
            if (currentCaller.StartTalkingEvent != null) currentCaller.StartTalkingEvent();
            // The call ends when the dialog viewer reports the dialog shown; EndTalking removes
            // this subscription.
            DialogViewer.I.OnDialogWasShown += EndTalking;
            inAction = true;
            UserAnalytics.PushMessageSent("USER_ACTION_EVENTS:{ PhoneCall answer }");
            // Dialog lines take precedence; the quest dialog selected by ID and Part plays only
            // when dialogText is null.
            if (currentCaller.dialogText != null) DialogViewer.I.ManualShow(currentCaller.dialogText);
            else QuestMsgN.PlayDialog(currentCaller.ID, currentCaller.Part);
        }
    }

    /// <summary>
    /// Unsubscribes first so later dialogs do not end this call again; the finished caller is
    /// removed from the list and the next one rings after the pause.
    /// </summary>
    void EndTalking()
    {
        inAction = false;
        DialogViewer.I.OnDialogWasShown -= EndTalking;
        if (currentCaller != null) {
            if (currentCaller.EndTalkingEvent != null) currentCaller.EndTalkingEvent();
            int index = CallersList.IndexOf(currentCaller);

            // IndexOf gives -1 when the caller is no longer in the list, and then nothing is
            // removed.
            if (index != -1) CallersList.RemoveAt(index);
        }
        RestartQueue();
    }

    void RejectAction() {
        if (currentCaller != null)
        {
            if (currentCaller.RejectTalkingEvent != null) currentCaller.RejectTalkingEvent();
            UserAnalytics.PushMessageSent("USER_ACTION_EVENTS:{ PhoneCall reject }");

            // Кладём и меняем очередь
            if (CallersList.Count > 1)
            {
                int index = CallersList.IndexOf(currentCaller);
                CallersList.RemoveAt(index);
                CallersList.Add(currentCaller);
                currentCaller = CallersList[0];
            }

            ResetTimer();
        }
    }
    /// <summary>
    /// Does nothing with no caller or during a call; otherwise any pending pause is stopped first,
    /// so only one ring is ever scheduled.
    /// </summary>
    void ResetTimer(float resetTime = 30f) {
        if (currentCaller != null && !inAction) {
            if (BetweenCallsCoroutine != null) StopCoroutine(BetweenCallsCoroutine);
            BetweenCallsCoroutine = StartCoroutine(PauseBetweenCalls(resetTime));
        }
    }
    void CallToMobile() {
        // With no ViewPanel listener nothing rings and no new pause is scheduled.
        if (ViewPanel != null)
        {
            if(currentCaller != null)
            {
                    if (!inAction)
                    {
                        ViewPanel(currentCaller.NpcName);
                    }
                    else ResetTimer();
            }
        }
    }

    IEnumerator PauseBetweenCalls(float time) {
        // hasCaller is true only while a pause is in progress.
        hasCaller = true;
        yield return new WaitForSeconds(time);
        CallToMobile();
        hasCaller = false;
    }

    /// <summary>
    /// A caller whose name is already queued is not added again; a caller added to an empty queue
    /// rings after the pause.
    /// </summary>
    public void AddCallerToList(Caller caller)
    {
        // Names are compared exactly, so the same name with different dialog is still dropped.
        if (FindCallerName(caller.NpcName)) return;
        CallersList.Add(caller);
        // A caller added while another is current waits its turn and does not reset the pending
        // pause.
        if (currentCaller == null) RestartQueue();
    }

    bool FindCallerName(string name) {
        foreach (Caller caller in CallersList)
            if (caller.NpcName == name) return true;
        return false;
    }
}
