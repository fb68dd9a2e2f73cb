using UnityEngine;

public class TutEleN : MonoBehaviour
{
}
