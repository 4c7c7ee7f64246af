/*
 * Four jump movement-transfer modes, serialized as the integers 0 to 3.
 */
using UnityEngine;

[System.Serializable]
public enum MovementTransferOnJump
{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3
}
