/*
 * Samples total CPU time every three seconds, along with the service's percent of maximum
 * concurrent calls where that category exists, keeping the last three samples of each in static
 * lists. GetLoadMachine turns the CPU average and the number of running workflows into a score
 * where higher means more spare capacity. StartTimer must run first for real samples; until then
 * the CPU list holds only its seed value 0.
 */
using RALVIDOR.Products;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Timers;
using RALVIDOR.Flowster.ExecutionAgent.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using Microsoft.Win32;
using RALVIDOR.Base;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public class Performance
    {
        private static System.Timers.Timer timerCPU;
        private static PerformanceCounter cpuCounter = null;
        private static PerformanceCounterCategory cat = null;
        private static PerformanceCounter cnt = null;
        /// <summary>
        /// Seeded with one 0 so Average() has a value before the first sample.
        /// </summary>
        private static List<float> averageCPU = new List<float>() { 0 };
        private static List<float> averageCalls = new List<float>() { Environment.ProcessorCount * 16 - 1 };

        /// <summary>
        /// Start CPU load monitoring 
        /// </summary>
        public static void StartTimer()
        {
            try
            {
                timerCPU = new System.Timers.Timer(3000);
                timerCPU.Elapsed += OnTimerElapsedCPU;
                timerCPU.Start();
                // Takes a first sample immediately instead of waiting three seconds for the first
                // tick.
                OnTimerElapsedCPU(null, null);
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Performance.StartTimer()", ex);
            }
        }

        private static void OnTimerElapsedCPU(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Prefers the "Processor Information" category and falls back to "Processor"; the
                // counter is created once and reused on later ticks.
                if (PerformanceCounterCategory.Exists("Processor Information") && cpuCounter == null)
                {
                    cpuCounter = new PerformanceCounter("Processor Information", "% Processor Time", "_Total");
                }
                else if (PerformanceCounterCategory.Exists("Processor") && cpuCounter == null)
                {
                    cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                }

                if (PerformanceCounterCategory.Exists("Processor Information"))
                {
                    // Removing one sample only when more than two are held keeps at most three, a
                    // short moving window. The first NextValue of a new counter returns 0, so the
                    // first real sample is 0.
                    if (averageCPU.Count > 2) averageCPU.RemoveAt(0);
                    averageCPU.Add(cpuCounter.NextValue());
                }
                else if (PerformanceCounterCategory.Exists("Processor"))
                {
                    if (averageCPU.Count > 2) averageCPU.RemoveAt(0);
                    averageCPU.Add(cpuCounter.NextValue());
                }

                if (PerformanceCounterCategory.Exists("ServiceModelService 4.0.0.0") && cnt == null)
                {
                    cat = new PerformanceCounterCategory("ServiceModelService 4.0.0.0");
                    
                    //Get Instance name related to the app. Standard name is ExecutionAgent, but it seems to contain the process id
                    foreach (string name in cat.GetInstanceNames())
                    {
                        // Matches the instance name case-insensitively by substring and takes the
                        // first match; if none matches, cnt stays null and the lookup repeats on
                        // the next tick.
                        if (name.ToLower().Contains("executionagent"))
                        {
                            cnt = new PerformanceCounter("ServiceModelService 4.0.0.0", "Percent Of Max Concurrent Calls", name);
                            break;
                        }
                    }
                }

                if (PerformanceCounterCategory.Exists("ServiceModelService 4.0.0.0") && cnt != null)
                {
                    if (averageCalls.Count > 2) averageCalls.RemoveAt(0);
                    averageCalls.Add(cnt.NextValue());
                }
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Performance.OnTimerElapsedCPU()", ex);
            }
        }

        public float GetLoadMachine()
        {
            try
            {
                // Example: 4 processors, a CPU average of 30 and 2 running workflows give 2 / (1 +
                // 30 + 40) * 1000, about 28.2.
                return ((float)(0.5 * Environment.ProcessorCount) / (1 + averageCPU.Average() + (20 * global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.Count))) * 1000;
                //          determination of performance parameter is based on the following assumptions: 
                //              » faster CPU, higher priority (multiplied by the number of processors)
                //              » more executed workflows, higher load 
                //                      (each executed workflow is calculated as 20% CPU utilization) and the total load is added to the current utilization - we want to stop callingagents as soon as possible
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Performance.GetLoadMachine()", ex);
                // Any exception is logged and a fixed score of 1 is returned.
                return 1;
            }
        }

    }

}
