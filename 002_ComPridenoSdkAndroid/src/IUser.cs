/*
 * Declares the user profile surface of the Java SDK: login and logout calls, typed profile
 * setters, free-form attributes and opt-in per channel. Each C# method maps to one Java method
 * through its Register attribute, and the Java names setAttribute and setBirthDate each back
 * several C# overloads that differ only in their JNI signature.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Prideno.Sdk.Android.Utils;

namespace Com.Prideno.Sdk.Android
{
	/// <summary>
	/// Binds the Java interface com/prideno/sdk/android/User; the third Register argument names the
	/// invoker type that wraps Java instances, so renaming that class breaks every cast from a Java
	/// object to IUser.
	/// </summary>
	[Register("com/prideno/sdk/android/User", "", "Com.Prideno.Sdk.Android.IUserInvoker")]
	public interface IUser : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// Each connector string is "handler getter:invoker type, assembly"; the assembly name
		/// SelvaTor must match the built assembly or the native callback cannot be resolved.
		/// </summary>
		[Register("deleteAttribute", "(Ljava/lang/String;)V", "GetDeleteAttribute_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void DeleteAttribute(string key);

		/// <summary>
		/// keys is a C# string list marshalled to a java.util.List, the bulk form of
		/// DeleteAttribute.
		/// </summary>
		[Register("deleteAttributes", "(Ljava/util/List;)V", "GetDeleteAttributes_Ljava_util_List_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void DeleteAttributes(IList<string> keys);

		/// <summary>
		/// LoggedIn and Login share the (String)V signature but bind different Java methods,
		/// loggedIn and login, so the two cannot be swapped by name.
		/// </summary>
		[Register("loggedIn", "(Ljava/lang/String;)V", "GetLoggedIn_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void LoggedIn(string userId);

		/// <summary>
		/// Likewise LoggedOut binds loggedOut, which is distinct from logout, and both take no
		/// arguments.
		/// </summary>
		[Register("loggedOut", "()V", "GetLoggedOutHandler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void LoggedOut();

		[Register("login", "(Ljava/lang/String;)V", "GetLogin_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void Login(string userId);

		[Register("logout", "()V", "GetLogoutHandler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void Logout();

		/// <summary>
		/// The five setAttribute overloads differ only in the value type, and a bare null value
		/// does not compile because C# cannot choose among them, so cast null to the intended type.
		/// </summary>
		[Register("setAttribute", "(Ljava/lang/String;Ljava/lang/Boolean;)V", "GetSetAttribute_Ljava_lang_String_Ljava_lang_Boolean_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetAttribute(string key, Java.Lang.Boolean value);

		/// <summary>
		/// Java.Lang.Number covers boxed numeric values such as Java.Lang.Integer or
		/// Java.Lang.Double.
		/// </summary>
		[Register("setAttribute", "(Ljava/lang/String;Ljava/lang/Number;)V", "GetSetAttribute_Ljava_lang_String_Ljava_lang_Number_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetAttribute(string key, Java.Lang.Number value);

		[Register("setAttribute", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetAttribute(string key, string value);

		/// <summary>
		/// Dates go in as Java.Util.Date, not System.DateTime.
		/// </summary>
		[Register("setAttribute", "(Ljava/lang/String;Ljava/util/Date;)V", "GetSetAttribute_Ljava_lang_String_Ljava_util_Date_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetAttribute(string key, Java.Util.Date value);

		/// <summary>
		/// values holds Java objects and is marshalled to a java.util.List.
		/// </summary>
		[Register("setAttribute", "(Ljava/lang/String;Ljava/util/List;)V", "GetSetAttribute_Ljava_lang_String_Ljava_util_List_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetAttribute(string key, IList<Java.Lang.Object> values);

		/// <summary>
		/// Sets many attributes at once from a string-keyed dictionary marshalled to a
		/// java.util.Map.
		/// </summary>
		[Register("setAttributes", "(Ljava/util/Map;)V", "GetSetAttributes_Ljava_util_Map_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetAttributes(IDictionary<string, Java.Lang.Object> attributes);

		/// <summary>
		/// Year, month and day are boxed Java.Lang.Integer values rather than ints, so each may be
		/// passed as null; the String overload below takes the date as one string.
		/// </summary>
		[Register("setBirthDate", "(Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/Integer;)V", "GetSetBirthDate_Ljava_lang_Integer_Ljava_lang_Integer_Ljava_lang_Integer_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetBirthDate(Java.Lang.Integer year, Java.Lang.Integer month, Java.Lang.Integer day);

		[Register("setBirthDate", "(Ljava/lang/String;)V", "GetSetBirthDate_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetBirthDate(string birthDate);

		[Register("setCompany", "(Ljava/lang/String;)V", "GetSetCompany_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetCompany(string company);

		[Register("setEmail", "(Ljava/lang/String;)V", "GetSetEmail_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetEmail(string email);

		[Register("setFirstName", "(Ljava/lang/String;)V", "GetSetFirstName_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetFirstName(string firstName);

		/// <summary>
		/// Gender comes from Com.Prideno.Sdk.Android.Utils, which is imported above.
		/// </summary>
		[Register("setGender", "(Lcom/prideno/sdk/android/utils/Gender;)V", "GetSetGender_Lcom_prideno_sdk_android_utils_Gender_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetGender(Gender gender);

		/// <summary>
		/// Nothing in this binding hashes the value; the string is passed to Java as given.
		/// </summary>
		[Register("setHashedEmail", "(Ljava/lang/String;)V", "GetSetHashedEmail_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetHashedEmail(string hashedEmail);

		[Register("setHashedPhoneNumber", "(Ljava/lang/String;)V", "GetSetHashedPhoneNumber_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetHashedPhoneNumber(string hashedPhoneNumber);

		[Register("setLastName", "(Ljava/lang/String;)V", "GetSetLastName_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetLastName(string lastName);

		/// <summary>
		/// Latitude and longitude are primitive doubles, DD in the signature, so both must be
		/// supplied and neither can be null.
		/// </summary>
		[Register("setLocation", "(DD)V", "GetSetLocation_DDHandler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetLocation(double latitude, double longitude);

		/// <summary>
		/// Opt-in is set per Channel, with the flag passed as a primitive Java boolean, Z in the
		/// signature.
		/// </summary>
		[Register("setOptIn", "(Lcom/prideno/sdk/android/Channel;Z)V", "GetSetOptIn_Lcom_prideno_sdk_android_Channel_ZHandler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetOptIn(Channel channel, bool optIn);

		[Register("setPhoneNumber", "(Ljava/lang/String;)V", "GetSetPhoneNumber_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetPhoneNumber(string phoneNumber);

		/// <summary>
		/// Takes a whole UserProfile object rather than single fields.
		/// </summary>
		[Register("setUserProfile", "(Lcom/prideno/sdk/android/UserProfile;)V", "GetSetUserProfile_Lcom_prideno_sdk_android_UserProfile_Handler:Com.Prideno.Sdk.Android.IUserInvoker, SelvaTor")]
		void SetUserProfile(UserProfile userProfile);
	}
}
