/*
 * Static holder of the GhostData for the ghost currently open. OpenGhost swaps in a new instance,
 * so a reference kept from before then points at the old ghost's data.
 */
namespace Satolist
{
	public static class GhostSettings
	{
		public static GhostData mCurrent = new GhostData();
	}
}
