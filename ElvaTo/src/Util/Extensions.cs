/*
 * General LINQ and reflection extensions: removing duplicates with a lambda, pairing items with
 * their position, copying declared properties into a new object, and testing two sequences for a
 * shared element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ElvaTo.Util
{
    public static class Extensions
    {
        /// <summary>
        /// Distinct normally groups items by hash code. Here the comparer's hash is constant, so
        /// every item is checked through the lambda.
        /// </summary>
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> source, Func<T, T, bool> comparer) where T : class
            => source.Distinct(new DynamicEqualityComparer<T>(comparer));

        public static IEnumerable<(T item, int i)> WithIndex<T>(this IEnumerable<T> source)
        {
            // Indexes start at 0, so ["a","b"] gives ("a",0), ("b",1).
            return source.Select((item, i) => (item, i));

        }
        /// <summary>
        /// 按类型P声明的公共属性复制为新的T对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="P"></typeparam>
        /// <param name="o"></param>
        /// <returns></returns>
        public static T Clone<T, P>(this object o) where T : P, new()
        {
            // DeclaredOnly limits the copy to properties declared on P itself, not inherited ones.
            // o must expose them, since they are read from o by reflection.
            PropertyInfo[] propertyInfo = typeof(P).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly); //获取实体类型定义的属性列表
            T t = new T(); //为目标对象申请内存
            foreach (PropertyInfo propertyInfo1 in propertyInfo) //遍历原对象的属性列表
            {
                // An indexer appears as a property named Item and cannot be read without index
                // arguments, so it is skipped. Children keeps the new object's default value.
                if(propertyInfo1.Name != "Item" && propertyInfo1.Name!="Children")
                propertyInfo1.SetValue(t, propertyInfo1.GetValue(o)); //读取并设置属性值
            }
            return t;
        }

        public static bool ArrayContains<T>(this IEnumerable<T> o,IEnumerable<T> target)
        {
            // Uses default equality and returns true when the two sequences share at least one
            // element.
            var tempArr = o.Intersect(target).ToArray();
            return tempArr.Length != 0;
        }

        private sealed class DynamicEqualityComparer<T> : IEqualityComparer<T> where T : class
        {
            private readonly Func<T, T, bool> _func;

            public DynamicEqualityComparer(Func<T, T, bool> func)
            {
                _func = func;
            }

            public bool Equals(T x, T y) => _func.Invoke(x, y);
            /// <summary>
            /// A constant hash puts every item in one bucket, so Equals, and with it the supplied
            /// function, decides every match.
            /// </summary>
            public int GetHashCode(T obj) => 0;
        }
    }
}
