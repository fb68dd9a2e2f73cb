/*
 * Kinds of user message: plain, or with an icon.
 */
using UnityEngine;

public enum TypeMessageForUser
{
    Message = 0,
    MessageWithIcon,

}
