// Stand-in for HOTween, the tween plug-in: the game only names its two namespaces in using lines, so
// each holds one empty internal class that lets the namespace exist.
namespace Holoville.HOTween
{
    internal static class NamespaceHolder { }
}

namespace Holoville.HOTween.Plugins
{
    internal static class NamespaceHolder { }
}
