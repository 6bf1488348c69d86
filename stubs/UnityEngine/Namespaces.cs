/*
 * Stand-in for Unity (not Unity's code): some scripts import these two namespaces and call
 * nothing in them; each holds one empty type so that the imports resolve.
 */
namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object { }
}
