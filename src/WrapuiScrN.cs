/*
 * Declares only a private constant of five and has no behavior.
 */
using UnityEngine;

public class WrapuiScrN : MonoBehaviour 
{
    const int CATEGORIES_VISIBLE = 5;
}
