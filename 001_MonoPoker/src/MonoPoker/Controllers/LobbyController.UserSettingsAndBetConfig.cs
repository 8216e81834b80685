/*
 * Sends the player's action-panel bet buttons and big-blind flag to the server as a
 * "user.saveUserSettings" command, and applies settings received from the server to the static
 * preference and theme state. UpdateUserSettings copies each incoming key into UserPrefrences,
 * TableThemeSettings or CardThemeColor, then calls SetNewBetConfiguration and MergeTheme.
 * SetNewBetConfiguration clears the shared dictionaries (Max, Min, Pot, SB, BB, PotPercenatge,
 * customPotPercenatgeEnabled) and refills them through PreFloopConfiguration and
 * PostFloopConfiguration, keyed by button position 0 to 3. It then copies them into
 * customBetPreFlop and customBetPostFlop and publishes both to UserPrefrences. The remaining
 * handlers pass disaster-recovery and responsible-gaming notifications to whichever activities
 * exist, fetch poker wallet info, and build request parameters or URLs.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Org.Apache.Http;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Core;
using Sfs2X.Util;
using Sfs2X.Requests;
using Org.Apache.Http.Entity;
using Org.Json;
using Java.Lang;
using Android.Widget;
using Android.Views;
using Android.App;
using Java.Net;
using Android.OS;
using Android.Text.Method;
using Android.Media;
using Android.Gms.Location;
using Android.Content.PM;
using Android.Telephony;
using Android.Runtime;
using System.Xml.Serialization;
using System.Threading.Tasks;
using MonoPoker.Utilities;
using MonoPoker.Global;
using Newtonsoft.Json;
using MonoPoker.Priridor.entities;
using Android.Content;
using Sfs2X.Entities.Variables;
using System.Runtime.Serialization.Json;
using MonoPoker.Helpers;
using MonoPoker.Priridor;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.poker;
using System.Linq;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Animation;
using Android.Graphics;
using Android.Content.Res;
using Square.Picasso;
using MonoPoker.Adapters;
using Org.Apache.Http.Client;
using Org.Apache.Http.Impl.Client;

namespace MonoPoker.Controllers
{
    public partial class LobbyController : IDisposable
    {
        #region UserSettings

        /// <summary>
        /// User Change the settings on Front EndSide and Save Settings on the server
        /// </summary>
        public void SaveUserActionPanelSettings()
        {
            // Any exception while building or sending is logged under SETTINGS and swallowed, so
            // the caller gets no sign that the save failed.
            try
            {
                SFSObject objRequest = SFSObject.NewInstance();
                // Every setting goes into this one array, so the server receives all nine entries
                // under "keys" in a single command.
                SFSArray keyArray = new SFSArray();
                SFSObject dataObj = SFSObject.NewInstance();

                // Each entry has the same three fields: keyName holds the enum name as a string,
                // keyValue the current preference and keyStatus "ACTIVE". UpdateUserSettings reads
                // the same keyName and keyValue fields back.
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON1.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton1);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                // A new SFSObject is created before each entry, so every array element is its own
                // object and no entry's fields are overwritten by the next one.
                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON2.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton2);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON3.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton3);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON4.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton4);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON1.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton1);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON2.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton2);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON3.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton3);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON4.ToString());
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton4);
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);



                dataObj = SFSObject.NewInstance();
                dataObj.PutUtfString("keyName", MonoPoker.Priridor.common.UserSettings.App_BIG_BLIND_ENABLE.ToString());
                // bool.ToString gives "True" or "False", and lowercasing sends "true" or "false".
                // Convert.ToBoolean in UpdateUserSettings ignores case, so either form reads back
                // correctly.
                dataObj.PutUtfString("keyValue", MonoPoker.Priridor.common.UserPrefrences.isBigBlind.ToString().ToLower());
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);


                objRequest.PutSFSArray("keys", keyArray);

                // This is the same command name that SendUserSettingsRequest uses for its
                // single-key updates.
                MonoPoker.Global.SFSComm.Instance.SendSFSCommand("user.saveUserSettings", objRequest, null);

            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ex, "Settings:SaveUsersettings");
            }
        }

        /// <summary>
        /// Sends one setting in the same keys-array shape as SaveUserActionPanelSettings. The key
        /// is sent as given, but the value is lowercased, so "True" goes out as "true". A null val
        /// throws in ToLower; the catch logs it under SEND_ITEM and sends nothing.
        /// </summary>
        public void SendUserSettingsRequest(string key, string val)
        {
            try
            {
                SFSObject objRequest = SFSObject.NewInstance();
                SFSArray keyArray = new SFSArray();
                SFSObject dataObj = SFSObject.NewInstance();

                dataObj.PutUtfString("keyName", key);
                dataObj.PutUtfString("keyValue", val.ToLower());
                dataObj.PutUtfString("keyStatus", "ACTIVE");
                keyArray.AddSFSObject(dataObj);

                objRequest.PutSFSArray("keys", keyArray);



                // The log records the value before lowercasing, so it can differ in case from what
                // is actually sent.
                LogManager.WriteToFile(LogManager.LogTags.USER_PREFERENCES, "user.saveUserSettings",
                                       $"Sending user settings update request. {key}:{val}", string.Empty);

                MonoPoker.Global.SFSComm.Instance.SendSFSCommand("user.saveUserSettings", objRequest, null);

            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, ex, nameof(SendUserSettingsRequest));
            }
        }

        /// <summary>
        /// Applies each keyName/keyValue pair from the server to local static state, then rebuilds
        /// the bet buttons and merges the theme. loginThroughReconnection only decides whether the
        /// poker wallet popup flag may be raised.
        /// </summary>
        public void UpdateUserSettings(SFSArray sfsArray, bool loginThroughReconnection)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_PREFERENCES, nameof(UpdateUserSettings), "Updating user settings.", string.Empty);

                // A null key, or a numeric or boolean value that does not parse, throws inside the
                // loop. The catch then skips all remaining entries as well as
                // SetNewBetConfiguration and MergeTheme.
                foreach (SFSObject sfsObj in sfsArray)
                {
                    string key = sfsObj.GetUtfString("keyName");
                    string keyVal = sfsObj.GetUtfString("keyValue");

                    // This is an else-if chain, so the first matching key wins and unknown keys
                    // are ignored. If a key appears twice, the later entry overwrites the earlier
                    // one. Keys are compared case-sensitively with enum names, except "cardtype"
                    // and "bcardtype", which are lowercased before comparing.
                    if (key.Equals(MonoPoker.Priridor.common.UserSettings.NG_IMP_INFO.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.remainingPokerWalletLimit = Convert.ToInt32(keyVal);
                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.EXPR_ANIM_ENABLE.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.IsEmoji = Convert.ToBoolean(keyVal);
                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.ITEM_ANIM_ENABLE.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.IsSendItem = Convert.ToBoolean(keyVal);
                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.TABLE_BG.ToString()))
                        MonoPoker.Priridor.common.TableThemeSettings.selectedTableBG = keyVal;
              
                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.TABLE_OUTER_BG.ToString()))
                        MonoPoker.Priridor.common.TableThemeSettings.selectedTableOuterBG = keyVal;
                  
                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.IS_FINAL_TABLE.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.IsFinalTabelChecked = Convert.ToBoolean(keyVal);
                    else if (key.ToLower() == "cardtype")
                    {
                        // Values are compared with lowercased enum names, so "classic" matches but
                        // "Classic" does not. An unmatched value leaves the previous currentTheme
                        // in place.
                        if (keyVal.Equals(CardSettings.Classic.ToString().ToLower()))
                        {
                            CardThemeColor.currentTheme = CardSettings.Classic;
                        }
                        else if (keyVal.Equals(CardSettings.FourColorDeck.ToString().ToLower()))
                        {
                            CardThemeColor.currentTheme = CardSettings.FourColorDeck;
                        }
                        else if (keyVal.Equals(CardSettings.FullColorGloss.ToString().ToLower()))
                        {
                            CardThemeColor.currentTheme = CardSettings.FullColorGloss;
                        }
                    }
                    else if (key.ToLower() == "bcardtype")
                    {
                        // Unlike the front card type, any value that does not match the first
                        // three lowercased names, such as "bcard9", falls through to BCard4.
                        if (keyVal.Equals(BackCardSettings.BCard1.ToString().ToLower()))
                        {
                            CardThemeColor.currentBCTheme = BackCardSettings.BCard1;
                        }
                        else if (keyVal.Equals(BackCardSettings.BCard2.ToString().ToLower()))
                        {
                            CardThemeColor.currentBCTheme = BackCardSettings.BCard2;
                        }
                        else if (keyVal.Equals(BackCardSettings.BCard3.ToString().ToLower()))
                        {
                            CardThemeColor.currentBCTheme = BackCardSettings.BCard3;
                        }
                        else
                        {
                            CardThemeColor.currentBCTheme = BackCardSettings.BCard4;
                        }
                    }

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.App_BIG_BLIND_ENABLE.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.isBigBlind = Convert.ToBoolean(keyVal);

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON1.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton1 = keyVal;

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON2.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton2 = keyVal;

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON3.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton3 = keyVal;

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_PRE_FLOP_BUTTON4.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPreFlopButton4 = keyVal;

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON1.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton1 = keyVal;

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON2.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton2 = keyVal;

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON3.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton3 = keyVal;

                    else if (key.Equals(MonoPoker.Priridor.common.UserSettings.APP_POST_FLOP_BUTTON4.ToString()))
                        MonoPoker.Priridor.common.UserPrefrences.ActionPanelPostFlopButton4 = keyVal;
                }

                // Both inner branches set the same flag, so the result depends only on
                // remainingPokerWalletLimit being above zero. It is set only on a normal login
                // while no popup is already pending, and the flag is never cleared here.
                if (!loginThroughReconnection && !MonoPoker.Global.GlobalApp.Current.isPokerWalletPopupPending)
                {
                    if (MonoPoker.Priridor.common.UserPrefrences.remainingPokerWalletLimit > 0 && MonoPoker.Global.GlobalApp.Current.joinedRoomCount == 0)
                    {
                        MonoPoker.Global.GlobalApp.Current.isPokerWalletPopupPending = true;
                    }
                    else if (MonoPoker.Priridor.common.UserPrefrences.remainingPokerWalletLimit > 0 && MonoPoker.Global.GlobalApp.Current.joinedRoomCount != 0)
                    {
                        MonoPoker.Global.GlobalApp.Current.isPokerWalletPopupPending = true;
                    }
                }

                // This runs after the loop, so it uses the button strings that were just received;
                // any empty button is replaced with its default.
                SetNewBetConfiguration();

                // This runs after the table and card theme values above have been updated, so the
                // merge sees the new selections.
                MergeTheme(Android.App.Application.Context, false);
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ex, nameof(UpdateUserSettings));
            }
        }

        #endregion
        /// <summary>
        /// Received on Disaster Recovery Notification
        /// </summary>
        public void OnDisasterNotification(SFSObject sFSObject)
        {
            // Exceptions from reading the SFSObject or from any activity's popup call are logged
            // under DISASTER_RECOVERY, and the remaining activities are then skipped.
            try
            {
                string data_message = string.Empty;
                bool isRecoveryMode = false;

                // When type is missing or not "dr", the popups are still called below, with an
                // empty message and isRecoveryMode false.
                if (sFSObject.ContainsKey("type") && sFSObject.GetUtfString("type") == "dr")
                {

                    // A "dr" notification without "isRM" is treated as not in recovery mode.
                    if (sFSObject.ContainsKey("isRM"))
                    {
                        isRecoveryMode = sFSObject.GetBool("isRM");
                        LogManager.WriteToFile("isRecoveryMode = " + isRecoveryMode.ToString());
                    }

                    // The message is read only in recovery mode. When recovery mode is off, the
                    // message is forced to empty even if the server sent one.
                    if (isRecoveryMode == true)
                    {
                        if (sFSObject.ContainsKey("msg"))
                        {
                            data_message = sFSObject.GetUtfString("msg");
                        }

                        LogManager.WriteToFile("dr_Message = " + data_message);

                    }
                    else
                    {
                        data_message = string.Empty;


                        LogManager.WriteToFile("dr_Message EMPTY = " + data_message);

                    }
                }

                // Each of the three activities is notified independently when it exists, so one
                // missing activity does not stop the others.
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.ShowOrHide_DisasterRecoveryPopup(data_message, isRecoveryMode);
                }

                if (GameApplication.Current.MainActivity != null)
                {
                    GameApplication.Current.MainActivity.ShowOrHide_DisasterRecoveryPopup(data_message, isRecoveryMode);
                }

                if (GameApplication.Current.CashierActivity != null)
                {
                    GameApplication.Current.CashierActivity.ShowOrHide_DisasterRecoveryPopup(data_message, isRecoveryMode);
                }

            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.DISASTER_RECOVERY, ex, nameof(OnDisasterNotification));
            }
        }

        /// <summary>
        /// Received on Responsible Gaming
        /// </summary>
        public void OnResponsibleGaming(SFSObject sfsoResponsibleGamingOnLobby)
        {
            // The work runs on a task, but Wait blocks the calling thread until it finishes. There
            // is no catch, so an exception inside surfaces from Wait as an AggregateException to
            // the caller.
            Task.Factory.StartNew(() =>
            {
                string json = string.Empty;
                string vt = string.Empty;
                string tab = string.Empty;
                string cTab = string.Empty;
                // Each field defaults to an empty string when its key is absent, so the popup
                // always receives non-null vt, tab and cTab.
                if (sfsoResponsibleGamingOnLobby.ContainsKey("respGamingSetting"))
                {
                    json = sfsoResponsibleGamingOnLobby.GetUtfString("respGamingSetting");
                }

                if (sfsoResponsibleGamingOnLobby.ContainsKey("vt"))
                {
                    vt = sfsoResponsibleGamingOnLobby.GetUtfString("vt");
                }

                if (sfsoResponsibleGamingOnLobby.ContainsKey("tab"))
                {
                    tab = sfsoResponsibleGamingOnLobby.GetUtfString("tab");
                }

                if (sfsoResponsibleGamingOnLobby.ContainsKey("cTab"))
                {
                    cTab = sfsoResponsibleGamingOnLobby.GetUtfString("cTab");
                }

                // The popup is shown only when the settings JSON is non-empty and MainActivity
                // exists; otherwise the notification is dropped.
                if (!string.IsNullOrEmpty(json))
                {
                    if (GameApplication.Current.MainActivity != null)
                    {
                        GameApplication.Current.MainActivity.ShowResponsibleGamingPopUp(json, vt, tab, cTab);
                    }
                }
            }).Wait();

        }

        /// <summary>
        /// Turns one pre-flop button preference into a label at slot position and a multiplier in
        /// one of the shared dictionaries. For example, "1/2" at 0 sets TextArray[0] to "1/2",
        /// DispTextArray[0] to "Pot 1/2" and Pot[0] to 0.5. A string that matches no case leaves
        /// the slot null and adds nothing.
        /// </summary>
        private void PreFloopConfiguration(int position, string preferenceString)
        {
            // Dictionary.Add throws when the position is already present, and the arrays throw for
            // positions outside 0 to 3. Either error is printed to the console and not to the log
            // file.
            try
            {
                switch (preferenceString)
                {
                    case "1/2":
                        customBetPreFlop.TextArray[position] = preferenceString;
                        customBetPreFlop.DispTextArray[position] = "Pot " + preferenceString;
                        Pot.Add(position, 0.5);
                        break;
                    case "3/4":
                        customBetPreFlop.TextArray[position] = preferenceString;
                        customBetPreFlop.DispTextArray[position] = "Pot " + preferenceString;
                        Pot.Add(position, 0.75);
                        break;
                    case "Pot":
                        customBetPreFlop.TextArray[position] = preferenceString;
                        customBetPreFlop.DispTextArray[position] = preferenceString;
                        Pot.Add(position, 1.0);
                        break;
                    case "Max":
                        customBetPreFlop.TextArray[position] = preferenceString;
                        customBetPreFlop.DispTextArray[position] = preferenceString;
                        Max.Add(position, 1.0);
                        break;
                    case "Min":
                        customBetPreFlop.TextArray[position] = preferenceString;
                        customBetPreFlop.DispTextArray[position] = preferenceString;
                        Min.Add(position, 1.0);
                        break;
                    default:
                        // Numeric strings are big-blind multiples. For example, "2.5" is displayed
                        // as "2.5x" and stored as BB[position] = 2.5.
                        if (preferenceString.Equals("2") || preferenceString.Equals("2.5") ||
                            preferenceString.Equals("3") || preferenceString.Contains("3.5") ||
                            preferenceString.Equals("4"))
                        {
                            customBetPreFlop.TextArray[position] = preferenceString;
                            customBetPreFlop.DispTextArray[position] = preferenceString + "x";
                            // Single.Parse uses the invariant culture when reading the decimal
                            // point.
                            BB.Add(position, (double)Single.Parse(preferenceString, System.Globalization.CultureInfo.InvariantCulture));
                        }
                        break;
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Exception:" + ex.ToString());
            }
        }

        /// <summary>
        /// Same mapping as PreFloopConfiguration but for post-flop. It adds "2/3" (Pot = 0.666…),
        /// percentage buttons and custom percentages, and has no big-blind multiples.
        /// </summary>
        private void PostFloopConfiguration(int position, string preferenceString)
        {
            try
            {
                switch (preferenceString)
                {
                    case "1/2":
                        customBetPostFlop.TextArray[position] = preferenceString;
                        customBetPostFlop.DispTextArray[position] = "Pot " + preferenceString;
                        Pot.Add(position, 0.5);
                        break;
                    case "2/3":
                        customBetPostFlop.TextArray[position] = preferenceString;
                        customBetPostFlop.DispTextArray[position] = "Pot " + preferenceString;
                        Pot.Add(position, 2.0 / 3.0);
                        break;
                    case "3/4":
                        customBetPostFlop.TextArray[position] = preferenceString;
                        customBetPostFlop.DispTextArray[position] = "Pot " + preferenceString;
                        Pot.Add(position, 0.75);
                        break;
                    case "Pot":
                        customBetPostFlop.TextArray[position] = preferenceString;
                        customBetPostFlop.DispTextArray[position] = preferenceString;
                        Pot.Add(position, 1.0);
                        break;
                    case "Max":
                        customBetPostFlop.TextArray[position] = preferenceString;
                        customBetPostFlop.DispTextArray[position] = preferenceString;
                        Max.Add(position, 1.0);
                        break;
                    case "Min":
                        customBetPostFlop.TextArray[position] = preferenceString;
                        customBetPostFlop.DispTextArray[position] = preferenceString;
                        Min.Add(position, 1.0);
                        break;
                    default:
                        // Percent values are stored as whole numbers, not fractions. For example,
                        // "50" is displayed as "50%" and stored as PotPercenatge[position] = 50.
                        if (preferenceString.Equals("30") || preferenceString.Equals("40") ||
                            preferenceString.Equals("50") || preferenceString.Equals("60") ||
                            preferenceString.Equals("70"))
                        {
                            customBetPostFlop.TextArray[position] = preferenceString;
                            customBetPostFlop.DispTextArray[position] = preferenceString + "%";
                            PotPercenatge.Add(position, (double)Int32.Parse(preferenceString));
                        }
                        else if (preferenceString.Contains("Custom#"))
                        {
                            string[] str = preferenceString.Split("#");
                            customBetPostFlop.TextArray[position] = str[1];
                            customBetPostFlop.DispTextArray[position] = str[1] + "%";
                            customPotPercenatgeEnabled.Add(position, double.Parse(str[1]));
                        }
                        break;
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Exception Ex:" + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds both bet configurations from the four pre-flop and four post-flop preference
        /// strings. The label arrays are replaced with new length-4 arrays, so any slot whose
        /// string is unrecognised stays null.
        /// </summary>
        private void SetNewBetConfiguration()
        {
            customBetPreFlop.DispTextArray = new string[4];
            customBetPreFlop.TextArray = new string[4];
            customBetPostFlop.DispTextArray = new string[4];
            customBetPostFlop.TextArray = new string[4];

            // Clearing is required because the configuration methods use Dictionary.Add, which
            // throws on a position left over from a previous call.
            Max.Clear();
            Min.Clear();
            Pot.Clear();
            SB.Clear();
            BB.Clear();
            PotPercenatge.Clear();



            // For each slot, a null or empty preference falls back to a default: "1/2", "3/4",
            // "Pot" and "Max" for slots 0 to 3. The default is written back into UserPrefrences,
            // so a later SaveUserActionPanelSettings sends it to the server.
            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPreFlopButton1))
            {
                PreFloopConfiguration(0, UserPrefrences.ActionPanelPreFlopButton1);
            }
            else
            {
                UserPrefrences.ActionPanelPreFlopButton1 = "1/2";
                PreFloopConfiguration(0, UserPrefrences.ActionPanelPreFlopButton1);
            }


            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPreFlopButton2))
            {
                PreFloopConfiguration(1, UserPrefrences.ActionPanelPreFlopButton2);
            }
            else
            {
                UserPrefrences.ActionPanelPreFlopButton2 = "3/4";
                PreFloopConfiguration(1, UserPrefrences.ActionPanelPreFlopButton2);
            }


            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPreFlopButton3))
            {
                PreFloopConfiguration(2, UserPrefrences.ActionPanelPreFlopButton3);
            }
            else
            {
                UserPrefrences.ActionPanelPreFlopButton3 = "Pot";
                PreFloopConfiguration(2, UserPrefrences.ActionPanelPreFlopButton3);
            }



            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPreFlopButton4))
            {
                PreFloopConfiguration(3, UserPrefrences.ActionPanelPreFlopButton4);
            }
            else
            {
                UserPrefrences.ActionPanelPreFlopButton4 = "Max";
                PreFloopConfiguration(3, UserPrefrences.ActionPanelPreFlopButton4);
            }


            // Copies are taken here because the shared dictionaries are cleared again before the
            // post-flop pass; without the copies, the pre-flop configuration would be emptied.
            customBetPreFlop.BB = new Dictionary<int, double>(BB);
            customBetPreFlop.Max = new Dictionary<int, double>(Max);
            customBetPreFlop.Min = new Dictionary<int, double>(Min);
            customBetPreFlop.Pot = new Dictionary<int, double>(Pot);
            customBetPreFlop.SB = new Dictionary<int, double>(SB);

            UserPrefrences.customBetPreFlop = customBetPreFlop;

            // BB and SB are not cleared here, but the post-flop pass never writes to them.
            // customPotPercenatgeEnabled is cleared here because only the post-flop pass fills it.
            Max.Clear();
            Min.Clear();
            Pot.Clear();
            PotPercenatge.Clear();
            customPotPercenatgeEnabled.Clear();

            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPostFlopButton1))
            {
                PostFloopConfiguration(0, UserPrefrences.ActionPanelPostFlopButton1);
            }
            else
            {
                UserPrefrences.ActionPanelPostFlopButton1 = "1/2";
                PostFloopConfiguration(0, UserPrefrences.ActionPanelPostFlopButton1);
            }


            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPostFlopButton2))
            {
                PostFloopConfiguration(1, UserPrefrences.ActionPanelPostFlopButton2);
            }
            else
            {
                UserPrefrences.ActionPanelPostFlopButton2 = "3/4";
                PostFloopConfiguration(1, UserPrefrences.ActionPanelPostFlopButton2);
            }


            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPostFlopButton3))
            {
                PostFloopConfiguration(2, UserPrefrences.ActionPanelPostFlopButton3);
            }
            else
            {
                UserPrefrences.ActionPanelPostFlopButton3 = "Pot";
                PostFloopConfiguration(2, UserPrefrences.ActionPanelPostFlopButton3);
            }



            if (!string.IsNullOrEmpty(UserPrefrences.ActionPanelPostFlopButton4))
            {
                PostFloopConfiguration(3, UserPrefrences.ActionPanelPostFlopButton4);
            }
            else
            {
                UserPrefrences.ActionPanelPostFlopButton4 = "Max";
                PostFloopConfiguration(3, UserPrefrences.ActionPanelPostFlopButton4);
            }

            // These are copies for the same reason as the pre-flop ones: the shared dictionaries
            // are cleared on the next rebuild.
            customBetPostFlop.Pot = new Dictionary<int, double>(Pot);
            customBetPostFlop.Max = new Dictionary<int, double>(Max);
            customBetPostFlop.Min = new Dictionary<int, double>(Min);
            customBetPostFlop.PotPercentage = new Dictionary<int, double>(PotPercenatge);
            customBetPostFlop.CustomPotPercentageEnabled = new Dictionary<int, double>(customPotPercenatgeEnabled);

            UserPrefrences.customBetPostFlop = customBetPostFlop;
        }

        #region Demographics
        /// <summary>
        /// Call Poker Wallet Info Api
        /// </summary>
        public void GetPokerWalletInfo()
        {
            // The call reports its result through callbacks. Only success has an effect, storing
            // the entity in GlobalApp.Current.pokerWalletInfo; the error callback discards the
            // failure. Exceptions thrown while starting the call are logged under PROMOTIONS.
            try
            {

                PokerWalletInfoEntity walletinfo = new PokerWalletInfoEntity();
                ApiCallParameters apiCallParameters = new ApiCallParameters
                {
                    Url = GlobalApp.Current.poker_wallet_info_path,
                    ApiName = "LOGIN",
                    SendAuditLog = false,
                };
                TokenHandler.Current.MakeGetCallJson(walletinfo, apiCallParameters, (PokerWalletInfoEntity obj) =>
                {
                    GlobalApp.Current.pokerWalletInfo = obj;
                }, (PokerWalletInfoEntity obj, string error) =>
                {
                }, nameof(GetPokerWalletInfo));
            }
            catch (Org.Apache.Http.HttpException ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PROMOTIONS, ex, nameof(GetPokerWalletInfo));
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PROMOTIONS, ex, nameof(GetPokerWalletInfo));
            }
        }

        #endregion


        /// <summary>
        /// The URL is built by plain interpolation, so NodeAPI must end with a slash, and tableid
        /// is inserted without escaping. The session id is set as a custom header named "token",
        /// and TokenKey names that same header.
        /// </summary>
        public ApiCallParameters FormatgetSNGWinners(string tableid)
        {
            ApiCallParameters ApiCallParameters = new ApiCallParameters();
            ApiCallParameters.Url = $"{GlobalApp.Current.NodeAPI}api/v1/game/winnerDetails?tableId={tableid}";
            ApiCallParameters.ApiName = "SNG_WINNERS";
            ApiCallParameters.CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId);
            ApiCallParameters.TokenKey = "token";
            ApiCallParameters.Timeoutsec = Constant.apiTimeOut;
            ApiCallParameters.TokenExpireRespCode = new string[] { "401" };
            return ApiCallParameters;
        }
        /// <summary>
        /// Takes the parameters built by FormatgetSNGWinners and passes the caller's callbacks
        /// straight to TokenHandler. Results arrive only through onSuccess or onError, never as a
        /// return value.
        /// </summary>
        public void getSNGWinners(ApiCallParameters apiCallParameters, Action<Twinners> onSuccess, Action<Twinners, string> onError)
        {
            Twinners walletBalance = new Twinners();
            TokenHandler.Current.MakeGetCallJson(walletBalance, apiCallParameters, onSuccess, onError, nameof(getSNGWinners));
        }

        /// <summary>
        /// MainActivity is not null-checked and there is no catch, so calling this while
        /// MainActivity is unset throws to the caller.
        /// </summary>
        public void crateEnable()
        {
            GameApplication.Current.MainActivity.highlightAdvantage();
        }

        public void ShowLevelUpdate(string json)
        {
            // Malformed JSON throws to the caller. The JSON text "null" yields null, in which case
            // no popup is shown.
            LoyaltyLevelUpdate LoyaltyLevelUpdate = JsonConvert.DeserializeObject<LoyaltyLevelUpdate>(json);
            if (LoyaltyLevelUpdate != null)
            {
                GameApplication.Current.MainActivity.ShowPopUpLoyaltyLevelUpdate(LoyaltyLevelUpdate);
            }

        }

        /// <summary>
        /// Builds the advantage page URL from the web base URL, the player id, the session token
        /// and the platform key, and returns it through the out parameter.
        /// </summary>
        public void FormatAdda52AdvantageInfoRequest(out string requestUrlString)
        {
            requestUrlString = $"{GlobalApp.Current.WebPageUrl}advantage?uid={GlobalApp.Current.GetMyPlayerId.ToString()}&token={GlobalApp.Current.NodeSessionId}&platform={GlobalApp.Current.CommonApplicationKey}";
            // The audit log is appended only when at least one of the four info flags is set, and
            // it is concatenated without URL encoding.
            if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
            {
                requestUrlString += "&al=" + Utilities.Utility.GetAuditLog();
            }
        }



    }



}
