/*
 * Opens the CANoe configuration named by the first command-line argument, starts the measurement,
 * then starts every test module in every test environment and waits until the measurement stops.
 * Each phase subscribes to a COM event, triggers the action, then polls a static flag every 100 ms
 * until the handler sets it, so the phases run strictly in order. A test module that ends normally
 * stops the measurement, which releases the last wait.
 */
using System;
using System.Threading;

namespace StartTMs
{
    class Program
    {
        static bool myConfigurationOpened = false;
        static bool myMeasurementStarted = false;
        static bool myMeasurementStopped = false;

        static void Main(string[] args)
        {
            CANoe.Application appCom = new CANoe.Application();
            // The handler is attached before Open, so the open event cannot fire before anyone is
            // listening.
            appCom.OnOpen += myFunctionConfigOpened;
            appCom.Open(args[0]);
            while (!myConfigurationOpened)
                Thread.Sleep(100);

            CANoe.Measurement myMeasurement = (CANoe.Measurement)appCom.Measurement;
            myMeasurement.OnStart += myFunctionMeasurementStarted;
            // OnStop is hooked before any test module runs, so the final wait in Main can see the
            // stop.
            myMeasurement.OnStop += myFunctionMeasurementStopped;
            myMeasurement.Start();
            while (!myMeasurementStarted)
                Thread.Sleep(100);

            foreach (CANoe.TestEnvironment myTestEnvironment in appCom.Configuration.TestSetup.TestEnvironments)
                foreach (CANoe.TestModule myTestModule in myTestEnvironment.TestModules)
                {
                    // The handler is attached before Start, so it is in place when the module
                    // finishes.
                    myTestModule.OnStop += myFunctionForStop;
                    myTestModule.Start();
                }
            while (!myMeasurementStopped)
                Thread.Sleep(100);
        }

        /// <summary>
        /// Only cTestModuleEnd stops the measurement; the other reasons just print a message.
        /// </summary>
        static void myFunctionForStop(CANoe.eTestModuleStopReason reason)
        {
            if (reason == CANoe.eTestModuleStopReason.cTestModuleEnd)
            {
                Console.WriteLine("The test module was executed completely.");
                CANoe.Application appCom = new CANoe.Application();
                CANoe.Measurement myMeasurement = (CANoe.Measurement)appCom.Measurement;
                myMeasurement.Stop();


            }
            else if (reason == CANoe.eTestModuleStopReason.cUserAbortion)
                Console.WriteLine("The test module was stopped by the user.");
            else if (reason == CANoe.eTestModuleStopReason.cGeneralError)
                Console.WriteLine("The test module was stopped by measurement stop. ");

        }

        static void myFunctionMeasurementStopped()
        {
            myMeasurementStopped = true;
        }

        static void myFunctionMeasurementStarted()
        {
            myMeasurementStarted = true;
        }

        static void myFunctionConfigOpened(String Name)
        {
            myConfigurationOpened = true;
        }
    }
}
