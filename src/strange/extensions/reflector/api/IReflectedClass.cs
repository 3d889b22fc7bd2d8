/*
 * Cached reflection results for one class: its constructor and parameter types, post-constructor
 * methods, setter pairs and names, and a pre-generated flag.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.reflector.api
{
	public interface IReflectedClass
	{
		ConstructorInfo Constructor{get;set;}
		Type[] ConstructorParameters{get;set;}
		MethodInfo[] PostConstructors{get;set;}
		KeyValuePair<Type, PropertyInfo>[] Setters{get;set;}
		object[] SetterNames{get;set;}
		bool PreGenerated{get; set;}

		/// <summary>
		/// These lowercase members repeat the PascalCase set above with identical types.
		/// </summary>
		ConstructorInfo constructor{get;set;}
		Type[] constructorParameters{get;set;}
		MethodInfo[] postConstructors{get;set;}
		KeyValuePair<Type, PropertyInfo>[] setters{get;set;}
		object[] setterNames{get;set;}
		bool preGenerated{get; set;}
	}
}
