// Stand-in for the Unity engine's AndroidJavaClass and AndroidJavaObject: there is no Java VM on a
// desktop player, so a call is printed and gives nothing back.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string m_className;

        public AndroidJavaObject(string className)
        {
            m_className = className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("[AndroidJava] no Java VM: " + m_className + "." + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Console.WriteLine("[AndroidJava] no Java VM: " + m_className + "." + methodName);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("[AndroidJava] no Java VM: " + m_className + "." + fieldName);
            return default(T);
        }
    }
}
