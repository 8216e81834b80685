/*
 * Declares the Java callback a data holder uses to report a change, handing C# code the list, one
 * value, a key string and an Operation; Java instances reach C# through the invoker type named in
 * the Register attribute.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Database
{
	[Register("com/prideno/sdk/android/actions/database/OnDataHolderChangeListener", "", "Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListenerInvoker")]
	public interface IOnDataHolderChangeListener : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register("onChange", "(Ljava/util/List;Ljava/lang/Object;Ljava/lang/String;Lcom/prideno/sdk/android/actions/database/Operation;)V", "GetOnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_Handler:Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListenerInvoker, SelvaTor")]
		void OnChange(IList<Java.Lang.Object> list, Java.Lang.Object value, string key, Operation operation);
	}
}
