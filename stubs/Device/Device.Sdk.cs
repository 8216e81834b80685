// Part of the device stand-in (see Device.cs): the push payload the engagement SDK hands the app's
// push callbacks. The Java SDK is absent, so the binding's PushNotificationData and CallToAction
// peers are backed (Java.Interop.JavaSdkObjects) with the values the person gives on the command
// line: "sdk push-clicked {"message":"…","customData":{"actiontype":"cashier","amount":"100",…},
// "actions":[{"id":"c1","text":"Add","action":"cashier","type":"LAUNCH_ACTIVITY","isPrime":true}]}".
using System.Linq;
using Android.Content;
using Com.Prideno.Sdk.Android.Actions.Render;
using Java.Interop;
using Newtonsoft.Json.Linq;

namespace DeviceHost
{
    public partial class Device
    {
        /// <summary>A PushNotificationData answering title, message, custom data and calls to action from <paramref name="json"/>.</summary>
        static PushNotificationData PushData(string json, Context context)
        {
            var payload = JObject.Parse(json);
            var data = new PushNotificationData(new Org.Json.JSONObject(json), context);
            var custom = new Android.OS.Bundle();
            foreach (var p in (payload["customData"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                custom.PutString(p.Name, (string)p.Value);
            var actions = ((payload["actions"] as JArray) ?? new JArray()).OfType<JObject>().Select(CallToActionOf).ToList();
            JavaSdkObjects.Set(data, "getTitle", (string)payload["title"]);
            JavaSdkObjects.Set(data, "getContentText", (string)payload["message"]);
            JavaSdkObjects.Set(data, "getCustomData", custom);
            JavaSdkObjects.Set(data, "getPrimeCallToAction", actions.FirstOrDefault(a => a.IsPrime).Cta);
            JavaSdkObjects.Set(data, "getCallToActionById", args => actions.FirstOrDefault(a => a.Id == (string)args[0]).Cta);
            return data;
        }

        static (string Id, bool IsPrime, CallToAction Cta) CallToActionOf(JObject a)
        {
            string id = (string)a["id"], text = (string)a["text"], action = (string)a["action"];
            bool prime = (bool?)a["isPrime"] ?? false;
            var cta = new CallToAction(id, text, action, prime, false);
            JavaSdkObjects.Set(cta, "getId", id);
            JavaSdkObjects.Set(cta, "getText", text);
            JavaSdkObjects.Set(cta, "getAction", action);
            JavaSdkObjects.Set(cta, "isPrimeAction", prime);
            JavaSdkObjects.Set(cta, "getType", (string)a["type"] == "LINK" ? CallToAction.TYPE.Link : CallToAction.TYPE.LaunchActivity);
            return (id, prime, cta);
        }
    }
}
