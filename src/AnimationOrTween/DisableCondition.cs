namespace AnimationOrTween
{
	/// <summary>
	/// Possible actions taken when a tween finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signs follow Direction: -1 means reverse, 1 means forward, and 0 means never.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
