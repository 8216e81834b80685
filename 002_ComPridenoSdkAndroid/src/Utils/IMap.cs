/*
 * Binds a Java interface with one method, toMap, whose java.util.Map result reaches C# as a
 * string-keyed dictionary of Java objects.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Utils
{
	[Register("com/prideno/sdk/android/utils/IMap", "", "Com.Prideno.Sdk.Android.Utils.IMapInvoker")]
	public interface IMap : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register("toMap", "()Ljava/util/Map;", "GetToMapHandler:Com.Prideno.Sdk.Android.Utils.IMapInvoker, SelvaTor")]
		IDictionary<string, Java.Lang.Object> ToMap();
	}
}
