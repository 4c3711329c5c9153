/*
 * Four values, none, top, center and bottom, numbered 0 to 3.
 */
using UnityEngine;

[System.Serializable]
public enum Y
{
    none,
    top,
    center,
    bottom
}
