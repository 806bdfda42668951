// Stand-in for two plug-ins that missileLaunch.cs names in its using lines but never calls:
// the namespaces alone.
namespace HutongGames.PlayMaker { }
namespace Holoville.HOTween.Plugins { }
