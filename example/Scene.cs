/*
 * Builds a whole game scene in code, wakes it, and then turns each text command into calls on the
 * game's components, followed by one simulated frame. The constructor clears the engine's output
 * and resets the engine. It lets Build create every object inactive through Make, then activates
 * all of them except those listed in startHidden, and only then routes engine output to the writer
 * and steps a first frame. Build's helpers share the loading and startHidden lists and the buttons
 * map, which Run later uses to find tap targets by short name. Run reaches the player and the
 * police through static instances set by the components themselves.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using OSM;
using OptimizeOnDistance;
using UnityEngine;
using UnityEngine.UI;
using UserDialogMessage;

namespace Example
{
    /// <summary>
    /// The engine's part: builds the scene in code as a scene file would, loads it, and runs the
    /// player's commands, each followed by a frame.
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// Seconds simulated per frame; "wait" divides its argument by this, so "wait 1" runs
        /// Math.Round(1 / 0.1) = 10 frames.
        /// </summary>
        public const float Frame = 0.1f;

        private readonly TextWriter output;
        /// <summary>
        /// Every object made by Make, in creation order; the constructor activates objects from
        /// this list.
        /// </summary>
        private readonly List<GameObject> loading = new List<GameObject>();
        /// <summary>
        /// Objects in loading that the constructor leaves inactive; they stay hidden until some
        /// component activates them.
        /// </summary>
        private readonly List<GameObject> startHidden = new List<GameObject>();
        /// <summary>
        /// Pointer elements keyed by the short name given to Panel ("phone", "dialog", "choice",
        /// "task", "bonus"); Build hands them to components and "tap" looks them up here, so an
        /// unknown name throws KeyNotFoundException in either place.
        /// </summary>
        private readonly Dictionary<string, UIPointerDownUpElements> buttons = new Dictionary<string, UIPointerDownUpElements>();
        /// <summary>
        /// Kept so Run's "bonus" and "message" commands can call the panels directly.
        /// </summary>
        private TakeBonusPanel bonusPanel;
        private UImsgFUserN messagePanel;

        public Scene(TextWriter output)
        {
            this.output = output;
            // Output stays cleared through Reset, Build and activation, and is set only before the
            // first frame.
            Engine.Output = null;
            Engine.Reset();
            Build();
            // Activation waits until Build has finished, so when a component wakes its fields are
            // already wired, e.g. DialogViewer subscribing to its Button.
            foreach (GameObject go in loading)
                if (!startHidden.Contains(go)) go.SetActive(true);
            Engine.Output = output;
            // One frame runs before any command is read.
            Engine.Step(Frame);
        }

        /// <summary>
        /// Creates and wires every object as a scene file would; nothing is active yet, so order
        /// matters only where a component takes an entry from buttons, which Panel must have filled
        /// first.
        /// </summary>
        private void Build()
        {
            GameObject player = Make("player", 0, 0, 0);
            // HealScr and CrLScrN report damage globally only when the attacker carries this tag.
            player.tag = "Player";
            Character(player);
            player.AddComponent<PlScrN>();
            PlCtrl pl = player.AddComponent<PlCtrl>();
            // Starting money is 900, and the pistol is owned with 12 rounds.
            pl.ControlMoney.Money = 900;
            pl.HasWeapon[(int)WeaponsKinds.DefaultPistol] = true;
            pl.Ammo[(int)WeaponsKinds.DefaultPistol] = 12;

            GameObject tree = Make("tree", 0, 0, 300);
            tree.AddComponent<Renderer>();
            RenderOnDistance render = tree.AddComponent<RenderOnDistance>();
            render.Dist = 100;
            render.DontRegister = true;

            RawImage preview = Make("ShopPreview").AddComponent<RawImage>();
            GameObject shopCamera = Make("ShopCamera");
            shopCamera.AddComponent<Camera>();
            shopCamera.AddComponent<ShopCameraCreateRT>().Img = preview;

            // The phone and the dialog panel.
            GameObject phonePanel = Panel("PhonePanel", "phone");
            GameObject phone = Make("phone");
            phone.AddComponent<AudioSource>();
            CellarPhoneUI phoneUI = phone.AddComponent<CellarPhoneUI>();
            phoneUI.MobilePhonePanel = phonePanel;
            phoneUI.CallerNameText = Label("CallerName");
            phoneUI.Buttons = buttons["phone"];
            phone.AddComponent<CellarPhCtrlN>();
            GameObject dialogPanel = Panel("DialogPanel", "dialog");
            DialogViewer dialog = Make("dialog").AddComponent<DialogViewer>();
            dialog.DialogPanel = dialogPanel;
            dialog.DialogText = Label("DialogText");
            dialog.Button = buttons["dialog"];
            Make("conditions").AddComponent<CondContrlScr>();
            Make("tests").AddComponent<TstCondScr>();

            // Cars, pedestrians, the police and the Pay and Spray.
            Car(Make("car1", 10, 0, 0));
            Car(Make("car2", 20, 0, 0));
            // Fifty pedestrians spaced 3 units apart along x, from ped1 at x = 3 to ped50 at x =
            // 150, all at z = 30.
            for (int i = 1; i <= 50; i++) Character(Make("ped" + i, i * 3, 0, 30));
            GameObject spray = Make("spray", 50, 0, 0);
            spray.transform.rotation = Quaternion.Euler(0, 90, 0);
            // The spray zone reacts only to the player's car.
            spray.AddComponent<TriggerZone>().TypeEnter = TypeEnterTriggerZone.PlayerCar;
            spray.AddComponent<PayAndSpray>();
            GameObject choicePanel = Panel("ChoicePanel", "choice");
            GameObject acceptButton = Make("AcceptButton");
            ControllerUserDialogMessage choice = Make("choice").AddComponent<ControllerUserDialogMessage>();
            choice.Panel = choicePanel;
            choice.MainText = Label("ChoiceText");
            choice.CancelText = Label("CancelText");
            choice.AcceptText = Label("AcceptText");
            choice.AcceptImage = acceptButton.AddComponent<Image>();
            choice.AcceptButton = acceptButton;
            choice.Buttons = buttons["choice"];
            Make("sprites").AddComponent<SpriteData>().AdVideoWatch = new Sprite { name = "AdVideoWatch" };
            GameObject blackScreen = Make("BlackScreen");
            // BlackColScr.Hide shows this screen and hides it again after the given seconds.
            startHidden.Add(blackScreen);
            Make("black").AddComponent<BlackColScr>().BlackScreen = blackScreen;
            Make("cops").AddComponent<CopContrlN>();
            Make("audio").AddComponent<AudioController>();

            // One-shot missions.
            Giver("massacre", 1, OSMTypeMission.KillingPeople);
            Giver("roadmonster", 2, OSMTypeMission.CrushTruck);
            Giver("carsteal", 3, OSMTypeMission.StealingCars);
            Giver("survival", 4, OSMTypeMission.Survival);
            Giver("rampage", 5, OSMTypeMission.Rampage);
            Make("missions").AddComponent<OSMMissionControl>();
            Make("timer").AddComponent<OSMTimeController>();
            GameObject taskPanel = Panel("TaskPanel", "task");
            QuestKosiliCtrl quest = Make("quest").AddComponent<QuestKosiliCtrl>();
            quest.TaskPanel = taskPanel;
            quest.NameText = Label("TaskName");
            quest.DescriptionText = Label("TaskDescription");
            quest.RewardText = Label("TaskReward");
            quest.ProgressText = Label("TaskProgress");
            quest.TimerText = Label("TaskTimer");
            quest.TaskButtons = buttons["task"];
            // Both result panels start hidden through ResultPanel; MissionResultPanel.Set shows
            // one of them.
            quest.MissionUI.Completed = ResultPanel("CompletedPanel", "CompletedMoney");
            quest.MissionUI.Failed = ResultPanel("FailedPanel", "FailedReason");

            // The courier.
            List<Transform> points = new List<Transform>();
            // Four points at x = 150, 200, 250 and 300, all at z = 100; CheckpointsCars starts the
            // course from a random one and wraps round.
            for (int i = 1; i <= 4; i++) points.Add(Make("point" + i, 100 + i * 50, 0, 100).transform);
            GameObject checkpoint = Make("checkpoint");
            checkpoint.AddComponent<TriggerZone>().TypeEnter = TypeEnterTriggerZone.PlayerCar;
            CheckpointsCars course = Make("course").AddComponent<CheckpointsCars>();
            course.MainCheckPoint = checkpoint.GetComponent<TriggerZone>();
            course.Points = points.ToArray();
            GameObject car5 = Make("car5");
            Car(car5);
            // car5 gets all its car components before it becomes a prefab.
            Engine.MakePrefab(car5);
            // car5 sits at index 5 of CarPrefabs; indexes 0 to 4 are null.
            Make("cars").AddComponent<StaticCarData>().CarPrefabs = new GameObject[] { null, null, null, null, null, car5 };
            GameObject icon = Make("Icon");
            icon.AddComponent<IconFollower>();
            Engine.MakePrefab(icon);
            Make("prefabs").AddComponent<PrefabsData>().Prefabs = new GameObject[] { icon };
            GameObject arrow = Make("Arrow");
            Make("arrow").AddComponent<CheckPointArrow>().Arrow = arrow;
            // The courier giver has id 6, so it stands at x = 240.
            Giver("courier", 6, OSMTypeMission.Courier);

            // The bonus and message panels.
            GameObject bonus = Panel("BonusPanel", "bonus");
            startHidden.Add(bonus);
            bonusPanel = bonus.AddComponent<TakeBonusPanel>();
            bonusPanel.PanelText = Label("BonusText");
            bonusPanel.BonusImage = Make("BonusImage").AddComponent<Image>();
            bonusPanel.Buttons = buttons["bonus"];
            bonusPanel.PanelObject = bonus;
            // The listener writes to the same output, so the transcript shows when TakeBonusEvent
            // fires and with which answer.
            bonusPanel.TakeBonusEvent += taken => output.WriteLine("[listener] bonus " + (taken ? "taken" : "declined"));
            GameObject message = Make("MessagePanel");
            startHidden.Add(message);
            messagePanel = message.AddComponent<UImsgFUserN>();
            messagePanel.OnlyMessage = Label("OnlyMessage");
            messagePanel.MessageWithIcon = Label("MessageWithIcon");
            messagePanel.Icon = Make("MessageIcon").AddComponent<Image>();
            messagePanel.PanelObject = message;
            // This button sits on the message panel itself and has no entry in buttons, so "tap"
            // cannot reach it.
            messagePanel.Button = message.AddComponent<UIPointerDownUpElements>();
        }

        /// <summary>
        /// An object of the scene; it wakes when the scene loads.
        /// </summary>
        private GameObject Make(string name, float x = 0, float y = 0, float z = 0)
        {
            GameObject go = new GameObject(name);
            // Deactivated before any component is added, so none of them wakes until the
            // constructor activates the object.
            go.SetActive(false);
            go.transform.position = new Vector3(x, y, z);
            loading.Add(go);
            return go;
        }

        private Text Label(string name)
        {
            return Make(name).AddComponent<Text>();
        }

        private GameObject Panel(string name, string tapName)
        {
            GameObject panel = Make(name);
            // A repeated tapName replaces the earlier entry in buttons.
            buttons[tapName] = panel.AddComponent<UIPointerDownUpElements>();
            return panel;
        }

        private MissionResultPanel ResultPanel(string name, string textName)
        {
            GameObject panel = Make(name);
            // Result panels start hidden; Set shows them with their text.
            startHidden.Add(panel);
            MissionResultPanel result = panel.AddComponent<MissionResultPanel>();
            result.Panel = panel;
            result.ResultText = Label(textName);
            return result;
        }

        /// <summary>
        /// Gives an object the components a character needs; HealScr is what "shoot" damages.
        /// </summary>
        private void Character(GameObject go)
        {
            go.AddComponent<CharAbout>();
            go.AddComponent<HealScr>();
            go.AddComponent<CharacterControl>();
            go.AddComponent<Collider>();
        }

        /// <summary>
        /// Gives an object the components a car needs; CrLScrN takes "shoot" damage aimed at
        /// objects that have no HealScr.
        /// </summary>
        private void Car(GameObject go)
        {
            go.AddComponent<VechInfN>();
            go.AddComponent<CarController>();
            go.AddComponent<CrLScrN>();
            go.AddComponent<CarDetails>();
            go.AddComponent<Rigidbody>();
            go.AddComponent<TsNavN>();
            go.AddComponent<TScarsAITraff>();
            go.AddComponent<Collider>();
        }

        private void Giver(string name, int id, OSMTypeMission mission)
        {
            // The zone stands at x = id * 40, z = -50 and fires for the player on foot or in his
            // car; each giver offers exactly one mission type.
            GameObject zone = Make(name, id * 40, 0, -50);
            zone.AddComponent<TriggerZone>().TypeEnter = TypeEnterTriggerZone.PlayerOrPlayerCar;
            OSMQuestGiverControl giver = zone.AddComponent<OSMQuestGiverControl>();
            giver.Info.ID = id;
            giver.Info.OSMMiniMissionList = new OSMTypeMission[] { mission };
        }

        /// <summary>
        /// Runs one command of the player (README.md lists them), then one frame.
        /// </summary>
        public void Run(string line)
        {
            // Split uses single spaces, so arguments need exactly one space between them; an extra
            // space yields an empty word. rest is everything after the command, trimmed, so "bonus
            // Take it" gives "Take it".
            string[] words = line.Trim().Split(' ');
            string rest = line.Trim().Substring(words[0].Length).Trim();
            // Read before the switch; it is the object the player controls now, which "enter" and
            // "leave" trigger with.
            GameObject controlled = PlScrN.CurrentObjectPlayerControl.gameObject;
            switch (words[0])
            {
                case "wait":
                    // Steps Math.Round(seconds / Frame) frames, e.g. "wait 2.5" steps 25 frames
                    // and "wait 0.04" none; the return skips the extra frame that other commands
                    // get.
                    for (int i = (int)Math.Round(Number(words[1]) / Frame); i > 0; i--) Engine.Step(Frame);
                    return;
                case "move":
                    // Sets the controlled object's position directly, with no movement in between.
                    PlScrN.CurrentObjectPlayerControl.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "tap":
                    UIPointerDownUpElements panel = buttons[words[1]];
                    // A hidden panel receives nothing, but the break still lets one frame run.
                    if (!panel.gameObject.activeSelf)
                    {
                        output.WriteLine("nothing to tap: " + words[1] + " is hidden");
                        break;
                    }
                    // A press and then a release with the same id; DialogViewer, for one, acts
                    // only on the release.
                    panel.OnPointer(int.Parse(words[2]), true);
                    panel.OnPointer(int.Parse(words[2]), false);
                    break;
                case "status":
                    output.WriteLine("money " + PlCtrl.I.ControlMoney.Money + ", wanted stars " + CopContrlN.Instance.Stars);
                    break;
                case "getin":
                    // The named object must have a VechInfN, or a null car is passed.
                    PlCtrl.I.CarControl.GetInVehicle(Named(words[1]).GetComponent<VechInfN>());
                    break;
                case "getout":
                    PlCtrl.I.CarControl.GetOutOfVehicle();
                    break;
                case "speed":
                    // Driven throws unless the player controls a car; CarController's Update turns
                    // this input into velocity along world forward while he drives it.
                    Driven().Controller.SetInput(Number(words[1]));
                    break;
                case "hit":
                    Engine.Collide(Named(words[1]), Driven().GO);
                    break;
                case "shoot":
                    GameObject target = Named(words[1]);
                    // Shooting the player has no attacker, so the hit is not reported as the
                    // player's damage; any other target is hit by PlScrN.Info's object, so HealScr
                    // and CrLScrN report it globally when that object is tagged "Player".
                    GameObject attacker = words[1] == "player" ? null : PlScrN.Info.GO;
                    // Characters are damaged through HealScr; any other target must have CrLScrN,
                    // or GetComponent returns null and the call throws.
                    if (target.GetComponent<HealScr>() != null) target.GetComponent<HealScr>().TakeDamage(int.Parse(words[2]), false, attacker);
                    else target.GetComponent<CrLScrN>().TakeDamage(int.Parse(words[2]), false, attacker);
                    break;
                case "enter":
                case "leave":
                    // One case serves both commands; the bool tells the trigger whether it is an
                    // entry.
                    Engine.Trigger(Named(words[1]), controlled, words[0] == "enter");
                    break;
                case "bonus":
                    bonusPanel.ShowPanel(rest, null);
                    break;
                case "message":
                    messagePanel.SetParameters(rest);
                    break;
                case "message-icon":
                    messagePanel.SetParameters(rest, TypeMessageForUser.MessageWithIcon);
                    break;
                default:
                    // Unknown commands return before the frame step, so time does not advance.
                    output.WriteLine("unknown command: " + words[0]);
                    return;
            }
            // Every other command ends with one frame of Frame seconds.
            Engine.Step(Frame);
        }

        private static float Number(string word)
        {
            // InvariantCulture makes "2.5" parse the same on any system locale; text that is not a
            // number throws FormatException.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        private static GameObject Named(string name)
        {
            GameObject go = Engine.Find(name);
            // The exception message reaches the player through Program's catch.
            if (go == null) throw new ArgumentException("no object named " + name);
            return go;
        }

        private static AboutCar Driven()
        {
            // Set only while the controlled object is a car, since the player on foot has no
            // AboutCar.
            AboutCar car = PlScrN.CurrentObjectPlayerControl.GetComponent<AboutCar>();
            if (car == null) throw new InvalidOperationException("the player is not in a car");
            return car;
        }
    }
}
