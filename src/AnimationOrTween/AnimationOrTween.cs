using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation should play in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The value is the sign of the play direction; 0 means flip the current direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Should the game object be enabled or disabled at the end of the tween animation?
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches the Direction value after which the object is disabled.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Event condition required to trigger the animation.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// What to do if the target game object is disabled when the trigger event happens.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// The target is disabled when its trigger fires.
		/// </summary>
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}
