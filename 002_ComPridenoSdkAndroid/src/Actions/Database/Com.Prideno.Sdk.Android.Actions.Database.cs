/*
 * Declares one empty interface, mapped by its Register attribute to a Java type name.
 */
using Android.Runtime;

namespace Com.Prideno.Sdk.Android.Actions.Database
{
    [global::Android.Runtime.RegisterAttribute("selvator/IColumnDefinition", DoNotGenerateAcw = true)]
    public interface IColumnDefinition
    {
    }
}
