/*
 * Wraps one static Unity container and the shared Serilog file logger. Register adds a
 * container-wide singleton mapping and, on every call, maps ILogger to the shared logger. It then
 * raises the level switch above Fatal, so nothing is written until a SeriLogger write sets the
 * level it needs.
 */
using System;
using Unity;
using Unity.Extension;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System.IO;
using System.Security.Principal;

namespace GalraNo.Mobile.D2d.CommanEntity.Helper
{
    public static class DependencyInjector
    {
        private static readonly UnityContainer UnityContainer = new UnityContainer();
        /// <summary>
        /// SeriLogger shares this switch: it locks on this object and sets the level before each
        /// write.
        /// </summary>
        public static Serilog.Core.LoggingLevelSwitch levelSwitch = new LoggingLevelSwitch(initialMinimumLevel: LogEventLevel.Information);
        public static readonly string LogFolderPath = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName + "\\Local\\D2D\\Log\\";
        /// <summary>
        /// Writes one file per Windows account in AppData\Local\D2D\Log. At 25,600 bytes Serilog
        /// starts a new numbered file, and SeriLogger's log watcher reacts to that file's creation.
        /// </summary>
        public static Logger logger = new LoggerConfiguration().MinimumLevel.ControlledBy(levelSwitch).WriteTo.File(LogFolderPath+ "\\LogFile"+ WindowsIdentity.GetCurrent().Name.Replace(@"\", "") + ".txt", LogEventLevel.Verbose,
                                        outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                                        fileSizeLimitBytes: 25600, rollOnFileSizeLimit: true).CreateLogger();
        
        /// <summary>
        /// Register singleton type
        /// </summary>
        public static void Register<I, T>() where T : I
        {
            UnityContainer.RegisterType<I, T>(new Unity.Lifetime.ContainerControlledLifetimeManager());

            UnityContainer.RegisterFactory<ILogger>(_ =>
            {
                return logger;
            }, new Unity.Lifetime.ContainerControlledTransientManager());
            // Fatal + 1 is above every Serilog level, so every event is dropped.
            levelSwitch.MinimumLevel = Serilog.Events.LogEventLevel.Fatal + 1;
        }

        public static void RegisterSingleton<I, T>() where T : I
        {
            UnityContainer.RegisterSingleton<I, T>();
        }
        /// <summary>
        /// Register a stub for a particular type
        /// </summary>
        public static void InjectStub<I>(I instance)
        {
            UnityContainer.RegisterInstance<I>(instance, new Unity.Lifetime.ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Retrieve instance of specific type
        /// </summary>
        public static T Retrieve<T>()
        {
            return UnityContainer.Resolve<T>();
        }

        public static void AddExtension<T>() where T : UnityContainerExtension
        {
            UnityContainer.AddNewExtension<T>();
        }
    }
}
