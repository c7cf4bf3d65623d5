// Stand-in for Mono.Android's broadcasts: the [BroadcastReceiver]/[IntentFilter] manifest attributes, IntentFilter,
// and the delivery Context.SendBroadcast does: to the receivers registered with RegisterReceiver whose filter names
// the intent's action, and to the manifest's receivers (classes carrying an [IntentFilter] with that action), each
// on the UI thread as Android delivers them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public bool DirectBootAware { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;

        public string[] Actions { get; }
    }
}

namespace Android.Content
{
    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter(string action) => Actions.Add(action);

        internal List<string> Actions { get; } = new List<string>();
    }

    internal static class Broadcasts
    {
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> registered = new List<(BroadcastReceiver, IntentFilter)>();

        public static void Register(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (registered)
                registered.Add((receiver, filter));
        }

        public static void Unregister(BroadcastReceiver receiver)
        {
            lock (registered)
                registered.RemoveAll(r => r.Receiver == receiver);
        }

        private static IEnumerable<Type> Types(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        public static void Send(Context context, Intent intent)
        {
            List<BroadcastReceiver> receivers;
            lock (registered)
                receivers = registered.Where(r => r.Filter.Actions.Contains(intent.Action)).Select(r => r.Receiver).ToList();
            // Receivers are found only by the actions of their [IntentFilter]; Enabled is never
            // read, and implicit broadcasts reach them too, whereas current Android skips disabled
            // receivers and sends most implicit broadcasts only to receivers registered at run
            // time.
            receivers.AddRange(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Types)
                .Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                            && t.GetCustomAttributes(typeof(Android.App.IntentFilterAttribute), false).Cast<Android.App.IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
                .Select(t => (BroadcastReceiver)Activator.CreateInstance(t)));
            foreach (var receiver in receivers)
            {
                void Deliver() => receiver.OnReceive(context, intent);
                if (Looper.MainLooper == null || !new Handler(Looper.MainLooper).Post(Deliver))
                    Deliver();
            }
        }
    }
}
