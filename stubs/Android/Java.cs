// Stand-in of Java.Lang, Java.IO, Java.Net and Javax.Net.Ssl as the Droid files use them.
using System.IO;
using System.Linq;

namespace Java.Lang
{
    public class Object
    {
    }

    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public class Process : Object
    {
        readonly System.Diagnostics.Process process;

        internal Process(System.Diagnostics.Process process)
        {
            this.process = process;
        }

        public Stream OutputStream => process.StandardInput.BaseStream;
        public Stream InputStream => process.StandardOutput.BaseStream;
    }

    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();

        public static Runtime GetRuntime() => runtime;

        // Android runs programs from its system folders only; a device that is not rooted has no su there.
        public Process Exec(string command)
        {
            var program = command.Split(' ')[0];
            var path = new[] { "/system/bin", "/system/xbin" }.Select(d => Path.Combine(d, program)).FirstOrDefault(File.Exists)
                ?? throw new Java.IO.IOException("Cannot run program \"" + program + "\": error=2, No such file or directory");
            var info = new System.Diagnostics.ProcessStartInfo(path, command.Substring(program.Length).Trim())
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            return new Process(System.Diagnostics.Process.Start(info));
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }

    public class DataOutputStream : Java.Lang.Object
    {
        readonly Stream stream;

        public DataOutputStream(Stream stream)
        {
            this.stream = stream;
        }
    }

    public class DataInputStream : Java.Lang.Object
    {
        readonly Stream stream;

        public DataInputStream(Stream stream)
        {
            this.stream = stream;
        }
    }
}

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
    }
}

namespace Javax.Net.Ssl
{
    public class HttpsURLConnection : Java.Lang.Object
    {
    }
}
