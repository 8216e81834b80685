// Stand-in for the parts of the engagement SDK's Java side that the binding names but doesn't
// declare: classes of the Java SDK (.aar) that 002_ComPridenoSdkAndroid's generated code uses as
// parameter, return or base types without a binding of their own (the generator emitted none),
// plus WebEngageActivityLifeCycleCallbacks, which the app registers. The Java SDK is absent on
// this device: the types carry only what the binding and the app reach, and the lifecycle
// callbacks are recorded (Libraries.AnalyticsCalls) like the other analytics stand-ins.
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Libraries;
using Org.Json;

namespace Com.Prideno.Sdk.Android
{
    /// <summary>com.prideno.sdk.android.LocationTrackingStrategy (named by the config and SetLocationTrackingStrategy).</summary>
    [Register ("com/prideno/sdk/android/LocationTrackingStrategy", DoNotGenerateAcw = true)]
    public sealed class LocationTrackingStrategy : Java.Lang.Object
    {
    }

    /// <summary>com.prideno.sdk.android.ConfigPreferenceManager (named by MergeConfig and a Builder constructor).</summary>
    [Register ("com/prideno/sdk/android/ConfigPreferenceManager", DoNotGenerateAcw = true)]
    public class ConfigPreferenceManager : Java.Lang.Object
    {
    }

    /// <summary>com.prideno.sdk.android.SessionManager (named by Analytics.SessionManager).</summary>
    [Register ("com/prideno/sdk/android/SessionManager", DoNotGenerateAcw = true)]
    public class SessionManager : Java.Lang.Object
    {
    }

    /// <summary>
    /// The SDK's activity lifecycle tracker the app registers on its Application. The config
    /// parameter is typed Java.Lang.Object because the config class lives in the binding assembly,
    /// which references this one. Each callback is recorded.
    /// </summary>
    public class WebEngageActivityLifeCycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        public WebEngageActivityLifeCycleCallbacks (Application application, Java.Lang.Object config)
        {
        }

        static void Record (string member, Activity activity) =>
            AnalyticsCalls.Record ("WebEngage", member, activity?.GetType ().Name);

        public void OnActivityCreated (Activity activity, Bundle savedInstanceState) => Record (nameof (OnActivityCreated), activity);
        public void OnActivityDestroyed (Activity activity) => Record (nameof (OnActivityDestroyed), activity);
        public void OnActivityPaused (Activity activity) => Record (nameof (OnActivityPaused), activity);
        public void OnActivityResumed (Activity activity) => Record (nameof (OnActivityResumed), activity);
        public void OnActivitySaveInstanceState (Activity activity, Bundle outState) => Record (nameof (OnActivitySaveInstanceState), activity);
        public void OnActivityStarted (Activity activity) => Record (nameof (OnActivityStarted), activity);
        public void OnActivityStopped (Activity activity) => Record (nameof (OnActivityStopped), activity);
    }
}

namespace Com.Prideno.Sdk.Android.Callbacks
{
    /// <summary>com.prideno.sdk.android.callbacks.StateChangeCallbacks (named by Register/UnregisterStateChangeCallback).</summary>
    [Register ("com/prideno/sdk/android/callbacks/StateChangeCallbacks", DoNotGenerateAcw = true)]
    public abstract class StateChangeCallbacks : Java.Lang.Object
    {
    }
}

namespace Com.Prideno.Sdk.Android.Actions.Render
{
    /// <summary>
    /// com.prideno.sdk.android.actions.render.BaseNotificationDataHolder: the base of
    /// PushNotificationData, declaring the members PushNotificationData overrides.
    /// </summary>
    [Register ("com/prideno/sdk/android/actions/render/BaseNotificationDataHolder", DoNotGenerateAcw = true)]
    public abstract class BaseNotificationDataHolder : Java.Lang.Object
    {
        protected BaseNotificationDataHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public abstract string ChannelId { get; set; }
        public abstract string ContentText { get; set; }
        public abstract Bundle CustomData { get; set; }
        public abstract string ExperimentId { get; }
        public abstract bool IsAmplified { get; }
        public abstract int LedColor { get; }
        public abstract int Priority { get; set; }
        public abstract global::Android.Net.Uri Sound { get; set; }
        public abstract string Title { get; set; }
        public abstract string VariationId { get; }
        public abstract bool VibrateFlag { get; set; }

        public abstract void SetLedLight (int p0);
        public abstract void SetShouldRender (bool p0);
        public abstract bool ShouldRender ();
    }

    /// <summary>
    /// com.prideno.sdk.android.actions.render.InAppNotificationData: the in-app message handed to
    /// IInAppNotificationCallbacks; Data is the message's JSON.
    /// </summary>
    [Register ("com/prideno/sdk/android/actions/render/InAppNotificationData", DoNotGenerateAcw = true)]
    public class InAppNotificationData : Java.Lang.Object
    {
        public InAppNotificationData (JSONObject data)
        {
            Data = data;
        }

        public JSONObject Data { get; }
    }
}
