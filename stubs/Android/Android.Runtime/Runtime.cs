// Stand-in for Android.Runtime (Mono.Android): IJavaObject, JavaCast, attributes, the unhandled-exception hook and ResourceIdManager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public static class Extensions
    {
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject
        {
            if (instance == null) return null;
            return instance as T ?? throw new InvalidCastException($"{instance.GetType()} is not a {typeof(T)}");
        }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>The Java name of a bound type; the layout inflater finds views by it.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) { Exception = e; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised for an exception that escapes code run on the UI thread.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void Raise(Exception e)
        {
            var args = new RaiseThrowableEventArgs(e);
            UnhandledExceptionRaiser?.Invoke(null, args);
            if (!args.Handled) Android.Util.Log.Error("AndroidRuntime", "FATAL EXCEPTION: main\n{0}", e);
        }
    }

    /// <summary>
    /// Gives the library designers their final ids: calls the application's generated <c>Resource.UpdateIdValues()</c>.
    /// The application is the loaded assembly whose Resource class has UpdateIdValues.
    /// </summary>
    public static class ResourceIdManager
    {
        static bool _updated;
        static Type _appResource;

        /// <summary>The stand-in and the loaded assemblies built on it (the app and its Android libraries), with their references.</summary>
        internal static List<Assembly> AppAssemblies
        {
            get
            {
                var self = typeof(IJavaObject).Assembly.GetName().Name;
                bool OnAndroid(Assembly a) => a.GetName().Name == self || a.GetReferencedAssemblies().Any(n => n.Name == self);
                var list = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && OnAndroid(a)).ToList();
                for (int i = 0; i < list.Count; i++)
                    foreach (var reference in list[i].GetReferencedAssemblies())
                        if (!reference.Name.StartsWith("System") && !reference.Name.StartsWith("Microsoft") && !list.Any(a => a.GetName().Name == reference.Name))
                        {
                            try { var loaded = Assembly.Load(reference); if (OnAndroid(loaded)) list.Add(loaded); }
                            catch (System.IO.IOException) { }
                        }
                return list;
            }
        }

        internal static Type AppResource => _appResource ??= AppAssemblies
            .Select(a => a.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetMethod("UpdateIdValues", Type.EmptyTypes) != null))
            .FirstOrDefault(t => t != null);

        public static void UpdateIdValues()
        {
            if (_updated) return;
            var resource = AppResource;
            if (resource == null) return;
            _updated = true;
            resource.GetMethod("UpdateIdValues", Type.EmptyTypes).Invoke(null, null);
        }
    }
}
