/*
 * Extension helpers used across the app. They copy an ArrayList or List into a List or
 * BlockingCollection, remove duplicates, read nested values from a dictionary by a dotted path,
 * format money amounts, convert between whole hundredths and floats, clean up text, and send a
 * JSON or form POST on a worker thread. Many of the methods catch their own exceptions, log them
 * through LogManager.WriteToFile, and return an empty, partial or default result instead of
 * throwing. The three TryValueFromKey readers share one walk: split the key on dots, look up each
 * part, and parse each intermediate value back into a dictionary. QueryAndPost returns nothing and
 * reports its outcome only through its callbacks.
 */
using MonoPoker.Global;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace MonoPoker.Helpers
{
    internal static class Extensions
    {
        /// <summary>
        /// This method will be help to IList type to List type  with automatically convert.
        /// </summary>
        /// <typeparam name="T">Automatically convert in the list type.</typeparam>
        /// <param name="arrayList">Which is used for list type.</param>
        /// <returns>Return to List type by generic type.</returns>
        public static List<T> ToList<T>(this ArrayList arrayList)
        {
            List<T> list = new List<T>();
            try
            {
                // Each element is cast to T as it is enumerated. An element of another type throws
                // InvalidCastException, which the catch logs, so the caller gets only the items
                // copied before it. A null arrayList ends in the catch and returns an empty list.
                foreach (T item in arrayList)
                {
                    list.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-ToList");
            }
            return list;
        }

        /// <summary>
        /// This method will be help to IList type to Blocking Collection type  with automatically convert.
        /// </summary>
        /// <typeparam name="T">Automatically convert in the Blocking Collection type.</typeparam>
        /// <param name="arrayList">Which is used for IList type.</param>
        /// <returns>Return to Blocking Collection type by generic type.</returns>
        public static BlockingCollection<T> ToConcurrentList<T>(this ArrayList arrayList)
        {
            BlockingCollection<T> list = new BlockingCollection<T>();
            try
            {
                foreach (T item in arrayList)
                {
                    list.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-ToConcurrentList");
                list.Dispose();
                // A failed copy is thrown away and replaced by a new empty collection, so callers
                // get either every item or none.
                list = new BlockingCollection<T>();
            }
            return list;
        }

        /// <summary>
        /// Copies the list into a new BlockingCollection, keeping the same order.
        /// </summary>
        public static BlockingCollection<T> ToConcurrentListNew<T>(this List<T> List)
        {
            BlockingCollection<T> list = new BlockingCollection<T>();
            try
            {
                foreach (T item in List)
                {
                    list.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-ToConcurrentList");
                list.Dispose();
            }
            return list;
        }


        /// <summary>
        /// This method will remove repeated values from the collection
        /// </summary>
        /// <typeparam name="T">Generic type.</typeparam>
        /// <param name="source">data</param>
        /// <returns>Return to remove same value.</returns>
        public static BlockingCollection<T> RemoveRepeatElement<T>(this BlockingCollection<T> source)
        {
            // d records the values already taken. ConcurrentDictionary keys cannot be null, so a
            // null element throws; the exception is logged and only the items added before it are
            // returned.
            ConcurrentDictionary<T, int> d = new ConcurrentDictionary<T, int>();
            BlockingCollection<T> str = new BlockingCollection<T>();
            try
            {
                // Enumerating a BlockingCollection with foreach reads a snapshot and does not take
                // items out of source. Only the first occurrence of each value is kept, in order:
                // [3, 1, 3, 2] gives [3, 1, 2].
                foreach (T element in source)
                {
                    if (!d.ContainsKey(element))
                    {
                        str.Add(element);
                        d.TryAdd(element, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-RemoveRepeatElement");
            }
            return str;
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> property)
        {
            // GroupBy keeps keys in order of first appearance and keeps items in source order
            // within each group. The first item seen for each key therefore wins: for people keyed
            // by city, you get the first person from each city. Nothing is evaluated until the
            // result is enumerated.
            return items.GroupBy(property).Select(x => x.First());
        }

        // Key will work like first_level_key_name.second_level_key_name.third_level_key_name
        public static string TryValueFromKeyString(this Dictionary<string, object> dictionary, string key)
        {
            Dictionary<string, object> dictionary1 = dictionary;
            // Split runs before the try block, so a null key throws to the caller instead of
            // returning null.
            var keys = key.Split('.');

            object value = null;
            try
            {
                // A null or empty dictionary returns null without writing a log entry.
                if (dictionary1 != null && dictionary1.Count > 0)
                {
                    var iteration = 0;
                    foreach (var singleKey in keys)
                    {
                        // A missing part throws KeyNotFoundException, which is logged and turned
                        // into a null result.
                        value = dictionary1[singleKey];
                        if ((iteration + 1) < keys.Length)
                        {
                            // For every part but the last, the value's text is parsed back into a
                            // dictionary. For "a.b.c" that happens after "a" and after "b", so
                            // those two values must render as JSON object text through ToString.
                            dictionary1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(value.ToString());
                        }
                        iteration++;
                    }
                    // The cast works only when the final value is a string. A number, a bool or a
                    // nested object throws InvalidCastException, and the method returns null.
                    return (string)value;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-TryValueFromKey");
                return null;
            }
        }

        // Key will work like first_level_key_name.second_level_key_name.third_level_key_name
        public static decimal TryValueFromKeyInteger(this Dictionary<string, object> dictionary, string key, decimal defaultValue)
        {
            Dictionary<string, object> dictionary1 = dictionary;
            var keys = key.Split('.');

            object value = null;
            try
            {
                // A null or empty dictionary returns defaultValue. Otherwise the parts are walked
                // exactly as in TryValueFromKeyString.
                if (dictionary1 != null && dictionary1.Count > 0)
                {
                    var iteration = 0;
                    foreach (var singleKey in keys)
                    {
                        value = dictionary1[singleKey];
                        if ((iteration + 1) < keys.Length)
                        {
                            dictionary1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(value.ToString());
                        }
                        iteration++;
                    }
                    // Despite the name, the result is a decimal parsed from the value's text with
                    // the current culture: "12.5" gives 12.5. A missing key, a null value, or text
                    // that is not a number all end in the catch and return defaultValue.
                    return Convert.ToDecimal(value.ToString());
                }
                else
                    return defaultValue;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-TryValueFromKey");
                return defaultValue;
            }
        }

        // Key will work like first_level_key_name.second_level_key_name.third_level_key_name
        public static bool TryValueFromKeyBool(this Dictionary<string, object> dictionary, string key, bool defaultValue)
        {
            Dictionary<string, object> dictionary1 = dictionary;
            var keys = key.Split('.');

            object value = null;
            try
            {
                if (dictionary1 != null && dictionary1.Count > 0)
                {
                    var iteration = 0;
                    foreach (var singleKey in keys)
                    {
                        // Unlike the other two readers, a missing part returns defaultValue
                        // directly, with no exception and no log entry.
                        if (dictionary1.ContainsKey(singleKey))
                        {
                            value = dictionary1[singleKey];
                            if ((iteration + 1) < keys.Length)
                            {
                                dictionary1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(value.ToString());
                            }
                            iteration++;
                        }
                        else
                            return defaultValue;
                    }
                    // Boolean.TryParse accepts "true" and "false" in any case, which covers a JSON
                    // bool whose ToString is "True". When parsing fails it writes false into
                    // defaultValue, so unparseable text returns false rather than the caller's
                    // default. A null value keeps the default.
                    if (value != null)
                        Boolean.TryParse(value.ToString(), out defaultValue);

                    return defaultValue;
                }
                else
                    return defaultValue;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-TryValueFromKey");
                return defaultValue;
            }
        }

        public static void TryAddUpdateKey(this Dictionary<string, int> dictionary, string key, int value)
        {
            // After the call, dictionary[key] equals value whether or not the key already existed.
            // A null key throws.
            if (dictionary.TryGetValue(key, out _))
                dictionary[key] = value;
            else
                dictionary.Add(key, value);
        }

        public static string ToIndianFormat(this string money, bool isDecimal = false)
        {
            try
            {
                // Without isDecimal, the parsed amount is cut to a whole number before formatting:
                // "12345.67" becomes 12345.
                double tempMoney = isDecimal ? Convert.ToDouble(money) : (int)Convert.ToDouble(money);
                // The hi-IN culture supplies the digit grouping for amounts of 10000 and above.
                // Smaller amounts use plain format strings with no grouping.
                CultureInfo c = new CultureInfo("hi-IN");
                string returnValue = string.Empty;

                if (!isDecimal && tempMoney >= 10000)
                {
                    returnValue = string.Format(c, "{0:n0}", tempMoney);
                }
                else if (isDecimal && tempMoney >= 10000)
                {
                    returnValue = string.Format(c, "{0:n}", tempMoney);
                    // "{0:n}" always gives two decimals, so a whole amount ends in "00" and loses
                    // its zeros and dot. An amount such as 12345.50 keeps both decimals, because
                    // only an ending of "00" is trimmed.
                    if (returnValue.EndsWith("00"))
                    {
                        returnValue = returnValue.TrimEnd('0').TrimEnd('.');
                    }
                }
                else if (!isDecimal && tempMoney < 10000)
                {
                    returnValue = string.Format("{0:0}", tempMoney);
                    return returnValue;
                }
                else if (isDecimal && tempMoney < 10000)
                {
                    // Small decimal amounts are truncated to two places, not rounded: 12.349 gives
                    // "12.34". The value 5 first becomes "5.00" and is then trimmed to "5".
                    tempMoney = TruncateDouble(tempMoney, 2);
                    returnValue = string.Format("{0:0.00}", tempMoney);
                    if (returnValue.EndsWith("00"))
                    {
                        returnValue = returnValue.TrimEnd('0').TrimEnd('.');
                    }

                    return returnValue;
                }
                return returnValue;
            }
            catch (Exception)
            {
                // Any failure, such as text that is not a number, returns an empty string and is
                // not logged.
                return string.Empty;
            }
        }

        /// <summary>
        /// Cut double value to specified precision
        /// </summary>
        /// <param name="value"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static double TruncateDouble(double value, int precision)
        {
            string textValue = value.ToString();

            // Only a value whose text shows more than precision digits after a '.' is changed; any
            // other value is returned as is.
            if (textValue.IndexOf(".") > -1 && textValue.Substring(textValue.IndexOf(".") + 1).Length > precision)
            {
                double step = (double)Math.Pow(10.0, (double)precision);
                // Math.Truncate drops toward zero. With precision 2, 12.3456 becomes 1234.56, then
                // 1234, then 12.34; -1.239 becomes -1.23.
                double tmp = Math.Truncate(step * value);
                return tmp / step;
            }
            return value;
        }

        public static double removecomma(this string val)
        {
            double finalValue = 0;
            if (!string.IsNullOrEmpty(val))
            {
                val = val.Replace(",", "");
                finalValue = Convert.ToDouble(val);
            }
            return finalValue;
        }

        public static float getConvertedIntIntoFloatValue(this int intVal)
        {
            // Treats the int as hundredths: 250 becomes 2.5f.
            return 0.01f * intVal;
        }
        public static int getConvertedFloatIntoIntValue(this float floatVal)
        {
            // The reverse of getConvertedIntIntoFloatValue: 2.5f becomes 250, and 1.234f rounds to
            // 123.
            return (int)Math.Round(floatVal * 100);
        }
        /// <summary>
        /// Remove all the non AlphaNumeric from any string
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string removeNonAlphaNumric(this string val)
        {
            // Keeps ASCII letters, digits, spaces, dots and hyphens, so "Ab-1.2 #x!" becomes
            // "Ab-1.2 x". A null val throws.
            Regex rgx = new Regex("[^a-zA-Z0-9 .-]");
            return rgx.Replace(val, "");
        }

        /// <summary>
        /// The list as JSON text.
        /// </summary>
        public static string ToJson<T>(this List<T> list)
        {
            return JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// Posts body to callParameters.Url (as JSON, or as form fields when isForm is true) with
        /// callParameters.CustomHeader as a header, off the calling thread. onResponse gets the
        /// parsed reply; onError gets null and the error text when the call or the parse fails.
        /// tokenSource, when given, cancels the request.
        /// </summary>
        public static void QueryAndPost(this System.Net.Http.HttpClient client, string body, MonoPoker.Controllers.ApiCallParameters callParameters, bool isForm, System.Threading.CancellationTokenSource tokenSource, Action<Newtonsoft.Json.Linq.JToken> onResponse, Action<Newtonsoft.Json.Linq.JToken, string> onError)
        {
            // The request runs on a thread-pool task and the method returns at once. Because of
            // ConfigureAwait(false), both callbacks run off the calling thread, so any UI work
            // inside them must be posted back to the UI thread.
            System.Threading.Tasks.Task.Run(async () =>
            {
                Newtonsoft.Json.Linq.JToken token = null;
                try
                {
                    var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, callParameters.Url);
                    if (isForm)
                    {
                        // For form posts, body must be a JSON object. Each top-level property
                        // becomes one field holding the value's text, so {"a":1,"b":"x"} sends
                        // a=1&b=x, and a nested object is sent as its JSON text.
                        var fields = Newtonsoft.Json.Linq.JObject.Parse(body).Properties().Select(p => new KeyValuePair<string, string>(p.Name, p.Value.ToString()));
                        request.Content = new System.Net.Http.FormUrlEncodedContent(fields);
                    }
                    else
                    {
                        request.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/json");
                    }
                    // The custom header is added only when its key is non-empty.
                    // TryAddWithoutValidation lets through values that the header parser would
                    // otherwise reject.
                    if (!string.IsNullOrEmpty(callParameters.CustomHeader.Key))
                    {
                        request.Headers.TryAddWithoutValidation(callParameters.CustomHeader.Key, Convert.ToString(callParameters.CustomHeader.Value));
                    }
                    // Without a token source the request cannot be cancelled. A cancelled request
                    // throws inside the try and is reported through onError.
                    var cancellation = tokenSource != null ? tokenSource.Token : System.Threading.CancellationToken.None;
                    using (var response = await client.SendAsync(request, cancellation).ConfigureAwait(false))
                    {
                        string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The status code is not checked. Any reply whose body parses as JSON goes
                        // to onResponse, while an empty or non-JSON body fails the parse and goes
                        // to onError.
                        token = Newtonsoft.Json.Linq.JToken.Parse(text);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "Extensions-QueryAndPost " + callParameters?.ApiName);
                    onError?.Invoke(null, ex.Message);
                    return;
                }
                // onResponse is called outside the try, so an exception it throws is neither
                // logged nor passed to onError; instead it faults the task that Task.Run returned,
                // which nothing awaits.
                onResponse?.Invoke(token);
            });
        }
    }
}
