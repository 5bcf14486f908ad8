using System;
using System.ServiceModel;
using System.Threading;
using SigninService;
using Xunit;

namespace Tests
{
    public class StopNotificationTests
    {
        private class Callback : ISigninServiceCallback
        {
            public readonly ManualResetEvent Stopped = new ManualResetEvent(false);

            public void OnServiceStop()
            {
                Stopped.Set();
            }
        }

        // Mono's ServiceHost.Open leaves an ambient transaction on its thread, which SQLite connections opened later there would
        // join: the service and its client run on a thread of their own that ends with the test, not on a pool thread
        [Fact]
        public void SubscribedClientHearsTheServiceStop()
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    SubscribeAndStop();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.Start();
            thread.Join();
            Assert.Null(failure);
        }

        private static void SubscribeAndStop()
        {
            Uri address = new Uri("net.tcp://localhost:18000/SigninService");
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            ServiceHost host = new ServiceHost(typeof(Service), address);
            try
            {
                host.AddServiceEndpoint(typeof(ISigninService), binding, "");
                host.Open();
                Callback callback = new Callback();
                DuplexChannelFactory<ISigninService> factory = new DuplexChannelFactory<ISigninService>(new InstanceContext(callback), binding, new EndpointAddress(address));
                Assert.True(factory.CreateChannel().SubscribeToServiceStopEvent());
                // Mono's duplex channel never brings the callback's reply back: the notification waits for it on its own thread
                new Thread(() => new Service().SendServiceStopNotification()) { IsBackground = true }.Start();
                Assert.True(callback.Stopped.WaitOne(10000));
                factory.Abort();
            }
            finally
            {
                host.Abort();
            }
        }
    }
}
