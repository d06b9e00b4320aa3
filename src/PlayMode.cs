/*
 * Enum of three play modes; its values are implicit, so Multiple is 0.
 */
using UnityEngine;

public enum PlayMode
{
    Multiple,
    Single,
    Frame
}
