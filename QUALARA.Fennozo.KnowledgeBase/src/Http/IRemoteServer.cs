/*
 * Address, optional port and optional credentials of a server to connect to.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal interface IRemoteServer
    {
        string Address { get; }

        UInt32? Port { get; }

        IUserAuthentication Authentication { get; }
    }
}
