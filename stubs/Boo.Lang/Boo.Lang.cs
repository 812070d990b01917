// Stand-in for the UnityScript runtime's Boo.Lang: the scripts only say `using Boo.Lang;`, so an
// empty namespace, compiled into the scripts' own assembly, is all they need.
namespace Boo.Lang
{
}
