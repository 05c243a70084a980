// Stand-in for the Unity engine's own part: what the Inspector and the player loop do to a
// component. Time is the component's own and passes only when the host advances it.
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Sets a serialized field, as the Inspector does.
        public static void SetSerializedField(MonoBehaviour component, string name, object value) =>
            component.GetType().GetField(name, Members).SetValue(component, value);

        // Calls the component's Awake, as Unity does when it loads the component.
        public static void Awake(MonoBehaviour component) =>
            component.GetType().GetMethod("Awake", Members).Invoke(component, null);

        // Advances the component's clock, running its due coroutine steps and Invokes in time order.
        public static void Advance(MonoBehaviour component, float seconds) => component.Advance(seconds);
    }
}
