/*
 * Registers one Java package prefix with the Xamarin.Android TypeManager, together with a
 * converter that turns a Java class name from that package into a managed Type. On a lookup, the
 * converter builds its mapping table on first use, finds the class through
 * TypeManager.LookupTypeMapping, and resolves the managed name with Type.GetType. RegisterPackages
 * has to run before that converter can be reached.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		static string[] package_com_prideno_sdk_android_actions_rules_ruleEngine_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[]{ "com/prideno/sdk/android/actions/rules/ruleEngine" },
					new[]{
						new global::System.Converter <string, global::System.Type> (
							lookup_com_prideno_sdk_android_actions_rules_ruleEngine_package
						),
					}
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var n = TypeManager.LookupTypeMapping (mappings, javaType);

			// A class name with no matching entry yields null here rather than an exception.
			if (n == null)
				return null;

			return global::System.Type.GetType (n);
		}

		static global::System.Type lookup_com_prideno_sdk_android_actions_rules_ruleEngine_package (string klass)
		{
			// Built on the first call and kept in the static field for every later lookup.
			if (package_com_prideno_sdk_android_actions_rules_ruleEngine_mappings == null) {
				// Each entry is "JNI name:managed name", so "ruleEngine/Evaluator$12" resolves to
				// the managed name ending "Evaluator/_12".
				package_com_prideno_sdk_android_actions_rules_ruleEngine_mappings = new string[]{
					"com/prideno/sdk/android/actions/rules/ruleEngine/Evaluator$10:Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Evaluator/_10",
					"com/prideno/sdk/android/actions/rules/ruleEngine/Evaluator$11:Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Evaluator/_11",
					"com/prideno/sdk/android/actions/rules/ruleEngine/Evaluator$12:Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Evaluator/_12",
					"com/prideno/sdk/android/actions/rules/ruleEngine/Evaluator$13:Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Evaluator/_13",
					"com/prideno/sdk/android/actions/rules/ruleEngine/Evaluator$14:Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Evaluator/_14",
					"com/prideno/sdk/android/actions/rules/ruleEngine/Evaluator$15:Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Evaluator/_15",
			};
		}
			return Lookup (package_com_prideno_sdk_android_actions_rules_ruleEngine_mappings, klass);
		}
	}
}
