// The launcher's command line: starts the Droid head (or the app assembly given as argument) and runs the commands read from standard input.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;

namespace Launcher
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var host = new Host();
            try
            {
                Console.Write(host.Start(args.Length > 0 ? Assembly.LoadFrom(args[0]) : Assembly.Load("MyIxmeRio.Droid")));
            }
            catch (InvalidOperationException e)
            {
                Console.Error.WriteLine(e.Message);
                Environment.Exit(1);
            }
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (!host.Quit && !lines.IsCompleted)
            {
                if (lines.TryTake(out var command, 50))
                {
                    if (Console.IsInputRedirected)
                        Console.WriteLine("> " + command);
                    Console.Write(host.Run(command));
                }
                else
                {
                    Console.Write(host.Poll());
                }
            }
        }
    }
}
