namespace AnimationOrTween
{
	/// <summary>
	/// Animation play direction.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		/// <summary>
		/// Zero toggles, and the sign of the other values gives the play direction.
		/// </summary>
		Toggle = 0,
		Forward = 1,
	}
}
