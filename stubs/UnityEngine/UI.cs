// Stand-in of the engine's UI namespace (UnityEngine.UI): only the namespace, which a script imports.
namespace UnityEngine.UI
{
}
