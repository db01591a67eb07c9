// Stand-in for Prime31's AbstractManager: the MonoBehaviour base of a plugin's event manager
// (GoogleIABManager; the game's AdMobManager derives from it and adds nothing).
using UnityEngine;

namespace Prime31
{
	public abstract class AbstractManager : MonoBehaviour
	{
	}
}
