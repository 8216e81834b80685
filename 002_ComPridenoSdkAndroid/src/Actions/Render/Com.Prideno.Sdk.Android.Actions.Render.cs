/*
 * Declares marker interfaces with no members plus one interface with a single string-to-string
 * method, each mapped by its Register attribute to the Java name it carries.
 */
using Android.Runtime;

namespace Com.Prideno.Sdk.Android.Actions.Render
{
    [global::Android.Runtime.RegisterAttribute("selvator/IPrice", DoNotGenerateAcw = true)]
    public interface IPrice
    {

    }

    [global::Android.Runtime.RegisterAttribute("selvator/IPriceFields", DoNotGenerateAcw = true)]
    public interface IPriceFields
    {
        /// <summary>
        /// Takes one string and returns one string; it carries its own Register attribute, like the
        /// types.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("selvator/getValueForField", DoNotGenerateAcw = true)]
        string GetValueForField(string param0);
    }

    [global::Android.Runtime.RegisterAttribute("selvator/ICallToActionFields", DoNotGenerateAcw = true)]
    public interface ICallToActionFields
    {
    }

    [global::Android.Runtime.RegisterAttribute("selvator/IProductFields", DoNotGenerateAcw = true)]
    public interface IProductFields
    {
    }
}
