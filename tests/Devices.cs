using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using My_Serial_Port;

namespace Configurator.Tests
{
    /// <summary>
    /// A device stand-in (stubs/devices/*.py) on its own pty, named in Serial_Settings.xml as the
    /// port the tested classes open. Construct the *_Functions object after Start.
    /// </summary>
    public sealed class DeviceStandIn : IDisposable
    {
        private readonly Process process;
        private readonly string stateFile;

        public string PortName { get; }

        private DeviceStandIn(Process process, string stateFile, string portName)
        {
            this.process = process;
            this.stateFile = stateFile;
            PortName = portName;
        }

        public static DeviceStandIn Start(string script, params string[] args)
        {
            string stateFile = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".state");
            var all = new[] { Path.Combine(StubsFolder(), script + ".py"), "--state", stateFile }.Concat(args);
            // Every argument is wrapped in double quotes, so a value with spaces such as
            // --descriptor=Tank 7 reaches the script as one argument.
            var info = new ProcessStartInfo("python3", string.Join(" ", all.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            var process = Process.Start(info);
            var firstLine = process.StandardOutput.ReadLineAsync();
            if (!firstLine.Wait(10000) || firstLine.Result == null)
            {
                if (!process.HasExited) process.Kill();
                throw new InvalidOperationException(script + " did not start: " + process.StandardError.ReadToEnd());
            }
            var standIn = new DeviceStandIn(process, stateFile, firstLine.Result.Trim());

            // The tested classes open the port named in Serial_Settings.xml; My_Serial_Port_conf
            // knows where that file is.
            using (var port = new My_Serial_Port_conf())
            {
                var settings = port.Read_Settings_File();
                settings.Name = standIn.PortName;
                port.Write_Settings_file(settings);
            }
            return standIn;
        }

        /// <summary>The stand-in's state file (key=value lines), as it last wrote it.</summary>
        public Dictionary<string, string> State()
        {
            // Splitting at the first '=' only keeps any later '=' in the value, so a=b=c gives key
            // a and value b=c; lines without '=' are dropped, and a repeated key makes
            // ToDictionary throw.
            return File.ReadAllLines(stateFile)
                .Select(line => line.Split(new[] { '=' }, 2))
                .Where(kv => kv.Length == 2)
                .ToDictionary(kv => kv[0], kv => kv[1]);
        }

        public void Dispose()
        {
            try
            {
                // The process may exit between the check and Kill, which then throws
                // InvalidOperationException; that is ignored so the process and the state file are
                // still cleaned up.
                if (!process.HasExited) process.Kill();
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException) { }
            process.Dispose();
            File.Delete(stateFile);
        }

        private static string StubsFolder()
        {
            // Walks up from the test binaries' folder until some ancestor holds stubs/devices, so
            // the depth of the build output does not matter.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string devices = Path.Combine(dir.FullName, "stubs", "devices");
                if (Directory.Exists(devices)) return devices;
            }
            throw new DirectoryNotFoundException("stubs/devices not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }

    /// <summary>
    /// Mono never raises SerialPort.DataReceived. While bytes wait on the port, this calls the
    /// My_Serial_Port_conf's own SerialPort_DataReceived, as .NET's event thread would.
    /// </summary>
    public static class SerialPump
    {
        /// <param name="owner">A My_Serial_Port_conf, or an object holding one in a field.</param>
        public static IDisposable Start(object owner)
        {
            var conf = owner as My_Serial_Port_conf ?? FindPort(owner);
            var port = (SerialPort)typeof(My_Serial_Port_conf)
                .GetField("SerialPort_t", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(conf);
            return new Pump(conf, port);
        }

        private static My_Serial_Port_conf FindPort(object owner)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                // Each base type is searched with DeclaredOnly because GetFields never returns
                // private fields declared in a base class; the first field of exactly type
                // My_Serial_Port_conf wins.
                var field = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(f => f.FieldType == typeof(My_Serial_Port_conf));
                if (field != null) return (My_Serial_Port_conf)field.GetValue(owner);
            }
            throw new ArgumentException("no My_Serial_Port_conf field in " + owner.GetType());
        }

        private sealed class Pump : IDisposable
        {
            private readonly Thread thread;
            private volatile bool running = true;

            public Pump(My_Serial_Port_conf conf, SerialPort port)
            {
                // Polls every 2 ms and passes null for the event arguments; all handler calls come
                // from this one thread.
                thread = new Thread(() =>
                {
                    while (running)
                    {
                        try
                        {
                            if (port.IsOpen && port.BytesToRead > 0) conf.SerialPort_DataReceived(port, null);
                        }
                        catch (InvalidOperationException) { }   // closed meanwhile
                        catch (IOException) { }
                        Thread.Sleep(2);
                    }
                }) { IsBackground = true };
                thread.Start();
            }

            public void Dispose()
            {
                // The flag is volatile so the loop sees it; Join then waits out any handler call
                // in progress, so none reaches the port after Dispose returns.
                running = false;
                thread.Join();
            }
        }
    }
}
