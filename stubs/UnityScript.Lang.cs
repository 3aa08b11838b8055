// Stand-in for UnityScript.Lang, UnityScript's runtime library: the scripts only import it, so it is an
// empty namespace, compiled in the same compilation as src/.
namespace UnityScript.Lang
{
}
