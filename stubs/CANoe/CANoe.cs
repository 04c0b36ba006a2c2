// Stands in for CANoe's COM server, a Windows-only host program that is not rebuilt here.
// A configuration is a text file: each line is one test module, the milliseconds that it runs.
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CANoe
{
    public delegate void _IApplicationEvents_OnOpenEventHandler(string fullName);

    public class Application
    {
        // Every instance attaches to the one running CANoe.
        static Measurement myMeasurement = new Measurement();
        static Configuration myConfiguration;
        public event _IApplicationEvents_OnOpenEventHandler OnOpen;
        public object Measurement => myMeasurement;
        public Configuration Configuration => myConfiguration;

        public void Open(string path)
        {
            myConfiguration = new Configuration();
            foreach (string line in File.ReadAllLines(path))
                myConfiguration.TestSetup.TestEnvironments[0].TestModules.Add(new TestModule(int.Parse(line)));
            OnOpen?.Invoke(Path.GetFullPath(path));
        }
    }

    public class Measurement
    {
        public event _IMeasurementEvents_OnStartEventHandler OnStart;
        public event _IMeasurementEvents_OnStopEventHandler OnStop;
        public void Start() => OnStart?.Invoke();

        public void Stop()
        {
            lock (TestModule.running)
                foreach (TestModule module in TestModule.running.ToArray())
                    module.End(eTestModuleStopReason.cGeneralError);
            OnStop?.Invoke();
        }
    }

    public class Configuration { public TestSetup TestSetup = new TestSetup(); }

    public class TestSetup { public List<TestEnvironment> TestEnvironments = [new TestEnvironment()]; }

    public class TestEnvironment { public List<TestModule> TestModules = []; }

    public class TestModule(int milliseconds)
    {
        internal static List<TestModule> running = [];
        Timer timer;
        public event _ITSTestModuleEvents_OnStopEventHandler OnStop;
        public void Stop() => End(eTestModuleStopReason.cUserAbortion);

        public void Start()
        {
            lock (running) running.Add(this);
            timer = new Timer(state => End(eTestModuleStopReason.cTestModuleEnd), null, milliseconds, Timeout.Infinite);
        }

        internal void End(eTestModuleStopReason reason)
        {
            lock (running)
                if (running.Remove(this))
                    OnStop?.Invoke(reason);
        }
    }
}
