// Stand-in for android.animation.ObjectAnimator: no frames; started, it sets the target's property to its first value,
// then to its last once the duration has passed (on the UI thread). The property is a .NET property of that name or a
// Java-style setter (setName, as [Export] publishes).
using System;
using System.Reflection;
using Android.OS;

namespace Android.Animation
{
    public class ObjectAnimator : Java.Lang.Object
    {
        readonly object _target;
        readonly string _property;
        readonly float[] _values;

        ObjectAnimator(object target, string property, float[] values) { _target = target; _property = property; _values = values; }

        public long Duration { get; private set; } = 300;
        public event EventHandler AnimationEnd;

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator(target, propertyName, values);
        public ObjectAnimator SetDuration(long duration) { Duration = duration; return this; }

        public void Start()
        {
            var handler = new Handler(Looper.MainLooper);
            handler.Post(() =>
            {
                Set(_values[0]);
                handler.PostDelayed(() =>
                {
                    Set(_values[_values.Length - 1]);
                    AnimationEnd?.Invoke(this, EventArgs.Empty);
                }, Duration);
            });
        }

        void Set(float value)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            var type = _target.GetType();
            var property = type.GetProperty(_property, flags);
            if (property != null && property.CanWrite) property.SetValue(_target, value);
            else (type.GetMethod("set" + _property, flags, null, new[] { typeof(float) }, null)
                ?? throw new MissingMethodException(type.Name, "set" + _property)).Invoke(_target, new object[] { value });
        }
    }
}
