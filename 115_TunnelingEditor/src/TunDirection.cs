namespace TunnelingEditor
{
	/// <summary>
	/// Direction in which a tunnel copies values: left to right (->), right to left (<-), both ways (<->), or none.
	/// </summary>
	public enum TunDirection
	{
		None,
		FromTo,
		ToFrom,
		Both
	}
}
