/*
 * Serializable list of character movement states, from Idle through Jumping.
 */
using System;


[Serializable]
public enum CharacterState
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping,
}
