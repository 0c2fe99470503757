// Namespaces of the message layer that files name in a using and take nothing from.
namespace msg_zhandui
{
}

namespace msg_message
{
}

namespace msg_common
{
}

namespace msg_queue
{
}

// Other namespaces of the project that files name in a using and take nothing from.
namespace msg
{
}

namespace Protocol
{
}

namespace Protocols
{
}

namespace Common
{
}

namespace CSSCENE
{
}

namespace HotFix
{
}

namespace Client.Log
{
}

namespace Client.Control
{
}

namespace Client.Notification
{
}

namespace Utopia
{
}

namespace Utopia.Network
{
}

namespace PokerSystem
{
}

namespace PokerSkillSystem
{
}
