// Stand-in for the namespace UnityEngine.UI, which the tool scripts import but do not use.
namespace UnityEngine.UI
{
	internal class Namespace { }
}
