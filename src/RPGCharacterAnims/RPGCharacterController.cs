/*
 * Defines a character state set and a per-frame input bundle of movement, aim and jump values.
 */
using UnityEngine;

namespace RPGCharacterAnims
{
    public enum RPGCharacterState
    {
        Idle,
        Move,
        Jump,
        DoubleJump,
        Fall,
        Roll
    }

    public struct RPGInput
    {
        public Vector3 moveInput;
        public Vector2 aimInput;
        public bool jumpInput;
    }
}
