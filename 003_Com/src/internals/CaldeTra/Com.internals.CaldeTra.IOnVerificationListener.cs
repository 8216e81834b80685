using System;
using Android.Runtime;

namespace Com.internals.CaldeTra {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.caldetra']/interface[@name='OnVerificationListener']"
	[global::Android.Runtime.Register ("com/caldetra/OnVerificationListener", "", "Com.internals.CaldeTra.IOnVerificationListenerInvoker")]
	public interface IOnVerificationListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.caldetra']/interface[@name='OnVerificationListener']/method[@name='onVerificationFailed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onVerificationFailed", "(Ljava/lang/String;)V", "GetOnVerificationFailed_Ljava_lang_String_Handler:Com.internals.CaldeTra.IOnVerificationListenerInvoker, MeldeVio")]
		void OnVerificationFailed (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.caldetra']/interface[@name='OnVerificationListener']/method[@name='onVerificationSuccess' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onVerificationSuccess", "()V", "GetOnVerificationSuccessHandler:Com.internals.CaldeTra.IOnVerificationListenerInvoker, MeldeVio")]
		void OnVerificationSuccess ();

	}
}
