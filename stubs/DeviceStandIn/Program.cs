// Command line of the device stand-in: DeviceStandIn.exe <host> <port> [--loader]
// Listens on host:port and runs until killed (see Device.cs).
using System;
using System.Threading;

namespace DeviceStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[1], out int port))
            {
                Console.Error.WriteLine("usage: DeviceStandIn.exe <host> <port> [--loader]");
                return 2;
            }
            bool loader = args.Length > 2 && args[2] == "--loader";
            Device device = new Device(loader);
            device.Start(args[0], port);
            Console.WriteLine("listening on " + args[0] + ":" + port);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
