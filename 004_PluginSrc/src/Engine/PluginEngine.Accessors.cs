/*
 * Gives the program object-typed static entry points into a PluginEngine's private state and
 * handlers. Each Get method casts its argument to PluginEngine and returns one field, and several
 * differently numbered methods read the same field. The Text methods return the PropertyName of
 * the three resource types. The Convert methods pass a TypeConverter to their SessionValue, and
 * the Raise methods forward an EventArgs to one engine handler.
 */
using System;

namespace Engine
{
	partial class PluginEngine
	{
		#region Nested type: Accessors

		internal class Accessors
		{
			#region Methods

			/// <summary>
			/// Throws InvalidCastException if the argument is not a PluginEngine and
			/// NullReferenceException if it is null; this holds for every accessor here that takes
			/// an engine.
			/// </summary>
			internal static object GetWorkSpace1(object engine)
			{
				return ((PluginEngine)engine).workSpace;
			}

			internal static object GetSettings(object engine)
			{
				return ((PluginEngine)engine).settings;
			}

			internal static object GetControlPoint1(object engine)
			{
				return ((PluginEngine)engine).controlPoint;
			}

			internal static object GetControlPoint2(object engine)
			{
				return ((PluginEngine)engine).controlPoint;
			}

			internal static object GetControlPoint3(object engine)
			{
				return ((PluginEngine)engine).controlPoint;
			}

			internal static string[] GetKeys1(object engine)
			{
				// Returns the array itself rather than a copy, so callers of GetKeys1 and GetKeys2
				// share its elements with the engine.
				return ((PluginEngine)engine).keys;
			}

			internal static string[] GetKeys2(object engine)
			{
				return ((PluginEngine)engine).keys;
			}

			internal static object GetOwner1(object engine)
			{
				return ((PluginEngine)engine).owner;
			}

			internal static string ThirdText1()
			{
				return ThirdResource.PropertyName;
			}

			internal static object GetOwner2(object engine)
			{
				return ((PluginEngine)engine).owner;
			}

			internal static string ThirdText2()
			{
				return ThirdResource.PropertyName;
			}

			internal static string SecondText1()
			{
				return SecondResource.PropertyName;
			}

			internal static object GetOwner3(object engine)
			{
				return ((PluginEngine)engine).owner;
			}

			internal static string SecondText2()
			{
				return SecondResource.PropertyName;
			}

			internal static string FirstText1()
			{
				return FirstResource.PropertyName;
			}

			internal static object GetOwner4(object engine)
			{
				return ((PluginEngine)engine).owner;
			}

			internal static string FirstText2()
			{
				return FirstResource.PropertyName;
			}

			internal static string ThirdText3()
			{
				return ThirdResource.PropertyName;
			}

			internal static string SecondText3()
			{
				return SecondResource.PropertyName;
			}

			internal static string FirstText3()
			{
				return FirstResource.PropertyName;
			}

			/// <summary>
			/// The argument is cast to TypeConverter before SessionValue sees it, so a converter of
			/// another type fails here with InvalidCastException, while null passes the cast.
			/// </summary>
			internal static object ConvertThird1(object converter)
			{
				return ThirdResource.SessionValue((System.ComponentModel.TypeConverter)converter);
			}

			internal static object ConvertSecond1(object converter)
			{
				return SecondResource.SessionValue((System.ComponentModel.TypeConverter)converter);
			}

			internal static object ConvertFirst1(object converter)
			{
				return FirstResource.SessionValue((System.ComponentModel.TypeConverter)converter);
			}

			internal static object GetOwner5(object engine)
			{
				return ((PluginEngine)engine).owner;
			}

			internal static string ThirdText4()
			{
				return ThirdResource.PropertyName;
			}

			internal static object GetWorkSpace2(object engine)
			{
				return ((PluginEngine)engine).workSpace;
			}

			internal static object ConvertThird2(object converter)
			{
				return ThirdResource.SessionValue((System.ComponentModel.TypeConverter)converter);
			}

			internal static string SecondText4()
			{
				return SecondResource.PropertyName;
			}

			internal static object GetWorkSpace3(object engine)
			{
				return ((PluginEngine)engine).workSpace;
			}

			internal static object ConvertSecond2(object converter)
			{
				return SecondResource.SessionValue((System.ComponentModel.TypeConverter)converter);
			}

			internal static string FirstText4()
			{
				return FirstResource.PropertyName;
			}

			internal static object GetWorkSpace4(object engine)
			{
				return ((PluginEngine)engine).workSpace;
			}

			internal static object ConvertFirst2(object converter)
			{
				return FirstResource.SessionValue((System.ComponentModel.TypeConverter)converter);
			}

			/// <summary>
			/// Returns the StartSession result as object. The args cast needs an EventArgs or a
			/// subclass, and null passes through unchanged.
			/// </summary>
			internal static object RaiseFirst(object engine, object args)
			{
				return ((PluginEngine)engine).StartSession((System.EventArgs)args);
			}

			internal static object RaiseThird(object engine, object args)
			{
				return ((PluginEngine)engine).ShowStatus((System.EventArgs)args);
			}

			internal static object RaiseSecond(object engine, object args)
			{
				return ((PluginEngine)engine).EndSession((System.EventArgs)args);
			}

			internal static object RaiseFourth(object engine, object args)
			{
				return ((PluginEngine)engine).AddMenuItems((System.EventArgs)args);
			}
			#endregion
		}

		#endregion

		/// <summary>
		/// Casts the plugin to IPlugin, so an argument that does not implement it throws here.
		/// workSpace, settings, controlPoint and keys are not set by this constructor and start
		/// null.
		/// </summary>
		internal PluginEngine(object plugin)
		{
			owner = (core.interfaces.IPlugin)plugin;
		}

		private interfaces.IWorkSpace workSpace;
		private core.SessionSettings settings;
		private interfaces.IDataCacheAccessControl controlPoint;
		private core.interfaces.IPlugin owner;
		private string[] keys;
	}
}
