/*
 * Builds a one-time, read-only snapshot of the running application and its host for diagnostics.
 * The caller fills a CreateAppDiagnosticsParameter with values only the app knows, such as
 * version, publish mode, start time, a stopwatch reading and extra key/value pairs, and passes it
 * to Create. Create merges them with values read at that moment from the environment, the runtime,
 * the current process and the garbage collector. All properties are init-only, so a model is fixed
 * once Create returns, and each later call yields a fresh, independent snapshot.
 */
using MAX.Common.Models;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics;
using System;
using MAX.Common.WPF.Helpers;
using System.Net.NetworkInformation;
using System.Linq;

namespace MAX.Common.WPF.Models
{
    /// <summary>
    /// Holds the captured values; instances are meant to come from Create rather than being filled
    /// piecemeal.
    /// </summary>
    public class AppDiagnosticsModel
    {
        /// <summary>
        /// Starts as an empty dictionary, so readers need not check for null even on models built
        /// without Create.
        /// </summary>
        public Dictionary<string, string> AdditionalInfo { get; init; } = new();
        public string? AppName { get; init; }
        public VersionStruct Version { get; init; }
        public string? PublishMode { get; init; }
        public string? FullProductString { get; init; }
        public string? HVM { get; init; }
        public DateTime AppStartTime { get; init; }

        public DateTime RecordTime { get; init; }
        /// <summary>
        /// Create fills this from Environment.TickCount, so it holds milliseconds since the system
        /// started, not since the app started, and matches TickCount. StopWatchElapsedMilliseconds
        /// carries the caller's own timing instead.
        /// </summary>
        public long ElapsedMilliseconds { get; init; }
        public long StopWatchElapsedMilliseconds { get; init; }
        public string? SystemDescription { get; init; }
        public OperatingSystem? OperatingSystem { get; init; }
        public string? DotNetFramework { get; init; }
        public bool Is64BitOperatingSystem { get; init; }
        public string? OSArchitecture { get; init; }
        public int ProcessorCount { get; init; }
        public int ProcessId { get; init; }
        public bool Is64BitProcess { get; init; }
        public string? ProcessArchitecture { get; init; }
        public int ThreadCount { get; init; }
        public int HandleCount { get; init; }
        public TimeSpan CpuTime { get; init; }
        public long TickCount { get; init; }
        public long WorkingSet { get; init; }
        public long GCMemoryAllocated { get; init; }
        public long GCHeapSize { get; init; }
        public long GCFragmentedBytes { get; init; }
        public bool IsServerGC { get; init; }
        public bool IsHardwareAccelerated { get; init; }
        public string? MachineName { get; init; }
        /// <summary>
        /// Stays null unless the caller opts in through IncludeUserName.
        /// </summary>
        public string? UserName { get; init; }
        public bool IsAdmin { get; init; }
        public string? CurrentDirectory { get; init; }
        public string[]? CommandLineArgs { get; init; }
        public string[]? LoadedAssemblies { get; init; }
        public bool NetworkAvailable { get; init; }

        public static AppDiagnosticsModel Create(CreateAppDiagnosticsParameter parameter)
        {
            // The process object is disposed when Create returns. Every value needed from it is
            // copied into the model inside the initializer, so the model never reads the process
            // afterwards.
            using var proc = Process.GetCurrentProcess();
            // Heap size and fragmentation are read from this info, which describes the most recent
            // garbage collection rather than the current moment.
            var gcInfo = GC.GetGCMemoryInfo();
            return new AppDiagnosticsModel
            {
                AdditionalInfo = parameter.AddtionalInfo ?? [],
                AppName = parameter.AppName,
                Version = parameter.Version,
                PublishMode = parameter.PublishMode,
                FullProductString = parameter.FullProductString,
                HVM = parameter.HVM,
                AppStartTime = parameter.AppStartTime,
                RecordTime = DateTime.Now,
                ElapsedMilliseconds = Environment.TickCount,
                StopWatchElapsedMilliseconds = parameter.StopWatchElapsedMilliseconds,
                SystemDescription = RuntimeInformation.OSDescription,
                OperatingSystem = Environment.OSVersion,
                DotNetFramework = RuntimeInformation.FrameworkDescription,
                Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                OSArchitecture = RuntimeInformation.OSArchitecture.ToString(),
                ProcessorCount = Environment.ProcessorCount,
                ProcessId = proc.Id,
                Is64BitProcess = Environment.Is64BitProcess,
                ProcessArchitecture = RuntimeInformation.ProcessArchitecture.ToString(),
                ThreadCount = proc.Threads.Count,
                HandleCount = proc.HandleCount,
                CpuTime = proc.TotalProcessorTime,
                TickCount = Environment.TickCount,
                WorkingSet = Environment.WorkingSet,
                GCMemoryAllocated = GC.GetTotalMemory(false),
                GCHeapSize = gcInfo.HeapSizeBytes,
                GCFragmentedBytes = gcInfo.FragmentedBytes,
                IsServerGC = System.Runtime.GCSettings.IsServerGC,
                MachineName = Environment.MachineName,
                UserName = parameter.IncludeUserName ? Environment.UserName : null,
                IsAdmin = SystemHelper.IsAdministrator,
                CurrentDirectory = Environment.CurrentDirectory,
                CommandLineArgs = Environment.GetCommandLineArgs(),
                LoadedAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                    .Select(a => $"{a.GetName().Name}, v{a.GetName().Version}, {a.Location}")
                    .ToArray(),
                NetworkAvailable = NetworkInterface.GetIsNetworkAvailable()
            };
        }
    }

    /// <summary>
    /// AddtionalInfo may be omitted, and Create then substitutes an empty dictionary. The other
    /// arguments are copied into the model unchanged.
    /// </summary>
    public record CreateAppDiagnosticsParameter(long StopWatchElapsedMilliseconds, bool IncludeUserName, string? AppName, string? PublishMode, VersionStruct Version, string? FullProductString, string? HVM, DateTime AppStartTime, Dictionary<string, string>? AddtionalInfo = null);
}
