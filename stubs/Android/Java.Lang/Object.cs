// Stand-in for Java.Lang.Object, ICharSequence and the boxed Java types (Mono.Android): plain .NET objects, no JNI.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        /// <summary>
        /// This is always zero in this stub, whereas in Mono.Android a bound Java object carries a
        /// non-zero JNI handle.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
        /// <summary>
        /// This gives the .NET type name here, whereas Mono.Android calls the Java object's
        /// toString().
        /// </summary>
        public override string ToString() => base.ToString();
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(bool value) => new Boolean(value);
    }

    public interface ICharSequence : IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string _value;
        public String(string value) { _value = value ?? ""; }
        public char CharAt(int index) => _value[index];
        public int Length() => _value.Length;
        public override string ToString() => _value;
        public override bool Equals(object o) => o is String s && s._value == _value;
        public override int GetHashCode() => _value.GetHashCode();
        public IEnumerator<char> GetEnumerator() => _value.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class StringBuilder : Object, ICharSequence
    {
        readonly System.Text.StringBuilder _sb = new System.Text.StringBuilder();
        public StringBuilder Append(ICharSequence s) { _sb.Append(s?.ToString() ?? "null"); return this; }
        public StringBuilder Append(string s) { _sb.Append(s ?? "null"); return this; }
        public char CharAt(int index) => _sb[index];
        public int Length() => _sb.Length;
        public override string ToString() => _sb.ToString();
        public IEnumerator<char> GetEnumerator() => _sb.ToString().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // Boxed values compare by value, as Java's equals() does (FindViewWithTag relies on it).
    public sealed class Integer : Object
    {
        readonly int _value;
        public Integer(int value) { _value = value; }
        public static Integer ValueOf(int value) => new Integer(value);
        public override bool Equals(object o) => o is Integer i && i._value == _value;
        public override int GetHashCode() => _value;
        public override string ToString() => _value.ToString();
        public static explicit operator int(Integer i) => i._value;
    }

    public sealed class Boolean : Object
    {
        readonly bool _value;
        public Boolean(bool value) { _value = value; }
        public override bool Equals(object o) => o is Boolean b && b._value == _value;
        public override int GetHashCode() => _value ? 1 : 0;
        public override string ToString() => _value ? "true" : "false";
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action _action;
        public Runnable(Action action) { _action = action; }
        public virtual void Run() { _action?.Invoke(); }
    }
}
