namespace AnimationOrTween
{
	/// <summary>
	/// Possible actions taken when the animation is enabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero is the enum default, so an unset field does nothing.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
