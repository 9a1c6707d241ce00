using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace TS_500PC.Logic
{
    /// <summary>
    /// プロセス間通信でのRemoteObject
    /// </summary>
    public class IpcRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// アプリ終了
        /// アプリ終了をイベントで通知すると新規インスタンス起動との間で競合が発生するため
        /// フラグで実現
        /// </summary>
        public bool RegUp { get; set; }

        /// <summary>
        /// Returning null gives the object an infinite lease, so the published object is not
        /// collected while idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// サーバ側クラス。サーバ側からクライアント側の通知に使用
    /// </summary>
    public class CIpcServer
    {
        /// <summary>
        /// サーバ側RemoteObject
        /// </summary>
        public IpcRemoteObject RemoteObject { get; set; }

        public CIpcServer()
        {
            // 1.Chanelを登録する
            var properties = new Hashtable();
            properties["portName"] = "IpcRegUp";
            var sinkProvider = new BinaryServerFormatterSinkProvider();
            // Low filter level lets only basic types cross the channel; reading and setting the
            // bool flag needs nothing more.
            sinkProvider.TypeFilterLevel = TypeFilterLevel.Low;
            // The descriptor grants access to the current user's SID only, so other accounts
            // cannot open the named pipe.
            var serverChannel = new IpcServerChannel(properties, sinkProvider, CreateCurrentUserSecurityDescriptor());
            ChannelServices.RegisterChannel(serverChannel, true);

            // 2.Objectを公開する
            RemoteObject = new IpcRemoteObject();
            RemotingServices.Marshal(RemoteObject, "RegUp", typeof(IpcRemoteObject));
        }

        private static CommonSecurityDescriptor CreateCurrentUserSecurityDescriptor()
        {
            var dacl = new DiscretionaryAcl(false, false, 1);
            // An access mask of -1 sets every bit, giving this user full rights.
            dacl.AddAccess(AccessControlType.Allow, WindowsIdentity.GetCurrent().User, -1, InheritanceFlags.None, PropagationFlags.None);
            return new CommonSecurityDescriptor(false, false,
                ControlFlags.GroupDefaulted | ControlFlags.OwnerDefaulted | ControlFlags.DiscretionaryAclPresent,
                null, null, null, dacl);
        }
    }

    /// <summary>
    /// クライアント。クライアント側からサーバ側の通知に使用
    /// </summary>
    public class CIpcClicent
    {
        /// <summary>
        /// サーバ側RemoteObject
        /// </summary>
        public IpcRemoteObject RemoteObject { get; set; }

        public CIpcClicent()
        {
            var clientChannel = new IpcClientChannel();
            ChannelServices.RegisterChannel(clientChannel, true);

            // GetObject only builds a proxy; a missing server shows up on first member access, not
            // here.
            RemoteObject = Activator.GetObject(typeof(IpcRemoteObject), @"ipc://IpcRegUp/RegUp") as IpcRemoteObject;
        }
    }
}
