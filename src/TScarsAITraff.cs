using UnityEngine;

public class TScarsAITraff : MonoBehaviour
{
}
