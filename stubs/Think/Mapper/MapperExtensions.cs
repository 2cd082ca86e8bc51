// Replacement for the maker's Think.Mapper, which cannot be had: the one mapping call this
// library uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Think.Mapper
{
	public static class MapperExtensions
	{
		/// <summary>
		/// Makes a new T whose public writable properties take the values of the source's public
		/// properties of the same name; arrays, lists and classes are mapped onto the target's types.
		/// </summary>
		public static T MapByProperty<T>(this object source) where T : new()
		{
			return (T)Map(source, typeof(T));
		}

		private static object Map(object source, Type targetType)
		{
			if (source == null)
			{
				return null;
			}
			if (targetType.IsInstanceOfType(source) && (targetType.IsValueType || source is string))
			{
				return source;
			}
			if (targetType.IsArray)
			{
				Type elementType = targetType.GetElementType();
				object[] items = ((IEnumerable)source).Cast<object>().Select(x => Map(x, elementType)).ToArray();
				Array array = Array.CreateInstance(elementType, items.Length);
				Array.Copy(items, array, items.Length);
				return array;
			}
			if (targetType.IsGenericType && targetType.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type elementType = targetType.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(targetType);
				foreach (object item in (IEnumerable)source)
				{
					list.Add(Map(item, elementType));
				}
				return list;
			}
			if (!targetType.IsClass || targetType.GetConstructor(Type.EmptyTypes) == null)
			{
				return Convert.ChangeType(source, Nullable.GetUnderlyingType(targetType) ?? targetType);
			}

			object target = Activator.CreateInstance(targetType);
			foreach (PropertyInfo tp in targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (tp.SetMethod == null || !tp.SetMethod.IsPublic || tp.GetIndexParameters().Length > 0)
				{
					continue;
				}
				PropertyInfo sp = source.GetType().GetProperty(tp.Name, BindingFlags.Public | BindingFlags.Instance);
				if (sp == null || sp.GetMethod == null || sp.GetIndexParameters().Length > 0)
				{
					continue;
				}
				tp.SetValue(target, Map(sp.GetValue(source), tp.PropertyType));
			}
			return target;
		}
	}
}
