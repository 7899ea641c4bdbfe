/*
 * Whether a room can be joined or not.
 */
using UnityEngine;

public enum enRoomState
{
    rsCanJoin,
    rsCannotJoin
}
