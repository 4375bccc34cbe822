/*
 * Names six blend operations; values follow declaration order from zero.
 */
using UnityEngine;

public enum BlendMode
{
	Copy, Multiply, MultiplyDouble, Add, AddSmoooth, Blend
}
