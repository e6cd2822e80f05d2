// Stand-ins for the UnityScript and Boo runtime libraries that Unity ships: the scripts only name
// their namespaces in using lines, so the namespaces are here and empty.
namespace UnityScript.Lang { }

namespace Boo.Lang { }
