using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace BraneTia.Entity
{
    /// <summary>
    /// Thin wrappers over Newtonsoft.Json with default settings. There are no custom converters or
    /// naming rules, so C# property names are the JSON keys.
    /// </summary>
    public class JsonHelper
    {
        ///   <summary> 
        ///   将Object类型对象序列化成Json格式字符串
        ///   </summary> 
        ///   <param name= "o "> 对象变量 </param> 
        ///   <returns> Json格式字符串</returns>       
        public static string SerializeObject(object o)
        {
            // Null input gives the JSON text "null". Reference loops throw under default settings.
            return JsonConvert.SerializeObject(o);
        }

        ///   <summary> 
        ///   将Json格式字符串反序列化成Object类型对象
        ///   </summary> 
        ///   <param name= "json "> Json字符串 </param> 
        ///   <returns>反序列是分配到一个类对象中 比如:如果你写的返序类型是List<Products>,那么转换成功后的对象 就是List<Products>类型</returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();

            // A null json makes the StringReader constructor throw ArgumentNullException, not
            // return null.
            StringReader sr = new StringReader(json);

            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(T));

            // An "as" cast yields null rather than throwing when the result isn't a T. Empty input
            // also yields null, so callers must null-check.
            return o as T;
        }
        ///   <summary> 
        ///   将Json格式字符串反序列化成List<Object>类型对象
        ///   </summary> 
        ///   <param name= "json "> Json字符串 </param> 
        ///   <returns>反序列是分配到一个类对象中 比如:如果你写的返序类型是List<Products>,那么转换成功后的对象 就是List<Products>类型</returns>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();

            StringReader sr = new StringReader(json);

            // Input must be a JSON array. A single object throws a serialization error instead of
            // giving a one-item list.
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(List<T>));

            return o as List<T>;
        }

        ///   <summary> 
        ///   将Json格式字符串反序列化成匿名类型对象
        ///   </summary> 
        ///   <param name="json"> Json字符串 </param> 
        ///   <param name="anonymousTypeObject"> 匿名类型示例对象 </param> 
        ///   <returns> 匿名类型对象</returns>       
        public static T DeserializeAnonymousType<T>(string json, T anonymousTypeObject)
        {
            // The sample object only supplies the anonymous type. Its values are not merged into
            // the result.
            return JsonConvert.DeserializeAnonymousType(json, anonymousTypeObject);
        }
    }
}
