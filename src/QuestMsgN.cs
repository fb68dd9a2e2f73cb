public class QuestMsgN
{
    /// <summary>
    /// Plays part Part of quest dialog ID; its text is under the key QUEST_ID_Part.
    /// </summary>
    public static void PlayDialog(int ID, int Part)
    {
        DialogViewer.I.ManualShow(new string[] { LocalizeManager.GetText("QUEST_" + ID + "_" + Part) });
    }
}
