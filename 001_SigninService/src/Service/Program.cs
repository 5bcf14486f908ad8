using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

namespace SigninService
{
    /// <summary>
    /// The host: runs the service on the address and binding of the app config until Enter or Ctrl+C, then tells the
    /// subscribed clients that the service stops.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            try
            {
                RegisterPackUris();
            }
            catch (FileNotFoundException)
            {
                Console.WriteLine("No WPF here: guests and show scenes are not served.");
            }
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            using (ServiceHost host = new ServiceHost(typeof(Service)))
            {
                host.Open();
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("SigninService listening at " + endpoint.Address);
                }
                Console.WriteLine("Press Enter or Ctrl+C to stop.");
                new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
                Service service = new Service();
                service.SendServiceStopNotification();
                service.CloseProjectFile();
                host.Close();
            }
        }

        // the guests' placeholder photo is a pack URI: on Windows an Application registers the pack scheme and this assembly's resources
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RegisterPackUris()
        {
            new System.Windows.Application();
        }
    }
}
