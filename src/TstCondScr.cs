/*
 * Runs CondContrlScr's predicates at start; each check that passes pushes a named Caller with one
 * empty line into the phone queue through Action. Setting CondType fetches the predicate and
 * applies it: GUN_AVAILABLE queues a pistol caller at once if the pistol is owned, while MONEY
 * subscribes to money changes and queues a caller once money reaches 1000. Conditions is shared
 * and overwritten by each check, so the order in Start decides which predicate CheckMoney later
 * uses.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

public class TstCondScr : MonoBehaviour
{
	[Header("Test parameters:")]
	public int GunAvailableTest;
	public int MissionsNumberTest;
    private System.Predicate<int> Conditions;
    private ConditionType conditionType;
    public ConditionType CondType
    {
        get { return conditionType; }
        set
        {
            conditionType = value;
            // The predicate must be set before SetCondition, which uses it; assigning the same
            // type again applies it again.
            Conditions = CondContrlScr.Instance.GetCondition(value);
            SetCondition();
        }
    }

	/// <summary>
	/// Runs the test checks, checks GUN_AVAILABLE once, then watches MONEY.
	/// </summary>
	void Start()
	{
		CheckGunAvailableTest();
		CheckGunAndAmmoAvailableTest();
		CheckMissionsCompleteTest();
		CheckNumberOfMissionsTest();
		CondType = ConditionType.GUN_AVAILABLE;
		// After this line Conditions holds the money predicate, which CheckMoney relies on.
		CondType = ConditionType.MONEY;
	}

    void ChangeCondition() {
        CondType = conditionType;
    }

	void SetCondition()
	{
		switch (conditionType)
		{
			case ConditionType.MONEY:
				PlCtrl.I.ControlMoney.Change += CheckMoney;
				break;

			case ConditionType.GUN_AVAILABLE:
				if (Conditions((int)WeaponsKinds.DefaultPistol))
				{
					CondContrlScr.Instance.Action(new Caller("Y"){dialogText = new string[] { LocalizeManager.GetText("YOU_HAVE_PISTOL_0"),
                          LocalizeManager.GetText("YOU_HAVE_PISTOL_1")}});
				}
				break;
		}
	}

	private void CheckMoney(int money)
	{
        // The money argument is ignored; the predicate reads the current money itself and
        // unsubscribes after the first pass.
        if (Conditions(1000))
        {
            PlCtrl.I.ControlMoney.Change -= CheckMoney;
            Caller CL = new Caller("X");
            // Picks the language of the lines from StaticData.RUL.
            bool IsRU = StaticData.RUL;
            CL.dialogText = new string[] { IsRU ? "У вас есть 1000!" : "You has one thousand!",
                                       IsRU ? "Можете их потратить на патроны и оружие!" : "You can buy weapon's and ammo's!"};
            CondContrlScr.Instance.Action(CL);
        }
    }

    private void AddCallerToList(string name)
    {
        Caller CL = new Caller(name);
        // One empty line, so answering shows an empty dialog.
        CL.dialogText = new string[]{string.Empty};
        CondContrlScr.Instance.Action(CL);
    }

    private void CheckGunAvailableTest()
    {
        Conditions = CondContrlScr.Instance.GetCondition(ConditionType.GUN_AVAILABLE);
        if (Conditions(GunAvailableTest)) {
           AddCallerToList("Gun N" + GunAvailableTest + " -> OK!");
        }
    }

    private void CheckGunAndAmmoAvailableTest()
    {
        Conditions = CondContrlScr.Instance.GetCondition(ConditionType.HAS_GUN_AND_AMMO);
        if (Conditions(GunAvailableTest))
        {
            AddCallerToList("Gun & ammo N" + GunAvailableTest + " -> OK!");
        }
    }

    private void CheckMissionsCompleteTest()
    {
        Conditions = CondContrlScr.Instance.GetCondition(ConditionType.CURRENT_NUMBER_MISSION_COMPLETE);
        if (Conditions(MissionsNumberTest))
        {
            AddCallerToList("Missions N" + MissionsNumberTest + " -> OK!");
        }
    }

    private void CheckNumberOfMissionsTest()
    {
        Conditions = CondContrlScr.Instance.GetCondition(ConditionType.CURRENT_NUMBER_MISSION_COMPLETE);
        // Builds the same caller name as CheckMissionsCompleteTest, so the queue's name check
        // drops this second caller.
        if (Conditions(MissionsNumberTest))
        {
            AddCallerToList("Missions N" + MissionsNumberTest + " -> OK!");
        }
    }
}
