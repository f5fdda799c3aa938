namespace EmptyMembers
{
	internal class EmptyHolder
	{
		/// <summary>
		/// Has no body, so calling it has no effect.
		/// </summary>
		internal static void DoNothing()
		{
		}

		private static bool disabled;
	}
}
