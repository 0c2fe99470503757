// Third-party SDK namespaces that the client names in a using and uses nothing from.
// Empty declarations; this file is compiled into the game's own assembly (see Game.csproj),
// since an empty namespace does not cross an assembly boundary.
namespace LitJson
{
}

namespace LuaInterface
{
}

namespace UnityEngine.SceneManagement
{
}

namespace DG.Tweening
{
}

namespace TNetSdk
{
}

namespace cn.sharesdk.unity3d
{
}

namespace google.protobuf
{
}

namespace xc
{
}

namespace UnityEngine.Rendering
{
}
