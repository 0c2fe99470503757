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
