namespace AnimationOrTween
{
	/// <summary>
	/// The tween trigger condition.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values are implicit from zero, so inserting or reordering members changes values already
		/// serialized.
		/// </summary>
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
}
