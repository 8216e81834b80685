/*
 * Exposes a Java class to C# through JNI as a managed peer, so C# code can call the Java methods
 * and managed subclasses can override them. Each Java method has two paths. The public virtual
 * member turns managed arguments into JNI values, invokes the Java method through the shared
 * static _members table, and converts the returned local reference into a managed string,
 * collection or dictionary. The static n_ callback does the reverse when Java calls a method that
 * a managed subclass overrides; its delegate is created lazily and cached by the handler named in
 * that member's Register attribute. Local references made for arguments are deleted in finally
 * blocks once the call returns, while returned references are handed to the wrappers with
 * TransferLocalRef.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;


namespace Com.Prideno.Sdk.Android.Actions.Rules
{
	/// <summary>
	/// Binds this type to the Java class by its JNI name; DoNotGenerateAcw tells the Android build
	/// that the Java class already exists, so no Java callable wrapper is produced for this C#
	/// type.
	/// </summary>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/ConfigurationManager", DoNotGenerateAcw=true)]
	public class ConfigurationManager : global::Java.Lang.Object {

		/// <summary>
		/// Single lookup table for this class, keyed on the JNI class name; every constructor,
		/// property, method and callback below resolves its Java class or method ID through it, so
		/// the name must match the Java class exactly or the lookup fails on first use.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/actions/rules/ConfigurationManager", typeof (ConfigurationManager));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the cached peer type in _members rather
		/// than looked up per call.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the Java.Lang.Object base so base-class invocations resolve
		/// against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, lets the runtime tell whether the instance is exactly this
		/// type or a managed subclass, which decides how virtual calls are dispatched to Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes over
		/// the given reference or only borrows it.
		/// </summary>
		protected ConfigurationManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java instance from an Android Context; a null context is passed to Java as
		/// null.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ConfigurationManager (global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;)V";

			// A handle is already present when the Java object was created before this constructor
			// ran, so returning here keeps a second Java instance from being made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// One argument slot on the stack, matching the single Context parameter in the JNI
			// signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Passing GetType lets a managed subclass get its own Java type allocated instead of
			// this base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// The peer must own its handle before FinishCreateInstance, so that Java code calling
			// back during construction can already find this managed object; TransferLocalRef
			// makes the wrapper responsible for the local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Creates a new Java instance from a string-keyed map; the same handle check, allocation
		/// and finish order apply as in the Context constructor.
		/// </summary>
		[Register (".ctor", "(Ljava/util/Map;)V", "")]
		public unsafe ConfigurationManager (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> config)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/util/Map;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The dictionary has to become a Java Map before it can be passed; this yields a local
			// reference that the caller must release.
			IntPtr native_config = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (config);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_config);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Releases the map reference even when construction throws, so a failed create
				// does not leak a local reference.
				JNIEnv.DeleteLocalRef (native_config);
			}
		}

		/// <summary>
		/// Cached callback delegate, built on first request and reused for every later
		/// registration.
		/// </summary>
		static Delegate cb_getAllResources;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AllResources; the runtime calls it when registering
		/// native methods for a managed subclass that overrides the property.
		/// </summary>
		static Delegate GetGetAllResourcesHandler ()
		{
			if (cb_getAllResources == null)
				cb_getAllResources = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAllResources);
			return cb_getAllResources;
		}

		/// <summary>
		/// Entry point for Java calls into a managed override: it finds the managed peer without
		/// taking ownership of the Java this reference, then reads the virtual property.
		/// </summary>
		static IntPtr n_GetAllResources (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh local reference to a Java Set built from the managed collection;
			// Java receives it as the method result.
			return JavaSet<string>.ToLocalJniHandle (__this.AllResources);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads getAllResources from Java and wraps the returned Set as a collection of strings.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<string> AllResources {
			[Register ("getAllResources", "()Ljava/util/Set;", "GetGetAllResourcesHandler")]
			get {
				// The "name.signature" string is the key _members uses to find and cache the Java
				// method ID; it must match the Java declaration exactly, return type included.
				const string __id = "getAllResources.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned reference to the wrapper, so it is not
				// released here.
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getBaseUrl;
#pragma warning disable 0169
		/// <summary>
		/// Registration handler for getBaseUrl overrides, cached the same way as the other
		/// handlers.
		/// </summary>
		static Delegate GetGetBaseUrlHandler ()
		{
			if (cb_getBaseUrl == null)
				cb_getBaseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBaseUrl);
			return cb_getBaseUrl;
		}

		/// <summary>
		/// Java-to-managed path for BaseUrl: the managed string result becomes a new Java String
		/// reference.
		/// </summary>
		static IntPtr n_GetBaseUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.BaseUrl);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls getBaseUrl and converts the Java String result into a managed string, releasing
		/// the returned local reference in the conversion.
		/// </summary>
		public virtual unsafe string BaseUrl {
			[Register ("getBaseUrl", "()Ljava/lang/String;", "GetGetBaseUrlHandler")]
			get {
				const string __id = "getBaseUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getEventCriteriaIds;
#pragma warning disable 0169
		static Delegate GetGetEventCriteriaIdsHandler ()
		{
			if (cb_getEventCriteriaIds == null)
				cb_getEventCriteriaIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEventCriteriaIds);
			return cb_getEventCriteriaIds;
		}

		/// <summary>
		/// Java-to-managed path for EventCriteriaIds; the managed result goes back to Java as a
		/// Set.
		/// </summary>
		static IntPtr n_GetEventCriteriaIds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<string>.ToLocalJniHandle (__this.EventCriteriaIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls getEventCriteriaIds and wraps the returned Java Set as a string collection.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<string> EventCriteriaIds {
			[Register ("getEventCriteriaIds", "()Ljava/util/Set;", "GetGetEventCriteriaIdsHandler")]
			get {
				const string __id = "getEventCriteriaIds.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getEventCriteriaList;
#pragma warning disable 0169
		static Delegate GetGetEventCriteriaListHandler ()
		{
			if (cb_getEventCriteriaList == null)
				cb_getEventCriteriaList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEventCriteriaList);
			return cb_getEventCriteriaList;
		}

		/// <summary>
		/// Java-to-managed path for EventCriteriaList; the managed list is returned to Java as a
		/// java.util.List reference.
		/// </summary>
		static IntPtr n_GetEventCriteriaList (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Java.Lang.Object>.ToLocalJniHandle (__this.EventCriteriaList);
		}
#pragma warning restore 0169

		/// <summary>
		/// Elements stay typed as Java.Lang.Object, so callers must convert each item to its
		/// concrete Java type themselves.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Object> EventCriteriaList {
			[Register ("getEventCriteriaList", "()Ljava/util/List;", "GetGetEventCriteriaListHandler")]
			get {
				const string __id = "getEventCriteriaList.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaList<global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getGlobalResources;
#pragma warning disable 0169
		static Delegate GetGetGlobalResourcesHandler ()
		{
			if (cb_getGlobalResources == null)
				cb_getGlobalResources = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGlobalResources);
			return cb_getGlobalResources;
		}

		/// <summary>
		/// Java-to-managed path for GlobalResources, which goes back to Java as a Set of strings.
		/// </summary>
		static IntPtr n_GetGlobalResources (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<string>.ToLocalJniHandle (__this.GlobalResources);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls getGlobalResources and wraps the Java Set result; it has the same shape as
		/// AllResources but reaches a different Java getter.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<string> GlobalResources {
			[Register ("getGlobalResources", "()Ljava/util/Set;", "GetGetGlobalResourcesHandler")]
			get {
				const string __id = "getGlobalResources.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		/// <summary>
		/// Registration handler for getEntityAllResource overrides; the delegate takes two
		/// arguments besides the JNI environment and this.
		/// </summary>
		static Delegate GetGetEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// The map and Entity arguments are wrapped with DoNotTransfer because Java still owns
		/// those references for the length of the call.
		/// </summary>
		static IntPtr n_GetEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_type)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity type = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_type, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so a managed override sees the arguments as
			// managed objects.
			global::System.Collections.Generic.ICollection<string> __ret = __this.GetEntityAllResource (entityObj, type);
			return JavaSet<string>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes an entity map and an Entity value to getEntityAllResource and returns the Java
		/// Set result as strings.
		/// </summary>
		[Register ("getEntityAllResource", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/util/Set;", "GetGetEntityAllResource_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<string> GetEntityAllResource (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity type)
		{
			const string __id = "getEntityAllResource.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/util/Set;";
			// Converted before the try block; the finally block below deletes this map reference
			// after the call.
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				// A null Entity is sent as a zero handle, which Java sees as null.
				__args [1] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument map is released here; the returned Set reference is owned by
				// its wrapper.
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		static Delegate cb_getEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-to-managed path for getEntityObj: the experiment id string is read without taking
		/// over its reference, and the managed dictionary result is sent back as a new Java Map.
		/// </summary>
		static IntPtr n_GetEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_experimentId, IntPtr native_entity)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string experimentId = JNIEnv.GetString (native_experimentId, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_entity, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> __ret = __this.GetEntityObj (experimentId, entity);
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls getEntityObj with an experiment id and an Entity and returns the Java Map as a
		/// string-keyed dictionary whose values stay as Java.Lang.Object.
		/// </summary>
		[Register ("getEntityObj", "(Ljava/lang/String;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/util/Map;", "GetGetEntityObj_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> GetEntityObj (string experimentId, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity)
		{
			const string __id = "getEntityObj.(Ljava/lang/String;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/util/Map;";
			// The id becomes a new Java String local reference, which is deleted in the finally
			// block below.
			IntPtr native_experimentId = JNIEnv.NewString (experimentId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_experimentId);
				__args [1] = new JniArgumentValue (entity == null ? IntPtr.Zero : ((global::Java.Lang.Object) entity).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_experimentId);
			}
		}

		static Delegate cb_getEntityVariationObj_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetGetEntityVariationObj_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_getEntityVariationObj_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_getEntityVariationObj_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityVariationObj_Ljava_lang_String_Ljava_util_Map_);
			return cb_getEntityVariationObj_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path for getEntityVariationObj; both incoming references are borrowed,
		/// not owned.
		/// </summary>
		static IntPtr n_GetEntityVariationObj_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_variationId, IntPtr native_entityObj)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string variationId = JNIEnv.GetString (native_variationId, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> __ret = __this.GetEntityVariationObj (variationId, entityObj);
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls getEntityVariationObj with a variation id and an entity map, returning the
		/// resulting Java Map as a dictionary.
		/// </summary>
		[Register ("getEntityVariationObj", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetGetEntityVariationObj_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> GetEntityVariationObj (string variationId, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> entityObj)
		{
			const string __id = "getEntityVariationObj.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			// Two local references are made here, one for the string and one for the map; the
			// finally block releases both after the call.
			IntPtr native_variationId = JNIEnv.NewString (variationId);
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_variationId);
				__args [1] = new JniArgumentValue (native_entityObj);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_variationId);
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		static Delegate cb_getEntityVariationResources_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetGetEntityVariationResources_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_getEntityVariationResources_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_getEntityVariationResources_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityVariationResources_Ljava_lang_String_Ljava_util_Map_);
			return cb_getEntityVariationResources_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path for getEntityVariationResources; the managed string collection is
		/// returned as a Java Set.
		/// </summary>
		static IntPtr n_GetEntityVariationResources_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_experimentId, IntPtr native_variationObj)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string experimentId = JNIEnv.GetString (native_experimentId, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> variationObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_variationObj, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string> __ret = __this.GetEntityVariationResources (experimentId, variationObj);
			return JavaSet<string>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls getEntityVariationResources with an experiment id and a variation map and returns
		/// the Java Set as strings.
		/// </summary>
		[Register ("getEntityVariationResources", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Set;", "GetGetEntityVariationResources_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<string> GetEntityVariationResources (string experimentId, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> variationObj)
		{
			const string __id = "getEntityVariationResources.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Set;";
			IntPtr native_experimentId = JNIEnv.NewString (experimentId);
			IntPtr native_variationObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (variationObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_experimentId);
				__args [1] = new JniArgumentValue (native_variationObj);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both argument references are deleted here whether the Java call returns or
				// throws.
				JNIEnv.DeleteLocalRef (native_experimentId);
				JNIEnv.DeleteLocalRef (native_variationObj);
			}
		}

		static Delegate cb_getVariationImageUrls_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetGetVariationImageUrls_Ljava_util_Map_Handler ()
		{
			if (cb_getVariationImageUrls_Ljava_util_Map_ == null)
				cb_getVariationImageUrls_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetVariationImageUrls_Ljava_util_Map_);
			return cb_getVariationImageUrls_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path for getVariationImageUrls; the single map argument is borrowed from
		/// Java.
		/// </summary>
		static IntPtr n_GetVariationImageUrls_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_variationObj)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> variationObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_variationObj, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string> __ret = __this.GetVariationImageUrls (variationObj);
			return JavaSet<string>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a variation map to getVariationImageUrls and wraps the Java Set it returns as a
		/// string collection.
		/// </summary>
		[Register ("getVariationImageUrls", "(Ljava/util/Map;)Ljava/util/Set;", "GetGetVariationImageUrls_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<string> GetVariationImageUrls (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> variationObj)
		{
			const string __id = "getVariationImageUrls.(Ljava/util/Map;)Ljava/util/Set;";
			IntPtr native_variationObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (variationObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_variationObj);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the map reference made for the call; the returned Set belongs to its
				// wrapper.
				JNIEnv.DeleteLocalRef (native_variationObj);
			}
		}

		static Delegate cb_getVariationLayoutUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetVariationLayoutUrl_Ljava_lang_String_Handler ()
		{
			if (cb_getVariationLayoutUrl_Ljava_lang_String_ == null)
				cb_getVariationLayoutUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetVariationLayoutUrl_Ljava_lang_String_);
			return cb_getVariationLayoutUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for getVariationLayoutUrl: string in, string out, each crossing as
		/// a Java String.
		/// </summary>
		static IntPtr n_GetVariationLayoutUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_layoutId)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string layoutId = JNIEnv.GetString (native_layoutId, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetVariationLayoutUrl (layoutId);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls getVariationLayoutUrl with a layout id and converts the Java String result to a
		/// managed string.
		/// </summary>
		[Register ("getVariationLayoutUrl", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetVariationLayoutUrl_Ljava_lang_String_Handler")]
		public virtual unsafe string GetVariationLayoutUrl (string layoutId)
		{
			const string __id = "getVariationLayoutUrl.(Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_layoutId = JNIEnv.NewString (layoutId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_layoutId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_layoutId);
			}
		}

		static Delegate cb_initRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_;
#pragma warning disable 0169
		static Delegate GetInitRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_Handler ()
		{
			if (cb_initRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_ == null)
				cb_initRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_InitRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_);
			return cb_initRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_;
		}

		/// <summary>
		/// Java-to-managed path for initRuntime: both object arguments are resolved to their
		/// existing managed peers before the virtual method is called.
		/// </summary>
		static IntPtr n_InitRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ruleExecutor, IntPtr native_dataHolder)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor ruleExecutor = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (native_ruleExecutor, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder dataHolder = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (native_dataHolder, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string> __ret = __this.InitRuntime (ruleExecutor, dataHolder);
			return JavaSet<string>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a RuleExecutor and a DataHolder to initRuntime and returns the Java Set result as
		/// strings.
		/// </summary>
		[Register ("initRuntime", "(Lcom/prideno/sdk/android/actions/rules/RuleExecutor;Lcom/prideno/sdk/android/actions/database/DataHolder;)Ljava/util/Set;", "GetInitRuntime_Lcom_prideno_sdk_android_actions_rules_RuleExecutor_Lcom_prideno_sdk_android_actions_database_DataHolder_Handler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<string> InitRuntime (global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor ruleExecutor, global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder dataHolder)
		{
			const string __id = "initRuntime.(Lcom/prideno/sdk/android/actions/rules/RuleExecutor;Lcom/prideno/sdk/android/actions/database/DataHolder;)Ljava/util/Set;";
			// No try/finally is needed because both arguments are existing peers whose handles are
			// passed directly, so no temporary references are created.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (ruleExecutor == null ? IntPtr.Zero : ((global::Java.Lang.Object) ruleExecutor).Handle);
			__args [1] = new JniArgumentValue (dataHolder == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataHolder).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_shouldDoLeaveIntent;
#pragma warning disable 0169
		static Delegate GetShouldDoLeaveIntentHandler ()
		{
			if (cb_shouldDoLeaveIntent == null)
				cb_shouldDoLeaveIntent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldDoLeaveIntent);
			return cb_shouldDoLeaveIntent;
		}

		/// <summary>
		/// Java-to-managed path for shouldDoLeaveIntent; the bool result crosses JNI as a
		/// primitive, so no reference is made or released.
		/// </summary>
		static bool n_ShouldDoLeaveIntent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldDoLeaveIntent ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls shouldDoLeaveIntent; with no parameters, null is passed in place of an argument
		/// array.
		/// </summary>
		[Register ("shouldDoLeaveIntent", "()Z", "GetShouldDoLeaveIntentHandler")]
		public virtual unsafe bool ShouldDoLeaveIntent ()
		{
			const string __id = "shouldDoLeaveIntent.()Z";
			// Uses the boolean invoke, which matches the Z return type in the signature, so the
			// result needs no conversion.
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}
	}
}
