using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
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
            // Mono has no overload that takes a security descriptor, and its IPC channel (a unix
            // socket) cannot be registered as secured, so the platform's default access applies.
            var serverChannel = new IpcServerChannel(properties, sinkProvider);
            ChannelServices.RegisterChannel(serverChannel, false);

            // 2.Objectを公開する
            RemoteObject = new IpcRemoteObject();
            RemotingServices.Marshal(RemoteObject, "RegUp", typeof(IpcRemoteObject));
        }
    }

    /// <summary>
    /// クライアント。クライアント側からサーバ側の通知に使用
    /// </summary>
    public class CIpcClient
    {
        /// <summary>
        /// サーバ側RemoteObject
        /// </summary>
        public IpcRemoteObject RemoteObject { get; set; }

        public CIpcClient()
        {
            var clientChannel = new IpcClientChannel();
            ChannelServices.RegisterChannel(clientChannel, false);

            // GetObject only builds a proxy; a missing server shows up on first member access, not
            // here.
            RemoteObject = Activator.GetObject(typeof(IpcRemoteObject), @"ipc://IpcRegUp/RegUp") as IpcRemoteObject;
        }
    }
}
