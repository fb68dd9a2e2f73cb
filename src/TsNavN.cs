using UnityEngine;

public class TsNavN : MonoBehaviour
{
}
