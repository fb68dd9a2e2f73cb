/*
 * Holds one phone caller: a fixed name, either dialog lines or an ID and Part pair for a quest
 * dialog, and callbacks fired on answer, end and reject.
 */
using UnityEngine;
using UnityEngine.Events;

public class Caller
{
    private string npcName;
    public string NpcName
    {
        get { return npcName;}
    }

    public string[] dialogText;
    public int ID, Part;
    public UnityAction StartTalkingEvent;
    public UnityAction EndTalkingEvent;
    public UnityAction RejectTalkingEvent;

    public Caller(string name)
    {
        npcName = name;
    }
}
