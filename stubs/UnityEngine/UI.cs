// Stand-in for the namespace of Unity's own UI, which the scripts name in a using directive but
// do not use (the game's UI is NGUI's).
namespace UnityEngine.UI
{
	public static class Namespace { }
}
