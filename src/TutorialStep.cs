/*
 * Serializable tutorial step: the element to highlight, its animation type, a sub-type byte and a
 * RuEn string array.
 */
using System;
using UnityEngine;

[Serializable]
public struct TutorialStep
{
    public  TutEleN                                 HighlightedElement;
    public  AnimationsInCanvas.TypeAnimation        ElementAnimationType;
    public  byte                                    SubType;
    public  string[]                                RuEn;
}
