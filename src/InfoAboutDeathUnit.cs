/*
 * Carries the killer and the victim of a death that HealScr raises as UnitDeath.
 */
using UnityEngine;

public class InfoAboutDeathUnit
{
    public GameObject Killer;
    public GameObject Victim;
}
