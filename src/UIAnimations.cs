/*
 * Options for what a UI animation changes and how it repeats.
 */
using UnityEngine;

namespace ValtaLin
{
	public enum UIAnimationType
	{
		Position,
		Scale,
		Rotation
	}

	public enum UIAnimationProgress
	{
		Loop,
		PingPong,
		Once
	}
}
