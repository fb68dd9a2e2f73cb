/*
 * Runs a repaint station on a TriggerZone. When a car enters, a coroutine checks it once a second
 * until its speed is 1 or less, then stops it and opens a dialog offering a repaint for 1000 money
 * or a free one with an ad. Either accepted choice calls AcceptRepaint, which clears police stars,
 * repairs the car, turns it to the station's rotation, gives it a random color and plays a sound
 * at the station. Leaving the zone during the check drops the car and stops the coroutine.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PayAndSpray : MonoBehaviour
{
    private bool isChecking;
    private AboutCar car;
    private TriggerZone TZ;
    private UserDialogMessage.UserDialogMessageControllerParams messageInfo;
    /// <summary>
    /// Cached yield instructions, reused on every loop pass instead of allocated each time.
    /// </summary>
    private readonly YieldInstruction yi = new WaitForSeconds(1f);
    private readonly YieldInstruction yiActive = new WaitForSeconds(2f);
    private Vector3 pos;
    private Quaternion qua;
    /// <summary>
    /// Static, so the clip is loaded once and shared by every station.
    /// </summary>
    private static AudioClip repaintSound;

    private void Awake()
    {
        TZ = GetComponent<TriggerZone>();
        TZ.EnterSender += StartCheckRepaint;
        TZ.Exit += ExitFromPaintSpray;
        // The station's position and rotation are stored once here and used for every repaint.
        pos = transform.position;
        qua = transform.rotation;
        if(repaintSound == null) repaintSound = Resources.Load("Audio/RepaintCar") as AudioClip;
    }

    private void Start()
    {
        // Built in Start, after Awake; the cancel button is labelled with the price and pays
        // money, while the accept button takes the ad path.
        messageInfo = new UserDialogMessage.UserDialogMessageControllerParams
        {
            UIParams = new UserDialogMessage.UserDialogMessageUIParams()
            {
                main = LocalizeManager.GetText("REPAINT"),
                cancel = "-1000",
                accept = LocalizeManager.GetText("FREE"),
                acceptSprite = SpriteData.I.AdVideoWatch
            },
            OnCancel = OnMoneyPaint,
            OnAccept = OnAdPaint
        };
    }

    private void OnAdPaint()
    {
        // The repaint is applied before the ad call, whether or not an ad actually plays.
        AcceptRepaint();

        if (AdGenerator.I.ShowAnyAD())
        {
            UserAnalytics.PushMessageSent("USER_ACTION_EVENTS:{ Repaint Car - OnAdPaint }");
        }
        else
        {
            UserAnalytics.PushMessageSent("USER_ACTION_EVENTS:{ Repaint Car - NoAd }");
        }
    }

    private void StartCheckRepaint(GameObject sender)
    {
        car = sender.GetComponent<AboutCar>();
        // A second car entering mid-check replaces the tracked car but does not start another
        // coroutine.
        if (!isChecking) StartCoroutine(RepaintChecking());
    }

    private void StopCheckRepaint()
    {
        if (isChecking)
        {
            isChecking = false;
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// The car is dropped only while it is being checked; once the dialog is open its answer still
    /// repairs that car.
    /// </summary>
    private void ExitFromPaintSpray()
    {
        if (isChecking) car = null;
        isChecking = false;
        StopAllCoroutines();
    }

    private IEnumerator RepaintChecking()
    {
        isChecking = true;

        while (car != null && car.Controller.speed > 1f) yield return yi;
        if (car != null)
        {
            car.RB.velocity = Vector3.zero;
            car.Controller.ResetInput();
            Repaint();
        }

        isChecking = false;
    }

    private IEnumerator WaitRepaint()
    {
        yield return yiActive;
    }

    private void OnMoneyPaint()
    {
        // With 1500 money the player is left with 500; with 999 only the no-money message is
        // shown.
        if (PlCtrl.I.ControlMoney.Money >= 1000)
        {
            PlCtrl.I.ControlMoney.Money -= 1000;
            AcceptRepaint();
            UserAnalytics.PushMessageSent("USER_ACTION_EVENTS:{ Repaint Car - OnMoneyPaint }");
        }
        else
        {
            DialogViewer.I.ManualShow(new[] { LocalizeManager.GetText("NO_MONEY") });
            // The fade is hidden after half a second here, against three seconds after a repaint.
            BlackColScr.Instance.Hide(0.5f);
            UserAnalytics.PushMessageSent("USER_ACTION_EVENTS:{ Repaint Car - NoMoney }");
        }
    }

    private void AcceptRepaint()
    {
        if(CopContrlN.Instance != null) CopContrlN.Instance.SetStarsToZero();
        //Repair
        car.Controller.repairNow = true;
        car.LifeControl.SetDefault();
        // pos is a field, so the sound plays at the station's x and z but at the height of the
        // last repaired car.
        pos.y = car.TF.position.y;
        car.TF.rotation = qua;
        car.Details.ChangeRandomColor();
        if (repaintSound != null) AudioController.PlaySoundAtPosition(repaintSound, pos);
        BlackColScr.Instance.Hide(3f);
    }

    private void Repaint()
    {
        // The free option is enabled only when a rewarded video or interstitial is loaded.
        messageInfo.UIParams.isAccept = Advertising.AdCernel.IsLoadedRewardedVideoOrInterstitial();
        UserDialogMessage.ControllerUserDialogMessage.I.SetUserDialogMessage(messageInfo);
        UserAnalytics.PushMessageSent("USER_ACTION_EVENTS:{ Open Repaint Car }");
    }
}
