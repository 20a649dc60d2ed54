// Stand-in for the Ace client framework's utilities (not served).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ace
{
    public interface IObjectSerialiser
    {
        string Serialise(object value);
        object Deserialise(Type type, string text);
    }

    public class JsonObjectSerialiser : IObjectSerialiser
    {
        public string Serialise(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public object Deserialise(Type type, string text)
        {
            return JsonConvert.DeserializeObject(text, type);
        }
    }

    public static class MathUtils
    {
        public static double Ceiling(double value)
        {
            return Math.Ceiling(value);
        }
    }

    public static class ArrayUtils
    {
        public static bool Contains<T>(T[] array, T value)
        {
            return array != null && Array.IndexOf(array, value) >= 0;
        }
    }
}
