/*
 * Reads incoming SMS from the intent and first hands them all to OnSMSReceived. It then picks a
 * numeric code out of each message that contains a fixed keyword and passes that code as text to
 * OnOTPReceived.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using System;
using System.Linq;

namespace MonoPoker.Receivers
{
    [BroadcastReceiver(Enabled = true, Label = "SMS Receiver")]
    public class SMSReceiver : BroadcastReceiver
    {
        public System.Action<string> OnOTPReceived;
        public System.Action<SmsMessage[]> OnSMSReceived;
        public override void OnReceive(Context context, Intent intent)
        {

            var bundle = intent.Extras;
            // Every message reaches OnSMSReceived before any filtering.
            SmsMessage[] messages = Android.Provider.Telephony.Sms.Intents.GetMessagesFromIntent(intent);
            if (OnSMSReceived != null)
            {
                OnSMSReceived(messages);
            }
            string message = string.Empty;
            foreach (SmsMessage msg in messages)
            {

                message = msg.DisplayMessageBody.ToString();

                // ToLower makes the keyword match case-insensitive.
                if (message.ToLower().Contains("talrodor"))
                {
                    var numbers = message.Split(' ');

                    foreach (var str in numbers)
                    {
                        int num = 0;
                        // For "code 482913 valid", "482913" is the first token longer than three
                        // characters that int.TryParse accepts. Tokens with punctuation attached,
                        // such as "482913.", or values beyond int range are skipped.
                        if (str.Length > 3 && int.TryParse(str, out num))
                        {
                            if (OnOTPReceived != null)
                            {
                                OnOTPReceived(str);
                            }
                            // The break stops at the first code in this message, but the outer
                            // loop goes on, so each matching message can raise one callback.
                            break;
                        }
                    }
                }
            }
        }
    }
}
