/*
 * Serializable enum naming two directions a payout can start from.
 */
using UnityEngine;

[System.SerializableAttribute]
public enum PayoutOrder
{
    fromLeft,
    fromRight
}
