/*
 * Exposes a Java push-notification data class and its nested style classes to managed code by
 * forwarding every member across JNI. Each managed property or method looks up a Java method by a
 * "name.signature" key in its type's static XAPeerMembers table and invokes it on the object's
 * Handle, converting strings, lists and wrapped objects on the way in and out. The reverse path
 * runs through the static cb_ delegates and n_ callbacks, which the runtime binds as native
 * methods for managed subclasses so that Java calls reach overriding members. A
 * PushNotificationData is built from a JSONObject and a Context, and each nested style object from
 * an enclosing PushNotificationData plus a JSONObject. The top-level getters hand back those style
 * objects, lists of CallToAction, and Android types such as Bitmap, Uri and Bundle.
 */
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Com.Prideno.Sdk.Android.Utils;
using Org.Json;
using System;
using System.Collections.Generic;

namespace Com.Prideno.Sdk.Android.Actions.Render
{
    /// <summary>
    /// Maps this managed type to the Java class named in the attribute, and every property and
    /// method below forwards to that class. DoNotGenerateAcw = true keeps the build from emitting a
    /// Java callable wrapper for this type, because the Java class comes from the library; a
    /// managed subclass still gets a wrapper of its own, and that is where the Get...Handler
    /// methods come in.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/prideno/sdk/android/actions/render/PushNotificationData", DoNotGenerateAcw = true)]
    public class PushNotificationData : global::Com.Prideno.Sdk.Android.Actions.Render.BaseNotificationDataHolder
    {
        /// <summary>
        /// Per-class JNI table that holds the Java class reference and caches each method ID the
        /// first time its key is used. A key is the Java method name, a dot, then the JNI
        /// signature, so "getAccentColor.()I" is a getter that takes no arguments and returns an
        /// int. The new modifier hides the base holder's table so that lookups made here resolve
        /// against this Java class.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/prideno/sdk/android/actions/render/PushNotificationData", typeof(PushNotificationData));

        /// <summary>
        /// Raw JNI handle of the Java class, read from the peer table; new hides the base class's
        /// member of the same name.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Gives the runtime, and the methods further down that call through JniPeerMembers, this
        /// class's table; on an instance of exactly this type it returns the same object as
        /// _members.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and the managed type this wrapper
        /// was written against. The runtime uses them to tell an instance of this type apart from
        /// an instance of a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists. The runtime calls it when a reference of this
        /// class reaches managed code with no wrapper yet, for example from GetObject, and transfer
        /// says whether the new wrapper takes over that reference or makes its own.
        /// </summary>
        protected PushNotificationData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object from a JSON payload and a Context. The signature in the
        /// attribute and the __id constant must stay identical, because __id is the key used to
        /// find the Java constructor.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Lorg/json/JSONObject;Landroid/content/Context;)V", "")]
        public unsafe PushNotificationData(global::Org.Json.JSONObject json, global::Android.Content.Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lorg/json/JSONObject;Landroid/content/Context;)V";
            // A Handle that is already set means the runtime attached this managed object to a
            // Java instance it built itself before this body ran; returning here avoids creating a
            // second Java object.
            if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
            {
                return;
            }
            // Two stack slots, one for each constructor argument. A null json or context is sent
            // as IntPtr.Zero, which Java receives as null.
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
            __args[0] = new global::Java.Interop.JniArgumentValue((json == null) ? IntPtr.Zero : ((global::Java.Lang.Object)json).Handle);
            __args[1] = new global::Java.Interop.JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
            // StartCreateInstance creates the Java object for the runtime type given by GetType(),
            // so a managed subclass gets its own Java type rather than this one. SetHandle turns
            // the returned local reference into the wrapper's lasting reference before
            // FinishCreateInstance runs, so any constructor work left to that call finds the
            // managed peer already attached.
            global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
        }

        /// <summary>
        /// Delegate for Java calls to getAccentColor. It is built on first request and kept in a
        /// static field so it stays reachable for as long as native code may call through it.
        /// </summary>
        static Delegate cb_getAccentColor;
        /// <summary>
        /// Named as the third argument of the Register attribute on the getter, so the runtime
        /// invokes it when it binds native methods for a managed subclass that overrides
        /// AccentColor. The null check builds the wrapped delegate once and returns the same
        /// instance on every later call.
        /// </summary>
        static Delegate GetGetAccentColorHandler()
        {
            if (cb_getAccentColor == null)
                cb_getAccentColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetAccentColor);
            return cb_getAccentColor;
        }

        /// <summary>
        /// Entry point from Java. It finds or creates the managed object for the incoming
        /// this-reference without taking ownership, because that reference belongs to the JNI call.
        /// It then reads AccentColor through the virtual property, so a subclass override decides
        /// the int sent back.
        /// </summary>
        static int n_GetAccentColor(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AccentColor;
        }

        /// <summary>
        /// Cached delegate for the setter; the _I suffix mirrors the single int parameter in the
        /// (I)V signature.
        /// </summary>
        static Delegate cb_setAccentColor_I;
        static Delegate GetSetAccentColor_IHandler()
        {
            if (cb_setAccentColor_I == null)
                cb_setAccentColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetAccentColor_I);
            return cb_setAccentColor_I;
        }

        /// <summary>
        /// Java-side setter entry. The int arrives by value, so there is no reference to release,
        /// and the assignment runs through the virtual property so that an override sees the new
        /// value.
        /// </summary>
        static void n_SetAccentColor_I(IntPtr jnienv, IntPtr native__this, int accentColor)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AccentColor = accentColor;
        }

        /// <summary>
        /// No managed field backs this property. Each read and each write is one JNI call on the
        /// Java object, and nothing is cached between calls.
        /// </summary>
        public virtual unsafe int AccentColor
        {
            [global::Android.Runtime.Register("getAccentColor", "()I", "GetGetAccentColorHandler")]
            get
            {
                // A call with no arguments passes null as the argument array, and the int comes
                // back directly with no reference to manage.
                return _members.InstanceMethods.InvokeVirtualInt32Method("getAccentColor.()I", this, null);
            }
            [global::Android.Runtime.Register("setAccentColor", "(I)V", "GetSetAccentColor_IHandler")]
            set
            {
                // One stack slot holds the int. The (I)V signature takes exactly one int and
                // returns void, so the number of slots has to match it.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setAccentColor.(I)V", this, __args);
            }
        }

        /// <summary>
        /// Cached delegate for Java calls to getActions, created on first request like the others.
        /// </summary>
        static Delegate cb_getActions;
        static Delegate GetGetActionsHandler()
        {
            if (cb_getActions == null)
                cb_getActions = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetActions);
            return cb_getActions;
        }

        /// <summary>
        /// Turns the managed list into a Java list reference for the caller. ToLocalJniHandle
        /// yields a new local reference that Java receives as the return value, so it is not
        /// deleted here, and a null list goes back as IntPtr.Zero.
        /// </summary>
        static IntPtr n_GetActions(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction>.ToLocalJniHandle(__this.Actions);
        }

        /// <summary>
        /// Read-only list of CallToAction. The JNI signature ()Ljava/util/List; carries no element
        /// type, so the element type CallToAction is fixed by this binding.
        /// </summary>
        public virtual unsafe IList<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> Actions
        {
            [global::Android.Runtime.Register("getActions", "()Ljava/util/List;", "GetGetActionsHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getActions.()Ljava/util/List;", this, null);
                // TransferLocalRef hands the returned local reference to the list wrapper, which
                // then takes over releasing it; a null Java list comes back as null.
                return global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getAppName;
        static Delegate GetGetAppNameHandler()
        {
            if (cb_getAppName == null)
                cb_getAppName = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetAppName);
            return cb_getAppName;
        }

        /// <summary>
        /// Java-side getter. NewString creates a Java string from the managed value and returns its
        /// local reference as the result, which the JNI call frame then owns.
        /// </summary>
        static IntPtr n_GetAppName(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.AppName);
        }

        /// <summary>
        /// Read-only string, and no setter is bound for it here.
        /// </summary>
        public virtual unsafe string AppName
        {
            [global::Android.Runtime.Register("getAppName", "()Ljava/lang/String;", "GetGetAppNameHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getAppName.()Ljava/lang/String;", this, null);
                // GetString copies the Java string into a managed string and, because of
                // TransferLocalRef, deletes the local reference afterwards; a null Java string
                // yields null.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached delegate for getAutoExpand. Its Func&lt;IntPtr, IntPtr, bool&gt; shape matches
        /// the ()Z signature, in which Z is the JNI code for boolean.
        /// </summary>
        static Delegate cb_getAutoExpand;
        static Delegate GetGetAutoExpandHandler()
        {
            if (cb_getAutoExpand == null)
                cb_getAutoExpand = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_GetAutoExpand);
            return cb_getAutoExpand;
        }

        /// <summary>
        /// Returns the overriding property's value to Java, converted to a JNI boolean with no
        /// reference involved.
        /// </summary>
        static bool n_GetAutoExpand(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AutoExpand;
        }

        /// <summary>
        /// Delegate for setAutoExpand, whose (Z)V signature takes one boolean.
        /// </summary>
        static Delegate cb_setAutoExpand_Z;
        static Delegate GetSetAutoExpand_ZHandler()
        {
            if (cb_setAutoExpand_Z == null)
                cb_setAutoExpand_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetAutoExpand_Z);
            return cb_setAutoExpand_Z;
        }

        static void n_SetAutoExpand_Z(IntPtr jnienv, IntPtr native__this, bool autoExpand)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AutoExpand = autoExpand;
        }

        /// <summary>
        /// Boolean flag read and written through getAutoExpand and setAutoExpand on the Java
        /// object, with nothing stored in managed code.
        /// </summary>
        public virtual unsafe bool AutoExpand
        {
            [global::Android.Runtime.Register("getAutoExpand", "()Z", "GetGetAutoExpandHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("getAutoExpand.()Z", this, null);
            }
            [global::Android.Runtime.Register("setAutoExpand", "(Z)V", "GetSetAutoExpand_ZHandler")]
            set
            {
                // The bool goes into one argument slot as a JNI boolean for the (Z)V call.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setAutoExpand.(Z)V", this, __args);
            }
        }

        /// <summary>
        /// Delegate for getBigPictureStyleData, which returns an object reference as an IntPtr.
        /// </summary>
        static Delegate cb_getBigPictureStyleData;
        static Delegate GetGetBigPictureStyleDataHandler()
        {
            if (cb_getBigPictureStyleData == null)
                cb_getBigPictureStyleData = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetBigPictureStyleData);
            return cb_getBigPictureStyleData;
        }

        /// <summary>
        /// Returns the style object to Java. ToLocalJniHandle makes a new local reference to its
        /// Java peer, or gives IntPtr.Zero when the property is null.
        /// </summary>
        static IntPtr n_GetBigPictureStyleData(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.BigPictureStyleData);
        }

        /// <summary>
        /// Nested BigPictureStyle held by the Java object. GetObject reuses the managed wrapper
        /// already registered for that Java object if one exists, and otherwise wraps it through
        /// BigPictureStyle's protected handle constructor; a null Java result gives null.
        /// </summary>
        public virtual unsafe PushNotificationData.BigPictureStyle BigPictureStyleData
        {
            [global::Android.Runtime.Register("getBigPictureStyleData", "()Lcom/prideno/sdk/android/actions/render/PushNotificationData$BigPictureStyle;", "GetGetBigPictureStyleDataHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getBigPictureStyleData.()Lcom/prideno/sdk/android/actions/render/PushNotificationData$BigPictureStyle;", this, null);
                return global::Java.Lang.Object.GetObject<PushNotificationData.BigPictureStyle>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getBigTextStyleData;
        static Delegate GetGetBigTextStyleDataHandler()
        {
            if (cb_getBigTextStyleData == null)
                cb_getBigTextStyleData = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetBigTextStyleData);
            return cb_getBigTextStyleData;
        }

        /// <summary>
        /// Returns the BigTextStyle object to Java as a new local reference, or IntPtr.Zero when it
        /// is null.
        /// </summary>
        static IntPtr n_GetBigTextStyleData(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.BigTextStyleData);
        }

        /// <summary>
        /// Same path as BigPictureStyleData but for the BigTextStyle object: one JNI call with no
        /// arguments, then GetObject takes over the returned local reference.
        /// </summary>
        public virtual unsafe PushNotificationData.BigTextStyle BigTextStyleData
        {
            [global::Android.Runtime.Register("getBigTextStyleData", "()Lcom/prideno/sdk/android/actions/render/PushNotificationData$BigTextStyle;", "GetGetBigTextStyleDataHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getBigTextStyleData.()Lcom/prideno/sdk/android/actions/render/PushNotificationData$BigTextStyle;", this, null);
                return global::Java.Lang.Object.GetObject<PushNotificationData.BigTextStyle>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getCallToActions;
        static Delegate GetGetCallToActionsHandler()
        {
            if (cb_getCallToActions == null)
                cb_getCallToActions = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCallToActions);
            return cb_getCallToActions;
        }

        /// <summary>
        /// Converts the override's list into a Java list reference for the caller, or IntPtr.Zero
        /// when the list is null.
        /// </summary>
        static IntPtr n_GetCallToActions(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction>.ToLocalJniHandle(__this.CallToActions);
        }

        /// <summary>
        /// Bound to getCallToActions, a separate Java method from getActions, with the same element
        /// type and the same reference handling; nothing in this code relates the two lists.
        /// </summary>
        public virtual unsafe IList<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> CallToActions
        {
            [global::Android.Runtime.Register("getCallToActions", "()Ljava/util/List;", "GetGetCallToActionsHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getCallToActions.()Ljava/util/List;", this, null);
                return global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getCarouselV1Data;
        static Delegate GetGetCarouselV1DataHandler()
        {
            if (cb_getCarouselV1Data == null)
                cb_getCarouselV1Data = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCarouselV1Data);
            return cb_getCarouselV1Data;
        }

        /// <summary>
        /// Returns the CarouselV1 object to Java as a new local reference, or IntPtr.Zero when it
        /// is null.
        /// </summary>
        static IntPtr n_GetCarouselV1Data(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.CarouselV1Data);
        }

        /// <summary>
        /// CarouselV1 data from the Java object, wrapped in the same way as the other nested style
        /// objects.
        /// </summary>
        public virtual unsafe PushNotificationData.CarouselV1 CarouselV1Data
        {
            [global::Android.Runtime.Register("getCarouselV1Data", "()Lcom/prideno/sdk/android/actions/render/PushNotificationData$CarouselV1;", "GetGetCarouselV1DataHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getCarouselV1Data.()Lcom/prideno/sdk/android/actions/render/PushNotificationData$CarouselV1;", this, null);
                return global::Java.Lang.Object.GetObject<PushNotificationData.CarouselV1>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// First of a delegate pair for ChannelId: this one serves getChannelId and the next serves
        /// setChannelId.
        /// </summary>
        static Delegate cb_getChannelId;
        static Delegate GetGetChannelIdHandler()
        {
            if (cb_getChannelId == null)
                cb_getChannelId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetChannelId);
            return cb_getChannelId;
        }

        static IntPtr n_GetChannelId(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.ChannelId);
        }

        static Delegate cb_setChannelId_Ljava_lang_String_;
        static Delegate GetSetChannelId_Ljava_lang_String_Handler()
        {
            if (cb_setChannelId_Ljava_lang_String_ == null)
                cb_setChannelId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetChannelId_Ljava_lang_String_);
            return cb_setChannelId_Ljava_lang_String_;
        }

        /// <summary>
        /// The incoming string reference belongs to Java, so GetString reads it with DoNotTransfer
        /// and leaves it alive; a null Java string arrives as null.
        /// </summary>
        static void n_SetChannelId_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ChannelId = p0;
        }

        /// <summary>
        /// Overrides the base holder's ChannelId so that reads and writes go to getChannelId and
        /// setChannelId on this Java class.
        /// </summary>
        public override unsafe string ChannelId
        {
            [global::Android.Runtime.Register("getChannelId", "()Ljava/lang/String;", "GetGetChannelIdHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getChannelId.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setChannelId", "(Ljava/lang/String;)V", "GetSetChannelId_Ljava_lang_String_Handler")]
            set
            {
                // NewString makes a local reference that only this call needs. The finally block
                // deletes it even when the Java setter throws, because the JNI local reference
                // table is limited and a setter called many times would otherwise keep filling it
                // until the current native frame ends.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setChannelId.(Ljava/lang/String;)V", this, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        static Delegate cb_getContentText;
        static Delegate GetGetContentTextHandler()
        {
            if (cb_getContentText == null)
                cb_getContentText = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetContentText);
            return cb_getContentText;
        }

        static IntPtr n_GetContentText(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.ContentText);
        }

        static Delegate cb_setContentText_Ljava_lang_String_;
        static Delegate GetSetContentText_Ljava_lang_String_Handler()
        {
            if (cb_setContentText_Ljava_lang_String_ == null)
                cb_setContentText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetContentText_Ljava_lang_String_);
            return cb_setContentText_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the Java string argument and stores it through the virtual property, so an
        /// override receives it as a managed string.
        /// </summary>
        static void n_SetContentText_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ContentText = p0;
        }

        /// <summary>
        /// Overrides the base holder's ContentText. The setter below follows the same create, call,
        /// delete order as the ChannelId setter.
        /// </summary>
        public override unsafe string ContentText
        {
            [global::Android.Runtime.Register("getContentText", "()Ljava/lang/String;", "GetGetContentTextHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getContentText.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setContentText", "(Ljava/lang/String;)V", "GetSetContentText_Ljava_lang_String_Handler")]
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setContentText.(Ljava/lang/String;)V", this, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        static Delegate cb_getCurrentIndex;
        static Delegate GetGetCurrentIndexHandler()
        {
            if (cb_getCurrentIndex == null)
                cb_getCurrentIndex = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetCurrentIndex);
            return cb_getCurrentIndex;
        }

        /// <summary>
        /// Passes the managed property's int back to Java.
        /// </summary>
        static int n_GetCurrentIndex(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CurrentIndex;
        }

        static Delegate cb_setCurrentIndex_I;
        static Delegate GetSetCurrentIndex_IHandler()
        {
            if (cb_setCurrentIndex_I == null)
                cb_setCurrentIndex_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetCurrentIndex_I);
            return cb_setCurrentIndex_I;
        }

        static void n_SetCurrentIndex_I(IntPtr jnienv, IntPtr native__this, int currentIndex)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CurrentIndex = currentIndex;
        }

        /// <summary>
        /// Int read and written through getCurrentIndex and setCurrentIndex. No range check happens
        /// here, so any int, including negative ones, is passed on as given.
        /// </summary>
        public virtual unsafe int CurrentIndex
        {
            [global::Android.Runtime.Register("getCurrentIndex", "()I", "GetGetCurrentIndexHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getCurrentIndex.()I", this, null);
            }
            [global::Android.Runtime.Register("setCurrentIndex", "(I)V", "GetSetCurrentIndex_IHandler")]
            set
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setCurrentIndex.(I)V", this, __args);
            }
        }

        static Delegate cb_getCustomData;
        static Delegate GetGetCustomDataHandler()
        {
            if (cb_getCustomData == null)
                cb_getCustomData = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCustomData);
            return cb_getCustomData;
        }

        /// <summary>
        /// Returns a new local reference to the Bundle's Java object, or IntPtr.Zero for null.
        /// </summary>
        static IntPtr n_GetCustomData(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.CustomData);
        }

        static Delegate cb_setCustomData_Landroid_os_Bundle_;
        static Delegate GetSetCustomData_Landroid_os_Bundle_Handler()
        {
            if (cb_setCustomData_Landroid_os_Bundle_ == null)
                cb_setCustomData_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetCustomData_Landroid_os_Bundle_);
            return cb_setCustomData_Landroid_os_Bundle_;
        }

        /// <summary>
        /// The Bundle argument is wrapped with DoNotTransfer because Java still owns that
        /// reference; GetObject can return an existing wrapper for the same Bundle.
        /// </summary>
        static void n_SetCustomData_Landroid_os_Bundle_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CustomData = p0;
        }

        /// <summary>
        /// Overrides the base holder's CustomData, a Bundle held by the Java object.
        /// </summary>
        public override unsafe global::Android.OS.Bundle CustomData
        {
            [global::Android.Runtime.Register("getCustomData", "()Landroid/os/Bundle;", "GetGetCustomDataHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getCustomData.()Landroid/os/Bundle;", this, null);
                return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setCustomData", "(Landroid/os/Bundle;)V", "GetSetCustomData_Landroid_os_Bundle_Handler")]
            set
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // Unlike the string setters, this makes no new reference. The Bundle's own Handle
                // goes into the slot, so there is nothing to delete afterwards, and null goes as
                // IntPtr.Zero.
                __args[0] = new global::Java.Interop.JniArgumentValue((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setCustomData.(Landroid/os/Bundle;)V", this, __args);
            }
        }

        static Delegate cb_getExperimentId;
        static Delegate GetGetExperimentIdHandler()
        {
            if (cb_getExperimentId == null)
                cb_getExperimentId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetExperimentId);
            return cb_getExperimentId;
        }

        static IntPtr n_GetExperimentId(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.ExperimentId);
        }

        /// <summary>
        /// Read-only override of the base holder's ExperimentId; a null Java string comes back as
        /// null.
        /// </summary>
        public override unsafe string ExperimentId
        {
            [global::Android.Runtime.Register("getExperimentId", "()Ljava/lang/String;", "GetGetExperimentIdHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getExperimentId.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getInboxStyleData;
        static Delegate GetGetInboxStyleDataHandler()
        {
            if (cb_getInboxStyleData == null)
                cb_getInboxStyleData = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetInboxStyleData);
            return cb_getInboxStyleData;
        }

        static IntPtr n_GetInboxStyleData(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.InboxStyleData);
        }

        /// <summary>
        /// InboxStyle data from the Java object; as with the other style getters, a null result
        /// yields null.
        /// </summary>
        public virtual unsafe PushNotificationData.InboxStyle InboxStyleData
        {
            [global::Android.Runtime.Register("getInboxStyleData", "()Lcom/prideno/sdk/android/actions/render/PushNotificationData$InboxStyle;", "GetGetInboxStyleDataHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getInboxStyleData.()Lcom/prideno/sdk/android/actions/render/PushNotificationData$InboxStyle;", this, null);
                return global::Java.Lang.Object.GetObject<PushNotificationData.InboxStyle>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_isAmplified;
        static Delegate GetIsAmplifiedHandler()
        {
            if (cb_isAmplified == null)
                cb_isAmplified = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsAmplified);
            return cb_isAmplified;
        }

        /// <summary>
        /// Sends the overriding IsAmplified value to Java as a JNI boolean.
        /// </summary>
        static bool n_IsAmplified(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsAmplified;
        }

        /// <summary>
        /// Read-only override of the base holder's flag, fetched on each read through isAmplified,
        /// whose ()Z signature returns a boolean.
        /// </summary>
        public override unsafe bool IsAmplified
        {
            [global::Android.Runtime.Register("isAmplified", "()Z", "GetIsAmplifiedHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isAmplified.()Z", this, null);
            }
        }

        static Delegate cb_isBigNotification;
        static Delegate GetIsBigNotificationHandler()
        {
            if (cb_isBigNotification == null)
                cb_isBigNotification = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsBigNotification);
            return cb_isBigNotification;
        }

        static bool n_IsBigNotification(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsBigNotification;
        }

        /// <summary>
        /// Read-only flag from isBigNotification. Nothing in this class computes it; every read
        /// asks the Java object.
        /// </summary>
        public virtual unsafe bool IsBigNotification
        {
            [global::Android.Runtime.Register("isBigNotification", "()Z", "GetIsBigNotificationHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isBigNotification.()Z", this, null);
            }
        }

        static Delegate cb_isCustomRender;
        static Delegate GetIsCustomRenderHandler()
        {
            if (cb_isCustomRender == null)
                cb_isCustomRender = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsCustomRender);
            return cb_isCustomRender;
        }

        static bool n_IsCustomRender(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsCustomRender;
        }

        /// <summary>
        /// Read-only flag from isCustomRender, with one JNI call per read.
        /// </summary>
        public virtual unsafe bool IsCustomRender
        {
            [global::Android.Runtime.Register("isCustomRender", "()Z", "GetIsCustomRenderHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isCustomRender.()Z", this, null);
            }
        }

        static Delegate cb_getLargeIcon;
        static Delegate GetGetLargeIconHandler()
        {
            if (cb_getLargeIcon == null)
                cb_getLargeIcon = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetLargeIcon);
            return cb_getLargeIcon;
        }

        /// <summary>
        /// Returns a local reference to the bitmap's Java object, or IntPtr.Zero when there is
        /// none.
        /// </summary>
        static IntPtr n_GetLargeIcon(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.LargeIcon);
        }

        /// <summary>
        /// Bitmap read from getLargeIcon. This property has no setter; SetLargerIcon further down
        /// is the member that takes a Bitmap.
        /// </summary>
        public virtual unsafe global::Android.Graphics.Bitmap LargeIcon
        {
            [global::Android.Runtime.Register("getLargeIcon", "()Landroid/graphics/Bitmap;", "GetGetLargeIconHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getLargeIcon.()Landroid/graphics/Bitmap;", this, null);
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getLedColor;
        static Delegate GetGetLedColorHandler()
        {
            if (cb_getLedColor == null)
                cb_getLedColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetLedColor);
            return cb_getLedColor;
        }

        static int n_GetLedColor(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.LedColor;
        }

        /// <summary>
        /// Read-only int override of the base holder's LedColor; this property has no setter.
        /// </summary>
        public override unsafe int LedColor
        {
            [global::Android.Runtime.Register("getLedColor", "()I", "GetGetLedColorHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getLedColor.()I", this, null);
            }
        }

        static Delegate cb_getPrimeCallToAction;
        static Delegate GetGetPrimeCallToActionHandler()
        {
            if (cb_getPrimeCallToAction == null)
                cb_getPrimeCallToAction = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPrimeCallToAction);
            return cb_getPrimeCallToAction;
        }

        static IntPtr n_GetPrimeCallToAction(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.PrimeCallToAction);
        }

        /// <summary>
        /// The CallToAction returned by getPrimeCallToAction, wrapped by GetObject, or null when
        /// Java returns null.
        /// </summary>
        public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction PrimeCallToAction
        {
            [global::Android.Runtime.Register("getPrimeCallToAction", "()Lcom/prideno/sdk/android/actions/render/CallToAction;", "GetGetPrimeCallToActionHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getPrimeCallToAction.()Lcom/prideno/sdk/android/actions/render/CallToAction;", this, null);
                return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getPriority;
        static Delegate GetGetPriorityHandler()
        {
            if (cb_getPriority == null)
                cb_getPriority = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetPriority);
            return cb_getPriority;
        }

        static int n_GetPriority(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Priority;
        }

        static Delegate cb_setPriority_I;
        static Delegate GetSetPriority_IHandler()
        {
            if (cb_setPriority_I == null)
                cb_setPriority_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetPriority_I);
            return cb_setPriority_I;
        }

        /// <summary>
        /// Receives the int from Java and assigns it through the virtual Priority property.
        /// </summary>
        static void n_SetPriority_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Priority = p0;
        }

        /// <summary>
        /// Overrides the base holder's Priority with a getter and setter. The int is passed to Java
        /// as given, with no range check in this code.
        /// </summary>
        public override unsafe int Priority
        {
            [global::Android.Runtime.Register("getPriority", "()I", "GetGetPriorityHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getPriority.()I", this, null);
            }
            [global::Android.Runtime.Register("setPriority", "(I)V", "GetSetPriority_IHandler")]
            set
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setPriority.(I)V", this, __args);
            }
        }

        static Delegate cb_getSmallIcon;
        static Delegate GetGetSmallIconHandler()
        {
            if (cb_getSmallIcon == null)
                cb_getSmallIcon = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetSmallIcon);
            return cb_getSmallIcon;
        }

        static int n_GetSmallIcon(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SmallIcon;
        }

        static Delegate cb_setSmallIcon_I;
        static Delegate GetSetSmallIcon_IHandler()
        {
            if (cb_setSmallIcon_I == null)
                cb_setSmallIcon_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetSmallIcon_I);
            return cb_setSmallIcon_I;
        }

        /// <summary>
        /// Receives the int from Java and stores it through the virtual SmallIcon property.
        /// </summary>
        static void n_SetSmallIcon_I(IntPtr jnienv, IntPtr native__this, int resourceId)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SmallIcon = resourceId;
        }

        /// <summary>
        /// Int read and written on the Java object. The value is handed over unchanged, so it is up
        /// to the caller to supply what the Java side expects.
        /// </summary>
        public virtual unsafe int SmallIcon
        {
            [global::Android.Runtime.Register("getSmallIcon", "()I", "GetGetSmallIconHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getSmallIcon.()I", this, null);
            }
            [global::Android.Runtime.Register("setSmallIcon", "(I)V", "GetSetSmallIcon_IHandler")]
            set
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setSmallIcon.(I)V", this, __args);
            }
        }

        static Delegate cb_getSound;
        static Delegate GetGetSoundHandler()
        {
            if (cb_getSound == null)
                cb_getSound = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSound);
            return cb_getSound;
        }

        static IntPtr n_GetSound(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Sound);
        }

        static Delegate cb_setSound_Landroid_net_Uri_;
        static Delegate GetSetSound_Landroid_net_Uri_Handler()
        {
            if (cb_setSound_Landroid_net_Uri_ == null)
                cb_setSound_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSound_Landroid_net_Uri_);
            return cb_setSound_Landroid_net_Uri_;
        }

        /// <summary>
        /// Wraps the incoming Uri without taking over its reference, then stores it through the
        /// virtual Sound property.
        /// </summary>
        static void n_SetSound_Landroid_net_Uri_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Net.Uri p0 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Sound = p0;
        }

        /// <summary>
        /// Overrides the base holder's Sound as a Uri. The setter passes the Uri's own Handle, or
        /// IntPtr.Zero for null, and creates or deletes no reference.
        /// </summary>
        public override unsafe global::Android.Net.Uri Sound
        {
            [global::Android.Runtime.Register("getSound", "()Landroid/net/Uri;", "GetGetSoundHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getSound.()Landroid/net/Uri;", this, null);
                return global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setSound", "(Landroid/net/Uri;)V", "GetSetSound_Landroid_net_Uri_Handler")]
            set
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setSound.(Landroid/net/Uri;)V", this, __args);
            }
        }

        static Delegate cb_getStyle;
        static Delegate GetGetStyleHandler()
        {
            if (cb_getStyle == null)
                cb_getStyle = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetStyle);
            return cb_getStyle;
        }

        static IntPtr n_GetStyle(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // STYLE is bound as a Java object type, so it travels as a reference, like the style
            // data objects, not as an int.
            return JNIEnv.ToLocalJniHandle(__this.Style);
        }

        /// <summary>
        /// Read-only STYLE value from getStyle, wrapped by GetObject; the nested type comes from
        /// the Utils namespace imported above.
        /// </summary>
        public virtual unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE Style
        {
            [global::Android.Runtime.Register("getStyle", "()Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;", "GetGetStyleHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getStyle.()Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;", this, null);
                return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getTitle;
        static Delegate GetGetTitleHandler()
        {
            if (cb_getTitle == null)
                cb_getTitle = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetTitle);
            return cb_getTitle;
        }

        static IntPtr n_GetTitle(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Title);
        }

        static Delegate cb_setTitle_Ljava_lang_String_;
        static Delegate GetSetTitle_Ljava_lang_String_Handler()
        {
            if (cb_setTitle_Ljava_lang_String_ == null)
                cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetTitle_Ljava_lang_String_);
            return cb_setTitle_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the Java string argument without taking it over and assigns it through the virtual
        /// Title property.
        /// </summary>
        static void n_SetTitle_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Title = p0;
        }

        /// <summary>
        /// Overrides the base holder's Title. The setter converts the string, calls setTitle, and
        /// then deletes its local reference in finally.
        /// </summary>
        public override unsafe string Title
        {
            [global::Android.Runtime.Register("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getTitle.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler")]
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setTitle.(Ljava/lang/String;)V", this, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        static Delegate cb_getVariationId;
        static Delegate GetGetVariationIdHandler()
        {
            if (cb_getVariationId == null)
                cb_getVariationId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetVariationId);
            return cb_getVariationId;
        }

        static IntPtr n_GetVariationId(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.VariationId);
        }

        /// <summary>
        /// Read-only override of the base holder's VariationId, fetched from Java on each read.
        /// </summary>
        public override unsafe string VariationId
        {
            [global::Android.Runtime.Register("getVariationId", "()Ljava/lang/String;", "GetGetVariationIdHandler")]
            get
            {
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getVariationId.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getVibrateFlag;
        static Delegate GetGetVibrateFlagHandler()
        {
            if (cb_getVibrateFlag == null)
                cb_getVibrateFlag = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_GetVibrateFlag);
            return cb_getVibrateFlag;
        }

        static bool n_GetVibrateFlag(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.VibrateFlag;
        }

        static Delegate cb_setVibrateFlag_Z;
        static Delegate GetSetVibrateFlag_ZHandler()
        {
            if (cb_setVibrateFlag_Z == null)
                cb_setVibrateFlag_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetVibrateFlag_Z);
            return cb_setVibrateFlag_Z;
        }

        /// <summary>
        /// Stores the boolean from Java through the virtual VibrateFlag property.
        /// </summary>
        static void n_SetVibrateFlag_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.VibrateFlag = p0;
        }

        /// <summary>
        /// Overrides the base holder's VibrateFlag with a getter and a setter, both plain boolean
        /// JNI calls.
        /// </summary>
        public override unsafe bool VibrateFlag
        {
            [global::Android.Runtime.Register("getVibrateFlag", "()Z", "GetGetVibrateFlagHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("getVibrateFlag.()Z", this, null);
            }
            [global::Android.Runtime.Register("setVibrateFlag", "(Z)V", "GetSetVibrateFlag_ZHandler")]
            set
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setVibrateFlag.(Z)V", this, __args);
            }
        }

        /// <summary>
        /// Delegate for the one method here that takes an argument and returns an object, so its
        /// Func has three IntPtr inputs: the JNI environment, this, and the id string.
        /// </summary>
        static Delegate cb_getCallToActionById_Ljava_lang_String_;
        static Delegate GetGetCallToActionById_Ljava_lang_String_Handler()
        {
            if (cb_getCallToActionById_Ljava_lang_String_ == null)
                cb_getCallToActionById_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_GetCallToActionById_Ljava_lang_String_);
            return cb_getCallToActionById_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-side lookup. The id string stays owned by Java (DoNotTransfer), and the
        /// CallToAction found by the managed method goes back as a new local reference, or
        /// IntPtr.Zero when it is null.
        /// </summary>
        static IntPtr n_GetCallToActionById_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_id)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string id = JNIEnv.GetString(native_id, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.GetCallToActionById(id));
        }

        /// <summary>
        /// Looks up a CallToAction by string id on the Java object. Of the two references involved,
        /// only the id's is freed here, in finally; the result's local reference is handed to
        /// GetObject with TransferLocalRef.
        /// </summary>
        [global::Android.Runtime.Register("getCallToActionById", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/render/CallToAction;", "GetGetCallToActionById_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction GetCallToActionById(string id)
        {
            IntPtr native_id = JNIEnv.NewString(id);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_id);
                // The key pairs one String argument with a CallToAction result. The call goes
                // through JniPeerMembers, which for an instance of this exact type is _members.
                global::Java.Interop.JniObjectReference __result = JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod("getCallToActionById.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/render/CallToAction;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_id);
            }
        }

        static Delegate cb_getRatingV1;
        static Delegate GetGetRatingV1Handler()
        {
            if (cb_getRatingV1 == null)
                cb_getRatingV1 = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRatingV1);
            return cb_getRatingV1;
        }

        /// <summary>
        /// Java-side entry for getRatingV1; it returns the override's RatingV1 as a new local
        /// reference.
        /// </summary>
        static IntPtr n_GetRatingV1(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.GetRatingV1());
        }

        /// <summary>
        /// Exposed as a method rather than a property, unlike the other style getters, but the
        /// steps are the same: one JNI call with no arguments, then GetObject takes over the
        /// returned reference.
        /// </summary>
        [global::Android.Runtime.Register("getRatingV1", "()Lcom/prideno/sdk/android/actions/render/PushNotificationData$RatingV1;", "GetGetRatingV1Handler")]
        public virtual unsafe PushNotificationData.RatingV1 GetRatingV1()
        {
            global::Java.Interop.JniObjectReference __result = JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod("getRatingV1.()Lcom/prideno/sdk/android/actions/render/PushNotificationData$RatingV1;", this, null);
            return global::Java.Lang.Object.GetObject<PushNotificationData.RatingV1>(__result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_setLargerIcon_Landroid_graphics_Bitmap_;
        static Delegate GetSetLargerIcon_Landroid_graphics_Bitmap_Handler()
        {
            if (cb_setLargerIcon_Landroid_graphics_Bitmap_ == null)
                cb_setLargerIcon_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetLargerIcon_Landroid_graphics_Bitmap_);
            return cb_setLargerIcon_Landroid_graphics_Bitmap_;
        }

        /// <summary>
        /// Wraps the Bitmap argument without taking over its reference and forwards it to the
        /// virtual SetLargerIcon.
        /// </summary>
        static void n_SetLargerIcon_Landroid_graphics_Bitmap_(IntPtr jnienv, IntPtr native__this, IntPtr native_largeIcon)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Graphics.Bitmap largeIcon = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(native_largeIcon, JniHandleOwnership.DoNotTransfer);
            __this.SetLargerIcon(largeIcon);
        }

        /// <summary>
        /// Passes a Bitmap to setLargerIcon on the Java object. The bitmap's own Handle goes into
        /// the slot, so no reference is created or freed, and null goes as IntPtr.Zero.
        /// </summary>
        [global::Android.Runtime.Register("setLargerIcon", "(Landroid/graphics/Bitmap;)V", "GetSetLargerIcon_Landroid_graphics_Bitmap_Handler")]
        public virtual unsafe void SetLargerIcon(global::Android.Graphics.Bitmap largeIcon)
        {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
			__args[0] = new global::Java.Interop.JniArgumentValue((largeIcon == null) ? IntPtr.Zero : ((global::Java.Lang.Object)largeIcon).Handle);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod("setLargerIcon.(Landroid/graphics/Bitmap;)V", this, __args);
        }

        static Delegate cb_setLedLight_I;
        static Delegate GetSetLedLight_IHandler()
        {
            if (cb_setLedLight_I == null)
                cb_setLedLight_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetLedLight_I);
            return cb_setLedLight_I;
        }

        /// <summary>
        /// Forwards the int from Java to the virtual SetLedLight, so an override receives it.
        /// </summary>
        static void n_SetLedLight_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetLedLight(p0);
        }

        /// <summary>
        /// Override of the base holder's SetLedLight, passing one int through (I)V; the value is
        /// not checked here.
        /// </summary>
        [global::Android.Runtime.Register("setLedLight", "(I)V", "GetSetLedLight_IHandler")]
        public override unsafe void SetLedLight(int p0)
        {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
			__args[0] = new global::Java.Interop.JniArgumentValue(p0);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod("setLedLight.(I)V", this, __args);
		}

        static Delegate cb_setShouldRender_Z;
        static Delegate GetSetShouldRender_ZHandler()
        {
            if (cb_setShouldRender_Z == null)
                cb_setShouldRender_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetShouldRender_Z);
            return cb_setShouldRender_Z;
        }

        static void n_SetShouldRender_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetShouldRender(p0);
        }

        /// <summary>
        /// Override of the base holder's SetShouldRender. The flag is sent to Java and nothing is
        /// kept on the managed side.
        /// </summary>
        [global::Android.Runtime.Register("setShouldRender", "(Z)V", "GetSetShouldRender_ZHandler")]
        public override unsafe void SetShouldRender(bool p0)
        {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
			__args[0] = new global::Java.Interop.JniArgumentValue(p0);
			JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod("setShouldRender.(Z)V", this, __args);
        }

        static Delegate cb_shouldRender;
        static Delegate GetShouldRenderHandler()
        {
            if (cb_shouldRender == null)
                cb_shouldRender = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_ShouldRender);
            return cb_shouldRender;
        }

        /// <summary>
        /// Returns the overriding ShouldRender result to Java as a JNI boolean.
        /// </summary>
        static bool n_ShouldRender(IntPtr jnienv, IntPtr native__this)
        {
            PushNotificationData __this = global::Java.Lang.Object.GetObject<PushNotificationData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ShouldRender();
        }

        /// <summary>
        /// Override of the base holder's ShouldRender: a single boolean call to shouldRender, made
        /// again on each call and, like SetShouldRender, backed by no managed field.
        /// </summary>
        [global::Android.Runtime.Register("shouldRender", "()Z", "GetShouldRenderHandler")]
        public override unsafe bool ShouldRender()
        {
			bool __result = JniPeerMembers.InstanceMethods.InvokeVirtualBooleanMethod("shouldRender.()Z", this, null);
			return __result;
		}

        /// <summary>
        /// Base for the nested style types below. It binds a Java inner class, so each instance is
        /// built against an enclosing PushNotificationData passed as the constructor's first
        /// argument. It adds BigContentTitle and Summary, both readable and writable strings.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/prideno/sdk/android/actions/render/PushNotificationData$BaseStyleData", DoNotGenerateAcw = true)]
        public class BaseStyleData : Java.Lang.Object
        {
            /// <summary>
            /// Peer table for the inner class. Each nested subtype hides it with its own, so
            /// members declared here look up methods in this table and subtype members look them up
            /// in theirs.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/prideno/sdk/android/actions/render/PushNotificationData$BaseStyleData", typeof(BaseStyleData));

            /// <summary>
            /// JNI handle of the inner class, read from the table above.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Gives the runtime this class's table; subtypes override it to return their own.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Reports this inner class and its managed type, so the runtime can tell a
            /// BaseStyleData instance from a subclass instance.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java style object for the runtime, and each subtype's handle
            /// constructor chains to it.
            /// </summary>
            protected BaseStyleData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Builds a new Java style object from its enclosing PushNotificationData and a JSON
            /// payload; the outer object fills the first argument slot and json fills the second.
            /// </summary>
            [global::Android.Runtime.RegisterAttribute(".ctor", "(Lcom/prideno/sdk/android/actions/render/PushNotificationData;Lorg/json/JSONObject;)V", "")]
            public unsafe BaseStyleData(PushNotificationData __self, global::Org.Json.JSONObject json) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Built at run time from the enclosing type, because the constructor of a Java
                // inner class takes the outer instance as a hidden first parameter. For
                // BaseStyleData the enclosing type is PushNotificationData. That gives
                // "(Lcom/prideno/sdk/android/actions/render/PushNotificationData;Lorg/json/JSONObject;)V",
                // the same signature as in the attribute.
                string text = "(L" + global::Android.Runtime.JNIEnv.GetJniName(((global::System.Reflection.MemberInfo)(((Java.Lang.Object)this).GetType())).DeclaringType) + ";Lorg/json/JSONObject;)V";
                // As in the outer constructor, a Handle that is already set means the runtime
                // attached a Java object first, so no new one is created.
                if (((Java.Lang.Object)this).Handle != global::System.IntPtr.Zero)
                {
                    return;
                }
                // A null __self or json is sent as IntPtr.Zero and reaches the Java constructor as
                // null.
                Java.Interop.JniArgumentValue* val = stackalloc Java.Interop.JniArgumentValue[2];
                val[0] = new Java.Interop.JniArgumentValue((__self == null) ? global::System.IntPtr.Zero : ((Java.Lang.Object)__self).Handle);
                val[1] = new Java.Interop.JniArgumentValue((json == null) ? global::System.IntPtr.Zero : ((Java.Lang.Object)json).Handle);
                // Same create, attach, finish order as the outer constructor, keyed by the
                // signature string built at run time instead of a constant.
                Java.Interop.JniObjectReference val2 = _members.InstanceMethods.StartCreateInstance(text, ((Java.Lang.Object)this).GetType(), val);
                SetHandle(val2.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(text, this, val);
            }

            static Delegate cb_getBigContentTitle;
            static Delegate GetGetBigContentTitleHandler()
            {
                if (cb_getBigContentTitle == null)
                    cb_getBigContentTitle = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetBigContentTitle);
                return cb_getBigContentTitle;
            }

            /// <summary>
            /// Java-side getter for the title; it returns a new Java string built from the
            /// override's value.
            /// </summary>
            static IntPtr n_GetBigContentTitle(IntPtr jnienv, IntPtr native__this)
            {
                BaseStyleData __this = global::Java.Lang.Object.GetObject<BaseStyleData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(__this.BigContentTitle);
            }

            static Delegate cb_setBigContentTitle_Ljava_lang_String_;
            static Delegate GetSetBigContentTitle_Ljava_lang_String_Handler()
            {
                if (cb_setBigContentTitle_Ljava_lang_String_ == null)
                    cb_setBigContentTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetBigContentTitle_Ljava_lang_String_);
                return cb_setBigContentTitle_Ljava_lang_String_;
            }

            /// <summary>
            /// Reads the Java string argument without taking it over and stores it through the
            /// virtual BigContentTitle.
            /// </summary>
            static void n_SetBigContentTitle_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_bigContentTitle)
            {
                BaseStyleData __this = global::Java.Lang.Object.GetObject<BaseStyleData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string bigContentTitle = JNIEnv.GetString(native_bigContentTitle, JniHandleOwnership.DoNotTransfer);
                __this.BigContentTitle = bigContentTitle;
            }

            /// <summary>
            /// Title string on the style object, read and written through getBigContentTitle and
            /// setBigContentTitle; every style subtype inherits it.
            /// </summary>
            public virtual unsafe string BigContentTitle
            {
                [global::Android.Runtime.Register("getBigContentTitle", "()Ljava/lang/String;", "GetGetBigContentTitleHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getBigContentTitle.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                [global::Android.Runtime.Register("setBigContentTitle", "(Ljava/lang/String;)V", "GetSetBigContentTitle_Ljava_lang_String_Handler")]
                set
                {
                    // Local reference for the new title, released in finally whatever the Java
                    // call does.
                    IntPtr native_value = JNIEnv.NewString(value);
                    try
                    {
                        global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                        __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                        _members.InstanceMethods.InvokeVirtualVoidMethod("setBigContentTitle.(Ljava/lang/String;)V", this, __args);
                    }
                    finally
                    {
                        JNIEnv.DeleteLocalRef(native_value);
                    }
                }
            }

            static Delegate cb_getSummary;
            static Delegate GetGetSummaryHandler()
            {
                if (cb_getSummary == null)
                    cb_getSummary = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSummary);
                return cb_getSummary;
            }

            static IntPtr n_GetSummary(IntPtr jnienv, IntPtr native__this)
            {
                BaseStyleData __this = global::Java.Lang.Object.GetObject<BaseStyleData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Returns the summary to Java as a new Java string, or IntPtr.Zero when it is
                // null.
                return JNIEnv.NewString(__this.Summary);
            }

            static Delegate cb_setSummary_Ljava_lang_String_;
            static Delegate GetSetSummary_Ljava_lang_String_Handler()
            {
                if (cb_setSummary_Ljava_lang_String_ == null)
                    cb_setSummary_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSummary_Ljava_lang_String_);
                return cb_setSummary_Ljava_lang_String_;
            }

            /// <summary>
            /// Converts the summary string from Java and stores it through the virtual Summary
            /// property.
            /// </summary>
            static void n_SetSummary_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_summary)
            {
                BaseStyleData __this = global::Java.Lang.Object.GetObject<BaseStyleData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string summary = JNIEnv.GetString(native_summary, JniHandleOwnership.DoNotTransfer);
                __this.Summary = summary;
            }

            /// <summary>
            /// Summary string on the style object, with the same read and write path as
            /// BigContentTitle.
            /// </summary>
            public virtual unsafe string Summary
            {
                [global::Android.Runtime.Register("getSummary", "()Ljava/lang/String;", "GetGetSummaryHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getSummary.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                [global::Android.Runtime.Register("setSummary", "(Ljava/lang/String;)V", "GetSetSummary_Ljava_lang_String_Handler")]
                set
                {
                    IntPtr native_value = JNIEnv.NewString(value);
                    try
                    {
                        global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                        __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                        _members.InstanceMethods.InvokeVirtualVoidMethod("setSummary.(Ljava/lang/String;)V", this, __args);
                    }
                    finally
                    {
                        JNIEnv.DeleteLocalRef(native_value);
                    }
                }
            }
        }

        /// <summary>
        /// Style type that adds a BigPictureUrl string to the inherited BigContentTitle and
        /// Summary.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/prideno/sdk/android/actions/render/PushNotificationData$BigPictureStyle", DoNotGenerateAcw = true)]
        public class BigPictureStyle : global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData.BaseStyleData
        {
            /// <summary>
            /// Hides BaseStyleData's table with one for this Java class, so BigPictureUrl is looked
            /// up here while inherited members keep using the base table.
            /// </summary>
            internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/prideno/sdk/android/actions/render/PushNotificationData$BigPictureStyle", typeof(BigPictureStyle));

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Returns this class's table, replacing BaseStyleData's in the runtime's lookups.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Reports BigPictureStyle as the threshold class and type.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Handle constructor that GetObject uses, for example when BigPictureStyleData returns
            /// a Java object that has no managed wrapper yet.
            /// </summary>
            protected BigPictureStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java BigPictureStyle tied to an enclosing PushNotificationData from a JSON
            /// payload.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "(Lcom/prideno/sdk/android/actions/render/PushNotificationData;Lorg/json/JSONObject;)V", "")]
            public unsafe BigPictureStyle(PushNotificationData __self, global::Org.Json.JSONObject json) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // For an instance whose runtime type is BigPictureStyle, GetType().DeclaringType
                // is PushNotificationData, so GetJniName yields that class's Java name and __id
                // becomes "(L" plus that name plus ";Lorg/json/JSONObject;)V", which is the
                // signature in the attribute above. The id is computed from the runtime type, not
                // taken from a constant.
                string __id = "(L" + JNIEnv.GetJniName(((object)this).GetType().DeclaringType) + ";Lorg/json/JSONObject;)V";
                if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                {
                    return;
                }
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object)__self).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue((json == null) ? IntPtr.Zero : ((global::Java.Lang.Object)json).Handle);
                // Creates and attaches the Java object in the same order as BaseStyleData's
                // constructor, using this type's own table.
                global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }

            static Delegate cb_getBigPictureUrl;
            static Delegate GetGetBigPictureUrlHandler()
            {
                if (cb_getBigPictureUrl == null)
                    cb_getBigPictureUrl = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetBigPictureUrl);
                return cb_getBigPictureUrl;
            }

            /// <summary>
            /// Returns the picture URL to Java as a new Java string.
            /// </summary>
            static IntPtr n_GetBigPictureUrl(IntPtr jnienv, IntPtr native__this)
            {
                BigPictureStyle __this = global::Java.Lang.Object.GetObject<BigPictureStyle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(__this.BigPictureUrl);
            }

            static Delegate cb_setBigPictureUrl_Ljava_lang_String_;
            static Delegate GetSetBigPictureUrl_Ljava_lang_String_Handler()
            {
                if (cb_setBigPictureUrl_Ljava_lang_String_ == null)
                    cb_setBigPictureUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetBigPictureUrl_Ljava_lang_String_);
                return cb_setBigPictureUrl_Ljava_lang_String_;
            }

            /// <summary>
            /// Reads the URL from Java without taking over its reference and stores it through the
            /// virtual BigPictureUrl.
            /// </summary>
            static void n_SetBigPictureUrl_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_url)
            {
                BigPictureStyle __this = global::Java.Lang.Object.GetObject<BigPictureStyle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string url = JNIEnv.GetString(native_url, JniHandleOwnership.DoNotTransfer);
                __this.BigPictureUrl = url;
            }

            /// <summary>
            /// URL string held by the Java object. This code passes it through as a string and
            /// neither parses nor checks it.
            /// </summary>
            public virtual unsafe string BigPictureUrl
            {
                [global::Android.Runtime.Register("getBigPictureUrl", "()Ljava/lang/String;", "GetGetBigPictureUrlHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getBigPictureUrl.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                [global::Android.Runtime.Register("setBigPictureUrl", "(Ljava/lang/String;)V", "GetSetBigPictureUrl_Ljava_lang_String_Handler")]
                set
                {
                    // Local reference for the URL, deleted in finally after setBigPictureUrl
                    // returns or throws.
                    IntPtr native_value = JNIEnv.NewString(value);
                    try
                    {
                        global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                        __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                        _members.InstanceMethods.InvokeVirtualVoidMethod("setBigPictureUrl.(Ljava/lang/String;)V", this, __args);
                    }
                    finally
                    {
                        JNIEnv.DeleteLocalRef(native_value);
                    }
                }
            }
		}

        /// <summary>
        /// Style type that adds a BigText string to the inherited title and summary.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/prideno/sdk/android/actions/render/PushNotificationData$BigTextStyle", DoNotGenerateAcw = true)]
		public class BigTextStyle : global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData.BaseStyleData
        {
            /// <summary>
            /// Own peer table; BigText is looked up here, and the inherited strings are looked up
            /// in BaseStyleData's table.
            /// </summary>
            internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/prideno/sdk/android/actions/render/PushNotificationData$BigTextStyle", typeof(BigTextStyle));

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Handle constructor used when BigTextStyleData returns a Java object that has no
            /// managed wrapper yet.
            /// </summary>
            protected BigTextStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [global::Android.Runtime.Register(".ctor", "(Lcom/prideno/sdk/android/actions/render/PushNotificationData;Lorg/json/JSONObject;)V", "")]
            public unsafe BigTextStyle(PushNotificationData __self, global::Org.Json.JSONObject json) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Same run-time signature as BigPictureStyle's: the enclosing type's Java name
                // followed by the JSONObject parameter.
                string __id = "(L" + JNIEnv.GetJniName(((object)this).GetType().DeclaringType) + ";Lorg/json/JSONObject;)V";
                if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                {
                    return;
                }
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object)__self).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue((json == null) ? IntPtr.Zero : ((global::Java.Lang.Object)json).Handle);
                global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }

            static Delegate cb_getBigText;
            static Delegate GetGetBigTextHandler()
            {
                if (cb_getBigText == null)
                    cb_getBigText = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetBigText);
                return cb_getBigText;
            }

            static IntPtr n_GetBigText(IntPtr jnienv, IntPtr native__this)
            {
                BigTextStyle __this = global::Java.Lang.Object.GetObject<BigTextStyle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Returns the text to Java as a new Java string, or IntPtr.Zero when it is null.
                return JNIEnv.NewString(__this.BigText);
            }

            static Delegate cb_setBigText_Ljava_lang_String_;
            static Delegate GetSetBigText_Ljava_lang_String_Handler()
            {
                if (cb_setBigText_Ljava_lang_String_ == null)
                    cb_setBigText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetBigText_Ljava_lang_String_);
                return cb_setBigText_Ljava_lang_String_;
            }

            /// <summary>
            /// Stores the text from Java through the virtual BigText property and leaves Java's
            /// reference untouched.
            /// </summary>
            static void n_SetBigText_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_bigText)
            {
                BigTextStyle __this = global::Java.Lang.Object.GetObject<BigTextStyle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string bigText = JNIEnv.GetString(native_bigText, JniHandleOwnership.DoNotTransfer);
                __this.BigText = bigText;
            }

            /// <summary>
            /// Text string on the Java object, read and written as a string, with the usual
            /// local-reference cleanup on writes.
            /// </summary>
            public virtual unsafe string BigText
            {
                [global::Android.Runtime.Register("getBigText", "()Ljava/lang/String;", "GetGetBigTextHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getBigText.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                [global::Android.Runtime.Register("setBigText", "(Ljava/lang/String;)V", "GetSetBigText_Ljava_lang_String_Handler")]
                set
                {
                    IntPtr native_value = JNIEnv.NewString(value);
                    try
                    {
                        global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                        __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                        _members.InstanceMethods.InvokeVirtualVoidMethod("setBigText.(Ljava/lang/String;)V", this, __args);
                    }
                    finally
                    {
                        JNIEnv.DeleteLocalRef(native_value);
                    }
                }
            }
        }

		/// <summary>
		/// Style type with a background color, a writable list of CarouselV1CallToAction items, a
		/// MODE string and a protected Size, all forwarded to the Java object.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("com/prideno/sdk/android/actions/render/PushNotificationData$CarouselV1", DoNotGenerateAcw = true)]
        public class CarouselV1 : global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData.BaseStyleData
        {
            /// <summary>
            /// Own peer table for this Java class, used by the members declared below.
            /// </summary>
            internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/prideno/sdk/android/actions/render/PushNotificationData$CarouselV1", typeof(CarouselV1));

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Handle constructor for Java CarouselV1 objects that reach managed code without a
            /// wrapper.
            /// </summary>
            protected CarouselV1(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java CarouselV1 from its enclosing PushNotificationData and a JSON object;
            /// the parameter is named jsonObject here but fills the same second slot.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "(Lcom/prideno/sdk/android/actions/render/PushNotificationData;Lorg/json/JSONObject;)V", "")]
            public unsafe CarouselV1(PushNotificationData __self, global::Org.Json.JSONObject jsonObject) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                string __id = "(L" + JNIEnv.GetJniName(((object)this).GetType().DeclaringType) + ";Lorg/json/JSONObject;)V";
                if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                {
                    return;
                }
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object)__self).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue((jsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object)jsonObject).Handle);
                global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }

            static Delegate cb_getBackgroundColor;
            static Delegate GetGetBackgroundColorHandler()
            {
                if (cb_getBackgroundColor == null)
                    cb_getBackgroundColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetBackgroundColor);
                return cb_getBackgroundColor;
            }

            /// <summary>
            /// Sends the override's background color to Java as an int.
            /// </summary>
            static int n_GetBackgroundColor(IntPtr jnienv, IntPtr native__this)
            {
                CarouselV1 __this = global::Java.Lang.Object.GetObject<CarouselV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.BackgroundColor;
            }

            /// <summary>
            /// Read-only int from getBackgroundColor; this property has no setter.
            /// </summary>
            public virtual unsafe int BackgroundColor
            {
                [global::Android.Runtime.Register("getBackgroundColor", "()I", "GetGetBackgroundColorHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getBackgroundColor.()I", this, null);
                }
            }

            static Delegate cb_getCallToActions;
            static Delegate GetGetCallToActionsHandler()
            {
                if (cb_getCallToActions == null)
                    cb_getCallToActions = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCallToActions);
                return cb_getCallToActions;
            }

            /// <summary>
            /// Converts the override's list into a Java list reference for the caller, or
            /// IntPtr.Zero when the list is null.
            /// </summary>
            static IntPtr n_GetCallToActions(IntPtr jnienv, IntPtr native__this)
            {
                CarouselV1 __this = global::Java.Lang.Object.GetObject<CarouselV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction>.ToLocalJniHandle(__this.CallToActions);
            }

            static Delegate cb_setCallToActions_Ljava_util_List_;
            static Delegate GetSetCallToActions_Ljava_util_List_Handler()
            {
                if (cb_setCallToActions_Ljava_util_List_ == null)
                    cb_setCallToActions_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetCallToActions_Ljava_util_List_);
                return cb_setCallToActions_Ljava_util_List_;
            }

            /// <summary>
            /// Wraps the incoming Java list without taking over its reference, then assigns it
            /// through the virtual CallToActions.
            /// </summary>
            static void n_SetCallToActions_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_callToActions)
            {
                CarouselV1 __this = global::Java.Lang.Object.GetObject<CarouselV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                IList<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction> callToActions = global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction>.FromJniHandle(native_callToActions, JniHandleOwnership.DoNotTransfer);
                __this.CallToActions = callToActions;
            }

            /// <summary>
            /// The carousel's own CallToActions, separate from PushNotificationData.CallToActions:
            /// its items are CarouselV1CallToAction and the property is writable.
            /// </summary>
            public virtual unsafe IList<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction> CallToActions
            {
                [global::Android.Runtime.Register("getCallToActions", "()Ljava/util/List;", "GetGetCallToActionsHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getCallToActions.()Ljava/util/List;", this, null);
                    return global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                [global::Android.Runtime.Register("setCallToActions", "(Ljava/util/List;)V", "GetSetCallToActions_Ljava_util_List_Handler")]
                set
                {
                    // ToLocalJniHandle produces a Java list reference from the managed IList just
                    // for this call, and the finally block deletes it once setCallToActions
                    // returns or throws.
                    IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction>.ToLocalJniHandle(value);
                    try
                    {
                        global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                        __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                        _members.InstanceMethods.InvokeVirtualVoidMethod("setCallToActions.(Ljava/util/List;)V", this, __args);
                    }
                    finally
                    {
                        JNIEnv.DeleteLocalRef(native_value);
                    }
                }
            }

            static Delegate cb_getMODE;
            static Delegate GetGetMODEHandler()
            {
                if (cb_getMODE == null)
                    cb_getMODE = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetMODE);
                return cb_getMODE;
            }

            /// <summary>
            /// Returns the MODE string to Java as a new Java string.
            /// </summary>
            static IntPtr n_GetMODE(IntPtr jnienv, IntPtr native__this)
            {
                CarouselV1 __this = global::Java.Lang.Object.GetObject<CarouselV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(__this.MODE);
            }

            /// <summary>
            /// Read-only MODE string. The value is passed through as given, and no set of allowed
            /// values is checked here.
            /// </summary>
            public virtual unsafe string MODE
            {
                [global::Android.Runtime.Register("getMODE", "()Ljava/lang/String;", "GetGetMODEHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getMODE.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_getSize;
            static Delegate GetGetSizeHandler()
            {
                if (cb_getSize == null)
                    cb_getSize = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetSize);
                return cb_getSize;
            }

            /// <summary>
            /// Java-side entry for getSize, so a subclass override of the protected Size is what
            /// Java sees.
            /// </summary>
            static int n_GetSize(IntPtr jnienv, IntPtr native__this)
            {
                CarouselV1 __this = global::Java.Lang.Object.GetObject<CarouselV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.Size;
            }

            /// <summary>
            /// Protected int from getSize. Managed code outside CarouselV1 and its subclasses
            /// cannot read it, while Java callers reach it through the handler above.
            /// </summary>
            protected virtual unsafe int Size
            {
                [global::Android.Runtime.Register("getSize", "()I", "GetGetSizeHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getSize.()I", this, null);
                }
            }

            static Delegate cb_setBackgroudColor_I;
            static Delegate GetSetBackgroudColor_IHandler()
            {
                if (cb_setBackgroudColor_I == null)
                    cb_setBackgroudColor_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetBackgroudColor_I);
                return cb_setBackgroudColor_I;
            }

            /// <summary>
            /// Forwards the int from Java to the virtual SetBackgroudColor.
            /// </summary>
            static void n_SetBackgroudColor_I(IntPtr jnienv, IntPtr native__this, int backgroundColor)
            {
                CarouselV1 __this = global::Java.Lang.Object.GetObject<CarouselV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.SetBackgroudColor(backgroundColor);
            }

            /// <summary>
            /// Passes one int to setBackgroudColor. The key must keep that exact spelling, because
            /// it has to match the Java method name for the ID lookup to succeed.
            /// </summary>
            [global::Android.Runtime.Register("setBackgroudColor", "(I)V", "GetSetBackgroudColor_IHandler")]
            public virtual unsafe void SetBackgroudColor(int backgroundColor)
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(backgroundColor);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setBackgroudColor.(I)V", this, __args);
            }
        }

        /// <summary>
        /// Style type that exposes a list of strings from getInboxLines and a SetLines method that
        /// sends a list of strings to Java.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/prideno/sdk/android/actions/render/PushNotificationData$InboxStyle", DoNotGenerateAcw = true)]
        public class InboxStyle : global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData.BaseStyleData
        {
            /// <summary>
            /// Own peer table for this Java class.
            /// </summary>
            internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/prideno/sdk/android/actions/render/PushNotificationData$InboxStyle", typeof(InboxStyle));

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Handle constructor for Java InboxStyle objects that reach managed code, for example
            /// from InboxStyleData.
            /// </summary>
            protected InboxStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java InboxStyle from an enclosing PushNotificationData and a JSON payload.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "(Lcom/prideno/sdk/android/actions/render/PushNotificationData;Lorg/json/JSONObject;)V", "")]
            public unsafe InboxStyle(PushNotificationData __self, global::Org.Json.JSONObject json) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                string __id = "(L" + JNIEnv.GetJniName(((object)this).GetType().DeclaringType) + ";Lorg/json/JSONObject;)V";
                if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                {
                    return;
                }
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object)__self).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue((json == null) ? IntPtr.Zero : ((global::Java.Lang.Object)json).Handle);
                global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }

            static Delegate cb_getInboxLines;
            static Delegate GetGetInboxLinesHandler()
            {
                if (cb_getInboxLines == null)
                    cb_getInboxLines = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetInboxLines);
                return cb_getInboxLines;
            }

            /// <summary>
            /// Returns the override's lines to Java as a new local list reference, or IntPtr.Zero
            /// when the list is null.
            /// </summary>
            static IntPtr n_GetInboxLines(IntPtr jnienv, IntPtr native__this)
            {
                InboxStyle __this = global::Java.Lang.Object.GetObject<InboxStyle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return global::Android.Runtime.JavaList<string>.ToLocalJniHandle(__this.InboxLines);
            }

            /// <summary>
            /// Read-only list of strings from getInboxLines; a null Java list gives null, and the
            /// property has no setter.
            /// </summary>
            public virtual unsafe IList<string> InboxLines
            {
                [global::Android.Runtime.Register("getInboxLines", "()Ljava/util/List;", "GetGetInboxLinesHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getInboxLines.()Ljava/util/List;", this, null);
                    return global::Android.Runtime.JavaList<string>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_setLines_Ljava_util_List_;
            static Delegate GetSetLines_Ljava_util_List_Handler()
            {
                if (cb_setLines_Ljava_util_List_ == null)
                    cb_setLines_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetLines_Ljava_util_List_);
                return cb_setLines_Ljava_util_List_;
            }

            /// <summary>
            /// Wraps the Java list argument with DoNotTransfer, because Java keeps ownership, and
            /// passes it to the virtual SetLines.
            /// </summary>
            static void n_SetLines_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_lines)
            {
                InboxStyle __this = global::Java.Lang.Object.GetObject<InboxStyle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                IList<string> lines = global::Android.Runtime.JavaList<string>.FromJniHandle(native_lines, JniHandleOwnership.DoNotTransfer);
                __this.SetLines(lines);
            }

            /// <summary>
            /// Sends a list of strings to setLines on the Java object. The list reference built for
            /// the call is deleted in finally whether the call returns or throws, and a null list
            /// goes through ToLocalJniHandle as IntPtr.Zero.
            /// </summary>
            [global::Android.Runtime.Register("setLines", "(Ljava/util/List;)V", "GetSetLines_Ljava_util_List_Handler")]
            public virtual unsafe void SetLines(IList<string> lines)
            {
                IntPtr native_lines = global::Android.Runtime.JavaList<string>.ToLocalJniHandle(lines);
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_lines);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setLines.(Ljava/util/List;)V", this, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_lines);
                }
            }
        }

        /// <summary>
        /// Style type with read-only colors, texts, URLs and a rate scale, a writable RateValue,
        /// and a SubmitCTA call to action, all read from the Java object.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/prideno/sdk/android/actions/render/PushNotificationData$RatingV1", DoNotGenerateAcw = true)]
        public class RatingV1 : global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData.BaseStyleData
        {
            /// <summary>
            /// Own peer table used by the RatingV1 members below.
            /// </summary>
            internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/prideno/sdk/android/actions/render/PushNotificationData$RatingV1", typeof(RatingV1));

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Handle constructor used when GetRatingV1 returns a Java object that has no managed
            /// wrapper yet.
            /// </summary>
            protected RatingV1(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java RatingV1 tied to an enclosing PushNotificationData from a JSON
            /// object.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "(Lcom/prideno/sdk/android/actions/render/PushNotificationData;Lorg/json/JSONObject;)V", "")]
            public unsafe RatingV1(PushNotificationData __self, global::Org.Json.JSONObject jsonObject) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                string __id = "(L" + JNIEnv.GetJniName(((object)this).GetType().DeclaringType) + ";Lorg/json/JSONObject;)V";
                if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                {
                    return;
                }
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object)__self).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue((jsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object)jsonObject).Handle);
                global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }

            static Delegate cb_getBackgroundColor;
            static Delegate GetGetBackgroundColorHandler()
            {
                if (cb_getBackgroundColor == null)
                    cb_getBackgroundColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetBackgroundColor);
                return cb_getBackgroundColor;
            }

            /// <summary>
            /// Sends the override's background color to Java as an int.
            /// </summary>
            static int n_GetBackgroundColor(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.BackgroundColor;
            }

            /// <summary>
            /// Read-only int from getBackgroundColor. RatingV1 declares its own property and
            /// handler for it, separate from CarouselV1's.
            /// </summary>
            public virtual unsafe int BackgroundColor
            {
                [global::Android.Runtime.Register("getBackgroundColor", "()I", "GetGetBackgroundColorHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getBackgroundColor.()I", this, null);
                }
            }

            static Delegate cb_getContentBackgroundColor;
            static Delegate GetGetContentBackgroundColorHandler()
            {
                if (cb_getContentBackgroundColor == null)
                    cb_getContentBackgroundColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetContentBackgroundColor);
                return cb_getContentBackgroundColor;
            }

            static int n_GetContentBackgroundColor(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.ContentBackgroundColor;
            }

            /// <summary>
            /// Read-only int from getContentBackgroundColor, passed through unchanged.
            /// </summary>
            public virtual unsafe int ContentBackgroundColor
            {
                [global::Android.Runtime.Register("getContentBackgroundColor", "()I", "GetGetContentBackgroundColorHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getContentBackgroundColor.()I", this, null);
                }
            }

            static Delegate cb_getContentMessage;
            static Delegate GetGetContentMessageHandler()
            {
                if (cb_getContentMessage == null)
                    cb_getContentMessage = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetContentMessage);
                return cb_getContentMessage;
            }

            /// <summary>
            /// Returns the message string to Java as a new Java string.
            /// </summary>
            static IntPtr n_GetContentMessage(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(__this.ContentMessage);
            }

            /// <summary>
            /// Read-only string from getContentMessage, or null when Java returns null.
            /// </summary>
            public virtual unsafe string ContentMessage
            {
                [global::Android.Runtime.Register("getContentMessage", "()Ljava/lang/String;", "GetGetContentMessageHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getContentMessage.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_getContentTextColor;
            static Delegate GetGetContentTextColorHandler()
            {
                if (cb_getContentTextColor == null)
                    cb_getContentTextColor = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetContentTextColor);
                return cb_getContentTextColor;
            }

            static int n_GetContentTextColor(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.ContentTextColor;
            }

            /// <summary>
            /// Read-only int from getContentTextColor, passed through unchanged.
            /// </summary>
            public virtual unsafe int ContentTextColor
            {
                [global::Android.Runtime.Register("getContentTextColor", "()I", "GetGetContentTextColorHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getContentTextColor.()I", this, null);
                }
            }

            static Delegate cb_getContentTitle;
            static Delegate GetGetContentTitleHandler()
            {
                if (cb_getContentTitle == null)
                    cb_getContentTitle = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetContentTitle);
                return cb_getContentTitle;
            }

            static IntPtr n_GetContentTitle(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(__this.ContentTitle);
            }

            /// <summary>
            /// Read-only string from getContentTitle. It is separate from the inherited
            /// BigContentTitle, which uses different Java methods.
            /// </summary>
            public virtual unsafe string ContentTitle
            {
                [global::Android.Runtime.Register("getContentTitle", "()Ljava/lang/String;", "GetGetContentTitleHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getContentTitle.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_getIconUrl;
            static Delegate GetGetIconUrlHandler()
            {
                if (cb_getIconUrl == null)
                    cb_getIconUrl = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetIconUrl);
                return cb_getIconUrl;
            }

            static IntPtr n_GetIconUrl(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(__this.IconUrl);
            }

            /// <summary>
            /// Read-only URL string from getIconUrl; this code neither parses nor fetches it.
            /// </summary>
            public virtual unsafe string IconUrl
            {
                [global::Android.Runtime.Register("getIconUrl", "()Ljava/lang/String;", "GetGetIconUrlHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getIconUrl.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_getImageUrl;
            static Delegate GetGetImageUrlHandler()
            {
                if (cb_getImageUrl == null)
                    cb_getImageUrl = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetImageUrl);
                return cb_getImageUrl;
            }

            static IntPtr n_GetImageUrl(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(__this.ImageUrl);
            }

            /// <summary>
            /// Read-only URL string from getImageUrl, handled the same way as IconUrl.
            /// </summary>
            public virtual unsafe string ImageUrl
            {
                [global::Android.Runtime.Register("getImageUrl", "()Ljava/lang/String;", "GetGetImageUrlHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getImageUrl.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_getRateScale;
            static Delegate GetGetRateScaleHandler()
            {
                if (cb_getRateScale == null)
                    cb_getRateScale = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetRateScale);
                return cb_getRateScale;
            }

            static int n_GetRateScale(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.RateScale;
            }

            /// <summary>
            /// Read-only int from getRateScale; no bound is applied to it here.
            /// </summary>
            public virtual unsafe int RateScale
            {
                [global::Android.Runtime.Register("getRateScale", "()I", "GetGetRateScaleHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getRateScale.()I", this, null);
                }
            }

            static Delegate cb_getRateValue;
            static Delegate GetGetRateValueHandler()
            {
                if (cb_getRateValue == null)
                    cb_getRateValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetRateValue);
                return cb_getRateValue;
            }

            static int n_GetRateValue(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.RateValue;
            }

            static Delegate cb_setRateValue_I;
            static Delegate GetSetRateValue_IHandler()
            {
                if (cb_setRateValue_I == null)
                    cb_setRateValue_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetRateValue_I);
                return cb_setRateValue_I;
            }

            /// <summary>
            /// Stores the int from Java through the virtual RateValue property.
            /// </summary>
            static void n_SetRateValue_I(IntPtr jnienv, IntPtr native__this, int rateValue)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.RateValue = rateValue;
            }

            /// <summary>
            /// The only property declared in RatingV1 that has a setter. Values go to setRateValue
            /// as given, with no range check in this code.
            /// </summary>
            public virtual unsafe int RateValue
            {
                [global::Android.Runtime.Register("getRateValue", "()I", "GetGetRateValueHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getRateValue.()I", this, null);
                }
                [global::Android.Runtime.Register("setRateValue", "(I)V", "GetSetRateValue_IHandler")]
                set
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setRateValue.(I)V", this, __args);
                }
            }

            static Delegate cb_getSubmitCTA;
            static Delegate GetGetSubmitCTAHandler()
            {
                if (cb_getSubmitCTA == null)
                    cb_getSubmitCTA = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSubmitCTA);
                return cb_getSubmitCTA;
            }

            /// <summary>
            /// Returns the submit CallToAction to Java as a new local reference, or IntPtr.Zero
            /// when it is null.
            /// </summary>
            static IntPtr n_GetSubmitCTA(IntPtr jnienv, IntPtr native__this)
            {
                RatingV1 __this = global::Java.Lang.Object.GetObject<RatingV1>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.SubmitCTA);
            }

            /// <summary>
            /// Read-only CallToAction from getSubmitCTA, the same type the outer class returns from
            /// PrimeCallToAction and GetCallToActionById.
            /// </summary>
            public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction SubmitCTA
            {
                [global::Android.Runtime.Register("getSubmitCTA", "()Lcom/prideno/sdk/android/actions/render/CallToAction;", "GetGetSubmitCTAHandler")]
                get
                {
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getSubmitCTA.()Lcom/prideno/sdk/android/actions/render/CallToAction;", this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }
}
