/*
 * Maps ConditionType values to predicates over player and save data, and passes a Caller on to
 * ConditionDoneEvent listeners through Action. Code fetches a predicate with GetCondition and
 * calls it with an int whose meaning depends on the type: an amount of money, a weapon index, a
 * count of missions or a mission key. Instance is set in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class CondContrlScr : MonoBehaviour
{
    public static CondContrlScr Instance;

    /// <summary>
    /// A public static delegate field, not an event, so code outside this class can both add
    /// handlers and replace it.
    /// </summary>
    public static UnityAction<Caller> ConditionDoneEvent;
    private void Awake()
    {
        Instance = this;
    }

    public void Action(Caller caller)
    {
        // A null caller, or a call with no listeners, is ignored.
        if (null != caller && ConditionDoneEvent != null)
            ConditionDoneEvent(caller);
    }

    public System.Predicate<int> GetCondition(ConditionType ID)
    {
        System.Predicate<int> Condition = null;
        switch (ID)
        {
            case ConditionType.MONEY:
                Condition = CheckMoneyInCash;
                break;

            case ConditionType.GUN_AVAILABLE:
                Condition = CheckGunAvailable;
                break;

            case ConditionType.HAS_GUN_AND_AMMO:
                Condition = CheckGunAvailableAndHasAmmo;
                break;

            case ConditionType.CURRENT_NUMBER_MISSION_COMPLETE:
                Condition = CheckNumberOfMissionComplete;
                break;

            case ConditionType.ALL_MISSIONS_COMPLETE:
                Condition = CheckAllMissionsComplete;
                break;

            case ConditionType.ZERO_MISSIONS_COMPLETE:
                Condition = CheckNoneMissionsComplete;
                break;

            case ConditionType.MISSION_COMPLETE:
                Condition = CheckMissionComplete;
                break;
        }

        // Types without a case here give null, and invoking that result throws.
        return Condition;
    }

    private bool CheckMoneyInCash(int arg) { return PlCtrl.I.ControlMoney.Money >= arg; }
    /// <summary>
    /// Looks up key arg; a value of 1 marks a completed mission.
    /// </summary>
    private bool CheckMissionComplete(int arg) { return StaticData.PD.CompletedMissions[arg] == 1; }
    /// <summary>
    /// arg is a WeaponsKinds value.
    /// </summary>
    private bool CheckGunAvailable(int arg) { return PlCtrl.I.HasWeapon[arg]; }
    private bool CheckGunAvailableAndHasAmmo(int arg) { return PlCtrl.I.HasWeapon[arg] && PlCtrl.I.Ammo[arg] > 0; }
    private bool CheckNumberOfMissionComplete(int arg)
    {
        int AllCompleteMissions = 0;
        for (int i = 0; i < StaticData.PD.CompletedMissions.Count; i++)
        {
            if (StaticData.PD.CompletedMissions[i] == 1) AllCompleteMissions++;
        }
        // With CompletedMissions {0:1, 1:0, 2:1} the count is 2, so arg 2 passes and arg 3 fails;
        // arg 0 or less always passes.
        return arg <= AllCompleteMissions;
    }

    /// <summary>
    /// Counts only the unbroken run of completed missions from key 0, so {0:1, 1:0, 2:1} gives 1
    /// and arg 2 fails.
    /// </summary>
    private bool CheckNumberOfMissionCompleteByOrder(int arg)
    {
        int AllCompleteMissions = 0;
        for (int i = 0; i < StaticData.PD.CompletedMissions.Count; i++)
        {
            if (StaticData.PD.CompletedMissions[i] == 1) AllCompleteMissions++;
            else break;
        }
        return arg <= AllCompleteMissions;
    }

    /// <summary>
    /// arg is ignored; with an empty mission table both this and the next check return true.
    /// </summary>
    private bool CheckAllMissionsComplete(int arg){return !StaticData.PD.CompletedMissions.ContainsValue(0);}
    private bool CheckNoneMissionsComplete(int arg) {return !StaticData.PD.CompletedMissions.ContainsValue(1);}

    /// <summary>
    /// Counts completed missions exactly as CheckNumberOfMissionComplete does.
    /// </summary>
    private bool CheckNumberOfMissionsCompleteAndOutOfHome(int arg)
    {
        int AllCompleteMissions = 0;
        for (int i = 0; i < StaticData.PD.CompletedMissions.Count; i++)
        {
            if (StaticData.PD.CompletedMissions[i] == 1) AllCompleteMissions++;
        }

        return arg <= AllCompleteMissions;
    }
}
