using System;

namespace MonoPoker.Controllers
{
    public partial class LobbyController : IDisposable
    {
    }
}
