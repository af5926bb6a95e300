// SKELETON (to be replaced): BooUnityScript
// Stand-in skeleton for the Boo / UnityScript runtime helpers used by decompiled UnityScript code.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) { throw new System.NotImplementedException(); }
        public static string op_Addition(string lhs, object rhs) { throw new System.NotImplementedException(); }
    }
}

namespace UnityScript.Lang
{
    public class Array
    {
        public void push(object value) { throw new System.NotImplementedException(); }
        public object this[int index] { get { return null; } set { } }
        public int length;
    }
}
